/*
 * Draws a halo around a Border through an adorner, and animates the border's background color and
 * thickness. On initialization it finds an enclosing HaloContainer and adds a HaloAdorner to that
 * container's adorner layer. It binds the adorner's halo properties to its own, so the adorner
 * follows them. CSS-style strings feed the same properties: CssHaloBoxShadow sets width, color and
 * opacity, while the three HaloTransition parts are joined into CssHaloTransition, which is parsed
 * into a duration and two ratios. Background and AnimatedBorderThickness changes then run
 * storyboards that use those timing values.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Text.RegularExpressions;
using Autodesk.Weave.Wpf.Enums;
using Autodesk.Weave.Wpf.DynamicResources.Base;
using System.Windows.Data;

namespace Autodesk.Weave.Wpf.Controls.Internal
{
    /// <summary>
    /// Callers may set the halo properties directly or through the CSS strings; whenever a CSS
    /// string changes, its callback overwrites the values derived from it.
    /// </summary>
    internal class BorderWithHalo : Border
    {
        #region Fields
        /// <summary>
        /// Written by OnCssHaloBoxShadowChanged from the px number, or reset to 0 when that string
        /// is emptied.
        /// </summary>
        public static readonly DependencyProperty HaloWidthProperty =
            DependencyProperty.Register("HaloWidth", typeof(double), typeof(BorderWithHalo), new PropertyMetadata(0.0));
        public static readonly DependencyProperty HaloOffsetProperty =
            DependencyProperty.Register("HaloOffset", typeof(double), typeof(BorderWithHalo), new PropertyMetadata(0.0));
        public static readonly DependencyProperty HaloColorProperty =
            DependencyProperty.Register("HaloColor", typeof(SolidColorBrush),
            typeof(BorderWithHalo), new PropertyMetadata(Brushes.Transparent));
        /// <summary>
        /// Mirrors Background through a one-way self binding made in OnInitialized; its purpose is
        /// to raise OnAnimatedBackgroundChanged with the old and new brushes.
        /// </summary>
        internal static readonly DependencyProperty AnimatedBackgroundProperty =
            DependencyProperty.Register("AnimatedBackground", typeof(Brush), typeof(BorderWithHalo), new PropertyMetadata(null, new PropertyChangedCallback(OnAnimatedBackgroundChanged)));
        /// <summary>
        /// Set to request a new BorderThickness; the callback either assigns it at once or animates
        /// to it, depending on HaloTransition.
        /// </summary>
        internal static readonly DependencyProperty AnimatedBorderThicknessProperty =
            DependencyProperty.Register("AnimatedBorderThickness", typeof(Thickness), typeof(BorderWithHalo), new PropertyMetadata(new Thickness(0.0), new PropertyChangedCallback(OnAnimatedBorderThicknessChanged)));
        public static readonly DependencyProperty HaloOpacityProperty = DependencyProperty.Register("HaloOpacity", typeof(double), typeof(BorderWithHalo), new PropertyMetadata(0.0));
        public static readonly DependencyProperty HaloPlacementProperty = DependencyProperty.Register("HaloPlacement", typeof(HaloPlacement), typeof(BorderWithHalo), new PropertyMetadata(HaloPlacement.Around));
        /// <summary>
        /// Animation length in milliseconds, since both storyboards pass it to
        /// TimeSpan.FromMilliseconds; parsed from CssHaloTransition and reset to 0 when that string
        /// is empty.
        /// </summary>
        public static readonly DependencyProperty HaloAnimationDurationProperty = DependencyProperty.Register("HaloAnimationDuration", typeof(double), typeof(BorderWithHalo), new PropertyMetadata(0.0));
        /// <summary>
        /// Used as the timeline AccelerationRatio, and the next property as DecelerationRatio; WPF
        /// requires each to be between 0 and 1 and their sum to be at most 1.
        /// </summary>
        public static readonly DependencyProperty HaloAnimationAccelerationRatioProperty = DependencyProperty.Register("HaloAnimationAccelerationRatio", typeof(double), typeof(BorderWithHalo), new PropertyMetadata(0.0));
        public static readonly DependencyProperty HaloAnimationDecelarationRatioProperty = DependencyProperty.Register("HaloAnimationDecelerationRatio", typeof(double), typeof(BorderWithHalo), new PropertyMetadata(0.0));
        /// <summary>
        /// Changing this string rewrites HaloWidth, HaloColor and HaloOpacity.
        /// </summary>
        public static readonly DependencyProperty CssHaloBoxShadowProperty = DependencyProperty.Register("CssHaloBoxShadow", typeof(string), typeof(BorderWithHalo), new PropertyMetadata(null, new PropertyChangedCallback(OnCssHaloBoxShadowChanged)));
        /// <summary>
        /// The three HaloTransition properties share one callback, which rebuilds CssHaloTransition
        /// whenever any of them changes.
        /// </summary>
        public static readonly DependencyProperty HaloTransitionProperty = DependencyProperty.Register("HaloTransition", typeof(string), typeof(BorderWithHalo), new PropertyMetadata(null, new PropertyChangedCallback(OnHaloTransitionChanged)));
        public static readonly DependencyProperty HaloTransitionDurationProperty = DependencyProperty.Register("HaloTransitionDuration", typeof(double?), typeof(BorderWithHalo), new PropertyMetadata(null, new PropertyChangedCallback(OnHaloTransitionChanged)));
        public static readonly DependencyProperty HaloTransitionTimingFunctionProperty = DependencyProperty.Register("HaloTransitionTimingFunction", typeof(string), typeof(BorderWithHalo), new PropertyMetadata(null, new PropertyChangedCallback(OnHaloTransitionChanged)));
        /// <summary>
        /// Parsed by OnCssHaloTransitionChanged into HaloAnimationDuration and the two ratios; it
        /// may be set directly or built from the three parts above.
        /// </summary>
        public static readonly DependencyProperty CssHaloTransitionProperty = DependencyProperty.Register("CssHaloTransition", typeof(string), typeof(BorderWithHalo), new PropertyMetadata(null, new PropertyChangedCallback(OnCssHaloTransitionChanged)));
        /// <summary>
        /// Timing-function keyword that lets OnHaloTransitionChanged accept a transition that has
        /// no property name.
        /// </summary>
        private const string EASE = "ease";
        /// <summary>
        /// Created once in OnInitialized and kept after being added to the container's adorner
        /// layer.
        /// </summary>
        private HaloAdorner m_adorner;
        /// <summary>
        /// Reused for every background change, so a new color animation replaces the one already
        /// running.
        /// </summary>
        private Storyboard m_animationStoryBoardBackground;
        /// <summary>
        /// Replaced by a new storyboard on each animated thickness change; the previous one is
        /// stopped first.
        /// </summary>
        private Storyboard m_animationStoryBoardBorderThickness;
        #endregion

        #region Methods
        /// <summary>
        /// Requires a HaloContainer among the visual ancestors at this point. The loop walks
        /// GetParent upward and throws InvalidOperationException if it reaches the root without
        /// finding one.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            HaloContainer haloContainer = null;
            Visual visual = VisualTreeHelper.GetParent(this) as Visual;
            while (visual != null)
            {
                if (visual is HaloContainer)
                {
                    haloContainer = (HaloContainer)visual;
                    break;
                }
                visual = VisualTreeHelper.GetParent(visual) as Visual;
            }
            if (haloContainer == null)
            {
                throw new InvalidOperationException("The halo effect requires an HaloContainer to be present. Please enclose BorderWithHalo in an HaloContainer.");
            }
            // The adorner is bound to this border's halo properties, so later changes, including
            // those made by the CSS callbacks, reach it without further code.
            m_adorner = new HaloAdorner(this);
            m_adorner.SetBinding(HaloAdorner.HaloWidthProperty, new Binding("HaloWidth") { Source = this });
            m_adorner.SetBinding(HaloAdorner.HaloOffsetProperty, new Binding("HaloOffset") { Source = this });
            m_adorner.SetBinding(HaloAdorner.HaloColorProperty, new Binding("HaloColor") { Source = this });
            m_adorner.SetBinding(HaloAdorner.HaloOpacityProperty, new Binding("HaloOpacity") { Source = this });
            m_adorner.SetBinding(HaloAdorner.HaloPlacementProperty, new Binding("HaloPlacement") { Source = this });
            m_adorner.SetBinding(HaloAdorner.HaloAnimationDurationProperty, new Binding("HaloAnimationDuration") { Source = this });
            m_adorner.SetBinding(HaloAdorner.HaloAnimationAccelerationRatioProperty, new Binding("HaloAnimationAccelerationRatio") { Source = this });
            m_adorner.SetBinding(HaloAdorner.HaloAnimationDecelarationRatioProperty, new Binding("HaloAnimationDecelerationRatio") { Source = this });
            haloContainer.AdornerLayer.Add(m_adorner);
            // This binding is made last, so its first transfer moves AnimatedBackground from null
            // to the current Background. The callback returns on a null old brush, so nothing
            // animates at startup; only later Background changes animate.
            SetBinding(AnimatedBackgroundProperty, new Binding("Background") {
                RelativeSource = new RelativeSource(RelativeSourceMode.Self),
                Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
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
            get
            { return (SolidColorBrush)GetValue(HaloColorProperty); }
            set
            { SetValue(HaloColorProperty, value); }
        }

        internal SolidColorBrush AnimatedBackground
        {
            get { return (SolidColorBrush)GetValue(AnimatedBackgroundProperty); }
            set { SetValue(AnimatedBackgroundProperty, value); }
        }

        internal Thickness AnimatedBorderThickness
        {
            get { return (Thickness)GetValue(AnimatedBorderThicknessProperty); }
            set { SetValue(AnimatedBorderThicknessProperty, value); }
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

        public string CssHaloBoxShadow
        {
            get { return (string)GetValue(CssHaloBoxShadowProperty); }
            set { SetValue(CssHaloBoxShadowProperty, value); }
        }

        public string HaloTransition
        {
            get { return (string)GetValue(HaloTransitionProperty); }
            set { SetValue(HaloTransitionProperty, value); }
        }

        public double? HaloTransitionDuration
        {
            get { return (double?)GetValue(HaloTransitionDurationProperty); }
            set { SetValue(HaloTransitionDurationProperty, value); }
        }

        public string HaloTransitionTimingFunction
        {
            get { return (string)GetValue(HaloTransitionTimingFunctionProperty); }
            set { SetValue(HaloTransitionTimingFunctionProperty, value); }
        }

        public string CssHaloTransition
        {
            get { return (string)GetValue(CssHaloTransitionProperty); }
            set { SetValue(CssHaloTransitionProperty, value); }
        }

        private static void OnCssHaloBoxShadowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BorderWithHalo halo = d as BorderWithHalo;
            if (halo == null)
            {
                return;
            }
            string cssHaloBoxShadow = e.NewValue as string;
            // An empty or null string clears the halo: width 0, transparent color and opacity 0.
            if (string.IsNullOrEmpty(cssHaloBoxShadow))
            {
                halo.HaloWidth = 0;
                halo.HaloColor = Brushes.Transparent;
                halo.HaloOpacity = 0.0;
                return;
            }
            //get Xpx
            Match match = Regex.Match(cssHaloBoxShadow, @"(0*[1-9]\d*)(?i:px)");
            // The first positive integer followed by px, in any letter case, becomes the width.
            // For "0 0 4px #FF336699" the bare zeros lack px and are skipped, giving 4. A zero
            // length such as 0px never matches, because a nonzero digit is required.
            if (match.Success && match.Groups.Count == 2)
            {
                halo.HaloWidth = double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            }
            else
            {
                // When there is no such length the change throws before anything is written, so
                // the halo properties keep their earlier values.
                throw new InvalidOperationException("This format of CSS box-shadow doesn't contain string for 'Npx'");
            }
            //get color
            match = Regex.Match(cssHaloBoxShadow, @"(" + RegexUtils.COLORFORMAT + ")");
            // The first text matching RegexUtils.COLORFORMAT is handed to ColorConverter.
            // HaloWidth has already been updated if this step throws.
            if (match.Success && match.Groups.Count == 2)
            {
                halo.HaloColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString(match.Groups[1].Value));
            }
            else
            {
                throw new InvalidOperationException("This format of CSS box-shadow doesn't contain Color for '#FFFFFFFF'");
            }
            // Opacity goes to 1 on each successful parse, undoing the 0 that was set when the
            // string was cleared.
            halo.HaloOpacity = 1.0;
        }

        private static void OnHaloTransitionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BorderWithHalo halo = d as BorderWithHalo;
            if (halo == null)
            {
                return;
            }
            // The duration is written with an invariant decimal point, and the joined string is
            // trimmed, so a missing part leaves no leading space and three missing parts leave it
            // empty.
            string cssHaloTransition = string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", halo.HaloTransition, halo.HaloTransitionDuration, halo.HaloTransitionTimingFunction).Trim();
            // With all parts null the joined text is empty. That empty string is still passed on,
            // so OnCssHaloTransitionChanged resets the duration to 0.
            if (string.IsNullOrEmpty(cssHaloTransition))
            {
                halo.CssHaloTransition = cssHaloTransition;
                return;
            }
            // A name, a duration and a timing function together trigger the update. For example,
            // "box-shadow", 150 and "cubic-bezier(a, b, c, d)" give "box-shadow 150
            // cubic-bezier(a, b, c, d)".
            if (!string.IsNullOrEmpty(halo.HaloTransition))
            {
                if (halo.HaloTransitionDuration != null && !string.IsNullOrEmpty(halo.HaloTransitionTimingFunction))
                {
                    halo.CssHaloTransition = cssHaloTransition;
                    return;
                }
            }

            // Without a property name, a duration plus a timing function containing "ease" is
            // still accepted; 200 and "ease" give "200 ease". Any other partial combination leaves
            // CssHaloTransition unchanged.
            if (halo.HaloTransitionDuration != null && !string.IsNullOrEmpty(halo.HaloTransitionTimingFunction) && halo.HaloTransitionTimingFunction.Contains(EASE))
            {
                halo.CssHaloTransition = cssHaloTransition;
                return;
            }
        }

        /// <summary>
        /// Accepts three forms, each only when the pattern covers the whole string: "box-shadow D
        /// cubic-bezier(a, b, c, d)", "D cubic-bezier(a, b, c, d)" and "D ease". D becomes
        /// HaloAnimationDuration, a becomes the acceleration ratio and c the deceleration ratio; b
        /// and d are not used. The ease form sets both ratios to 0.
        /// </summary>
        private static void OnCssHaloTransitionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BorderWithHalo halo = d as BorderWithHalo;
            if (halo == null)
            {
                return;
            }
            string cssHaloTransition = e.NewValue as string;
            // An empty or null string sets the duration to 0; the ratios keep their old values.
            if (string.IsNullOrEmpty(cssHaloTransition))
            {
                halo.HaloAnimationDuration = 0.0;
                return;
            }

            // treat the combined border/box-shadow/background transition as a box-shadow transition
            if(cssHaloTransition.Contains("border, box-shadow, background"))
                cssHaloTransition = cssHaloTransition.Replace("border, box-shadow, background", "box-shadow");            

            Match match = Regex.Match(cssHaloTransition, @"box-shadow (" + RegexUtils.NUMBERFORMAT + ") cubic-bezier\\((" + RegexUtils.NUMBERFORMAT + "), (" + RegexUtils.NUMBERFORMAT + "), (" + RegexUtils.NUMBERFORMAT + "), (" + RegexUtils.NUMBERFORMAT + ")\\)");
            // The full-length test rejects strings with extra text around a match. On failure, the
            // same pattern is tried without the box-shadow prefix.
            if (!match.Success || match.Length != cssHaloTransition.Length || match.Groups.Count != 6)
            {
                match = Regex.Match(cssHaloTransition, "(" + RegexUtils.NUMBERFORMAT + ") cubic-bezier\\((" + RegexUtils.NUMBERFORMAT + "), (" + RegexUtils.NUMBERFORMAT + "), (" + RegexUtils.NUMBERFORMAT + "), (" + RegexUtils.NUMBERFORMAT + ")\\)");
            }
            if (match.Success && match.Length == cssHaloTransition.Length && match.Groups.Count == 6)
            {
                halo.HaloAnimationDuration = double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
                halo.HaloAnimationAccelerationRatio = double.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                halo.HaloAnimationDecelarationRatio = double.Parse(match.Groups[4].Value, CultureInfo.InvariantCulture);
                return;
            }
            else
            {
                // The ease form must also make up the whole string, so "300 ease" is accepted
                // while any text before the number or after the keyword is not.
                Match easeMatch = Regex.Match(cssHaloTransition, "(" + RegexUtils.NUMBERFORMAT + ") ease");
                if (easeMatch.Success && easeMatch.Length == cssHaloTransition.Length && easeMatch.Groups.Count == 2)
                {
                    halo.HaloAnimationDuration = double.Parse(easeMatch.Groups[1].Value, CultureInfo.InvariantCulture);
                    halo.HaloAnimationAccelerationRatio = 0;
                    halo.HaloAnimationDecelarationRatio = 0;
                    return;
                }
            }
            // Reached for any string that none of the patterns fully covers; the exception
            // propagates out of the SetValue that changed the property.
            throw new InvalidOperationException("This format of CSS transition is not implemented yet.");
        }

        /// <summary>
        /// Runs on every Background change through the self binding. It animates only when
        /// HaloTransition contains "background" in any letter case, both brushes are
        /// SolidColorBrush, and their colors differ. Otherwise the new background shows at once.
        /// </summary>
        private static void OnAnimatedBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BorderWithHalo halo = d as BorderWithHalo;
            if (halo == null)
                return;
            if (string.IsNullOrEmpty(halo.HaloTransition) || !halo.HaloTransition.ToLower().Contains("background"))
                return;
            SolidColorBrush oldBrush = e.OldValue as SolidColorBrush;
            if (oldBrush == null)
                return;
            var newBrush = e.NewValue as SolidColorBrush;
            if ((newBrush == null) || (oldBrush.Color == newBrush.Color))
                return;
            // The storyboard is shared across calls, so stopping and clearing it before adding the
            // new animation replaces an in-flight color change instead of stacking another.
            var storyboard = halo.m_animationStoryBoardBackground;
            if (null == storyboard)
            {
                storyboard = new Storyboard();
                halo.m_animationStoryBoardBackground = storyboard;
            }
            // With HaloAnimationDuration 200 the fade lasts 0.2 seconds, while 0 jumps straight to
            // the new color; HoldEnd keeps the final color after completion.
            ColorAnimation colorAnimation = new ColorAnimation
            {
                From = oldBrush.Color,
                To = newBrush.Color,
                Duration = TimeSpan.FromMilliseconds(halo.HaloAnimationDuration),
                FillBehavior = FillBehavior.HoldEnd,
                EasingFunction = new CubicEase(),
                AccelerationRatio = halo.HaloAnimationAccelerationRatio,
                DecelerationRatio = halo.HaloAnimationDecelarationRatio
            };
            Storyboard.SetTarget(colorAnimation, halo);
            // The path targets the Color of whatever brush Background holds now, which is the new
            // brush, animating it from the old color to its own color.
            Storyboard.SetTargetProperty(colorAnimation, new PropertyPath("(Border.Background).(SolidColorBrush.Color)"));
            storyboard.Stop();
            storyboard.Children.Clear();
            storyboard.Children.Add(colorAnimation);
            storyboard.Begin();
        }

        private static void OnAnimatedBorderThicknessChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Values that are not a Thickness are ignored.
            if (e.NewValue is Thickness)
            {
                Thickness newThickness = (Thickness)e.NewValue;
                BorderWithHalo halo = d as BorderWithHalo;
                if (halo == null)
                {
                    return;
                }
                // BorderThickness is read before the previous storyboard is stopped. This way a
                // change made during an animation starts the next one from the value shown at that
                // moment, because Stop drops the property back to its base value.
                Thickness borderThickness = halo.BorderThickness;
                if (halo.m_animationStoryBoardBorderThickness != null)
                {
                    halo.m_animationStoryBoardBorderThickness.Stop();
                }
                // If the captured value already equals the request, nothing runs, although the
                // earlier animation has still been stopped.
                if (borderThickness == newThickness)
                {
                    return;
                }
                // The "border" check is case sensitive, unlike the background check; without it
                // the thickness is assigned at once.
                if (halo.HaloTransition == null || !halo.HaloTransition.Contains("border"))
                {
                    halo.BorderThickness = newThickness;
                    return;
                }
                ThicknessAnimation thicknessAnimation = new ThicknessAnimation
                {
                    From = borderThickness,
                    To = newThickness,
                    Duration = TimeSpan.FromMilliseconds(halo.HaloAnimationDuration),
                    FillBehavior = FillBehavior.HoldEnd,
                    EasingFunction = new CubicEase(),
                    AccelerationRatio = halo.HaloAnimationAccelerationRatio,
                    DecelerationRatio = halo.HaloAnimationDecelarationRatio
                };
                // Each animated change gets a fresh storyboard, and the field keeps it so the next
                // change can stop it.
                halo.m_animationStoryBoardBorderThickness = new Storyboard();
                halo.m_animationStoryBoardBorderThickness.Children.Add(thicknessAnimation);
                Storyboard.SetTarget(thicknessAnimation, halo);
                Storyboard.SetTargetProperty(thicknessAnimation, new PropertyPath(Border.BorderThicknessProperty));
                halo.m_animationStoryBoardBorderThickness.Begin();
            }
        }
        #endregion
    }
}
