/*
 * Attached properties for a ToggleButton: a visual variant (Outline, Flat or Switch) and where the
 * switch label sits (Left, Right or None). Neither has a change callback; they only hold values
 * for the button's style or template to read.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class ToggleButtonProperties
    {
        public enum ToggleButtonVariant
        {
            Outline,
            Flat,
            Switch
        }

        public enum ToggleButtonSwitchLabelPosition
        {
            Left,
            Right,
            None
        }

        /// <summary>
        /// Default is Switch, so an unset ToggleButton reads as the switch variant.
        /// </summary>
        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.RegisterAttached("Variant", typeof(ToggleButtonVariant), typeof(ToggleButtonProperties), new FrameworkPropertyMetadata(ToggleButtonVariant.Switch));

        /// <summary>
        /// Default is Right, so a label appears to the right unless another position is set.
        /// </summary>
        public static readonly DependencyProperty SwitchLabelPositionProperty =
            DependencyProperty.RegisterAttached("SwitchLabelPosition", typeof(ToggleButtonSwitchLabelPosition), typeof(ToggleButtonProperties), new FrameworkPropertyMetadata(ToggleButtonSwitchLabelPosition.Right));

        public static ToggleButtonVariant GetVariant(ToggleButton target)
        {
            return (ToggleButtonVariant)target.GetValue(VariantProperty);
        }

        public static void SetVariant(ToggleButton target, ToggleButtonVariant value)
        {
            target.SetValue(VariantProperty, value);
        }

        public static ToggleButtonSwitchLabelPosition GetSwitchLabelPosition(ToggleButton target)
        {
            return (ToggleButtonSwitchLabelPosition)target.GetValue(SwitchLabelPositionProperty);
        }

        public static void SetSwitchLabelPosition(ToggleButton target, ToggleButtonSwitchLabelPosition value)
        {
            target.SetValue(SwitchLabelPositionProperty, value);
        }
    }
}
