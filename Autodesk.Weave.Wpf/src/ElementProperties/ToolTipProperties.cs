/*
 * Attached properties for a ToolTip: a Small or Medium variant and a title string. Neither has a
 * change callback, so both only store values for a style or template to read.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class ToolTipProperties
    {
        public enum ToolTipVariant
        {
            Small,
            Medium
        }

        /// <summary>
        /// Default is Medium, so an unset ToolTip reads Medium.
        /// </summary>
        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.RegisterAttached("Variant", typeof(ToolTipVariant), typeof(ToolTipProperties),
                new FrameworkPropertyMetadata(ToolTipVariant.Medium));

        /// <summary>
        /// Registered without metadata, so an unset Title is null.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.RegisterAttached("Title", typeof(string), typeof(ToolTipProperties));

        public static ToolTipVariant GetVariant(ToolTip target)
        {
            return (ToolTipVariant)target.GetValue(VariantProperty);
        }

        public static void SetVariant(ToolTip target, ToolTipVariant value)
        {
            target.SetValue(VariantProperty, value);
        }

        public static string GetTitle(ToolTip target)
        {
            return (string)target.GetValue(TitleProperty);
        }

        public static void SetTitle(ToolTip target, string value)
        {
            target.SetValue(TitleProperty, value);
        }
    }
}
