/*
 * A header-and-content tile whose direct XAML child sets Thumbnail rather than Content, with
 * dependency properties for orientation, background, surface level, title, subtitle and line-wrap
 * limits. It tracks a pressed state from the left mouse button: pressing sets IsPressed and takes
 * focus when allowed, while releasing the button or leaving the tile clears it. It also marks
 * context-menu requests handled.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.Weave.Wpf.ElementProperties;
using System.Windows.Input;
using System.Windows.Markup;

namespace Autodesk.Weave.Wpf.Controls
{
    /// <summary>
    /// ContentProperty sends a direct XAML child to Thumbnail, so that child must be a Thumbnail
    /// instance to pass the property's type check.
    /// </summary>
    [ContentProperty("Thumbnail")]
    public class Tile : HeaderedContentControl
    {
        /// <summary>
        /// Used only as the defaults of the two line-wrap properties below.
        /// </summary>
        private const int MAX_TITLE_LINE_WRAPS_DEFAULT = 4;
        private const int MAX_SUB_TITLE_LINE_WRAPS_DEFFAULT = 2;

        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(Tile),
                                        new PropertyMetadata(Orientation.Vertical));

        public static readonly DependencyProperty WithBackgroundProperty =
            DependencyProperty.Register("WithBackground", typeof(bool), typeof(Tile),
                                        new PropertyMetadata(true));

        public static readonly DependencyProperty SurfaceLevelProperty =
            DependencyProperty.Register("SurfaceLevel", typeof(SurfaceLevel), typeof(Tile),
                                        new PropertyMetadata(SurfaceLevel.Level100));

        public static readonly DependencyProperty ThumbnailProperty =
            DependencyProperty.Register("Thumbnail", typeof(Thumbnail), typeof(Tile));

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(Tile));

        public static readonly DependencyProperty SubTitleProperty =
            DependencyProperty.Register("SubTitle", typeof(string), typeof(Tile));

        /// <summary>
        /// Set by the mouse overrides below; it is a plain read-write property, so code or bindings
        /// can also change it.
        /// </summary>
        public static readonly DependencyProperty IsPressedProperty =
            DependencyProperty.Register("IsPressed", typeof(bool), typeof(Tile));

        public static readonly DependencyProperty TitleMaximumLineWrapsProperty =
            DependencyProperty.Register("TitleMaximumLineWraps", typeof(int), typeof(Tile),
                                        new PropertyMetadata(MAX_TITLE_LINE_WRAPS_DEFAULT));

        public static readonly DependencyProperty SubTitleMaximumLineWrapsProperty =
            DependencyProperty.Register("SubTitleMaximumLineWraps", typeof(int), typeof(Tile),
                                        new PropertyMetadata(MAX_SUB_TITLE_LINE_WRAPS_DEFFAULT));

        public Tile()
        {
        }

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public bool WithBackground
        {
            get { return (bool)GetValue(WithBackgroundProperty); }
            set { SetValue(WithBackgroundProperty, value); }
        }

        public SurfaceLevel SurfaceLevel
        {
            get { return (SurfaceLevel)GetValue(SurfaceLevelProperty); }
            set { SetValue(SurfaceLevelProperty, value); }
        }

        public Thumbnail Thumbnail
        {
            get { return (Thumbnail)GetValue(ThumbnailProperty); }
            set { SetValue(ThumbnailProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string SubTitle
        {
            get { return (string)GetValue(SubTitleProperty); }
            set { SetValue(SubTitleProperty, value); }
        }

        public bool IsPressed
        {
            get { return (bool)GetValue(IsPressedProperty); }
            set { SetValue(IsPressedProperty, value); }
        }

        public int TitleMaximumLineWraps
        {
            get { return (int)GetValue(TitleMaximumLineWrapsProperty); }
            set { SetValue(TitleMaximumLineWrapsProperty, value); }
        }

        public int SubTitleMaximumLineWraps
        {
            get { return (int)GetValue(SubTitleMaximumLineWrapsProperty); }
            set { SetValue(SubTitleMaximumLineWrapsProperty, value); }
        }

        /// <summary>
        /// Leaving clears the state, so pressing on the tile, dragging off and releasing elsewhere
        /// does not leave IsPressed true.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            IsPressed = false;
        }

        /// <summary>
        /// The tunneling handler clears the state even when a child element marks the button-up
        /// event handled, in which case OnMouseLeftButtonUp would not run.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            IsPressed = false;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            IsPressed = false;
        }

        /// <summary>
        /// Pressing sets the state, and moves keyboard focus here only when the tile accepts focus.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            IsPressed = true;
            if (Focusable)
            {
                Focus();
            }
        }

        /// <summary>
        /// Marking the event handled after the base call keeps WPF from opening a context menu for
        /// this tile and hides the event from ordinary handlers further up.
        /// </summary>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            base.OnContextMenuOpening(e);
            e.Handled = true;
        }
    }
}
