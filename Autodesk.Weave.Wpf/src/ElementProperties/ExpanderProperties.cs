using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties;

public class ExpanderProperties
{
    /// <summary>
    /// Which glyph marks the expand state. The default is Caret.
    /// </summary>
    public enum ExpanderIndicator
    {
        Caret,
        Operator
    }
    /// <summary>
    /// The getters and setters take any Control, not only an Expander.
    /// </summary>
    public static readonly DependencyProperty IndicatorProperty =
        DependencyProperty.RegisterAttached("Indicator", typeof(ExpanderIndicator), typeof(ExpanderProperties), new FrameworkPropertyMetadata(ExpanderIndicator.Caret));
    public static ExpanderIndicator GetIndicator(Control target) => (ExpanderIndicator)target.GetValue(IndicatorProperty);
    public static void SetIndicator(Control target, ExpanderIndicator value) => target.SetValue(IndicatorProperty, value);

    public enum ExpanderPosition
    {
        Left,
        Right
    }
    /// <summary>
    /// Side on which the indicator sits. The default is Left.
    /// </summary>
    public static readonly DependencyProperty PositionProperty =
        DependencyProperty.RegisterAttached("Position", typeof(ExpanderPosition), typeof(ExpanderProperties), new FrameworkPropertyMetadata(ExpanderPosition.Left));
    
    public static ExpanderPosition GetPosition(Control target) => (ExpanderPosition)target.GetValue(PositionProperty);
    public static void SetPosition(Control target, ExpanderPosition value) => target.SetValue(PositionProperty, value);



    /// <summary>
    /// Gets the max lines of the Expander's Header. This is an Attached Property.
    /// </summary>
    /// <param name="element"> The reference to the Expander. </param>
    /// <returns> An integer value representing the maxium number of lines the Expander's Header will display. </returns>
    public static readonly DependencyProperty HeaderMaxLineCountProperty =
        DependencyProperty.RegisterAttached("HeaderMaxLineCount", typeof(int), typeof(ExpanderProperties));

    /// <summary>
    /// Sets the max lines of the Expander's Header. This is an Attached Property.
    /// </summary>
    /// <param name="element"> The reference to the Expander. </param>
    /// <param name="value"> An integer value representing the maxium number of lines the Expander's Header will display. </param>
    public static void SetHeaderMaxLineCount(Expander element, int value) =>
        element.SetValue(HeaderMaxLineCountProperty, value);

    public static int GetHeaderMaxLineCount(Expander element) =>
        (int)element.GetValue(HeaderMaxLineCountProperty);

}
