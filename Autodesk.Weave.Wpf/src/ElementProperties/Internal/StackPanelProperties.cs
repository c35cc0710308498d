using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties.Internal
{
    /// <summary>
    /// <para>
    /// Add extra dependency properties to the WPF StackPanel to allow
    /// for design of the element size and layout inside of the StackPanel.
    /// </para>
    /// </summary>
    internal class StackPanelProperties
    {
        #region Fields

        #region OrientationInternal

        /// <summary>
        /// <para> OrientationInternal Dependency Property</para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty OrientationInternalProperty =
          DependencyProperty.RegisterAttached(
            "OrientationInternal",
            typeof(Orientation),
            typeof(StackPanelProperties),
            new PropertyMetadata(Orientation.Vertical, OnOrientationInternalChanged));

        #endregion  OrientationInternal

        #endregion   Fields

        #region Properties

        /// <summary>
        /// <para>Getter for the OrientationInternal Dependency Property </para>
        /// </summary>
        public static Orientation GetOrientationInternal(StackPanel obj)
        {
            // Defaults to Vertical, which matches the default orientation of a StackPanel.
            return (Orientation)obj.GetValue(OrientationInternalProperty);
        }

        /// <summary>
        /// <para>Setter for the OrientationInternal Dependency Property </para>
        /// <para> This handles updating the stacked spacing since the stack order and
        /// stacking direction may change with new orientation </para>
        /// </summary>
        public static void SetOrientationInternal(StackPanel obj, Orientation value)
        {
            // A change respaces the panel because the spacing moves to the other axis.
            obj.SetValue(OrientationInternalProperty, value);
        }

        #endregion  Properties

        /// <summary>
        /// <para> Event handler for the OrientationInternal Dependency Property.
        /// This applies the spacing setup based on the type of Panel.
        /// </para>
        /// </summary>
        private static void OnOrientationInternalChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            // Only the spacing is reapplied here. This handler does not write
            // StackPanel.Orientation itself, so spacing follows whatever orientation the panel has
            // at the time.
            if (target is StackPanel panel)
            {
                PanelProperties.ApplySpacingOnPanel(panel);
            }
        }
    }
}
