/*
 * Exposes Weave styles as static properties. Each getter passes its own name, through
 * CallerMemberName, to GetStyleForProperty, which first checks a per-thread cache. On a miss,
 * reflection finds the property and its StyleGetter attribute, and the attribute's resource key is
 * looked up in ResourceDictionaries.Styles. The style found there becomes the base of a new Style,
 * and the result, null included, is cached under the property name. Because the cache is
 * ThreadLocal, each thread builds and keeps its own Style objects, and a first read on a new
 * thread repeats the lookup.
 */
using Autodesk.Weave.Wpf.Controls;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace Autodesk.Weave.Wpf
{
    /// <summary>
    /// All properties share one pattern. A new style needs a public property with a StyleGetter
    /// attribute whose getter calls GetStyleForProperty with no argument, so that the compiler
    /// supplies the property name used for the reflective lookup.
    /// </summary>
    public static class Styles
    {
        /// <summary>
        /// With no explicit key the attribute builds "Weave" + type name + "Style", so Border
        /// resolves to the resource key "WeaveBorderStyle".
        /// </summary>
        [StyleGetter(typeof(Border))]
        public static Style BorderStyle => GetStyleForProperty();

        [StyleGetter(typeof(Button))]
        public static Style ButtonStyle => GetStyleForProperty();

        [StyleGetter(typeof(CheckBox))]
        public static Style CheckBoxStyle => GetStyleForProperty();

        [StyleGetter(typeof(ComboBox))]
        public static Style ComboBoxStyle => GetStyleForProperty();

        [StyleGetter(typeof(ComboBoxItem))]
        public static Style ComboBoxItemStyle => GetStyleForProperty();

        /// <summary>
        /// Target types are matched by their short Name only, so Control gives "WeaveControlStyle"
        /// no matter which namespace the type lives in.
        /// </summary>
        [StyleGetter(typeof(Control))]
        public static Style ControlStyle => GetStyleForProperty();

        [StyleGetter(typeof(ContentPresenter))]
        public static Style ContentPresenterStyle => GetStyleForProperty();

        [StyleGetter(typeof(DataGrid))]
        public static Style DataGridStyle => GetStyleForProperty();

        [StyleGetter(typeof(DataGridColumnHeader))]
        public static Style DataGridColumnHeaderStyle => GetStyleForProperty();

        [StyleGetter(typeof(DataGridRowHeader))]
        public static Style DataGridRowHeaderStyle => GetStyleForProperty();

        [StyleGetter(typeof(DataGridRow))]
        public static Style DataGridRowStyle => GetStyleForProperty();

        [StyleGetter(typeof(DataGridCell))]
        public static Style DataGridCellStyle => GetStyleForProperty();

        /// <summary>
        /// An explicit key is needed whenever several properties target the same type. Without it
        /// this CheckBox property would share "WeaveCheckBoxStyle" with CheckBoxStyle.
        /// </summary>
        [StyleGetter(typeof(CheckBox), "WeaveDataGridCheckBoxColumnElementStyle")]
        public static Style DataGridCheckBoxColumnElementStyle=> GetStyleForProperty();

        [StyleGetter(typeof(CheckBox), "WeaveDataGridCheckBoxColumnEditingElementStyle")]
        public static Style DataGridCheckBoxColumnEditingElementStyle => GetStyleForProperty();

        [StyleGetter(typeof(ComboBox), "WeaveDataGridComboBoxColumnElementStyle")]
        public static Style DataGridComboBoxColumnElementStyle => GetStyleForProperty();

        [StyleGetter(typeof(ComboBox), "WeaveDataGridComboBoxColumnEditingElementStyle")]
        public static Style DataGridComboBoxColumnEditingElementStyle => GetStyleForProperty();

        [StyleGetter(typeof(TextBlock), "WeaveDataGridTextColumnElementStyle")]
        public static Style DataGridTextColumnElementStyle => GetStyleForProperty();

        [StyleGetter(typeof(TextBlock), "WeaveDataGridHyperlinkColumnElementStyle")]
        public static Style DataGridHyperlinkColumnElementStyle => GetStyleForProperty();

        [StyleGetter(typeof(TextBox), "WeaveDataGridHyperlinkColumnEditingElementStyle")]
        public static Style DataGridHyperlinkColumnEditingElementStyle => GetStyleForProperty();

        [StyleGetter(typeof(TextBox), "WeaveDataGridTextColumnEditingElementStyle")]
        public static Style DataGridTextColumnEditingElementStyle => GetStyleForProperty();

        [StyleGetter(typeof(Expander))]
        public static Style ExpanderStyle => GetStyleForProperty();

        [StyleGetter(typeof(FrameworkElement))]
        public static Style FrameworkElementStyle => GetStyleForProperty();

        [StyleGetter(typeof(Grid))]
        public static Style GridStyle => GetStyleForProperty();

        [StyleGetter(typeof(UniformGrid))]
        public static Style UniformGridStyle => GetStyleForProperty();

        [StyleGetter(typeof(GroupBox))]
        public static Style GroupBoxStyle => GetStyleForProperty();

        [StyleGetter(typeof(Hyperlink))]
        public static Style HyperlinkStyle => GetStyleForProperty();

        [StyleGetter(typeof(ItemsControl))]
        public static Style ItemsControlStyle => GetStyleForProperty();

        [StyleGetter(typeof(Label))]
        public static Style LabelStyle => GetStyleForProperty();

        [StyleGetter(typeof(ListBox))]
        public static Style ListBoxStyle => GetStyleForProperty();

        [StyleGetter(typeof(ListBoxItem))]
        public static Style ListBoxItemStyle => GetStyleForProperty();

        [StyleGetter(typeof(ListView))]
        public static Style ListViewStyle => GetStyleForProperty();

        [StyleGetter(typeof(ListViewItem))]
        public static Style ListViewItemStyle => GetStyleForProperty();

        [StyleGetter(typeof(Panel))]
        public static Style PanelStyle => GetStyleForProperty();

        [StyleGetter(typeof(ProgressBar))]
        public static Style ProgressBarStyle => GetStyleForProperty();

        [StyleGetter(typeof(Menu))]
        public static Style MenuStyle => GetStyleForProperty();

        [StyleGetter(typeof(MenuItem))]
        public static Style MenuItemStyle => GetStyleForProperty();

        [StyleGetter(typeof(RadioButton))]
        public static Style RadioButtonStyle => GetStyleForProperty();

        [StyleGetter(typeof(RangeSlider))]
        public static Style RangeSliderStyle => GetStyleForProperty();

        [StyleGetter(typeof(Run))]
        public static Style RunStyle => GetStyleForProperty();

        [StyleGetter(typeof(ScrollBar))]
        public static Style ScrollBarStyle => GetStyleForProperty();

        [StyleGetter(typeof(Separator))]
        public static Style SeparatorStyle => GetStyleForProperty();

        [StyleGetter(typeof(Slider))]
        public static Style SliderStyle => GetStyleForProperty();

        [StyleGetter(typeof(Span))]
        public static Style SpanStyle => GetStyleForProperty();

        [StyleGetter(typeof(StackPanel))]
        public static Style StackPanelStyle => GetStyleForProperty();

        [StyleGetter(typeof(TabControl))]
        public static Style TabControlStyle => GetStyleForProperty();

        /// <summary>
        /// The two TabItem styles differ only by their explicit keys. Neither one maps to the
        /// default key "WeaveTabItemStyle".
        /// </summary>
        [StyleGetter(typeof(TabItem), "WeaveTabItemBoxStyle")]
        public static Style TabItemBoxStyle => GetStyleForProperty();

        [StyleGetter(typeof(TabItem), "WeaveTabItemUnderlineStyle")]
        public static Style TabItemUnderlineStyle => GetStyleForProperty();

        [StyleGetter(typeof(TextBlock))]
        public static Style TextBlockStyle => GetStyleForProperty();

        [StyleGetter(typeof(AccessText), "WeaveTruncateAccessTextStyle")]
        public static Style TruncateAccessTextStyle => GetStyleForProperty();

        [StyleGetter(typeof(AccessText), "WeaveTruncateWrappingAccessTextStyle")]
        public static Style TruncateWrappingAccessTextStyle => GetStyleForProperty();

        [StyleGetter(typeof(TextBlock), "WeaveTruncateWrappingTextBlockStyle")]
        public static Style TruncateWrappingTextBlockStyle => GetStyleForProperty();

        [StyleGetter(typeof(TextBlock), "WeaveTruncateTextBlockStyle")]
        public static Style TruncateTextBlockStyle => GetStyleForProperty();

        [StyleGetter(typeof(TextBox))]
        public static Style TextBoxStyle => GetStyleForProperty();

        [StyleGetter(typeof(ToggleButton))]
        public static Style ToggleButtonStyle => GetStyleForProperty();

        [StyleGetter(typeof(ToolTip))]
        public static Style ToolTipStyle => GetStyleForProperty();

        [StyleGetter(typeof(TreeView))]
        public static Style TreeViewStyle => GetStyleForProperty();

        [StyleGetter(typeof(TreeViewItem))]
        public static Style TreeViewItemStyle => GetStyleForProperty();

        [StyleGetter(typeof(UserControl))]
        public static Style UserControlStyle => GetStyleForProperty();

        [StyleGetter(typeof(VirtualizingStackPanel))]
        public static Style VirtualizingStackPanelStyle => GetStyleForProperty();

        [StyleGetter(typeof(Window))]
        public static Style WindowStyle => GetStyleForProperty();

        [StyleGetter(typeof(Avatar))]
        public static Style AvatarStyle => GetStyleForProperty();

        [StyleGetter(typeof(DropDownButton))]
        public static Style DropDownButtonStyle => GetStyleForProperty();

        [StyleGetter(typeof(IconButton))]
        public static Style IconButtonStyle => GetStyleForProperty();

        [StyleGetter(typeof(IconToggleButton))]
        public static Style IconToggleButtonStyle => GetStyleForProperty();

        [StyleGetter(typeof(NotificationMessage))]
        public static Style NotificationMessageStyle => GetStyleForProperty();

        [StyleGetter(typeof(NumericInput))]
        public static Style NumericInputStyle => GetStyleForProperty();

        [StyleGetter(typeof(Search))]
        public static Style SearchStyle => GetStyleForProperty();

        [StyleGetter(typeof(SplitButton))]
        public static Style SplitButtonStyle => GetStyleForProperty();

        [StyleGetter(typeof(Thumbnail))]
        public static Style ThumbnailStyle => GetStyleForProperty();

        [StyleGetter(typeof(Tile))]
        public static Style TileStyle => GetStyleForProperty();

        /// <summary>
        /// The explicit key is required here, because the default rule applied to the type name
        /// WeaveIcon would produce "WeaveWeaveIconStyle".
        /// </summary>
        [StyleGetter(typeof(WeaveIcon), "WeaveIconStyle")]
        public static Style WeaveIconStyle => GetStyleForProperty();

        /// <summary>
        /// Helper to obtain some resource by type examining all provided WPF control resource dictionaries.
        /// </summary>
        /// <param name="propertyName">Property name from which we can take the resource target type.</param>
        /// <returns>A default resource for the specified type.</returns>
        private static Style GetStyleForProperty([CallerMemberName] string propertyName = null)
        {
            // The empty case only arises when the method is called directly with an explicit empty
            // name, since CallerMemberName fills it from a property getter. Null is returned here
            // without touching the cache.
            if (string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            // Cached nulls also hit here. A style that was missing on the first read on a thread
            // stays null for that thread, even if the resources gain it later.
            if (s_styleCache.Value.ContainsKey(propertyName))
            {
                // The same cached Style object comes back on every read from this thread. Changes
                // a caller makes to it are seen by later reads on that thread.
                return s_styleCache.Value[propertyName];
            }

            // The lookup always goes to ResourceDictionaries.Styles. The theme and default-style
            // dictionaries are not consulted.
            Style style = GetStyleForPropertyFromResources(propertyName, ResourceDictionaries.Styles);
            // This stores the result even when it is null. That way a failed lookup is not
            // repeated through reflection on each read.
            s_styleCache.Value[propertyName] = style;
            return style;
        }

        /// <summary>
        /// Helper to obtain some style from the provided resource dictionary.
        /// </summary>
        /// <param name="propertyName">The target property name for the style.</param>
        /// <param name="resources">The resource dictionary to look into.</param>
        /// <returns>The style that matches target type and resource key specified from custom attribute.</returns>
        private static Style GetStyleForPropertyFromResources(string propertyName, ResourceDictionary resources)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            // Reflection runs only on a cache miss. The name is compared with ordinal,
            // case-sensitive string Equals against the public properties of Styles.
            PropertyInfo targetProperty = typeof(Styles).GetProperties().FirstOrDefault(x => propertyName.Equals(x.Name));

            // Null here means the name came from a direct call that does not match any public
            // property.
            if (targetProperty is null)
            {
                return null;
            }

            // A property without the attribute has no key to look up, so it yields null rather
            // than throwing.
            if (!(targetProperty.GetCustomAttribute(typeof(StyleGetterAttribute)) is StyleGetterAttribute styleAttribute))
            {
                return null;
            }

            // Only ResourceKey is used for the lookup. The attribute's TargetType takes no part in
            // finding the style.
            Style source = GetStyleForTypeFromResources(styleAttribute.ResourceKey, resources);
            // The resource is not handed out as is. A new Style is built that is based on it, with
            // the same target type, so the shared resource instance stays apart from the one this
            // class caches and returns.
            return source is null ? null : new Style(source.TargetType, source);
        }

        /// <summary>
        /// Helper to obtain some style from the provided resource dictionary based on its resource key.
        /// </summary>
        /// <param name="resourceKey">Resource key of the style</param>
        /// <param name="resources">The resource dictionary to look into</param>
        /// <returns>The style that matches the resource key specified.</returns>
        private static Style GetStyleForTypeFromResources(string resourceKey, ResourceDictionary resources)
        {
            // Null or empty keys come only from an attribute built with a null target type, which
            // leaves ResourceKey unset.
            if (string.IsNullOrEmpty(resourceKey))
            {
                return null;
            }

            // Checking Contains first lets a missing key come back as null instead of relying on
            // the indexer's behaviour for absent keys.
            if (!resources.Contains(resourceKey))
            {
                return null;
            }

            // An entry under the key that is not a Style yields null through the as cast.
            return resources[resourceKey] as Style;
        }

        /// <summary>
        /// The shared styles cache of all style instances created via property accessors.
        /// </summary>
        private static ThreadLocal<Dictionary<string, Style>> s_styleCache = new ThreadLocal<Dictionary<string, Style>>(() => new Dictionary<string, Style>());

        /// <summary>
        /// Custom attribute class used as a helper to easily generate some style based on property service attributes.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        internal class StyleGetterAttribute : Attribute
        {
            /// <summary>
            /// Gets the type to which this style will be applied.
            /// </summary>
            public Type TargetType { get; }

            /// <summary>
            /// Gets the resource dictionary key that is uniquely associated to this style.
            /// </summary>
            public string ResourceKey { get; }

            /// <summary>
            /// Constructor of a style custom attribute.
            /// </summary>
            /// <param name="targetType">Style target</param>
            /// <param name="resourceKey">Resource key for this style, only used to look for non-trivial resource keys (trivial could be constructed by target type).</param>
            public StyleGetterAttribute(Type targetType, string resourceKey = null)
            {
                // With a null target both TargetType and ResourceKey stay null, so the property's
                // style later resolves to null.
                if (targetType is null)
                {
                    return;
                }

                // TargetType is always set from the argument, even when an explicit resource key
                // replaces the default naming rule.
                TargetType = targetType;

                // Generate resource key here.
                if (string.IsNullOrEmpty(resourceKey))
                {
                    // Default resource key is just Weave<ControlName>Style
                    ResourceKey = "Weave" + targetType.Name + "Style";
                }
                else
                {
                    // Explicit keys are used verbatim, with no "Weave" prefix or "Style" suffix
                    // added, so they must match the dictionary key exactly.
                    ResourceKey = resourceKey;
                }
            }
        }
    }
}
