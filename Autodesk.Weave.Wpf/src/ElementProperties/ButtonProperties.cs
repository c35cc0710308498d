/*
 * Stores button settings as attached properties on any ButtonBase, each with typed static
 * accessors. The public properties choose the look and content: variant, content layout, icon,
 * image and gutter width. The internal ones record the button's structural role and its checked
 * and expanded state. None of them registers a change callback, so effects come only from code
 * that reads the values. IsExpanded is written by the tile handlers while a context menu opened
 * from a button is showing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Autodesk.Weave.Wpf.Enums;

namespace Autodesk.Weave.Wpf.ElementProperties;

public class ButtonProperties
{
    public enum ButtonVariant
    {
        Solid,
        Outline,
        Flat
    }
    /// <summary>
    /// The default is Outline rather than the first enum member, so unset buttons read back
    /// Outline.
    /// </summary>
    public static readonly DependencyProperty VariantProperty =
        DependencyProperty.RegisterAttached("Variant", typeof(ButtonVariant), typeof(ButtonProperties), new FrameworkPropertyMetadata(ButtonVariant.Outline));
    public static ButtonVariant GetVariant(ButtonBase target) => (ButtonVariant)target.GetValue(VariantProperty);
    public static void SetVariant(ButtonBase target, ButtonVariant value) => target.SetValue(VariantProperty, value);


    public enum ButtonContentType
    {
        IconLeft,
        IconRight,
        IconOnly,
        ContentOnly
    }
    /// <summary>
    /// Unset buttons read back IconLeft, so an icon-plus-content layout is assumed unless changed.
    /// </summary>
    public static readonly DependencyProperty ContentTypeProperty =
        DependencyProperty.RegisterAttached("ContentType", typeof(ButtonContentType), typeof(ButtonProperties), new FrameworkPropertyMetadata(ButtonContentType.IconLeft));
    public static ButtonContentType GetContentType(ButtonBase target) => (ButtonContentType)target.GetValue(ContentTypeProperty);
    public static void SetContentType(ButtonBase target, ButtonContentType value) => target.SetValue(ContentTypeProperty, value);


    /// <summary>
    /// No metadata is passed, so the default is the default value of WeaveIconName.
    /// </summary>
    public static readonly DependencyProperty IconNameProperty =
        DependencyProperty.RegisterAttached("IconName", typeof(WeaveIconName), typeof(ButtonProperties));

    public static WeaveIconName GetIconName(ButtonBase target) => (WeaveIconName)target.GetValue(IconNameProperty);

    public static void SetIconName(ButtonBase target, WeaveIconName value) => target.SetValue(IconNameProperty, value);

    
    /// <summary>
    /// Registered without metadata, this reference-typed property defaults to null, which is why
    /// the accessors use Image?.
    /// </summary>
    public static readonly DependencyProperty ImageProperty =
        DependencyProperty.RegisterAttached("Image", typeof(Image), typeof(ButtonProperties));
    public static Image? GetImage(ButtonBase target) => (Image?)target.GetValue(ImageProperty);
    public static void SetImage(ButtonBase target, Image? value) => target.SetValue(ImageProperty, value);


    /// <summary>
    /// Registered without metadata, this defaults to 0.0.
    /// </summary>
    public static readonly DependencyProperty GutterWidthProperty =
        DependencyProperty.RegisterAttached("GutterWidth", typeof(double), typeof(ButtonProperties));
    public static double GetGutterWidth(ButtonBase target) => (double)target.GetValue(GutterWidthProperty);
    public static void SetGutterWidth(ButtonBase target, double value) => target.SetValue(GutterWidthProperty, value);


    internal static readonly DependencyProperty TypeProperty =
        DependencyProperty.RegisterAttached("Type", typeof(ButtonType), typeof(ButtonProperties), new FrameworkPropertyMetadata(ButtonType.Default));
    /// <summary>
    /// This static overload takes a ButtonBase argument, so it sits beside object.GetType() and
    /// keeps the Get/Set naming that attached properties expect.
    /// </summary>
    internal static ButtonType GetType(ButtonBase target) => (ButtonType)target.GetValue(TypeProperty);
    internal static void SetType(ButtonBase target, ButtonType value) => target.SetValue(TypeProperty, value);


    internal enum ButtonType
    {
        Default,
        DropDownButton,
        SplitButton

    }
    /// <summary>
    /// Buttons outside any segmented arrangement read back None.
    /// </summary>
    internal static readonly DependencyProperty SegmentedTypeProperty =
        DependencyProperty.RegisterAttached("SegmentedType", typeof(ButtonSegmentedType), typeof(ButtonProperties), new FrameworkPropertyMetadata(ButtonSegmentedType.None));
    internal static ButtonSegmentedType GetSegmentedType(ButtonBase target) => (ButtonSegmentedType)target.GetValue(SegmentedTypeProperty);
    internal static void SetSegmentedType(ButtonBase target, ButtonSegmentedType value) => target.SetValue(SegmentedTypeProperty, value);
    internal enum ButtonSegmentedType
    {
        None,
        Left,
        Middle,
        Right
    }

    /// <summary>
    /// This property has a getter here but no setter wrapper, so it is written through SetValue or
    /// XAML. As a nullable bool registered without metadata, it defaults to null.
    /// </summary>
    internal static readonly DependencyProperty IsCheckedProperty =
        DependencyProperty.RegisterAttached("IsChecked", typeof(bool?), typeof(ButtonProperties));
    internal static bool? GetIsChecked(ButtonBase target) => (bool?)target.GetValue(IsCheckedProperty);

    /// <summary>
    /// Defaults to false. ContextMenuButton_Click sets it to true before opening the tile's menu,
    /// and the menu's Closed handler sets it back to false.
    /// </summary>
    internal static readonly DependencyProperty IsExpandedProperty =
        DependencyProperty.RegisterAttached("IsExpanded", typeof(bool), typeof(ButtonProperties));
    internal static bool GetIsExpanded(ButtonBase target) => (bool)target.GetValue(IsExpandedProperty);
    internal static void SetIsExpanded(ButtonBase target, bool value) => target.SetValue(IsExpandedProperty, value);
}
