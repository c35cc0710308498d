using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
    /// <summary>
    ///     Event arguments used to raise a folder selector window from a view-model for modal operation
    /// </summary>
    public class FolderSelectorBridgeEventArgs : ModalWindowBridgeEventArgs<string>
    {
        /// <summary>
        /// A null creator fails fast here rather than when the subscriber tries to open the window.
        /// </summary>
        public FolderSelectorBridgeEventArgs(IFolderSelectorWindowCreator creator)
        {
            Check.IsNotNull(creator, nameof(creator));

            WindowCreator = creator;
        }

        /// <summary>
        ///     The creator of the folder selector window that should be used to raise the window via the bridging pattern
        ///     used for handling modal windows from pure view-model structures
        /// </summary>
        public IFolderSelectorWindowCreator WindowCreator { get; }
    }
}
