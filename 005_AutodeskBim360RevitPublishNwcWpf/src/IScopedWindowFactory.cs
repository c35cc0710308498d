using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    /// <summary>
    /// Factory for requesting WPF windows with various functions
    /// </summary>
    public interface IScopedWindowFactory
    {
        /// <summary>
        /// Get the window launcher for the folder selector window
        /// </summary>
        IScopedObject<IFolderSelectorWindowCreator> GetFolderSelectorCreator();

        /// <summary>
        /// Get the window lancher for the export selector window
        /// </summary>
        IScopedObject<IExportSelectorWindowCreator> GetExportSelectorCreator();

        /// <summary>
        /// Get the window launcher for the export progress window
        /// </summary>
        IScopedObject<IExportProgressWindowCreator> GetExportProgressCreator();
    }

    /// <inheritdoc />
    [ExcludeFromCodeCoverage]
    public class ScopedWindowFactory : IScopedWindowFactory
    {
        private readonly IServiceProvider _serviceProvider;

        /// <summary>
        /// Each Get method wraps a fresh scoped lookup. The caller must dispose the returned object
        /// to release the creator and its scoped view model.
        /// </summary>
        public ScopedWindowFactory(IServiceProvider serviceProvider)
        {
            serviceProvider.IsNotNull(nameof(serviceProvider));

            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Uses GetRequiredService, so a missing registration throws here instead of returning
        /// null.
        /// </summary>
        public IScopedObject<IFolderSelectorWindowCreator> GetFolderSelectorCreator()
        {
            return new ScopedRequiredObject<IFolderSelectorWindowCreator>(_serviceProvider);
        }

        public IScopedObject<IExportSelectorWindowCreator> GetExportSelectorCreator()
        {
            return new ScopedRequiredObject<IExportSelectorWindowCreator>(_serviceProvider);
        }

        public IScopedObject<IExportProgressWindowCreator> GetExportProgressCreator()
        {
            return new ScopedRequiredObject<IExportProgressWindowCreator>(_serviceProvider);
        }
    }
}
