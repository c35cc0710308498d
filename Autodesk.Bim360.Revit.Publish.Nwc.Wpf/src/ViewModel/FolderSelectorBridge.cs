/*
 * Shows the folder selector by asking the factory for a scoped window creator, handing it to
 * subscribers through the base class's ShowWindow event, and returning the path they report. The
 * creator is disposed as soon as the handlers return, so it is valid only during that synchronous
 * call.
 */
using System;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
    /// <summary>
    ///     Provides the service required to show a folder selection modal window from the ViewModel model
    /// </summary>
    internal class FolderSelectorBridge : ModalBridge<FolderSelectorBridgeEventArgs, string>, IFolderSelectorBridge
    {
        private readonly IScopedWindowFactory _scopedWindowFactory;

        public FolderSelectorBridge(IScopedWindowFactory scopedWindowFactory)
        {
            Check.IsNotNull(scopedWindowFactory, nameof(scopedWindowFactory));
            _scopedWindowFactory = scopedWindowFactory;
        }

        public override string RaiseShowWindow()
        {
            using (var creator = _scopedWindowFactory.GetFolderSelectorCreator())
            {
                return RaiseShowWindow(new FolderSelectorBridgeEventArgs(creator.Object));
            }
        }
    }
}
