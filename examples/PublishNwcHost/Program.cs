// Plays the CAD host's part for the add-in, on the host's stand-in: starts the add-in's
// application, prints its ribbon button, opens a model with one view set of the views named on
// the command line, runs the publish command and prints its result and journal entry.
//
//   PublishNwcHost [--journal FILE] VIEW...
//
// With --journal the command replays the journal entry in FILE (as printed by an earlier run)
// with no window; without it, the command shows its dialogs.
using System;
using System.IO;
using System.Linq;
using Autodesk.Bim360.Revit.Publish.Nwc.Addin;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        string? journalFile = null;
        if (args.Length >= 2 && args[0] == "--journal")
        {
            journalFile = args[1];
            args = args[2..];
        }

        var application = new RevitApplication();
        var controlled = new UIControlledApplication();
        application.OnStartup(controlled);
        var button = controlled.GetRibbonPanels().SelectMany(p => p.GetItems()).OfType<PushButton>().Single();
        Console.WriteLine($"Button '{button.ItemText}': enabled {button.Enabled}, tooltip '{button.ToolTip}'");

        var document = new Document { PathName = Path.Combine(Environment.CurrentDirectory, "Example.rvt") };
        var views = args.Select((title, i) => document.Add(new View($"view-{i + 1}", title, ViewType.ThreeD))).ToArray();
        document.Add(new ViewSheetSet("set-1", "Example set", views));
        var host = new UIApplication { ActiveUIDocument = new UIDocument(document) };
        host.LoadedApplications.Add(application);
        var commandData = new ExternalCommandData { Application = host };
        // The command keeps its journal entry under its own id, which is also the button's name.
        var journalKey = "CommandJournal" + button.Name;
        if (journalFile != null)
        {
            commandData.JournalData[journalKey] = File.ReadAllText(journalFile);
        }

        string message = "";
        var result = new RevitCommandPublishNwc().Execute(commandData, ref message, new ElementSet());
        Console.WriteLine($"Result: {result} {message}");
        Console.WriteLine($"Journal: {commandData.JournalData[journalKey]}");

        application.OnShutdown(controlled);
        return result == Result.Succeeded ? 0 : 1;
    }
}
