/*
 * Builds publish-set view-models, giving every set that it creates the same injected view factory.
 * ExportSelectorVm calls Create once for each publish set it receives.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Extensions;
using IPublishSet = Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model.IPublishSet;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
    /// <summary>
    ///     Provides the implementation required to create <see cref="IPublishSetVm" /> objects from core model structures.
    /// </summary>
    internal class PublishSetVmFactory : IPublishSetVmFactory
    {
        private readonly IPublishViewVmFactory _viewVmFactory;

        public PublishSetVmFactory(IPublishViewVmFactory viewVmFactory)
        {
            Check.IsNotNull(viewVmFactory, nameof(viewVmFactory));
            
            _viewVmFactory = viewVmFactory;
        }

        public IPublishSetVm Create(IPublishSet set)
        {
            return new PublishSetVm(set, _viewVmFactory);
        }
    }
}
