/*
 * Summary of a group of checkboxes: all checked, all unchecked, or mixed.
 */
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.ElementProperties.Internal
{
    internal enum CheckAllState
    {
        CheckedAll,
        UncheckedAll,
        Indeterminate
    }
}
