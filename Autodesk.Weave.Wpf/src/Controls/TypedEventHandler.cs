/*
 * Event handler with a DependencyObject sender and routed event arguments.
 */
using System.Windows;

namespace Autodesk.Weave.Wpf.Controls
{
    public delegate void TypedEventHandler<in TSender, in TArgs>(TSender sender, TArgs args)
        where TSender : DependencyObject where TArgs : RoutedEventArgs;
}
