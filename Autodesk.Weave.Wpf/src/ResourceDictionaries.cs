/*
 * Loads the library's icon, style and theme resource dictionaries from its own assembly through
 * pack URIs, on demand. Each dictionary sits behind a ThreadLocal, so every thread that reads a
 * property loads and keeps its own instance on that first read.
 */
using System;
using System.Threading;
using System.Windows;

namespace Autodesk.Weave.Wpf
{
    internal static class ResourceDictionaries
    {
        /// <summary>
        /// The factory runs once per thread. If it yields null, ThreadLocal keeps that null, so a
        /// failed load is not retried on that thread.
        /// </summary>
        private static ThreadLocal<ResourceDictionary> s_icons = new ThreadLocal<ResourceDictionary>( ()
            => LoadDictionary( "pack://application:,,,/Autodesk.Weave.Wpf;component/Icons/Icons.xaml" ) );
        public static ResourceDictionary Icons => s_icons.Value;

        private static ThreadLocal<ResourceDictionary> s_styles = new ThreadLocal<ResourceDictionary>( ()
            => LoadDictionary( "pack://application:,,,/Autodesk.Weave.Wpf;component/Styles/Styles.xaml" ) );
        public static ResourceDictionary Styles => s_styles.Value;

        private static ThreadLocal<ResourceDictionary> s_defaultStyles = new ThreadLocal<ResourceDictionary>( ()
            => LoadDictionary( "pack://application:,,,/Autodesk.Weave.Wpf;component/Styles/DefaultStyles.xaml" ) );
        public static ResourceDictionary DefaultStyles => s_defaultStyles.Value;

        private static ThreadLocal<ResourceDictionary> s_lightGrayThemeTokens = 
            new ThreadLocal<ResourceDictionary>( () => LoadDictionary(
                "pack://application:,,,/Autodesk.Weave.Wpf;component/Themes/LightGrayHighDensity.xaml" ) );
        public static ResourceDictionary LightGrayThemeTokens => s_lightGrayThemeTokens.Value;

        private static ThreadLocal<ResourceDictionary> s_darkGrayThemeTokens =
            new ThreadLocal<ResourceDictionary>( () => LoadDictionary(
                "pack://application:,,,/Autodesk.Weave.Wpf;component/Themes/DarkGrayHighDensity.xaml" ) );
        public static ResourceDictionary DarkGrayThemeTokens => s_darkGrayThemeTokens.Value;

        private static ThreadLocal<ResourceDictionary> s_darkBlueThemeTokens =
            new ThreadLocal<ResourceDictionary>( () => LoadDictionary(
                "pack://application:,,,/Autodesk.Weave.Wpf;component/Themes/DarkBlueHighDensity.xaml" ) );
        public static ResourceDictionary DarkBlueThemeTokens => s_darkBlueThemeTokens.Value;

        /// <summary>
        /// Setting Source makes the ResourceDictionary load the XAML at that URI. Any exception
        /// from building the Uri or from loading is swallowed and turned into null, so callers of
        /// the public properties must allow for null.
        /// </summary>
        private static ResourceDictionary LoadDictionary( string path )
        {
            try
            {
                return new ResourceDictionary { Source = new Uri( path ) };
            }
            catch
            {
                return null;
            }
        }
    }
}
