/*
 * Declares what the ribbon's panel and publish button show: their names, a large and a small icon,
 * and one tooltip each for the available and missing cases.
 */
namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    /// <summary>
    /// The ribbon's texts and icons.
    /// </summary>
    public interface ILocalizedResources
    {
        System.Drawing.Icon RibbonPublishButtonIconLarge { get; }

        System.Drawing.Icon RibbonPublishButtonIconSmall { get; }

        string RibbonPanelName { get; }

        string RibbonPublishButtonName { get; }

        string RibbonPublishButtonTooltipAvailable { get; }

        string RibbonPublishButtonTooltipMissing { get; }
    }
}
