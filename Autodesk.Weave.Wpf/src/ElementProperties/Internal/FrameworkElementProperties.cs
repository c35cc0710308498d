using System.Windows;

namespace Autodesk.Weave.Wpf.ElementProperties.Internal
{
    /// <summary>
    /// <para>
    /// Add extra dependency properties to the WPF UIElement to allow
    /// for design of the element size and layout
    /// between elements.
    /// </para>
    /// </summary>
    internal class FrameworkElementProperties
    {
        #region Fields

        /// <summary>
        /// <para> HorizontalSpaceAfter Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty HorizontalSpaceAfterProperty = DependencyProperty.RegisterAttached(
          "HorizontalSpaceAfter",
          typeof(double),
          typeof(FrameworkElementProperties),
          new FrameworkPropertyMetadata((double)0));

        /// <summary>
        /// <para> VerticalSpaceAfter Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty VerticalSpaceAfterProperty =
          DependencyProperty.RegisterAttached(
            "VerticalSpaceAfter",
            typeof(double),
            typeof(FrameworkElementProperties),
            new FrameworkPropertyMetadata((double)0));

        #region [Backing] Padding

        /// <summary>
        /// <para> Left Padding Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty PaddingLeftProperty =
          DependencyProperty.RegisterAttached(
            "PaddingLeft",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalPadding));

        /// <summary>
        /// <para> Top Padding Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty PaddingTopProperty =
          DependencyProperty.RegisterAttached(
            "PaddingTop",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalPadding));

        /// <summary>
        /// <para> Right Padding Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty PaddingRightProperty =
          DependencyProperty.RegisterAttached(
            "PaddingRight",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalPadding));

        /// <summary>
        /// <para> Bottom Padding Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty PaddingBottomProperty =
          DependencyProperty.RegisterAttached(
            "PaddingBottom",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalPadding));

        /// <summary>
        /// <para> Internal only Padding Attached Dependency Property. This should never be set externally </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty InternalPaddingProperty =
          DependencyProperty.RegisterAttached(
            "InternalPadding",
            typeof(Thickness),
            typeof(FrameworkElementProperties),
            new PropertyMetadata(new Thickness(0)));

        #endregion  [Backing] Padding

        #region [Backing] Margin

        /// <summary>
        /// <para> Left Margin Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty MarginLeftProperty =
          DependencyProperty.RegisterAttached(
            "MarginLeft",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalMargin));

        /// <summary>
        /// <para> Top Margin Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty MarginTopProperty =
          DependencyProperty.RegisterAttached(
            "MarginTop",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalMargin));

        /// <summary>
        /// <para> Right Margin Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty MarginRightProperty =
          DependencyProperty.RegisterAttached(
            "MarginRight",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalMargin));

        /// <summary>
        /// <para> Bottom Margin Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty MarginBottomProperty =
          DependencyProperty.RegisterAttached(
            "MarginBottom",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalMargin));

        /// <summary>
        /// <para> Internal only Margin Attached Dependency Property. This should never be set externally </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty InternalMarginProperty =
          DependencyProperty.RegisterAttached(
            "InternalMargin",
            typeof(Thickness),
            typeof(FrameworkElementProperties),
            new PropertyMetadata(new Thickness(0)));

        #endregion  [Backing] Margin

        #region [Backing] BorderThickness 

        /// <summary>
        /// <para> BorderThicknessLeft Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty BorderThicknessLeftProperty =
          DependencyProperty.RegisterAttached(
            "BorderThicknessLeft",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalBorderThickness));

        /// <summary>
        /// <para> BorderThicknessTop Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty BorderThicknessTopProperty =
          DependencyProperty.RegisterAttached(
            "BorderThicknessTop",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalBorderThickness));

        /// <summary>
        /// <para> BorderThicknessRight Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty BorderThicknessRightProperty =
          DependencyProperty.RegisterAttached(
            "BorderThicknessRight",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalBorderThickness));

        /// <summary>
        /// <para> BorderThicknessBottom Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty BorderThicknessBottomProperty =
          DependencyProperty.RegisterAttached(
            "BorderThicknessBottom",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalBorderThickness));

        /// <summary>
        /// <para> Internal only BorderThickness Attached Dependency Property. This should never be set externally </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty InternalBorderThicknessProperty =
          DependencyProperty.RegisterAttached(
            "InternalBorderThickness",
            typeof(Thickness),
            typeof(FrameworkElementProperties),
            new PropertyMetadata(new Thickness(0)));

        #endregion  [Backing] BorderThickness

        #region [Backing] CornerRadius 

        /// <summary>
        /// <para> CornerRadiusTopLeft Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty CornerRadiusTopLeftProperty =
          DependencyProperty.RegisterAttached(
            "CornerRadiusTopLeft",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalCornerRadius));

        /// <summary>
        /// <para> CornerRadiusTopRight Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty CornerRadiusTopRightProperty =
          DependencyProperty.RegisterAttached(
            "CornerRadiusTopRight",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalCornerRadius));

        /// <summary>
        /// <para> CornerRadiusBottomRight Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty CornerRadiusBottomRightProperty =
          DependencyProperty.RegisterAttached(
            "CornerRadiusBottomRight",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalCornerRadius));

        /// <summary>
        /// <para> CornerRadiusBottomLeft Attached Dependency Property </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty CornerRadiusBottomLeftProperty =
          DependencyProperty.RegisterAttached(
            "CornerRadiusBottomLeft",
            typeof(double),
            typeof(FrameworkElementProperties),
            new PropertyMetadata((double)0, RecalculateInternalCornerRadius));

        /// <summary>
        /// <para> Internal only Border Attached Dependency Property. This should never be set externally </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        public static readonly DependencyProperty InternalCornerRadiusProperty =
          DependencyProperty.RegisterAttached(
            "InternalCornerRadius",
            typeof(CornerRadius),
            typeof(FrameworkElementProperties),
            new PropertyMetadata(new CornerRadius(0)));

        #endregion  [Backing] CornerRadius

        #endregion  Fields

        #region Properties

        /// <summary>
        /// Gets or sets the horizontal space after a visual element
        /// <para>Type: double</para>
        /// </summary>
        public static double GetHorizontalSpaceAfter(FrameworkElement target)
        {
            // Returns 0 when nothing has set the value, since the property is registered with a
            // default of 0. For stacks and grids the panel spacing code writes this value with
            // SetCurrentValue, so a local value set by hand can be overwritten on the next spacing
            // pass.
            return (double)target.GetValue(HorizontalSpaceAfterProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetHorizontalSpaceAfter(FrameworkElement target, double value)
        {
            // Setting a local value here can be replaced by the panel spacing code, which uses
            // SetCurrentValue on each child whenever the panel reapplies spacing.
            target.SetValue(HorizontalSpaceAfterProperty, value);
        }

        /// <summary>
        /// Gets or sets the vertical space after a visual element
        /// <para>Type: double</para>
        /// </summary>
        public static double GetVerticalSpaceAfter(FrameworkElement target)
        {
            // Returns 0 when nothing has set the value, from the registered default. Panel spacing
            // fills this in only for the children of a StackPanel, Grid or UniformGrid.
            return (double)target.GetValue(VerticalSpaceAfterProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetVerticalSpaceAfter(FrameworkElement target, double value)
        {
            // A value set by hand can be replaced the next time the owning panel reapplies its
            // spacing.
            target.SetValue(VerticalSpaceAfterProperty, value);
        }

        #region [Backing] Padding

        /// <summary>
        /// <para>Gets or sets the left padding.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetPaddingLeft(FrameworkElement target)
        {
            // Each side is stored as its own attached double, so a style can set one side without
            // restating the other three. A change to any side rebuilds InternalPadding.
            return (double)target.GetValue(PaddingLeftProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetPaddingLeft(FrameworkElement target, double value)
        {
            // Setting this raises RecalculateInternalPadding, which reads all four sides and
            // writes a fresh InternalPadding Thickness.
            target.SetValue(PaddingLeftProperty, value);
        }

        /// <summary>
        /// <para>Gets or sets the top padding.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetPaddingTop(FrameworkElement target)
        {
            // Defaults to 0, so an element where only PaddingLeft is set still gets a full
            // Thickness with top, right and bottom at 0.
            return (double)target.GetValue(PaddingTopProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetPaddingTop(FrameworkElement target, double value)
        {
            // Raises the same recalculation as the other three padding sides.
            target.SetValue(PaddingTopProperty, value);
        }

        /// <summary>
        /// <para>Gets or sets the right padding.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetPaddingRight(FrameworkElement target)
        {
            // Defaults to 0 when unset.
            return (double)target.GetValue(PaddingRightProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetPaddingRight(FrameworkElement target, double value)
        {
            // Raises the same recalculation as the other three padding sides.
            target.SetValue(PaddingRightProperty, value);
        }

        /// <summary>
        /// <para>Gets or sets the bottom padding.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetPaddingBottom(FrameworkElement target)
        {
            // Defaults to 0 when unset.
            return (double)target.GetValue(PaddingBottomProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetPaddingBottom(FrameworkElement target, double value)
        {
            // Raises the same recalculation as the other three padding sides.
            target.SetValue(PaddingBottomProperty, value);
        }

        /// <summary>
        /// <para> Logic for the updating the InternalPadding
        /// property based on the added padding values. </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        private static void RecalculateInternalPadding(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The attached properties can be placed on any DependencyObject, but the composite is
            // only built for FrameworkElement targets. On anything else the change is ignored and
            // InternalPadding is left as it was.
            if (d is FrameworkElement element)
            {
                // All four sides are read again instead of using e.NewValue, so the result is the
                // same whichever side changed. For example, left 4, top 2, right 4 and bottom 0
                // give Thickness(4, 2, 4, 0).
                double left = (double)element.GetValue(PaddingLeftProperty);
                double top = (double)element.GetValue(PaddingTopProperty);
                double right = (double)element.GetValue(PaddingRightProperty);
                double bottom = (double)element.GetValue(PaddingBottomProperty);

                // The result is written as a local value. A later change to any one side
                // overwrites anything that was set on InternalPadding directly.
                element.SetValue(InternalPaddingProperty, new Thickness(left, top, right, bottom));
            }
        }

        /// <remarks>Used internally</remarks>
        public static Thickness GetInternalPadding(FrameworkElement obj)
        {
            // Stays Thickness(0) until one of the four padding sides changes on this element.
            // Setting a side to its default value of 0 raises no change, so the composite is not
            // rebuilt in that case.
            return (Thickness)obj.GetValue(InternalPaddingProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetInternalPadding(FrameworkElement obj, Thickness value)
        {
            // A value set here only lasts until the next change to PaddingLeft, PaddingTop,
            // PaddingRight or PaddingBottom, which rebuilds the composite.
            obj.SetValue(InternalPaddingProperty, value);
        }

        #endregion  [Backing] Padding

        #region [Backing] Margin

        /// <summary>
        /// <para>Gets or sets the left margin.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetMarginLeft(FrameworkElement target)
        {
            // Each side is stored as its own attached double. A change to any side rebuilds
            // InternalMargin.
            return (double)target.GetValue(MarginLeftProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetMarginLeft(FrameworkElement target, double value)
        {
            // Setting this raises RecalculateInternalMargin, which reads all four margin sides.
            target.SetValue(MarginLeftProperty, value);
        }

        /// <summary>
        /// <para>Gets or sets the top margin.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetMarginTop(FrameworkElement target)
        {
            // Defaults to 0 when unset.
            return (double)target.GetValue(MarginTopProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetMarginTop(FrameworkElement target, double value)
        {
            // Raises the same recalculation as the other three margin sides.
            target.SetValue(MarginTopProperty, value);
        }

        /// <summary>
        /// <para>Gets or sets the right margin.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetMarginRight(FrameworkElement target)
        {
            // Defaults to 0 when unset.
            return (double)target.GetValue(MarginRightProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetMarginRight(FrameworkElement target, double value)
        {
            // Raises the same recalculation as the other three margin sides.
            target.SetValue(MarginRightProperty, value);
        }

        /// <summary>
        /// <para>Gets or sets the bottom margin.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetMarginBottom(FrameworkElement target)
        {
            // Defaults to 0 when unset.
            return (double)target.GetValue(MarginBottomProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetMarginBottom(FrameworkElement target, double value)
        {
            // Raises the same recalculation as the other three margin sides.
            target.SetValue(MarginBottomProperty, value);
        }

        /// <summary>
        /// <para> Logic for the updating the InternalMargin
        /// property based on the added margin values. </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        private static void RecalculateInternalMargin(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only FrameworkElement targets get a composite margin. Any other target is ignored.
            if (d is FrameworkElement element)
            {
                // All four sides are read again so the result does not depend on which side
                // changed. For example, left 8 alone gives Thickness(8, 0, 0, 0).
                double left = (double)element.GetValue(MarginLeftProperty);
                double top = (double)element.GetValue(MarginTopProperty);
                double right = (double)element.GetValue(MarginRightProperty);
                double bottom = (double)element.GetValue(MarginBottomProperty);

                // This local value replaces anything that was set on InternalMargin directly.
                element.SetValue(InternalMarginProperty, new Thickness(left, top, right, bottom));
            }
        }

        /// <remarks>Used internally</remarks>
        public static Thickness GetInternalMargin(FrameworkElement obj)
        {
            // Stays Thickness(0) until one of the margin sides changes on this element.
            return (Thickness)obj.GetValue(InternalMarginProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetInternalMargin(FrameworkElement obj, Thickness value)
        {
            // A value set here only lasts until the next change to a margin side.
            obj.SetValue(InternalMarginProperty, value);
        }

        #endregion  [Backing] Margin

        #region [Backing] BorderThickness

        /// <summary>
        /// <para>Gets or sets the left BorderThickness.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetBorderThicknessLeft(FrameworkElement target)
        {
            // Each border side is stored as its own attached double. A change to any side rebuilds
            // InternalBorderThickness.
            return (double)target.GetValue(BorderThicknessLeftProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetBorderThicknessLeft(FrameworkElement target, double value)
        {
            // Setting this raises RecalculateInternalBorderThickness.
            target.SetValue(BorderThicknessLeftProperty, value);
        }

        /// <summary>
        /// <para>Gets or sets the top BorderThickness.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetBorderThicknessTop(FrameworkElement target)
        {
            // Defaults to 0 when unset.
            return (double)target.GetValue(BorderThicknessTopProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetBorderThicknessTop(FrameworkElement target, double value)
        {
            // Raises the same recalculation as the other three border sides.
            target.SetValue(BorderThicknessTopProperty, value);
        }

        /// <summary>
        /// <para>Gets or sets the right BorderThickness.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetBorderThicknessRight(FrameworkElement target)
        {
            // Defaults to 0 when unset.
            return (double)target.GetValue(BorderThicknessRightProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetBorderThicknessRight(FrameworkElement target, double value)
        {
            // Raises the same recalculation as the other three border sides.
            target.SetValue(BorderThicknessRightProperty, value);
        }

        /// <summary>
        /// <para>Gets or sets the bottom BorderThickness.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetBorderThicknessBottom(FrameworkElement target)
        {
            // Defaults to 0 when unset.
            return (double)target.GetValue(BorderThicknessBottomProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetBorderThicknessBottom(FrameworkElement target, double value)
        {
            // Raises the same recalculation as the other three border sides.
            target.SetValue(BorderThicknessBottomProperty, value);
        }

        /// <summary>
        /// <para> Logic for the updating the InternalBorderThickness
        /// property based on the added border values. </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        private static void RecalculateInternalBorderThickness(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only FrameworkElement targets get a composite border thickness.
            if (d is FrameworkElement element)
            {
                // All four sides are read again. For example, a bottom of 1 alone gives
                // Thickness(0, 0, 0, 1).
                double left = (double)element.GetValue(BorderThicknessLeftProperty);
                double top = (double)element.GetValue(BorderThicknessTopProperty);
                double right = (double)element.GetValue(BorderThicknessRightProperty);
                double bottom = (double)element.GetValue(BorderThicknessBottomProperty);

                // This local value replaces anything that was set on InternalBorderThickness
                // directly.
                element.SetValue(InternalBorderThicknessProperty, new Thickness(left, top, right, bottom));
            }
        }

        /// <remarks>Used internally</remarks>
        public static Thickness GetInternalBorderThickness(FrameworkElement obj)
        {
            // Stays Thickness(0) until one of the border sides changes on this element.
            return (Thickness)obj.GetValue(InternalBorderThicknessProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetInternalBorderThickness(FrameworkElement obj, Thickness value)
        {
            // A value set here only lasts until the next change to a border side.
            obj.SetValue(InternalBorderThicknessProperty, value);
        }

        #endregion  [Backing] BorderThickness

        #region [Backing] CornerRadius

        /// <summary>
        /// <para>Gets or sets the top left CornerRadius.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetCornerRadiusTopLeft(FrameworkElement target)
        {
            // Each corner is stored as its own attached double. A change to any corner rebuilds
            // InternalCornerRadius.
            return (double)target.GetValue(CornerRadiusTopLeftProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetCornerRadiusTopLeft(FrameworkElement target, double value)
        {
            // Setting this raises RecalculateInternalCornerRadius.
            target.SetValue(CornerRadiusTopLeftProperty, value);
        }

        /// <summary>
        /// <para>Gets or sets the top right CornerRadius.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetCornerRadiusTopRight(FrameworkElement target)
        {
            // Defaults to 0 when unset.
            return (double)target.GetValue(CornerRadiusTopRightProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetCornerRadiusTopRight(FrameworkElement target, double value)
        {
            // Raises the same recalculation as the other three corners.
            target.SetValue(CornerRadiusTopRightProperty, value);
        }

        /// <summary>
        /// <para>Gets or sets the bottom right CornerRadius.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetCornerRadiusBottomRight(FrameworkElement target)
        {
            // Defaults to 0 when unset.
            return (double)target.GetValue(CornerRadiusBottomRightProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetCornerRadiusBottomRight(FrameworkElement target, double value)
        {
            // Raises the same recalculation as the other three corners.
            target.SetValue(CornerRadiusBottomRightProperty, value);
        }

        /// <summary>
        /// <para>Gets or sets the bottom left CornerRadius.</para>
        /// <para>Type: double</para>
        /// </summary>
        public static double GetCornerRadiusBottomLeft(FrameworkElement target)
        {
            // Defaults to 0 when unset.
            return (double)target.GetValue(CornerRadiusBottomLeftProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetCornerRadiusBottomLeft(FrameworkElement target, double value)
        {
            // Raises the same recalculation as the other three corners.
            target.SetValue(CornerRadiusBottomLeftProperty, value);
        }

        /// <summary>
        /// <para> Logic for the updating the InternalCornerRadius
        /// property based on the added corner radius values. </para>
        /// </summary>
        /// <remarks>Used internally</remarks>
        private static void RecalculateInternalCornerRadius(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only FrameworkElement targets get a composite corner radius.
            if (d is FrameworkElement element)
            {
                // The CornerRadius constructor takes its values clockwise from top left: top left,
                // top right, bottom right, then bottom left. The arguments must stay in that
                // order. For example, a top left and top right of 4 give CornerRadius(4, 4, 0, 0).
                element.SetValue(
                  InternalCornerRadiusProperty,
                  new CornerRadius(
                    (double)element.GetValue(CornerRadiusTopLeftProperty),
                    (double)element.GetValue(CornerRadiusTopRightProperty),
                    (double)element.GetValue(CornerRadiusBottomRightProperty),
                    (double)element.GetValue(CornerRadiusBottomLeftProperty)));
            }
        }

        /// <remarks>Used internally</remarks>
        public static CornerRadius GetInternalCornerRadius(FrameworkElement obj)
        {
            // Stays CornerRadius(0) until one of the corners changes on this element.
            return (CornerRadius)obj.GetValue(InternalCornerRadiusProperty);
        }

        /// <remarks>Used internally</remarks>
        public static void SetInternalCornerRadius(FrameworkElement obj, CornerRadius value)
        {
            // A value set here only lasts until the next change to a corner.
            obj.SetValue(InternalCornerRadiusProperty, value);
        }

        #endregion  [Backing] CornerRadius

        #endregion  Properties
    }
}
