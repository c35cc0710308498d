using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    /// <summary>
    /// This class exists to remove the direct api dependency
    /// on OptionalFunctionalityUtils.IsNavisworksExporterAvailable()
    /// to enable these classes to be used in Moq tests (see unit tests
    /// for examples).
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class RevitStartupState : IRevitStartupState
    {
        /// <summary>
        /// Queries the host each time it is read.
        /// </summary>
        public bool IsNavisworksExporterInstalled
        {
            get => OptionalFunctionalityUtils.IsNavisworksExporterAvailable();
        }
    }
}
