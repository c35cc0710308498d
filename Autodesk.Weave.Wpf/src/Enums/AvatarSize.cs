using Autodesk.Weave.Wpf.Controls;

namespace Autodesk.Weave.Wpf.Enums
{
    /// <summary>
    /// Avatar icon sizes
    /// </summary>
    public enum AvatarSize
    {
        /// <summary>
        /// Extra small size.
        /// </summary>
        XS = 1,

        /// <summary>
        /// Small.
        /// </summary>
        S,

        /// <summary>
        /// Medium.
        /// </summary>
        M,

        /// <summary>
        /// Large.
        /// </summary>
        L,

        /// <summary>
        /// Extra large.
        /// </summary>
        XL
    }
}
