/*
 * Event data for a breadcrumb click: the clicked item's content and its zero-based position in the
 * bar.
 */
using System.Windows;

namespace Autodesk.Weave.Wpf.Controls
{
    public sealed class BreadcrumbBarItemClickedEventArgs : RoutedEventArgs
    {
        public object Item { get; }
        public int Index { get; }

        public BreadcrumbBarItemClickedEventArgs(RoutedEvent routedEvent, object source, object item, int index) : base(routedEvent, source)
        {
            Item = item;
            Index = index;
        }
    }
}
