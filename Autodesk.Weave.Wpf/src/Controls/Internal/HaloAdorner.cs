/*
 * Draws a coloured band ("halo") around or beside a Border as an adorner, with changes eased over
 * time. Callers set the public Halo* target properties. Each change builds a storyboard that
 * animates three private Current* properties from their present values to the targets. Changes to
 * the Current* properties, the placement or the Border's corner radius invalidate arrange.
 * ArrangeOverride then sizes the single Path child outward from the Border by the current width
 * and rebuilds its geometry. The Path's fill and opacity are bound to the animated colour and
 * opacity, so each animation frame redraws the band.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using Autodesk.Weave.Wpf.Converters;

namespace Autodesk.Weave.Wpf.Controls.Internal
{
    /// <summary>
    /// Only a Border can be adorned, because the halo's ring copies the Border's CornerRadius
    /// through a binding.
    /// </summary>
    internal class HaloAdorner : Adorner
    {
        /// <summary>
        /// The single visual child. Its Data is replaced on every arrange, and its Fill and Opacity
        /// follow the animated properties through bindings.
        /// </summary>
        private readonly Path _haloPath;
        /// <summary>
        /// Kept so a newer change can stop the storyboard still running before starting its own.
        /// </summary>
        private Storyboard _animationStoryBoard;

        /// <summary>
        /// Target properties: a change to any of these, except placement, starts a new animation
        /// toward the new values.
        /// </summary>
        public static readonly DependencyProperty HaloWidthProperty =
            DependencyProperty.Register("HaloWidth", typeof(double), typeof(HaloAdorner), new PropertyMetadata(0.0, OnAdornerHaloChanged));

        public static readonly DependencyProperty HaloOffsetProperty =
            DependencyProperty.Register("HaloOffset", typeof(double), typeof(HaloAdorner), new PropertyMetadata(0.0, OnAdornerHaloChanged));

        public static readonly DependencyProperty HaloColorProperty =
            DependencyProperty.Register("HaloColor", typeof(SolidColorBrush), typeof(HaloAdorner), new PropertyMetadata(Brushes.Transparent, OnAdornerHaloChanged));

        public static readonly DependencyProperty HaloOpacityProperty =
            DependencyProperty.Register("HaloOpacity", typeof(double), typeof(HaloAdorner), new PropertyMetadata(0.0, OnAdornerHaloChanged));

        /// <summary>
        /// Placement is not animated. It only triggers a new arrange, so switching sides happens at
        /// once at the current width.
        /// </summary>
        public static readonly DependencyProperty HaloPlacementProperty =
            DependencyProperty.Register("HaloPlacement", typeof(HaloPlacement), typeof(HaloAdorner), new PropertyMetadata(HaloPlacement.Around, OnCurrentHaloPropertyChanged));

        public static readonly DependencyProperty HaloAnimationDurationProperty =
            DependencyProperty.Register("HaloAnimationDuration", typeof(double), typeof(HaloAdorner), new PropertyMetadata(0.0, OnAdornerHaloChanged));

        public static readonly DependencyProperty HaloAnimationAccelerationRatioProperty =
            DependencyProperty.Register("HaloAnimationAccelerationRatio", typeof(double), typeof(HaloAdorner), new PropertyMetadata(0.0, OnAdornerHaloChanged));

        public static readonly DependencyProperty HaloAnimationDecelarationRatioProperty =
            DependencyProperty.Register("HaloAnimationDecelerationRatio", typeof(double), typeof(HaloAdorner), new PropertyMetadata(0.0, OnAdornerHaloChanged));

        /// <summary>
        /// Private mirror of the adorned Border's CornerRadius, kept in sync by the binding in the
        /// constructor. A change to it re-arranges the halo.
        /// </summary>
        private static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(HaloAdorner), new PropertyMetadata(new CornerRadius(0), OnCurrentHaloPropertyChanged));

        /// <summary>
        /// Animated width that layout actually uses. Its sign is ignored, because every use takes
        /// Math.Abs.
        /// </summary>
        private static readonly DependencyProperty CurrentHaloWidthProperty =
            DependencyProperty.Register("CurrentHaloWidth", typeof(double), typeof(HaloAdorner), new PropertyMetadata(0.0, OnCurrentHaloPropertyChanged));

        private static readonly DependencyProperty CurrentHaloColorProperty =
            DependencyProperty.Register("CurrentHaloColor", typeof(Color), typeof(HaloAdorner), new PropertyMetadata(Colors.Transparent, OnCurrentHaloPropertyChanged));

        /// <summary>
        /// Registered without metadata, so it starts at 0.0 and a change does not re-arrange. Only
        /// the Path's Opacity binding reacts to it.
        /// </summary>
        private static readonly DependencyProperty CurrentHaloOpacityProperty =
            DependencyProperty.Register("CurrentHaloOpacity", typeof(double), typeof(HaloAdorner));

        public HaloAdorner(Border adornedElement)
            : base(adornedElement)
        {
            // The halo must not take mouse input meant for the adorned element or for what lies
            // beside it.
            IsHitTestVisible = false;

            _haloPath = new Path
            {
                SnapsToDevicePixels = true,
                IsHitTestVisible = false,
                Focusable = false,
                StrokeThickness = 0
            };

            // The Path's Fill is a Brush but the animated value is a Color, so the converter
            // bridges the two.
            _haloPath.SetBinding(Shape.FillProperty, new Binding("CurrentHaloColor") { Source = this, Converter = new ObjectToBrushConverter() });
            _haloPath.SetBinding(UIElement.OpacityProperty, new Binding("CurrentHaloOpacity") { Source = this });

            // this is used to dynamically update our halo CornerRadius drawing by the border CornerRadius
            SetBinding(CornerRadiusProperty, new Binding("CornerRadius") { Source = adornedElement });

            // Without this call the Path would not join the visual tree, even though
            // VisualChildrenCount reports it.
            AddVisualChild(_haloPath);

            // An empty size makes UpdateHaloGeometry set Geometry.Empty, so nothing is drawn
            // before the first arrange.
            UpdateHaloGeometry(new Size());
        }

        /// <summary>
        /// The Path is arranged larger than the adorned element, outward by the halo width on the
        /// sides the placement uses. The geometry below is built in the Path's own coordinates. For
        /// example, with a 100x40 element, width 4 and Around placement, the Path covers (-4,-4) to
        /// (104,44).
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Size s = base.ArrangeOverride(finalSize);
            // Read once per arrange, so the box and the geometry use the same width even
            // mid-animation.
            double aw = Math.Abs(CurrentHaloWidth);

            // Left and Right halos need room only horizontally. The Path grows by aw on both
            // sides, whichever side is drawn.
            if (HaloPlacement == HaloPlacement.Left || HaloPlacement == HaloPlacement.Right)
            {
                _haloPath.Arrange(new Rect(-aw, 0, s.Width + (2.0 * aw), s.Height));
            }
            else if (HaloPlacement == HaloPlacement.Top || HaloPlacement == HaloPlacement.Bottom)
            {
                _haloPath.Arrange(new Rect(0, -aw, s.Width, s.Height + (2.0 * aw)));
            }
            else
            {
                // Around and any other placement value grow the box on all four sides.
                _haloPath.Arrange(new Rect(-aw, -aw, s.Width + (2.0 * aw), s.Height + (2.0 * aw)));
            }

            // The geometry is rebuilt after arranging so it uses the final size of this layout
            // pass.
            UpdateHaloGeometry(s);

            return s;
        }

        /// <summary>
        /// Builds the halo shape in Path coordinates, where the adorned element starts at aw on the
        /// enlarged axis. The side bands therefore sit at 0 or at size+aw.
        /// </summary>
        private void UpdateHaloGeometry(Size adornedSize)
        {
            double aw = Math.Abs(CurrentHaloWidth);

            // A zero or negative size, as before the first layout, yields an empty shape rather
            // than degenerate rectangles.
            if (adornedSize.Width <= 0.0 || adornedSize.Height <= 0.0)
            {
                _haloPath.Data = Geometry.Empty;
                return;
            }

            Geometry g;

            switch (HaloPlacement)
            {
                case HaloPlacement.Left:
                    g = new RectangleGeometry(new Rect(0, 0, aw, adornedSize.Height));
                    break;
                case HaloPlacement.Right:
                    // The Path starts at -aw, so x = Width+aw in Path coordinates equals x = Width
                    // in the element's coordinates: the band begins at the element's right edge.
                    g = new RectangleGeometry(new Rect(adornedSize.Width + aw, 0, aw, adornedSize.Height));
                    break;
                case HaloPlacement.Top:
                    g = new RectangleGeometry(new Rect(0, 0, adornedSize.Width, aw));
                    break;
                case HaloPlacement.Bottom:
                    // Same shift on the vertical axis. For a 100x40 element with width 4, the band
                    // spans Path y 44–48, which is y 40–44 under the element.
                    g = new RectangleGeometry(new Rect(0, adornedSize.Height + aw, adornedSize.Width, aw));
                    break;
                default:
                    // The ring is the outer box minus the element's box. With a 100x40 element and
                    // width 4, r1 is 108x48 at the origin and r2 is 100x40 at (4,4), which leaves
                    // a 4-unit band.
                    Rect r1 = new Rect(0, 0, adornedSize.Width + (aw * 2), adornedSize.Height + (aw * 2));
                    Rect r2 = new Rect(aw, aw, adornedSize.Width, adornedSize.Height);

                    // Each outer corner radius is the inner radius plus the width, so the band
                    // keeps the same thickness around curves. An inner radius of 6 with width 4
                    // gives 10. Square corners stay square.
                    Geometry g1 = CreateRoundedRectangleGeometry(r1,
                                                                    CornerRadius.TopLeft > 0 ? CornerRadius.TopLeft + aw : 0,
                                                                    CornerRadius.TopRight > 0 ? CornerRadius.TopRight + aw : 0,
                                                                    CornerRadius.BottomRight > 0 ? CornerRadius.BottomRight + aw : 0,
                                                                    CornerRadius.BottomLeft > 0 ? CornerRadius.BottomLeft + aw : 0);
                    Geometry g2 = CreateRoundedRectangleGeometry(r2, CornerRadius.TopLeft, CornerRadius.TopRight, CornerRadius.BottomRight, CornerRadius.BottomLeft);

                    // Exclude cuts the inner shape out of the outer one. The element's own area
                    // stays clear, and only the ring is painted.
                    g = new CombinedGeometry(GeometryCombineMode.Exclude, g1, g2);

                    break;
            }

            _haloPath.Data = g;
        }

        /// <summary>
        /// Traces one closed, filled figure clockwise. It starts after the top-left corner and runs
        /// straight edges between the corners. An arc is added only where a corner's radius is
        /// positive, so a zero radius gives a sharp corner.
        /// </summary>
        private Geometry CreateRoundedRectangleGeometry(Rect rect1, double topLeft, double topRight, double bottomRight, double bottomLeft)
        {
            StreamGeometry g = new StreamGeometry();

            using (StreamGeometryContext gc = g.Open())
            {
                // The start point is shifted right by the top-left radius, so the closing arc at
                // the end meets it exactly.
                gc.BeginFigure(new Point(rect1.Left + topLeft, rect1.Top), true, true);
                gc.LineTo(new Point(rect1.Right - topRight, rect1.Top), true, false);

                if (topRight > 0)
                {
                    gc.ArcTo(new Point(rect1.Right, rect1.Top + topRight), new Size(topRight, topRight), 0, false, SweepDirection.Clockwise, true, false);
                }

                gc.LineTo(new Point(rect1.Right, rect1.Bottom - bottomRight), true, false);

                if (bottomRight > 0)
                {
                    gc.ArcTo(new Point(rect1.Right - bottomRight, rect1.Bottom), new Size(bottomRight, bottomRight), 0, false, SweepDirection.Clockwise, true, false);
                }

                gc.LineTo(new Point(rect1.Left + bottomLeft, rect1.Bottom), true, false);

                if (bottomLeft > 0)
                {
                    gc.ArcTo(new Point(rect1.Left, rect1.Bottom - bottomLeft), new Size(bottomLeft, bottomLeft), 0, false, SweepDirection.Clockwise, true, false);
                }

                gc.LineTo(new Point(rect1.Left, rect1.Top + topLeft), true, false);

                if (topLeft > 0)
                {
                    gc.ArcTo(new Point(rect1.Left + topLeft, rect1.Top), new Size(topLeft, topLeft), 0, false, SweepDirection.Clockwise, true, false);
                }
            }

            // Freezing makes the geometry read-only, and WPF can then skip change tracking for a
            // shape that is rebuilt on every arrange anyway.
            g.Freeze();

            return g;
        }

        /// <summary>
        /// The Path is the only visual child, and GetVisualChild returns it for index 0.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            switch (index)
            {
                case 0:
                    return _haloPath;
            }

            // Other indices are passed to the base class instead of being answered here.
            return base.GetVisualChild(index);
        }

        public double HaloWidth
        {
            get { return (double)GetValue(HaloWidthProperty); }
            set { SetValue(HaloWidthProperty, value); }
        }

        public double HaloOffset
        {
            get { return (double)GetValue(HaloOffsetProperty); }
            set { SetValue(HaloOffsetProperty, value); }
        }

        public SolidColorBrush HaloColor
        {
            get { return (SolidColorBrush)GetValue(HaloColorProperty); }
            set { SetValue(HaloColorProperty, value); }
        }

        public double HaloOpacity
        {
            get { return (double)GetValue(HaloOpacityProperty); }
            set { SetValue(HaloOpacityProperty, value); }
        }

        public HaloPlacement HaloPlacement
        {
            get { return (HaloPlacement)GetValue(HaloPlacementProperty); }
            set { SetValue(HaloPlacementProperty, value); }
        }

        public double HaloAnimationDuration
        {
            get { return (double)GetValue(HaloAnimationDurationProperty); }
            set { SetValue(HaloAnimationDurationProperty, value); }
        }

        public double HaloAnimationAccelerationRatio
        {
            get { return (double)GetValue(HaloAnimationAccelerationRatioProperty); }
            set { SetValue(HaloAnimationAccelerationRatioProperty, value); }
        }

        public double HaloAnimationDecelarationRatio
        {
            get { return (double)GetValue(HaloAnimationDecelarationRatioProperty); }
            set { SetValue(HaloAnimationDecelarationRatioProperty, value); }
        }

        private CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        private double CurrentHaloWidth
        {
            get { return (double)GetValue(CurrentHaloWidthProperty); }
            set { SetValue(CurrentHaloWidthProperty, value); }
        }

        private Color CurrentHaloColor
        {
            get { return (Color)GetValue(CurrentHaloColorProperty); }
            set { SetValue(CurrentHaloColorProperty, value); }
        }

        private double CurrentHaloOpacity
        {
            get { return (double)GetValue(CurrentHaloOpacityProperty); }
            set { SetValue(CurrentHaloOpacityProperty, value); }
        }

        /// <summary>
        /// Shared handler for the animated target properties. It turns any change into a new
        /// storyboard.
        /// </summary>
        private static void OnAdornerHaloChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HaloAdorner adorner = d as HaloAdorner;
            if (adorner == null)
            {
                return;
            }

            adorner.OnHaloChanged();
        }

        /// <summary>
        /// Placement, corner radius and the animated width and colour all change the geometry or
        /// its box, so a new arrange pass is requested.
        /// </summary>
        private static void OnCurrentHaloPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HaloAdorner adorner = d as HaloAdorner;
            if (adorner == null)
            {
                return;
            }

            adorner.InvalidateArrange();
        }

        private void OnHaloChanged()
        {
            // Stopping first keeps two storyboards from driving the same properties at once. The
            // values shown so far become the base values first, as Stop drops the animated ones.
            if (_animationStoryBoard != null)
            {
                CurrentHaloColor = CurrentHaloColor;
                CurrentHaloWidth = CurrentHaloWidth;
                CurrentHaloOpacity = CurrentHaloOpacity;
                _animationStoryBoard.Stop();
            }

            // All three animations start from the values shown now. A change that arrives
            // mid-animation therefore continues smoothly from where the halo is, instead of
            // jumping back.
            ColorAnimation ca = new ColorAnimation();
            ca.From = CurrentHaloColor;
            ca.To = HaloColor.Color;
            // The duration is given in milliseconds, so a value of 250 gives a quarter-second
            // transition. At the default 0 the change is immediate.
            ca.Duration = TimeSpan.FromMilliseconds(HaloAnimationDuration);
            // HoldEnd keeps the final values applied after the storyboard ends. The next change
            // then reads them as its starting point.
            ca.FillBehavior = FillBehavior.HoldEnd;
            // The three animations share one easing function, duration and
            // acceleration/deceleration ratios, so width, colour and opacity move in step.
            ca.EasingFunction = new CubicEase();
            ca.AccelerationRatio = HaloAnimationAccelerationRatio;
            ca.DecelerationRatio = HaloAnimationDecelarationRatio;

            DoubleAnimation wa = new DoubleAnimation();
            wa.From = CurrentHaloWidth;
            wa.To = HaloWidth;
            wa.Duration = TimeSpan.FromMilliseconds(HaloAnimationDuration);
            wa.FillBehavior = FillBehavior.HoldEnd;
            wa.EasingFunction = new CubicEase();
            wa.AccelerationRatio = HaloAnimationAccelerationRatio;
            wa.DecelerationRatio = HaloAnimationDecelarationRatio;

            DoubleAnimation oa = new DoubleAnimation();
            oa.From = CurrentHaloOpacity;
            oa.To = HaloOpacity;
            oa.Duration = TimeSpan.FromMilliseconds(HaloAnimationDuration);
            oa.FillBehavior = FillBehavior.HoldEnd;
            oa.EasingFunction = new CubicEase();
            oa.AccelerationRatio = HaloAnimationAccelerationRatio;
            oa.DecelerationRatio = HaloAnimationDecelarationRatio;

            _animationStoryBoard = new Storyboard();
            _animationStoryBoard.Children.Add(ca);
            _animationStoryBoard.Children.Add(wa);
            _animationStoryBoard.Children.Add(oa);

            // Each animation targets this adorner's own private properties. The storyboard needs
            // no name scope because targets are set by object.
            Storyboard.SetTarget(ca, this);
            Storyboard.SetTarget(wa, this);
            Storyboard.SetTarget(oa, this);
            Storyboard.SetTargetProperty(ca, new PropertyPath(CurrentHaloColorProperty));
            Storyboard.SetTargetProperty(wa, new PropertyPath(CurrentHaloWidthProperty));
            Storyboard.SetTargetProperty(oa, new PropertyPath(CurrentHaloOpacityProperty));

            // The new storyboard is stored before it starts, so the next change can stop it and
            // keep its current values.
            _animationStoryBoard.Begin();
        }
    }
}
