/*
 * Exposes the ribbon's icons and texts from the add-in's resource class, one property per item, so
 * the ribbon creator can read them through an interface. No getter caches its value; each returns
 * the resource at the moment it is read.
 */
namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    internal class LocalizedResources : ILocalizedResources
    {
        public System.Drawing.Icon RibbonPublishButtonIconLarge
        {
            get
            {
                return Resources.AddinRibbon.PublishButtonIconLarge;
            }
        }

        public System.Drawing.Icon RibbonPublishButtonIconSmall
        {
            get
            {
                return Resources.AddinRibbon.PublishButtonIconSmall;
            }
        }

        public string RibbonPanelName
        {
            get
            {
                return Resources.AddinRibbon.PanelName;
            }
        }

        public string RibbonPublishButtonName
        {
            get
            {
                return Resources.AddinRibbon.PublishButtonName;
            }
        }

        /// <summary>
        /// The ribbon creator uses this tooltip when the Navisworks exporter is available and the
        /// button is enabled.
        /// </summary>
        public string RibbonPublishButtonTooltipAvailable
        {
            get
            {
                return Resources.AddinRibbon.PublishButtonTooltipAvailable;
            }
        }

        /// <summary>
        /// The ribbon creator uses this tooltip when the exporter is missing and the button is
        /// disabled.
        /// </summary>
        public string RibbonPublishButtonTooltipMissing
        {
            get
            {
                return Resources.AddinRibbon.PublishButtonTooltipMissing;
            }
        }
    }
}
