/*
 * Adds Ratio and Size dependency properties to ContentControl, with defaults Square and M. The
 * class has no behaviour of its own, and its enum values are exposed for use by whatever reads
 * these properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.Controls
{
    public class Thumbnail : ContentControl
    {
        public Thumbnail() {}
        public enum ThumbnailRatio
        {
            Square,
            _4to3,
            _3to2,
            _16to9,
        }

        public enum ThumbnailSize
        {
            XXS,
            XS,
            S,
            M,
            L,
            XL,
        }

        /// <summary>
        /// Uses PropertyMetadata rather than FrameworkPropertyMetadata, so a change does not
        /// invalidate measure or arrange by itself.
        /// </summary>
        public static readonly DependencyProperty RatioProperty =
            DependencyProperty.Register(
                nameof(Ratio),
                typeof(ThumbnailRatio),
                typeof(Thumbnail),
                new PropertyMetadata(ThumbnailRatio.Square));

        public ThumbnailRatio Ratio
        {
            get { return (ThumbnailRatio)GetValue(RatioProperty); }
            set { SetValue(RatioProperty, value); }
        }

        /// <summary>
        /// Defaults to M. Like Ratio, a change does not by itself invalidate layout.
        /// </summary>
        public static readonly DependencyProperty SizeProperty =
            DependencyProperty.Register(
                nameof(Size),
                typeof(ThumbnailSize),
                typeof(Thumbnail),
                new PropertyMetadata(ThumbnailSize.M));

        public ThumbnailSize Size
        {
            get { return (ThumbnailSize)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }
    }
}
