/*
 * Attaches a ProgressBarVariant and a ProgressBarRingSize to a ProgressBar, defaulting to Linear
 * and Xl. The two values are independent: RingSize is stored even when the variant is Linear, and
 * no change callback ties them together, so whatever reads them decides when the size applies.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class ProgressBarProperties
    {
        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.RegisterAttached("Variant", typeof(ProgressBarVariant), typeof(ProgressBarProperties),
                new FrameworkPropertyMetadata(ProgressBarVariant.Linear));

        public static readonly DependencyProperty RingSizeProperty =
            DependencyProperty.RegisterAttached("RingSize", typeof(ProgressBarRingSize), typeof(ProgressBarProperties),
                new FrameworkPropertyMetadata(ProgressBarRingSize.Xl));

        public static ProgressBarVariant GetVariant(ProgressBar target)
        {
            return (ProgressBarVariant) target.GetValue(VariantProperty);
        }

        public static void SetVariant(ProgressBar target, ProgressBarVariant value)
        {
            target.SetValue(VariantProperty, value);
        }

        public static ProgressBarRingSize GetRingSize(ProgressBar target)
        {
            return (ProgressBarRingSize) target.GetValue(RingSizeProperty);
        }

        public static void SetRingSize(ProgressBar target, ProgressBarRingSize value)
        {
            target.SetValue(RingSizeProperty, value);
        }

        public enum ProgressBarVariant
        {
            Linear,
            Ring
        }

        /// <summary>
        /// The members run Xl, L, M, S, Xs, so their underlying integers are 0 to 4, and Xl, the
        /// default, is 0.
        /// </summary>
        public enum ProgressBarRingSize
        {
            Xl,
            L,
            M,
            S,
            Xs
        }
    }
}
