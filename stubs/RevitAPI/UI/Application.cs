// Stand-in for the CAD host's API: what the host hands to an add-in's application and commands.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    /// <summary>
    /// The application as an add-in sees it at start-up: it can add ribbon panels.
    /// </summary>
    public class UIControlledApplication
    {
        private readonly List<RibbonPanel> _panels = [];

        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            var panel = new RibbonPanel(panelName);
            _panels.Add(panel);
            return panel;
        }

        public IReadOnlyList<RibbonPanel> GetRibbonPanels() => _panels;
    }

    public class UIDocument(Document document)
    {
        public Document Document { get; } = document;
    }

    public class UIApplication
    {
        public UIDocument? ActiveUIDocument { get; set; }

        /// <summary>
        /// The applications of the add-ins that the host has loaded.
        /// </summary>
        public List<IExternalApplication> LoadedApplications { get; } = [];

        public IntPtr MainWindowHandle { get; set; }
    }

    public class ExternalCommandData
    {
        public required UIApplication Application { get; init; }

        /// <summary>
        /// Entries a command keeps in the journal, for a replay of the session.
        /// </summary>
        public IDictionary<string, string> JournalData { get; } = new Dictionary<string, string>();
    }
}
