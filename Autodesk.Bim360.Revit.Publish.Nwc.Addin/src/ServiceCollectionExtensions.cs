using Autodesk.Bim360.Revit.Publish.Nwc.Wpf;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    internal static class ServiceCollectionExtensions
    {
        // The purpose of this is to be a catch-all for registering all our
        // main dependencies and their lifetimes. Notice that we do this
        // from this assembly and not in the lower level ones. This is because
        // the higher levels can always get access to the lower level dependencies
        // but the lower levels cannot see into the higher ones so other assemblies
        // wouldn't be able to register Revit API instance specific dependencies.
        // The other main point is that all our ViewModels need all their dependencies
        // including themselves registered as scoped dependencies. This is so we can
        // use scoped dependencies as part of our ViewModel dependencies which we need
        // to do so each document being committed gets isolated.
        public static IServiceCollection AddPublishDependencies(this IServiceCollection services)
        {
            // Add singleton dependencies
            services.TryAddSingleton<IRevitStartupState, RevitStartupState>();

            // Add transient dependencies
            services.TryAddTransient<ILocalizedResources, LocalizedResources>();
            services.TryAddTransient<IRevitRibbonCreator, RevitRibbonCreator>();
            services.TryAddTransient<IViewFilter, ViewFilter>();
            services.TryAddTransient<IHelpLauncher, HelpLauncher>();

            // Add scoped dependencies
            services.TryAddSingleton<IRevitCurrentCommandContext, RevitCurrentCommandContext>();
            // Scoped command data comes from the context pushed in CreateCommand; resolving it
            // outside a command run throws because there is nothing on the stack.
            services.TryAddScoped<IRevitCurrentCommandData>(sp =>
            {
                var context = sp.GetRequiredService<IRevitCurrentCommandContext>();
                var existingContext = context.Current;
                existingContext.IsNotNull(nameof(existingContext));
                return existingContext;
            });
            services.TryAddScoped<IRevitMainWindowAccessor, RevitMainWindowAccessor>();
            services.TryAddScoped<IRevitCurrentDocumentAccessor, RevitCurrentDocumentAccessor>();
            services.TryAddScoped<IRevitPublishSetsAccessor, RevitPublishSetsAccessor>();
            services.TryAddScoped<IDefaultExportFolderProvider, DefaultExportFolderProvider>();
            services.TryAddScoped<IExportExecutorFactory, ExportExecutorFactory>();

            // Registered last so that TryAdd calls in the lower assembly keep the host-specific
            // registrations above.
            services.AddWpfDependencies();

            return services;
        }
    }
}
