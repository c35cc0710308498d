using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
    /// <summary>
    /// Separated from the Wpf view model to allow for imperative modal window creation
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class ExportProgressModalWindowCreator : WindowCreator<ExportProgressModalWindow>, IExportProgressModalWindowCreator
    {        
        /// <summary>
        /// Adds no members of its own; window creation comes entirely from the WindowCreator base,
        /// using the injected service provider.
        /// </summary>
        public ExportProgressModalWindowCreator(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }        
    }
}
