using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
    [ExcludeFromCodeCoverage]
    public static class CheckBoxAttached
    {
        /// <summary>
        /// Lets Space pressed on another element, such as a list row, toggle this check box. The
        /// check box itself keeps focus elsewhere.
        /// </summary>
        public static readonly DependencyProperty ParentForCheckedKeyProperty =
            DependencyProperty.RegisterAttached("ParentForCheckedKey", typeof(UIElement), typeof(CheckBoxAttached),
                new FrameworkPropertyMetadata(default(UIElement), ParentForCheckedKeyChanged));

        /// <summary>
        /// The key handler hooked on the watched element, kept so that it can be unhooked.
        /// </summary>
        private static readonly DependencyProperty KeyDownHandlerProperty =
            DependencyProperty.RegisterAttached("KeyDownHandler", typeof(KeyEventHandler), typeof(CheckBoxAttached));
        
        [AttachedPropertyBrowsableForType(typeof(CheckBox))]
        public static UIElement GetParentForCheckedKey(DependencyObject target)
        {
            return (UIElement) target.GetValue(ParentForCheckedKeyProperty);
        }

        [AttachedPropertyBrowsableForType(typeof(CheckBox))]
        public static void SetParentForCheckedKey(DependencyObject target, UIElement value)
        {
            target.SetValue(ParentForCheckedKeyProperty, value);
        }

        /// <summary>
        /// Only applies when attached to a CheckBox. On other targets the value is stored but no
        /// key handling is wired up.
        /// </summary>
        private static void ParentForCheckedKeyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            var attachedElement = target as CheckBox;
            if (attachedElement == null)
            {
                return;
            }

            var oldElementToWatch = e.OldValue as UIElement;
            var newElementToWatch = e.NewValue as UIElement;

            // The handler hooked on the old element is the one kept on the check box, so it is the
            // one removed.
            if (oldElementToWatch != null)
            {
                oldElementToWatch.KeyDown -= (KeyEventHandler) attachedElement.GetValue(KeyDownHandlerProperty);
            }

            // The handler captures this check box. It flips IsChecked between true and false, and
            // a null state becomes null again. Only Space pressed on the watched element itself
            // counts, not one that bubbles up from a child such as a text box being typed in.
            if (newElementToWatch != null)
            {
                attachedElement.SetValue(KeyDownHandlerProperty, (KeyEventHandler) KeyDown);
                newElementToWatch.KeyDown += KeyDown;

                void KeyDown(object sender, KeyEventArgs e) {
                    if (e.Key == Key.Space && e.OriginalSource == sender) {

#pragma warning disable WPF0001 // WPF0001: It is strongly recommended that you support tri-state rendering of CheckBox and RadioButton.
                        attachedElement.IsChecked = !attachedElement.IsChecked;
#pragma warning restore WPF0001

                    }
                }
            }
        }
    }
}
