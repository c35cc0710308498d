using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties;

public class CheckBoxProperties
{
    /// <summary>
    /// Which side of the box the label sits on. The default is LabelRight.
    /// </summary>
    public enum CheckBoxVariant
    {
        LabelLeft,
        LabelRight
    }
    public static readonly DependencyProperty VariantProperty =
        DependencyProperty.RegisterAttached("Variant", typeof(CheckBoxVariant), typeof(CheckBoxProperties), new FrameworkPropertyMetadata(CheckBoxVariant.LabelRight));
    public static CheckBoxVariant GetVariant(CheckBox target) => (CheckBoxVariant)target.GetValue(VariantProperty);
    public static void SetVariant(CheckBox target, CheckBoxVariant value) => target.SetValue(VariantProperty, value);

    /// <summary>
    /// Gets the max lines of the CheckBox's Content. This is an Attached Property.
    /// </summary>
    /// <param name="element"> The reference to the CheckBox. </param>
    /// <returns> An integer value representing the maxium number of lines the CheckBox's Content will display. </returns>
    public static readonly DependencyProperty ContentMaxLineCountProperty =
        DependencyProperty.RegisterAttached("ContentMaxLineCount", typeof(int), typeof(CheckBoxProperties), new FrameworkPropertyMetadata(1));
    public static void SetContentMaxLineCount(CheckBox element, int value) =>
        element.SetValue(ContentMaxLineCountProperty, value);

    public static int GetContentMaxLineCount(CheckBox element) =>
        (int)element.GetValue(ContentMaxLineCountProperty);
}
