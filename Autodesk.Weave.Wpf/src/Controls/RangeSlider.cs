/*
 * Implements a two-thumb range slider that keeps Minimum <= LowerValue <= HigherValue <= Maximum
 * through dependency-property coercion. Changes to Minimum or Maximum re-coerce the values that
 * depend on them, and value changes raise bubbling routed events. Each arrange pass turns the
 * values into three star-sized lengths for the regions before, between and after the thumbs. Arrow
 * keys, clicks on the track and thumb drags all turn input into a value, pass it through
 * SnapToTick and assign it, so coercion still applies. The template parts looked up in
 * OnApplyTemplate must exist before mouse, drag and key input have any effect.
 */
using Autodesk.Weave.Wpf;
using Autodesk.Weave.Wpf.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Autodesk.Weave.Wpf.Controls
{
    /// <summary>
    /// OnApplyTemplate looks these parts up by name. Without the container, clicks and drags do
    /// nothing, and arrow keys act only when both thumbs were found.
    /// </summary>
    [TemplatePart(Name = "PART_SliderContainer", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_StartThumb", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_EndThumb", Type = typeof(Thumb))]
    public class RangeSlider : Control
    {
        /// <summary>
        /// Raises a Maximum below Minimum up to Minimum, so with Minimum 5, setting Maximum to 3
        /// gives an effective 3 -&gt; 5. The set value is kept as the base value, so re-coercing
        /// after Minimum drops can restore it.
        /// </summary>
        private static object CoerceMaximum(DependencyObject d, object value)
        {
            var s = d as RangeSlider;
            if (s != null)
            {
                var max = (double)value;
                return max < s.Minimum ? s.Minimum : max;
            }
            else
            {
                throw new NotImplementedException("The type of target for CoerceMaximum must be RangeSlider.");
            }
        }

        /// <summary>
        /// Clamps only to [Minimum, Maximum], not to HigherValue. The ordering with HigherValue
        /// comes from OnLowerValueChanged re-coercing HigherValue upward. For example, with Lower
        /// 0.2 and Higher 0.5, setting Lower to 0.8 leaves Lower at 0.8 and pushes Higher to 0.8.
        /// </summary>
        private static object CoerceLowerValue(DependencyObject d, object value)
        {
            var s = d as RangeSlider;
            if (s != null)
            {
                var newValue = (double)value;
                if (newValue < s.Minimum)
                    return s.Minimum;
                else if (newValue > s.Maximum)
                    return s.Maximum;
                else
                    return newValue;
            }
            else
            {
                throw new NotImplementedException("The type of target for CoerceLowerValue must be RangeSlider.");
            }
        }

        /// <summary>
        /// Clamps to [LowerValue, Maximum], so with Lower 0.3 and Maximum 1, setting Higher to 0.1
        /// yields 0.3. The lower bound is checked first, and LowerValue is itself already within
        /// Maximum.
        /// </summary>
        private static object CoerceHigherValue(DependencyObject d, object value)
        {
            var s = d as RangeSlider;
            if (s != null)
            {
                var newValue = (double)value;
                if (newValue < s.LowerValue)
                    return s.LowerValue;
                else if (newValue > s.Maximum)
                    return s.Maximum;
                else
                    return newValue;
            }
            else
            {
                throw new NotImplementedException("The type of target for CoerceHigherValue must be RangeSlider.");
            }
        }

        private static void OnLowerValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Re-coercion runs before the event is raised, so a moved HigherValue raises
            // HigherValueChanged first. Handlers of LowerValueChanged then already see a
            // HigherValue that is consistent with the new LowerValue.
            d.CoerceValue(RangeSlider.HigherValueProperty);

            var rs = d as RangeSlider;
            if (rs != null)
            {
                rs.RaiseEvent(new RoutedPropertyChangedEventArgs<double>((double)e.OldValue, rs.LowerValue, RangeSlider.LowerValueChangedEvent));
            }
        }

        private static void OnHigherValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var rs = d as RangeSlider;
            if (rs != null)
            {
                rs.RaiseEvent(new RoutedPropertyChangedEventArgs<double>((double)e.OldValue, rs.HigherValue, RangeSlider.HigherValueChangedEvent));
            }
        }

        /// <summary>
        /// The order matters. Maximum is coerced first so LowerValue is clamped against the updated
        /// bound, and LowerValue is coerced before HigherValue because HigherValue's floor is
        /// LowerValue. For example, with Max 1, Lower 0.2 and Higher 0.4, raising Minimum to 0.6
        /// gives Lower 0.6 and then Higher 0.6.
        /// </summary>
        private static void OnMinChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(RangeSlider.MaximumProperty);
            d.CoerceValue(RangeSlider.LowerValueProperty);
            d.CoerceValue(RangeSlider.HigherValueProperty);
        }

        /// <summary>
        /// LowerValue is coerced before HigherValue for the same reason. For example, lowering
        /// Maximum to 0.3 with Lower 0.5 and Higher 0.9 gives Lower 0.3 and Higher 0.3.
        /// </summary>
        private static void OnMaxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(RangeSlider.LowerValueProperty);
            d.CoerceValue(RangeSlider.HigherValueProperty);
        }

        /// <summary>
        /// Validation for SmallChange, which must be finite and non-negative. A failing value makes
        /// SetValue throw ArgumentException, and the property keeps its old value.
        /// </summary>
        private static bool IsValidChange(object value)
        {
            var d = (double)value;
            if (!IsValidDouble(d))
            {
                return false;
            }

            return d >= 0;
        }


        /// <summary>
        /// Validation for Minimum, Maximum, LowerValue and HigherValue, which rejects NaN and both
        /// infinities.
        /// </summary>
        private static bool IsValidValue(object value)
        {
            return IsValidDouble((double)value);
        }

        private static bool IsValidDouble(double d)
        {
            return !double.IsNaN(d) && !double.IsInfinity(d);
        }
        /// <summary>
        /// Initializes the <see cref="RangeSlider" /> class.
        /// </summary>
        static RangeSlider()
        {
            LowerValueChangedEvent = EventManager.RegisterRoutedEvent("LowerValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<double>), typeof(RangeSlider));
            HigherValueChangedEvent = EventManager.RegisterRoutedEvent("HigherValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<double>), typeof(RangeSlider));

            // AffectsMeasure on the range and the value properties invalidates layout, which
            // reruns ArrangeOverride and so recomputes the three region lengths.
            MinimumProperty = DependencyProperty.Register(nameof(Minimum), typeof(double), typeof(RangeSlider),
                                                              new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnMinChanged),
                                                              IsValidValue);

            MaximumProperty = DependencyProperty.Register(nameof(Maximum), typeof(double), typeof(RangeSlider),
                                                              new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnMaxChanged, CoerceMaximum),
                                                              IsValidValue);

            // BindsTwoWayByDefault lets a plain binding push thumb moves back to its source
            // without specifying Mode.
            LowerValueProperty = DependencyProperty.Register(nameof(LowerValue), typeof(double), typeof(RangeSlider),
                                                              new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnLowerValueChanged, CoerceLowerValue),
                                                              IsValidValue);

            HigherValueProperty = DependencyProperty.Register(nameof(HigherValue), typeof(double), typeof(RangeSlider),
                                                              new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnHigherValueChanged, CoerceHigherValue),
                                                              IsValidValue);

            OrientationProperty = DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(RangeSlider),
                                                              new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

            StartThumbToolTipProperty = DependencyProperty.Register(nameof(StartThumbToolTip), typeof(object), typeof(RangeSlider));

            EndThumbToolTipProperty = DependencyProperty.Register(nameof(EndThumbToolTip), typeof(object), typeof(RangeSlider));

            // Snapping is applied only by the input handlers through SnapToTick. Values set
            // directly from code or bindings are never snapped.
            IsSnapToTickEnabledProperty = DependencyProperty.Register(nameof(IsSnapToTickEnabled), typeof(bool), typeof(RangeSlider),
                                                                      new FrameworkPropertyMetadata(false));

            IsTickmarksVisibleProperty = DependencyProperty.Register(nameof(IsTickmarksVisible), typeof(bool), typeof(RangeSlider),
                                                                      new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

            // This property has no validation. SnapToTick treats a value of zero or less as having
            // no ticks and snaps only to Minimum or Maximum.
            TickFrequencyProperty = DependencyProperty.Register(nameof(TickFrequency), typeof(double), typeof(RangeSlider),
                                                                new FrameworkPropertyMetadata(1.0));

            // With the defaults, a range of 0..1 and a SmallChange of 1, a single arrow press
            // moves a thumb across the whole range.
            SmallChangeProperty = DependencyProperty.Register(nameof(SmallChange), typeof(double), typeof(RangeSlider),
                                                              new FrameworkPropertyMetadata(1.0), IsValidChange);

            // These lengths start as 0 absolute pixels and become star values only after an
            // arrange pass with a valid range.
            StartRegionLenghtProperty = DependencyProperty.Register(nameof(StartRegionLenght), typeof(GridLength), typeof(RangeSlider), new FrameworkPropertyMetadata(new GridLength(0)));
            MiddleRegionLenghtProperty = DependencyProperty.Register(nameof(MiddleRegionLenght), typeof(GridLength), typeof(RangeSlider), new FrameworkPropertyMetadata(new GridLength(0)));
            EndRegionLenghtProperty = DependencyProperty.Register(nameof(EndRegionLenght), typeof(GridLength), typeof(RangeSlider), new FrameworkPropertyMetadata(new GridLength(0)));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(RangeSlider), new FrameworkPropertyMetadata(typeof(RangeSlider)));
            // A class handler receives DragDelta bubbling from any Thumb inside the control. The
            // instance overload acts only on the two template thumbs.
            EventManager.RegisterClassHandler(typeof(RangeSlider), Thumb.DragDeltaEvent, new DragDeltaEventHandler(OnThumbDragDelta));
        }

        #region Events
        #region Routed Events
        /// <summary>
        /// Identifies the <see cref="LowerValueChanged" /> routed event.
        /// </summary>
        public static readonly RoutedEvent LowerValueChangedEvent;

        /// <summary>
        /// Identifies the <see cref="HigherValueChanged" /> routed event.
        /// </summary>
        public static readonly RoutedEvent HigherValueChangedEvent;
        #endregion

        #region EventHandlers
        /// <summary>
        /// Occurs when lower thumb changed.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<double> LowerValueChanged
        {
            add { AddHandler(LowerValueChangedEvent, value); }
            remove { RemoveHandler(LowerValueChangedEvent, value); }
        }

        /// <summary>
        /// Occurs when higher thumb changed.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<double> HigherValueChanged
        {
            add { AddHandler(HigherValueChangedEvent, value); }
            remove { RemoveHandler(HigherValueChangedEvent, value); }
        }
        #endregion
        #endregion

        #region Dependency Properties
        public static readonly DependencyProperty MinimumProperty;
        public static readonly DependencyProperty MaximumProperty;
        public static readonly DependencyProperty LowerValueProperty;
        public static readonly DependencyProperty HigherValueProperty;
        public static readonly DependencyProperty OrientationProperty;
        public static readonly DependencyProperty StartThumbToolTipProperty;
        public static readonly DependencyProperty EndThumbToolTipProperty;
        public static readonly DependencyProperty IsSnapToTickEnabledProperty;
        public static readonly DependencyProperty IsTickmarksVisibleProperty;
        public static readonly DependencyProperty TickFrequencyProperty;
        public static readonly DependencyProperty SmallChangeProperty;

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double LowerValue
        {
            get { return (double)GetValue(LowerValueProperty); }
            set { SetValue(LowerValueProperty, value); }
        }

        public double HigherValue
        {
            get { return (double)GetValue(HigherValueProperty); }
            set { SetValue(HigherValueProperty, value); }
        }

        public object StartThumbToolTip
        {
            get { return GetValue(StartThumbToolTipProperty); }
            set { SetValue(StartThumbToolTipProperty, value); }
        }

        public object EndThumbToolTip
        {
            get { return GetValue(EndThumbToolTipProperty); }
            set { SetValue(EndThumbToolTipProperty, value); }
        }

        public bool IsTickmarksVisible
        {
            get { return (bool)GetValue(IsTickmarksVisibleProperty); }
            set { SetValue(IsTickmarksVisibleProperty, value); }
        }

        public bool IsSnapToTickEnabled
        {
            get { return (bool)GetValue(IsSnapToTickEnabledProperty); }
            set { SetValue(IsSnapToTickEnabledProperty, value); }
        }

        public double TickFrequency
        {
            get { return (double)GetValue(TickFrequencyProperty); }
            set { SetValue(TickFrequencyProperty, value); }
        }

        public double SmallChange
        {
            get { return (double)GetValue(SmallChangeProperty); }
            set { SetValue(SmallChangeProperty, value); }
        }
        #endregion
        #region Internal Properties
        /// <summary>
        /// Only ArrangeOverride writes these, as fractions of the range expressed in star units.
        /// </summary>
        internal static readonly DependencyProperty StartRegionLenghtProperty;
        internal static readonly DependencyProperty MiddleRegionLenghtProperty;
        internal static readonly DependencyProperty EndRegionLenghtProperty;

        internal GridLength StartRegionLenght
        {
            get { return (GridLength)GetValue(StartRegionLenghtProperty); }
            set { SetValue(StartRegionLenghtProperty, value); }
        }

        internal GridLength MiddleRegionLenght
        {
            get { return (GridLength)GetValue(MiddleRegionLenghtProperty); }
            set { SetValue(MiddleRegionLenghtProperty, value); }
        }

        internal GridLength EndRegionLenght
        {
            get { return (GridLength)GetValue(EndRegionLenghtProperty); }
            set { SetValue(EndRegionLenghtProperty, value); }
        }
        #endregion

        #region Methods
        #region Public Methods
        /// <summary>
        /// Builds the template for the RangeSlider control.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PreviewKeyDown += RangeSlider_PreviewKeyDown;
            // The container is kept because PointToValue and the drag handler measure positions
            // and deltas against its actual size.
            _sliderContainer = GetTemplateChild("PART_SliderContainer") as FrameworkElement;
            if (_sliderContainer != null)
            {
                _sliderContainer.PreviewMouseDown += SliderContainer_PreviewMouseDown;
            }
            _startThumb = GetTemplateChild("PART_StartThumb") as Thumb;
            _endThumb = GetTemplateChild("PART_EndThumb") as Thumb;
        }

        /// <summary>
        /// Provides the behavior for the Arrange pass. Classes can override this method to define their own Arrange pass behavior.
        /// </summary>
        /// <param name="arrangeBounds">The final area within the parent that this object should use to arrange itself and its children.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var size = base.ArrangeOverride(arrangeBounds);

            // A positive span is required to avoid dividing by zero. When the check fails, the
            // previous lengths are left in place, and GreaterThanOrClose tolerates floating-point
            // noise at the ends.
            if (Maximum > Minimum && GreaterThanOrClose(LowerValue, Minimum) && GreaterThanOrClose(Maximum, HigherValue))
            {
                // For example, with Min 0, Max 10, Lower 2 and Higher 7, this gives 0.2 for the
                // start, 0.5 for the middle and 0.3 for the end, all in star units.
                var startLength = Math.Abs((LowerValue - Minimum) / (Maximum - Minimum));
                var endLength = Math.Abs((Maximum - HigherValue) / (Maximum - Minimum));

                StartRegionLenght = new GridLength(startLength, GridUnitType.Star);
                EndRegionLenght = new GridLength(endLength, GridUnitType.Star);

                if (LowerValue < HigherValue)
                {
                    MiddleRegionLenght = new GridLength((HigherValue - LowerValue) / (Maximum - Minimum), GridUnitType.Star);
                }
                else
                {
                    // When the thumbs coincide, the middle region becomes an absolute zero instead
                    // of a star value.
                    MiddleRegionLenght = new GridLength(0);
                }
            }

            return size;
        }
        #endregion
        #endregion

        private FrameworkElement _sliderContainer;
        private Thumb _startThumb;
        private Thumb _endThumb;

        #region Event Handlers
        /// <summary>
        /// Arrow keys move the focused thumb, and each move is clamped to the neighbouring thumb or
        /// the range end before being snapped.
        /// </summary>
        private void RangeSlider_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (_startThumb != null && _endThumb != null)
            {
                var change = SmallChange;
                if (IsSnapToTickEnabled)
                {
                    // While snapping, the step is at least one tick. Otherwise, with SmallChange 1
                    // and TickFrequency 5, stepping down from 10 to 9 would snap straight back to
                    // 10.
                    change = Math.Max(SmallChange, TickFrequency);
                }

                switch (e.Key)
                {
                    case Key.Down:
                    case Key.Left:
                        {
                            if (_startThumb.IsFocused)
                            {
                                LowerValue = SnapToTick(Math.Max(Minimum, LowerValue - change));
                            }
                            else if (_endThumb.IsFocused)
                            {
                                HigherValue = SnapToTick(Math.Max(LowerValue, HigherValue - change));
                            }

                            // The key is marked handled even when neither thumb has focus.
                            e.Handled = true;
                        }
                        break;

                    case Key.Up:
                    case Key.Right:
                        {
                            if (_startThumb.IsFocused)
                            {
                                LowerValue = SnapToTick(Math.Min(HigherValue, LowerValue + change));
                            }
                            else if (_endThumb.IsFocused)
                            {
                                HigherValue = SnapToTick(Math.Min(Maximum, HigherValue + change));
                            }

                            e.Handled = true;
                        }
                        break;
                }
            }
        }

        private void SliderContainer_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only accepts left mouse button
            if (e.ChangedButton != MouseButton.Left)
            {
                return;
            }

            // Skip if thumbs are not null and they are under cursor 
            if ((_startThumb != null && _startThumb.IsMouseOver) || (_endThumb != null && _endThumb.IsMouseOver))
            {
                return;
            }

            // Clicking the track jumps a thumb to the click point.
            var position = e.GetPosition(_sliderContainer);
            var newValue = PointToValue(position);
            if (!double.IsNaN(newValue))
            {
                // In case of two thumbs we must determinate which value must be update.
                // i.e which thumb we must move.
                bool moveStartThumb;
                // Below LowerValue, the start thumb moves. Above HigherValue, the end thumb moves.
                // In between, the nearer thumb moves, and ties go to the end thumb: with Lower 2
                // and Higher 8, a click at 5 moves the end thumb.
                if (newValue < LowerValue)
                {
                    moveStartThumb = true;
                }
                else if (newValue > HigherValue)
                {
                    moveStartThumb = false;
                }
                else
                {
                    moveStartThumb = (newValue - LowerValue < HigherValue - newValue);
                }
                newValue = SnapToTick(newValue);
                if (moveStartThumb)
                {
                    LowerValue = Math.Min(HigherValue, newValue);
                    // Focusing the moved thumb lets later arrow keys continue on it.
                    _startThumb.Focus();
                }
                else
                {
                    HigherValue = Math.Max(LowerValue, newValue);
                    _endThumb.Focus();
                }
            }
            // The press is consumed even when no value could be computed, for example when the
            // container has zero size.
            e.Handled = true;
        }

        /// <summary>
        /// Maps a pixel position to a value, measuring vertical positions from the bottom so that
        /// up means larger. With width 200, X 50 and a range of 0..10, the result is 2.5. The
        /// result is capped at Maximum and is NaN when the container has no size.
        /// </summary>
        private double PointToValue(Point point)
        {
            var length = Orientation == Orientation.Horizontal ? _sliderContainer.ActualWidth : _sliderContainer.ActualHeight;
            var result = double.NaN;
            if (!double.IsNaN(length) && length > 0)
            {
                double position = Orientation == Orientation.Horizontal ? point.X : length - point.Y;
                result = Math.Min(Maximum, Minimum + ((position / length) * (Maximum - Minimum)));
            }

            return result;
        }

        /// <summary>
        /// Rounds to the nearest tick counted from Minimum, then chooses between that tick and the
        /// next one, capped at Maximum, by their midpoint. With range 0..10, tick 3 and value 7.4,
        /// the tick is 6, the next is 9 and the midpoint 7.5, so the result is 6. A value of 10
        /// gives 9 or 10 with midpoint 9.5, so the result is 10 and Maximum stays reachable.
        /// </summary>
        private double SnapToTick(double value)
        {
            if (IsSnapToTickEnabled)
            {
                double previous = Minimum;
                double next = Maximum;
                double tickFrequency = TickFrequency;

                if (GreaterThan(tickFrequency, 0))
                {
                    previous = Minimum + (Math.Round((value - Minimum) / tickFrequency) * tickFrequency);
                    next = Math.Min(Maximum, previous + tickFrequency);
                }

                // With no positive tick frequency, previous and next stay at Minimum and Maximum,
                // so the value snaps to whichever end is nearer.
                value = GreaterThanOrClose(value, (previous + next) * 0.5) ? next : previous;
            }
            return value;
        }

        private static bool GreaterThan(double value1, double value2)
        {
            return (value1 > value2 && !AreClose(value1, value2));
        }

        private static bool GreaterThanOrClose(double value1, double value2)
        {
            return (value1 > value2 || AreClose(value1, value2));
        }

        /// <summary>
        /// The equality test first also covers equal infinities. The tolerance is the spacing of
        /// doubles near 1, scaled by the magnitudes plus 10, so near zero it acts as an absolute
        /// tolerance of about 2.2e-15.
        /// </summary>
        private static bool AreClose(double value1, double value2)
        {
            if (value1 == value2)
            {
                return true;
            }
            const double eps = 2.2204460492503131E-16;
            var tolerance = (Math.Abs(value1) + Math.Abs(value2) + 10.0) * eps;
            var difference = value1 - value2;
            return (-tolerance < difference) && (tolerance > difference);
        }

        /// <summary>
        /// Static class-handler entry point that forwards the event to the RangeSlider instance
        /// that received it.
        /// </summary>
        private static void OnThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            var rangeSlider = sender as RangeSlider;
            rangeSlider?.OnThumbDragDelta(e);
        }

        /// <summary>
        /// Converts a pixel delta into a value delta. With width 400, a range of 0..100 and a
        /// HorizontalChange of 20, the drag is 5. Vertical deltas are negated so that dragging up
        /// increases the value. The start thumb is clamped to [Minimum, HigherValue] and the end
        /// thumb to [LowerValue, Maximum], and the result is then snapped.
        /// </summary>
        private void OnThumbDragDelta(DragDeltaEventArgs e)
        {
            var thumb = e.OriginalSource as Thumb;
            if (thumb != null && _sliderContainer != null && _sliderContainer.ActualWidth > 0.0)
            {
                double drag;
                if (Orientation == Orientation.Horizontal)
                {
                    drag = (e.HorizontalChange / _sliderContainer.ActualWidth * (Maximum - Minimum));
                }
                else
                {
                    drag = (-e.VerticalChange / _sliderContainer.ActualHeight * (Maximum - Minimum));
                }

                if (thumb == _startThumb)
                {
                    LowerValue = SnapToTick(Math.Max(Minimum, Math.Min(HigherValue, LowerValue + drag)));
                }
                else if (thumb == _endThumb)
                {
                    HigherValue = SnapToTick(Math.Min(Maximum, Math.Max(LowerValue, HigherValue + drag)));
                }
            }
        }
        #endregion
    }
}
