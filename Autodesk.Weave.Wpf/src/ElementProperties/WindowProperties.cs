/*
 * Attached properties for a Window: an internal subtitle, an actions content object, paddings for
 * the content and actions areas, and a resize orientation. None has a change callback, so they
 * only hold values for the window's style or template to use.
 */
using System.Windows;

namespace Autodesk.Weave.Wpf.ElementProperties
{
    public class WindowProperties
    {
        /// <summary>
        /// Declaration order matters for defaults: All is the first member, so ResizeOrientation
        /// defaults to All.
        /// </summary>
        public enum WindowResizeOrientation
        {
            All,
            Horizontal,
            Vertical
        }

        /// <summary>
        /// Internal, with internal accessors, so callers outside the assembly cannot set it; the
        /// default is an empty string.
        /// </summary>
        internal static readonly DependencyProperty SubTitleProperty = DependencyProperty.RegisterAttached(
            "SubTitle", typeof(string), typeof(WindowProperties), new PropertyMetadata(""));

        /// <summary>
        /// Typed as object, so any content can be placed; unset, it is null.
        /// </summary>
        public static readonly DependencyProperty ActionsContentProperty = DependencyProperty.RegisterAttached(
            "ActionsContent", typeof(object), typeof(WindowProperties));

        /// <summary>
        /// ContentPadding and ActionsContentPadding are registered without metadata, so their
        /// defaults are whatever WPF gives Spacing when nothing is set.
        /// </summary>
        public static readonly DependencyProperty ContentPaddingProperty = DependencyProperty.RegisterAttached(
            "ContentPadding", typeof(Spacing), typeof(WindowProperties));

        public static readonly DependencyProperty ActionsContentPaddingProperty = DependencyProperty.RegisterAttached(
            "ActionsContentPadding", typeof(Spacing), typeof(WindowProperties));

        /// <summary>
        /// Registered without metadata, so the default is the enum's zero value, All.
        /// </summary>
        public static readonly DependencyProperty ResizeOrientationProperty = DependencyProperty.RegisterAttached(
            "ResizeOrientation", typeof(WindowResizeOrientation), typeof(WindowProperties));

        internal static string GetSubTitle(Window target)
        {
            return (string)target.GetValue(SubTitleProperty);
        }

        internal static void SetSubTitle(Window target, string value)
        {
            target.SetValue(SubTitleProperty, value);
        }

        public static object GetActionsContent(Window target)
        {
            return target.GetValue(ActionsContentProperty);
        }

        public static void SetActionsContent(Window target, object value)
        {
            target.SetValue(ActionsContentProperty, value);
        }

        public static Spacing GetContentPadding(Window target)
        {
            return (Spacing)target.GetValue(ContentPaddingProperty);
        }

        public static void SetContentPadding(Window target, Spacing value)
        {
            target.SetValue(ContentPaddingProperty, value);
        }

        public static Spacing GetActionsContentPadding(Window target)
        {
            return (Spacing)target.GetValue(ActionsContentPaddingProperty);
        }

        public static void SetActionsContentPadding(Window target, Spacing value)
        {
            target.SetValue(ActionsContentPaddingProperty, value);
        }

        public static WindowResizeOrientation GetResizeOrientation(Window target)
        {
            return (WindowResizeOrientation)target.GetValue(ResizeOrientationProperty);
        }

        public static void SetResizeOrientation(Window target, WindowResizeOrientation value)
        {
            target.SetValue(ResizeOrientationProperty, value);
        }
    }
}
