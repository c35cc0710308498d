using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties.Internal
{
    /// <summary>
    /// <para>
    /// Add extra dependency properties to the WPF
    /// MenuItem to allow for design of the
    /// layout, visuals, and style based on the entire
    /// menu as opposed to the individual item.
    /// </para>
    /// </summary>
    internal class MenuItemProperties
    {
        #region Fields

        /// <summary>
        /// <para> IsExtraSpaceRequired Dependency Property </para>
        /// </summary>
        internal static readonly DependencyProperty IsExtraSpaceRequiredProperty =
          DependencyProperty.RegisterAttached(
            "IsExtraSpaceRequired",
            typeof(bool),
            typeof(MenuItemProperties));

        #endregion   Fields

        #region Properties

        /// <summary>
        /// <para> Getter for the IsExtraSpaceRequired Dependency Property </para>
        /// </summary>
        internal static bool GetIsExtraSpaceRequired(MenuItem target)
        {
            // Registered without metadata, so the default is false for the bool type. The cast is
            // therefore safe to make on an item where nothing was set.
            return (bool)target.GetValue(IsExtraSpaceRequiredProperty);
        }

        /// <summary>
        /// <para> Setter for the IsExtraSpaceRequired Dependency Property </para>
        /// </summary>
        internal static void SetIsExtraSpaceRequired(MenuItem target, bool value)
        {
            // Only accepts a MenuItem, even though the attached property itself can be stored on
            // any DependencyObject.
            target.SetValue(IsExtraSpaceRequiredProperty, value);
        }

        #endregion   Properties
    }
}
