/*
 * Registers the publish dialog services into a dependency injection container. Every registration
 * uses TryAdd, so a service type the caller registered earlier keeps its implementation. File
 * helpers, modal window creators and the instructions factory are transient. The window creators,
 * view models and their factories are scoped, so within one scope a creator and anything else
 * resolving the same view model interface get one shared instance.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    /// <summary>
    /// Collection of extension methods
    /// </summary>
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Returns the same collection so registrations can be chained.
        /// </summary>
        public static IServiceCollection AddWpfDependencies(this IServiceCollection services)
        {
            services.TryAddTransient<IFileSystemInteractions, FileSystemInteractions>();
            services.TryAddTransient<IExportSelectorModalWindowCreator, ExportSelectorModalWindowCreator>();
            services.TryAddTransient<IExportProgressModalWindowCreator, ExportProgressModalWindowCreator>();
            services.TryAddTransient<IFileNameChecker, FileNameChecker>();
            services.TryAddTransient<IWindowOwnerProvider, WindowOwnerProvider>();
            services.TryAddTransient<IFolderSelectorWindow, FolderSelectorWindow>();
            services.TryAddTransient<IExportInstructionsFactory, ExportInstructionsFactory>();
            // Scoped, so the IServiceProvider it receives is the provider of the scope it is
            // resolved from.
            services.TryAddScoped<IScopedWindowFactory, ScopedWindowFactory>();
            services.TryAddScoped<IExportSelectorWindowCreator, ExportSelectorWindowCreator>();
            services.TryAddScoped<IExportSelectorResultVm, ExportSelectorVm>();
            services.TryAddScoped<IPublishViewVmFactory, PublishViewVmFactory>();
            services.TryAddScoped<IPublishSetVmFactory, PublishSetVmFactory>();
            services.TryAddScoped<IFolderSelectorWindowCreator, FolderSelectorWindowCreator>();
            services.TryAddScoped<IFolderSelectorBridge, FolderSelectorBridge>();
            services.TryAddScoped<IFolderSelectorVm, FolderSelectorVm>();
            services.TryAddScoped<IExportProgressWindowCreator, ExportProgressWindowCreator>();
            services.TryAddScoped<IExportProgressVmFactory, ExportProgressVmFactory>();

            return services;
        }
    }
}
