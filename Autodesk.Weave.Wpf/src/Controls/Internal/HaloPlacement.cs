/*
 * Where a halo sits: all around, or on one side.
 */
namespace Autodesk.Weave.Wpf.Controls.Internal
{
    internal enum HaloPlacement
    {
        Around,
        Left,
        Top,
        Right,
        Bottom
    }
}
