/*
 * Turns a person's first, last or display name into up to two uppercase initials and a color index
 * from 1 to 15, for the control's template to bind to. The names and Size are dependency
 * properties. AvatarText and ColorIndex are computed on every read, so the change callbacks raise
 * PropertyChanged for them and bindings read them again. The control is its own DataContext, so
 * bindings without a source resolve against these properties.
 */
using Autodesk.Weave.Wpf.Enums;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.Controls
{
    /// <summary>
    /// Implements INotifyPropertyChanged alongside its dependency properties because AvatarText and
    /// ColorIndex are plain computed properties with no change notification of their own.
    /// </summary>
    public class Avatar : Control, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// ColorIndex wraps the character sum of the names into this many slots and then adds one.
        /// </summary>
        private const int NUMBER_OF_COLORS = 15;

        /// <summary>
        /// The three name properties share one callback, so a change to any of them refreshes both
        /// the initials and the color.
        /// </summary>
        public static readonly DependencyProperty FirstNameProperty = DependencyProperty.Register( 
            nameof(FirstName), 
            typeof(string), 
            typeof(Avatar),
            new PropertyMetadata(null, OnProfileNameChanged));

        public static readonly DependencyProperty LastNameProperty = DependencyProperty.Register(
            nameof(LastName),
            typeof(string),
            typeof(Avatar),
            new PropertyMetadata(null, OnProfileNameChanged));

        public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register(
            nameof(DisplayName),
            typeof(string),
            typeof(Avatar),
            new PropertyMetadata(null, OnProfileNameChanged));

        public Avatar() : base()
        {
            // Makes the control its own DataContext, replacing any inherited one, so bindings with
            // no explicit source resolve against AvatarText, ColorIndex and the other properties
            // here.
            DataContext = this;
        }

        public string FirstName
        {
            get { return (string)GetValue(FirstNameProperty); }
            set { SetValue(FirstNameProperty, value); }
        }

        public string LastName
        {
            get { return (string)GetValue(LastNameProperty); }
            set { SetValue(LastNameProperty, value); }
        }

        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
            nameof(Size),
            typeof(AvatarSize),
            typeof(Avatar),
            new PropertyMetadata(AvatarSize.M, OnSizeChanged));

        public AvatarSize Size
        {
            get => (AvatarSize)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        /// <summary>
        /// First and last name take priority over DisplayName, which is read only when both are
        /// null or whitespace. For example, FirstName "ab" with LastName "cd" gives "AC", and
        /// FirstName alone gives "A". With no usable name the result is empty.
        /// </summary>
        public string AvatarText 
        {
            get 
            {
                var avatarText = new StringBuilder();
                // if there are two names available use first letter of each,
                if (!string.IsNullOrWhiteSpace(FirstName) && !string.IsNullOrWhiteSpace(LastName))
                {
                    avatarText.Append((FirstName[0] + LastName[0].ToString()).ToUpper());
                }
                else if (!string.IsNullOrWhiteSpace(FirstName))
                {
                    avatarText.Append(FirstName[0].ToString().ToUpper());
                }
                else if (!string.IsNullOrWhiteSpace(LastName))
                {
                    avatarText.Append(LastName[0].ToString().ToUpper());
                }

                else if (!string.IsNullOrWhiteSpace(DisplayName))
                {
                    // Splits on spaces only and drops empty pieces, so "ab  cd ef" yields three
                    // words and the initials "AE", from the first and last words.
                    var displayNames = DisplayName.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (displayNames.Length > 1)
                    {                        
                        avatarText.Append((displayNames.First()[0] + displayNames.Last()[0].ToString()).ToUpper());
                    }
                    else if (displayNames.Length == 1)
                    {
                        avatarText.Append(displayNames[0][0].ToString().ToUpper());
                    }
                    else
                    {
                        avatarText.Append(DisplayName[0].ToString().ToUpper());
                    }
                }

                // Size XS shows only the first initial, so "AC" becomes "A". The length check
                // stops an empty result from being indexed.
                if(Size == AvatarSize.XS && avatarText.Length > 0)
                    return avatarText[0].ToString();

                return avatarText.ToString();
            }
        }        

        public uint ColorIndex
        {
            get 
            {
                // generate color index as a sum of all name character codes
                var allNames = DisplayName ?? string.Empty;
                allNames += FirstName ?? string.Empty;
                allNames += LastName ?? string.Empty;
                if (string.IsNullOrWhiteSpace(allNames)) return 1; // to draw the default button color

                // Adds the character codes and maps the sum onto 1..15: "AB" gives 65 + 66 = 131,
                // and 131 % 15 = 11, plus one is 12. The order in which the names are joined does
                // not change the sum. A sum divisible by 15 also lands on 1, the same value as no
                // name.
                return (uint)allNames.Sum(x => x) % NUMBER_OF_COLORS + 1;
            }
        }

        private static void OnProfileNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {            
                if (d is Avatar avatar)
                {
                    avatar.NotifyPropertyChanged(nameof(AvatarText));
                    avatar.NotifyPropertyChanged(nameof(ColorIndex));
                }            
        }

        /// <summary>
        /// Size affects only the initials, not the color, so ColorIndex is not raised here. Size is
        /// announced as well, for PropertyChanged listeners.
        /// </summary>
        private static void OnSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Avatar avatar)
            {
                avatar.NotifyPropertyChanged(nameof(AvatarText));
                avatar.NotifyPropertyChanged(nameof(Size));
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
