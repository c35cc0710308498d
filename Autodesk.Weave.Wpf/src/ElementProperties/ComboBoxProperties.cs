/*
 * Attaches a Line or Box variant to a ComboBox, defaulting to Box. The property only stores the
 * value and has no change callback.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties;

public class ComboBoxProperties
{
    public enum ComboBoxVariant
    {
        Line,
        Box,
    }
    public static readonly DependencyProperty VariantProperty =
        DependencyProperty.RegisterAttached("Variant", typeof(ComboBoxVariant), typeof(ComboBoxProperties), new FrameworkPropertyMetadata(ComboBoxVariant.Box));
    public static ComboBoxVariant GetVariant(ComboBox target) => (ComboBoxVariant)target.GetValue(VariantProperty);
    public static void SetVariant(ComboBox target, ComboBoxVariant value) => target.SetValue(VariantProperty, value);

}
