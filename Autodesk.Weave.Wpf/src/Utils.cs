using System;

using Autodesk.Weave.Wpf.Controls;
using Autodesk.Weave.Wpf.ElementProperties;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Autodesk.Weave.Wpf
{
    /// <summary>
    /// Theme and style switching for single elements goes through attached properties, and for
    /// whole applications through merged resource dictionaries plus flags in
    /// Application.Properties.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Value that represents one of the available Weave themes.
        /// </summary>
        public enum ThemeId
        {
            WeaveLightGray,

            WeaveDarkGray,

            WeaveDarkBlue,
        }

        #region Helper methods for dispatched calls from a view element

        /// <summary>
        /// Applies one of the available built-in Weave themes to the specified WPF control and its ancestors, including the application resources.
        /// </summary>
        /// <param name="element">The WPF control on which to apply the required Weave theme</param>
        /// <param name="newTheme">The theme id that is to be applied</param>
        public static void ApplyTheme(FrameworkElement element, ThemeId? newTheme)
        {
            // A null theme is stored as is; what the property does with it is left to its change
            // handling.
            element?.SetValue(FrameworkElementProperties.WeaveThemeProperty, newTheme);
        }

        /// <summary>
        /// Applies the most compatible Weave theme to the specified WPF control and its ancestors, including the application resources.
        /// </summary>
        /// <param name="element">The WPF control on which to apply the required Weave theme</param>
        public static void RemoveTheme(FrameworkElement element)
        {
            // Clearing goes through the same property with null, so a null ThemeId passed to
            // ApplyTheme has the same effect as this call.
            element?.SetValue(FrameworkElementProperties.WeaveThemeProperty, null);
        }

        /// <summary>
        /// Applies the Weave control styles to the specified WPF control and its ancestors, including the application resources.
        /// </summary>
        /// <param name="element">The WPF control on which to apply the Weave control styles</param>
        public static void ApplyControlStyles(FrameworkElement element)
        {
            element?.SetValue(FrameworkElementProperties.ApplyWeaveStylesProperty, true);
        }

        /// <summary>
        /// Removes the Weave control styles from the specified WPF control and its ancestors, including the application resources.
        /// </summary>
        /// <param name="element">The WPF control from which to remove the Weave control styles</param>
        public static void RemoveControlStyles(FrameworkElement element)
        {
            element?.SetValue(FrameworkElementProperties.ApplyWeaveStylesProperty, false);
        }

        #endregion

        #region Public API

        /// <summary>
        /// Applies one of the available built-in Weave themes to the specified application.
        /// </summary>
        /// <param name="application">The WPF application on which to apply the required theme</param>
        /// <param name="newTheme">The theme id that is to be applied</param>
        public static void ApplyTheme(Application application, ThemeId? newTheme)
        {
            // Unlike the element overload, a null theme is ignored here instead of clearing; use
            // RemoveTheme for that.
            if (application is null || !newTheme.HasValue)
            {
                return;
            }

            // The theme is recorded before merging, so the flag is set even when the dictionaries
            // fail validation and nothing gets merged.
            application.Properties["WeaveTheme"] = newTheme;

            MergeWeaveThemeDictionary(application.Resources, newTheme);
        }

        /// <summary>
        /// Removes the Weave theme from the specified application.
        /// </summary>
        /// <param name="application">The WPF application from which to remove the Weave theme</param>
        public static void RemoveTheme(Application application)
        {
            if (application is null)
            {
                return;
            }

            application.Properties["WeaveTheme"] = null;

            DemergeWeaveThemeDictionary(application.Resources);
        }

        /// <summary>
        /// Applies the Weave control styles to the specified application and its main window (if not shown yet).
        /// </summary>
        /// <param name="application">The WPF application on which to apply the Weave control styles</param>
        /// <param name="bOverrideDefaultWindowStyle">True if the default windows style should be overriden (this affects every window created after this call)</param>
        public static void ApplyControlStyles(Application application, bool bOverrideDefaultWindowStyle = false)
        {
            if (application is null)
            {
                return;
            }

            application.Properties["HasWeaveStyles"] = true;

            MergeWeaveStylesDictionary(application.Resources);

            // Only a window that has not loaded yet gets the style assigned. Every read of
            // WindowStyle returns the same cached instance on this thread, so the null check and
            // the assignment use the same style.
            if (application.MainWindow != null && !application.MainWindow.IsLoaded && Styles.WindowStyle != null)
            {
                application.MainWindow.Style = Styles.WindowStyle;
            }

            // Overriding metadata is process-wide for Window and can be done only once per type; a
            // second call with true finds the flag set and leaves it as it is.
            if (bOverrideDefaultWindowStyle)
            {
                OverrideDefaultWindowStyle(application);
            }
        }

        /// <summary>
        /// Removes the Weave control styles from the specified application and its main window (if not shown yet).
        /// </summary>
        /// <param name="application">The WPF application on which to remove the Weave control styles</param>
        public static void RemoveControlStyles(Application application)
        {
            if (application != null)
            {
                application.Properties["HasWeaveStyles"] = false;

                DemergeWeaveStylesDictionary(application.Resources);

                if (application.MainWindow != null && !application.MainWindow.IsLoaded)
                {
                    // Reverts to whatever implicit Window style resolves from the window's
                    // resources upward, which after the demerge above no longer includes the Weave
                    // default styles.
                    if (application.MainWindow.TryFindResource(typeof(Window)) is Style defaultWindowStyle)
                    {
                        application.MainWindow.Style = defaultWindowStyle;
                    }
                }
            }
        }

        #endregion

        #region Helpers to bootstrap Weave default WPF styles

        internal static void MergeWeaveThemeDictionary(ResourceDictionary resources, ThemeId? newTheme)
        {
            if (resources is null || !newTheme.HasValue)
            {
                return;
            }

            // Without all six dictionaries nothing changes, so the application flag may disagree
            // with the merged resources.
            if (!ValidateDictionaries())
            {
                return;
            }

            // Always true after the guard above.
            if (newTheme.HasValue)
            {
                switch (newTheme.Value)
                {
                    case ThemeId.WeaveLightGray:
                        // Exactly one theme token dictionary is kept merged: the other two are
                        // removed before the chosen one is added, and Remove does nothing when the
                        // item is absent. Calling this twice with the same theme leaves one copy.
                        resources.MergedDictionaries.Remove(ResourceDictionaries.DarkGrayThemeTokens);
                        resources.MergedDictionaries.Remove(ResourceDictionaries.DarkBlueThemeTokens);

                        if (!resources.MergedDictionaries.Contains(ResourceDictionaries.LightGrayThemeTokens))
                        {
                            resources.MergedDictionaries.Add(ResourceDictionaries.LightGrayThemeTokens);
                        }

                        break;
                    case ThemeId.WeaveDarkGray:
                        resources.MergedDictionaries.Remove(ResourceDictionaries.LightGrayThemeTokens);
                        resources.MergedDictionaries.Remove(ResourceDictionaries.DarkBlueThemeTokens);

                        if (!resources.MergedDictionaries.Contains(ResourceDictionaries.DarkGrayThemeTokens))
                        {
                            resources.MergedDictionaries.Add(ResourceDictionaries.DarkGrayThemeTokens);
                        }

                        break;
                    case ThemeId.WeaveDarkBlue:
                        resources.MergedDictionaries.Remove(ResourceDictionaries.LightGrayThemeTokens);
                        resources.MergedDictionaries.Remove(ResourceDictionaries.DarkGrayThemeTokens);

                        if (!resources.MergedDictionaries.Contains(ResourceDictionaries.DarkBlueThemeTokens))
                        {
                            resources.MergedDictionaries.Add(ResourceDictionaries.DarkBlueThemeTokens);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Removes every theme token dictionary whichever was merged, so it also works when none is
        /// present.
        /// </summary>
        internal static void DemergeWeaveThemeDictionary(ResourceDictionary resources)
        {
            if (resources is null)
            {
                return;
            }

            if (!ValidateDictionaries())
            {
                return;
            }

            resources.MergedDictionaries.Remove(ResourceDictionaries.LightGrayThemeTokens);
            resources.MergedDictionaries.Remove(ResourceDictionaries.DarkGrayThemeTokens);
            resources.MergedDictionaries.Remove(ResourceDictionaries.DarkBlueThemeTokens);
        }

        internal static void MergeWeaveStylesDictionary(ResourceDictionary resources)
        {
            if (resources is null)
            {
                return;
            }

            if (!ValidateDictionaries())
            {
                return;
            }

            // The Contains check keeps a repeated apply from adding a second copy of the defaults.
            if (!resources.MergedDictionaries.Contains(ResourceDictionaries.DefaultStyles))
            {
                resources.MergedDictionaries.Add(ResourceDictionaries.DefaultStyles);
            }
        }

        internal static void DemergeWeaveStylesDictionary(ResourceDictionary resources)
        {
            if (resources is null)
            {
                return;
            }

            if (!ValidateDictionaries())
            {
                return;
            }

            resources.MergedDictionaries.Remove(ResourceDictionaries.DefaultStyles);
        }

        #endregion

        #region Helpers to ease up common developer operations with style

        private static void OverrideDefaultWindowStyle(Application application)
        {
            if (application is null)
            {
                return;
            }

            // The metadata can be overridden once only, so the flag keeps a repeated call from
            // overriding it again.
            if (Styles.WindowStyle != null && !(application.Properties["IsDefaultWindowStyleWeaved"] is true))
            {
                // The flag is set only when a Weave window style exists; without one the metadata
                // stays untouched and the flag is never written.
                application.Properties["IsDefaultWindowStyleWeaved"] = true;

                // Affects every Window created after this call, in every application within the
                // process, and is not undone by RemoveControlStyles.
                FrameworkElement.StyleProperty.OverrideMetadata(typeof(Window), new FrameworkPropertyMetadata
                {
                    DefaultValue = Styles.WindowStyle
                });
            }
        }

        #endregion

        #region Internal helper functions

        /// <summary>
        /// Helper to make sure that the Weave resource dictionaries are correctly placed into the current running assembly.
        /// </summary>
        /// <returns>True if the dictionaries are correctly set; False otherwise.</returns>
        private static bool ValidateDictionaries()
        {
            // All six shared dictionaries must be present; a single missing one turns every merge
            // and demerge into a silent no-op.
            if (ResourceDictionaries.Icons is null)
            {
                return false;
            }

            if (ResourceDictionaries.Styles is null)
            {
                return false;
            }

            if (ResourceDictionaries.DefaultStyles is null)
            {
                return false;
            }

            if (ResourceDictionaries.LightGrayThemeTokens is null)
            {
                return false;
            }

            if (ResourceDictionaries.DarkGrayThemeTokens is null)
            {
                return false;
            }

            if (ResourceDictionaries.DarkBlueThemeTokens is null)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
