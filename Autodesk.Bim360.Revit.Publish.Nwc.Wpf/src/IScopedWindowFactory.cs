using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    /// <summary>
    /// Constructor for IScopedObject types, to be used for main window creation because
    /// it's only then when view model has been allocated. Abstracted behind an interface
    /// because we don't want to test with both view and (App.MainWin or whatever), and
    /// can just mock this instead with a view instance.
    /// </summary>
    public interface IScopedWindowFactory
    {
        /// <summary>
        /// Gets a hold-able object with a folder selector of a correct type with appropriate DI.
        /// </summary>
        IScopedObject<IFolderSelectorWindowCreator> GetFolderSelectorCreator();

        /// <summary>
        /// Gets a hold-able object with an exporter selector of a correct type with appropriate DI.
        /// </summary>
        IScopedObject<IExportSelectorWindowCreator> GetExportSelectorCreator();

        /// <summary>
        /// Gets a hold-able object with an export progress of a correct type with appropriate DI.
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
