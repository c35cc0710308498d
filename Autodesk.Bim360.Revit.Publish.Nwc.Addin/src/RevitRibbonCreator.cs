/*
 * Adds the add-in's ribbon panel with one publish push button bound to RevitCommandPublishNwc.
 * Texts and icons come from the localized resources. Whether the button is enabled, and which
 * tooltip it shows, depends on the startup state's check for the Navisworks exporter. Icons are
 * converted from System.Drawing icons to frozen WPF image sources, because the button's image
 * properties take an ImageSource.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf;
using Autodesk.Revit.UI;
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using IcoDrawing = System.Drawing.Icon;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    /// <summary>
    /// Create our Ribbon entries.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class RevitRibbonCreator : IRevitRibbonCreator
    {
        /// <summary>
        /// This is read once in CreateRibbon, so exporter availability is not checked again after
        /// the ribbon exists.
        /// </summary>
        private readonly IRevitStartupState _appState;
        private readonly ILocalizedResources _resources;

        public RevitRibbonCreator(
            IRevitStartupState appState,
            ILocalizedResources resources)
        {
            appState.IsNotNull(nameof(appState));
            resources.IsNotNull(nameof(resources));

            _appState = appState;
            _resources = resources;
        }

        /// <summary>
        /// Create the publish button and place it on our ribbon panel
        /// </summary>
        public void CreateRibbon(UIControlledApplication application)
        {
            var panel = application.CreateRibbonPanel(_resources.RibbonPanelName);
            // The button is tied to the command through the assembly's file location and the
            // class's full name. Revit loads that class when the button is pressed.
            var currentType = typeof(RevitCommandPublishNwc);
            var btnPublishData = new PushButtonData(
                RevitCommandPublishNwc.CommandId,
                _resources.RibbonPublishButtonName,
                currentType.Assembly.Location,
                currentType.FullName);

            // AddItem returns a RibbonItem, and the cast holds because PushButtonData creates a
            // push button.
            var btnPublish = (PushButton) panel.AddItem(btnPublishData);
            // This uses the same ContextId help kind as HelpLauncher. The id string is fixed here
            // rather than taken from the resources.
            var contextHelp = new ContextualHelp(ContextualHelpType.ContextId,
                "HTaskDialog_Publish_to_NWC");

            btnPublish.SetContextualHelp(contextHelp);
            btnPublish.Image = ConvertImage(_resources.RibbonPublishButtonIconSmall);
            btnPublish.LargeImage = ConvertImage(_resources.RibbonPublishButtonIconLarge);

            // When the exporter is unavailable, the button stays on the ribbon but is disabled,
            // and the tooltip explains what is missing.
            if (_appState.IsNavisworksExporterInstalled)
            {
                btnPublish.ToolTip = _resources.RibbonPublishButtonTooltipAvailable;
                btnPublish.Enabled = true;
            }
            else
            {
                btnPublish.ToolTip = _resources.RibbonPublishButtonTooltipMissing;
                btnPublish.Enabled = false;
            }
        }

        private static ImageSource ConvertImage(IcoDrawing icon)
        {
            // Int32Rect.Empty takes the whole icon. Freeze makes the image source immutable so WPF
            // can share it across threads.
            var source = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, System.Windows.Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
            source.Freeze();
            return source;
        }
    }
}
