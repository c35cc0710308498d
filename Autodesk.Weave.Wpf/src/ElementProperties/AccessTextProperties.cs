/*
 * Caps an AccessText's height to a whole number of text lines through an attached integer line
 * count. If the element is already loaded when the count changes, the cap is applied at once.
 * Otherwise a Loaded handler is attached, and it reads the stored count and applies the cap when
 * loading finishes. Both paths share one height calculation: line height times the count, rounded
 * up.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties;

public class AccessTextProperties
{
    public static readonly DependencyProperty MaxLineCountProperty =
        DependencyProperty.RegisterAttached("MaxLineCount", typeof(int), typeof(AccessTextProperties), new PropertyMetadata(0, OnMaxLineCountPropertyChanged));

    public static void SetMaxLineCount(AccessText element, int value) =>
        element.SetValue(MaxLineCountProperty, value);

    public static int GetMaxLineCount(AccessText element) =>
        (int)element.GetValue(MaxLineCountProperty);

    private static void OnMaxLineCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is AccessText { IsLoaded: true } accessText)
        {
            accessText.MaxHeight = CalculateMaxHeight(accessText, (int)e.NewValue);
        }
        else if (d is AccessText notLoaded)
        {
            // Removing before adding means several changes made before load still leave only one
            // Loaded handler on the element.
            notLoaded.Loaded -= OnLoaded;
            notLoaded.Loaded += OnLoaded;
        }
    }
    protected static double CalculateMaxHeight(AccessText accessText, int maxLineCount)
    {
        // A NaN LineHeight means no explicit line height, so the font's line spacing times the
        // font size is used instead.
        var lineHeight = double.IsNaN(accessText.LineHeight) ? accessText.FontFamily.LineSpacing * accessText.FontSize : accessText.LineHeight;
        // Example: line spacing 1.2 and font size 14 give a line height of 16.8, and a count of 2
        // gives Ceiling(33.6) = 34. A count of 0 or less, or a zero line height, gives
        // PositiveInfinity, which removes the cap.
        return maxLineCount > 0 && lineHeight > double.Epsilon
            ? Math.Ceiling(lineHeight * maxLineCount)
            : double.PositiveInfinity;
    }
    protected static void OnLoaded(object sender, RoutedEventArgs e)
    {
        if (sender is AccessText accessText)
        {
            accessText.MaxHeight = CalculateMaxHeight(accessText, GetMaxLineCount(accessText));
        }
    }
}
