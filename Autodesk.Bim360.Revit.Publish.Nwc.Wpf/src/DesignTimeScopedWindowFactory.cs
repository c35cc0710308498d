using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    /// <inheritdoc />
    [ExcludeFromCodeCoverage] //this type will ONLY be created at design time when the app is NOT running
    public class DesignTimeScopedWindowFactory : IScopedWindowFactory
    {
        public IScopedObject<IExportSelectorWindowCreator> GetExportSelectorCreator()
        {
            throw new NotSupportedException("Not actually used at design time");
        }

        public IScopedObject<IFolderSelectorWindowCreator> GetFolderSelectorCreator()
        {
            throw new NotSupportedException("Not actually used at design time");
        }

        public IScopedObject<IExportProgressWindowCreator> GetExportProgressCreator()
        {
            throw new NotSupportedException("Not actually used at design time");
        }
    }
}
