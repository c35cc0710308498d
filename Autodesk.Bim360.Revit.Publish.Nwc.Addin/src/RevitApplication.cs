/*
 * Revit entry point for the add-in. On startup it builds the dependency-injection container and
 * asks it for the ribbon creator, which adds the publish button. On shutdown it disposes the
 * container. Commands call CreateCommand, which pushes their ExternalCommandData onto the shared
 * current-command context and wraps the requested command type with the provider and the pushed
 * scope.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf;
using Microsoft.Extensions.DependencyInjection;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [ExcludeFromCodeCoverage]
    [UsedImplicitly]
    public class RevitApplication : IExternalApplication, IRevitApplication
    {
        /// <summary>
        /// This stays null until OnStartup has built the container; the ServiceProvider property
        /// throws if it is read earlier.
        /// </summary>
        private IServiceProvider _provider;

        public Result OnStartup(UIControlledApplication application)
        {
            ServiceCollection services = new ServiceCollection();
            services.AddPublishDependencies();
            // The provider has to exist before the ribbon is created, because the ribbon creator
            // is resolved from it.
            _provider = services.BuildServiceProvider();

            IRevitRibbonCreator ribbonCreator = _provider.GetRequiredService<IRevitRibbonCreator>();
            ribbonCreator.CreateRibbon(application);

            return Result.Succeeded;
        }

        /// <summary>
        /// Disposing the provider lets it release the disposable services it created.
        /// </summary>
        public Result OnShutdown(UIControlledApplication application)
        {
            (_provider as IDisposable)?.Dispose();

            return Result.Succeeded;
        }

        public IScopedObject<T> CreateCommand<T>(ExternalCommandData commandData)
            where T : IRevitCommand
        {
            var currentCommandContext = ServiceProvider.GetRequiredService<IRevitCurrentCommandContext>();
            // The data is pushed before ScopedCreatedObject receives the provider. Scoped
            // IRevitCurrentCommandData resolved for this command therefore reads this command's
            // data instead of hitting the null check in its registration.
            var scope = currentCommandContext.PushCurrentCommandData(new RevitCurrentCommandData(commandData));
            return new ScopedCreatedObject<T>(ServiceProvider, scope);
        }

        private IServiceProvider ServiceProvider
        {
            get
            {
                if (_provider == null)
                {
                    throw new InvalidOperationException("Creating commands before application startup has completed");
                }

                return _provider;
            }
        }
    }
}
