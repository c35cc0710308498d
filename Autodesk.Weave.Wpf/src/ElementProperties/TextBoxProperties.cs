/*
 * Attached properties a TextBox's template or style can read: a Line or Box variant, hint text,
 * message text, an ErrorLighter flag and a maximum line count for the message. None has a change
 * callback, so setting them only stores values for whatever reads them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class TextBoxProperties
    {
        public enum TextBoxVariant
        {
            Line,
            Box
        }

        /// <summary>
        /// Default is Box, so a TextBox that never sets Variant reads Box.
        /// </summary>
        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.RegisterAttached("Variant", typeof(TextBoxVariant), typeof(TextBoxProperties), new FrameworkPropertyMetadata(TextBoxVariant.Box));

        /// <summary>
        /// HintText and MessageText default to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty HintTextProperty =
            DependencyProperty.RegisterAttached("HintText", typeof(string), typeof(TextBoxProperties), new FrameworkPropertyMetadata(""));

        public static readonly DependencyProperty MessageTextProperty =
            DependencyProperty.RegisterAttached("MessageText", typeof(string), typeof(TextBoxProperties), new FrameworkPropertyMetadata(""));

        /// <summary>
        /// Registered without metadata, so the default is false.
        /// </summary>
        public static readonly DependencyProperty ErrorLighterProperty =
            DependencyProperty.RegisterAttached("ErrorLighter", typeof(bool), typeof(TextBoxProperties));

        /// <summary>
        /// Registered without metadata, so the default is 0; nothing here checks that a set value
        /// is positive.
        /// </summary>
        public static readonly DependencyProperty MessageMaxLineCountProperty =
            DependencyProperty.RegisterAttached("MessageMaxLineCount", typeof(int), typeof(TextBoxProperties));

        public static TextBoxVariant GetVariant(TextBox target)
        {
            return (TextBoxVariant)target.GetValue(VariantProperty);
        }

        public static void SetVariant(TextBox target, TextBoxVariant value)
        {
            target.SetValue(VariantProperty, value);
        }

        public static string GetHintText(TextBox target)
        {
            return (string)target.GetValue(HintTextProperty);
        }

        public static void SetHintText(TextBox target, string value)
        {
            target.SetValue(HintTextProperty, value);
        }

        public static string GetMessageText(TextBox target)
        {
            return (string)target.GetValue(MessageTextProperty);
        }

        public static void SetMessageText(TextBox target, string value)
        {
            target.SetValue(MessageTextProperty, value);
        }

        public static bool GetErrorLighter(TextBox target)
        {
            return (bool)target.GetValue(ErrorLighterProperty);
        }

        public static void SetErrorLighter(TextBox target, bool value)
        {
            target.SetValue(ErrorLighterProperty, value);
        }

        public static void SetMessageMaxLineCount(TextBox element, int value)
        {
            element.SetValue(MessageMaxLineCountProperty, value);
        }

        public static int GetMessageMaxLineCount(TextBox element)
        {
            return (int)element.GetValue(MessageMaxLineCountProperty);
        }
    }
}
