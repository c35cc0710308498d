using System.Windows;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    /// <summary>
    /// Attached properties that switch the shared style and theme dictionaries on or off for any
    /// element.
    /// </summary>
    public class FrameworkElementProperties
    {
        /// <summary>
        /// Defaults to false, so an element gets the shared styles only when this is set to true.
        /// </summary>
        public static readonly DependencyProperty ApplyWeaveStylesProperty =
            DependencyProperty.RegisterAttached(
                "ApplyWeaveStyles", typeof(bool),
                typeof(FrameworkElementProperties),
                new PropertyMetadata(false, OnApplyWeaveStylesChanged));

        /// <summary>
        /// The getter takes FrameworkElement while the setter takes any DependencyObject; the
        /// change handler ignores anything that is not a FrameworkElement.
        /// </summary>
        public static bool GetApplyWeaveStyles(FrameworkElement obj)
        {
            return (bool) obj.GetValue(ApplyWeaveStylesProperty);
        }

        public static void SetApplyWeaveStyles(DependencyObject obj, bool value)
        {
            obj.SetValue(ApplyWeaveStylesProperty, value);
        }

        private static void OnApplyWeaveStylesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FrameworkElement fe))
                return;

            // If disabling, we need to remove the styles immediately. We can't leave it until the Loaded/Initialized
            // events, as these don't fire when disabled, so the styles just don't get removed.
            if (!(bool) e.NewValue)
            {
                // If we unload/reload, the loaded event can fire again, so we want to remove the event handlers,
                // then demerge
                fe.Loaded -= OnLoaded_WeaveStyles;
                // Unsubscribing first means a later Loaded or Initialized cannot merge the styles
                // back after they are removed here.
                fe.Initialized -= OnInitialized_WeaveStyles;
                Utils.DemergeWeaveStylesDictionary(fe.Resources);

                // HACK FOR WINDOW: Changing this property after the window exists, we need to explicitly reset the
                // Style property.
                if (fe is Window window && !window.IsLoaded)
                {
                    // Falls back to whatever Window style resource lookup still finds once the
                    // shared styles are gone.
                    if (window.TryFindResource(typeof(Window)) is Style windowStyle)
                        window.Style = windowStyle;
                }
            }
            else
            {
                // Immediately merge the dictionary if we can - events don't always fire (e.g., if we modify the
                // property after initialization / loading). We can get away with unconditionally demerging and
                // remerging because we check for Contains on the merged dictionaries
                Utils.MergeWeaveStylesDictionary(fe.Resources);

                // HACK FOR WINDOW: Changing this property after the window exists, we need to explicitly set the
                // Style property.
                if (fe is Window window && !window.IsLoaded)
                {
                    // Only assigned when a shared window style exists, so a null style never
                    // replaces the window's current one.
                    if (Styles.WindowStyle != null)
                        window.Style = Styles.WindowStyle;
                }

                // Because this can re-enable later, we need to subscribe to the events, even though we've done our
                // initial merge.
                fe.Initialized -= OnInitialized_WeaveStyles;
                // Removing before adding keeps exactly one subscription per element, however often
                // the property is set to true.
                fe.Initialized += OnInitialized_WeaveStyles;
                fe.Loaded -= OnLoaded_WeaveStyles;
                fe.Loaded += OnLoaded_WeaveStyles;
            }
        }

        private static void OnInitialized_WeaveStyles(object sender, System.EventArgs e)
        {
            // Initialized and Loaded share one handler, so the merge happens at whichever fires
            // first and again on later loads.
            OnLoaded_WeaveStyles(sender, e);
        }

        private static void OnLoaded_WeaveStyles(object sender, System.EventArgs e)
        {
            if (!(sender is FrameworkElement obj))
                return;

            // Re-reads the current value because the handler may still fire after the property was
            // switched off.
            if ((bool) obj.GetValue(ApplyWeaveStylesProperty))
                Utils.MergeWeaveStylesDictionary(obj.Resources);
        }
        /// <summary>
        /// Null means no theme; any ThemeId value merges that theme's dictionary into the element's
        /// resources.
        /// </summary>
        public static readonly DependencyProperty WeaveThemeProperty =
            DependencyProperty.RegisterAttached(
                "WeaveTheme", typeof(Utils.ThemeId?),
                typeof(FrameworkElementProperties),
                new PropertyMetadata(null, OnWeaveThemePropertyChanged));

        public static Utils.ThemeId? GetWeaveTheme(FrameworkElement obj)
        {
            return (Utils.ThemeId?) obj.GetValue(WeaveThemeProperty);
        }

        public static void SetWeaveTheme(FrameworkElement obj, Utils.ThemeId? value)
        {
            obj.SetValue(WeaveThemeProperty, value);
        }

        private static void OnWeaveThemePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Non-FrameworkElement targets are ignored because there are no Resources to merge
            // into.
            if (!(d is FrameworkElement fe))
                return;

            // Don't bother trying to set the theme at design time
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(d))
                return;

            // If disabling, we need to remove the styles immediately. We can't leave it until the Loaded/Initialized
            // events, as these don't fire when disabled, so the styles just don't get removed.
            if (e.NewValue is Utils.ThemeId theme)
            {
                // A change from one theme to another goes straight through this merge; the old
                // theme is not demerged here first.
                Utils.MergeWeaveThemeDictionary(fe.Resources, theme);

                // Because this can re-enable later, we need to subscribe to the events, even though we've done our
                // initial merge.
                fe.Initialized -= OnInitialized_WeaveTheme;
                // Remove-then-add keeps a single subscription across repeated theme changes.
                fe.Initialized += OnInitialized_WeaveTheme;
                fe.Loaded -= OnLoaded_WeaveTheme;
                fe.Loaded += OnLoaded_WeaveTheme;
            }
            else
            {
                // If we unload/reload, the loaded event can fire again, so we want to remove the event handlers,
                // then demerge
                fe.Initialized -= OnInitialized_WeaveTheme;
                fe.Loaded -= OnLoaded_WeaveTheme;
                // Handlers are removed before demerging so a later load cannot merge the theme
                // back.
                Utils.DemergeWeaveThemeDictionary(fe.Resources);
            }
        }

        private static void OnInitialized_WeaveTheme(object sender, System.EventArgs e)
        {
            OnLoaded_WeaveTheme(sender, e);
        }

        private static void OnLoaded_WeaveTheme(object sender, System.EventArgs e)
        {
            if (!(sender is FrameworkElement obj))
                return;

            // The null check is needed because the unboxing cast below would throw on a cleared
            // value.
            if (obj.GetValue(WeaveThemeProperty) != null)
            {
                Utils.MergeWeaveThemeDictionary(obj.Resources, (Utils.ThemeId) obj.GetValue(WeaveThemeProperty));
            }
        }
    }
}
