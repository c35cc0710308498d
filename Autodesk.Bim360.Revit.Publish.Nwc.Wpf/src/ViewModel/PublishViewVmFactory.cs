using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
    /// <summary>
    ///     Factory base class for creating <see cref="IPublishViewVm" /> instances. this should not ever be implemented by a
    ///     developer. Given the way views we want to handle we have a "factory-factory". Essentially based upon the type of
    ///     view we are consulting, we create the appropriate instance of the <see cref="IPublishViewVm" /> we are looking for.
    /// </summary>
    internal class PublishViewVmFactory : IPublishViewVmFactory
    {
        public IPublishViewVm Create(IPublishView view)
        {
            // Only sheets and 3D views are editable; any other or future type falls
            // through to the unsupported view-model.
            switch (view.ViewType)
            {
                case ViewType.DrawingSheet:
                case ViewType.ThreeD:
                    return new PublishViewVm(view);
                default:
                    return new PublishUnsupportedViewVm(view);
            }
        }
    }
}
