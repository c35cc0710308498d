/*
 * Adds nothing to AdornerDecorator, which gives its child its own adorner layer.
 */
using System.Windows.Documents;

namespace Autodesk.Weave.Wpf.Controls.Internal
{
    internal class HaloContainer : AdornerDecorator
    {
    }
}
