using System;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Bim360.Revit.Publish.Nwc.Addin;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Moq;
using Xunit;
using HostViewType = Autodesk.Revit.DB.ViewType;
using ViewType = Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model.ViewType;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Tests;

public class AddinTests : IDisposable
{
    /// <summary>
    /// A new empty folder for each test; the replay tests export into it and then count its files.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory().FullName;
    private readonly Document _document = new();
    private readonly ExternalCommandData _commandData;

    public AddinTests()
    {
        _commandData = new ExternalCommandData { Application = new UIApplication { ActiveUIDocument = new UIDocument(_document) } };
    }

    public void Dispose() => Directory.Delete(_folder, true);

    /// <summary>
    /// Built anew on each use over the shared command data, so it reads whatever the test has put
    /// into _document by then.
    /// </summary>
    private IRevitCurrentDocumentAccessor Accessor => new RevitCurrentDocumentAccessor(new RevitCurrentCommandData(_commandData));

    private (RevitCommandResult, string) Replay(string json) =>
        new PublishNwcCommand(Mock.Of<IScopedWindowFactory>(), new ExportInstructionsFactory(), new ExportExecutorFactory(Accessor))
            .Execute(json, new StringBuilder());

    /// <summary>
    /// Builds the journal entry as the command keeps it: the export folder and a map from view
    /// unique id to file name without extension, so ("v1", "First") exports v1 to First.nwc; a
    /// repeated id makes ToDictionary throw.
    /// </summary>
    private string Journal(params (string id, string file)[] views) =>
        new ExportInstructions(_folder, views.ToDictionary(v => v.id, v => v.file)).SerializeToJson();

    [Fact]
    public void Journal_replay_writes_one_nwc_file_for_each_listed_view()
    {
        _document.Add(new View("v1", "Level 1", HostViewType.FloorPlan));
        _document.Add(new View("v2", "3D", HostViewType.ThreeD));
        // v3 is in the document but not in the journal, so no file is expected for it.
        _document.Add(new View("v3", "Not listed", HostViewType.ThreeD));

        var (result, _) = Replay(Journal(("v1", "First"), ("v2", "Second")));

        Assert.Equal(RevitCommandResult.Succeeded, result);
        Assert.Equal(new[] { "First.nwc", "Second.nwc" }, Directory.GetFiles(_folder).Select(Path.GetFileName).Order());
        // Shared coordinates come from the command's export options; the stub writes them on the
        // file's second line.
        Assert.StartsWith("view: Level 1\ncoordinates: Shared", File.ReadAllText(Path.Combine(_folder, "First.nwc")));
    }

    [Fact]
    public void An_unknown_view_id_stops_the_replay_before_any_export()
    {
        _document.Add(new View("v1", "Level 1", HostViewType.FloorPlan));
        _document.Add(new ViewSheetSet("set", "Set"));

        // The second pair names first an id with no element, then an element that is not a view;
        // both throw before v1 is exported, as the empty folder then shows.
        Assert.Throws<InvalidOperationException>(() => Replay(Journal(("v1", "First"), ("missing", "Second"))));
        Assert.Throws<InvalidOperationException>(() => Replay(Journal(("v1", "First"), ("set", "Second"))));
        Assert.Empty(Directory.GetFiles(_folder));
    }

    [Fact]
    public void Publish_sets_come_from_the_document_with_supported_views_and_file_safe_names()
    {
        // The slash is dropped from the publish name, so "Level 1/Plan" becomes "Level 1Plan", and
        // the schedule is left out because the filter rejects its type.
        var plan = _document.Add(new View("v1", "Level 1/Plan", HostViewType.FloorPlan));
        var schedule = _document.Add(new View("v2", "Doors", HostViewType.Schedule));
        var sheet = _document.Add(new View("v3", "A101", HostViewType.DrawingSheet));
        _document.Add(new ViewSheetSet("set", "Set", plan, schedule, sheet));

        var sets = new RevitPublishSetsAccessor(Accessor, new ViewFilter(), new FileNameChecker()).GetPublishSets();

        var set = Assert.IsAssignableFrom<IRevitPublishSet>(Assert.Single(sets));
        Assert.Equal(("set", "Set"), (set.UniqueId, set.Name));
        Assert.Equal(new[] { "v1", "v3" }, set.Views.Select(v => v.UniqueId));
        Assert.Equal(new[] { "Level 1Plan", "A101" }, set.Views.Select(v => v.Name));
        Assert.Equal(new[] { ViewType.FloorPlan, ViewType.DrawingSheet }, set.Views.Select(v => v.ViewType));
        // The floor plan sorts ahead of the sheet by ViewTypeOrder.
        Assert.True(set.Views.First().ViewTypeOrder < set.Views.Last().ViewTypeOrder);
        Assert.Same(sheet, ((IRevitPublishView)set.Views.Last()).RevitView);
    }

    [Fact]
    public void The_view_filter_admits_and_converts_the_same_host_types()
    {
        var filter = new ViewFilter();
        var admitted = Enum.GetValues<HostViewType>().Where(filter.FilterViewType).ToList();

        // The admitted host types map one to one onto the publish model's ViewType names, each to
        // the member of the same name, while Schedule is neither admitted nor convertible.
        Assert.Equal(Enum.GetNames<ViewType>().Order(), admitted.Select(t => filter.ConvertViewType(t).ToString()).Order());
        Assert.All(admitted, t => Assert.Equal(t.ToString(), filter.ConvertViewType(t).ToString()));
        Assert.False(filter.FilterViewType(HostViewType.Schedule));
        Assert.Throws<NotSupportedException>(() => filter.ConvertViewType(HostViewType.Schedule));
    }

    /// <summary>
    /// A cloud model gets some other non-empty folder even though its PathName points into the temp
    /// folder.
    /// </summary>
    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void The_default_folder_is_the_local_model_folder_else_the_documents_folder(bool inCloud, bool local)
    {
        _document.PathName = Path.Combine(_folder, "Model.rvt");
        _document.IsModelInCloud = inCloud;

        var folder = new DefaultExportFolderProvider(Accessor).GetDefaultExportFolder();

        Assert.Equal(local, folder == _folder);
        Assert.False(string.IsNullOrEmpty(folder));
    }

    [Fact]
    public void An_unsaved_model_falls_back_to_the_documents_or_working_folder()
    {
        // MyDocuments can resolve to an empty path for some accounts, and then the working folder
        // is expected instead.
        var expected = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        var folder = new DefaultExportFolderProvider(Accessor).GetDefaultExportFolder();

        Assert.Equal(string.IsNullOrEmpty(expected) ? Directory.GetCurrentDirectory() : expected, folder);
    }

    [Fact]
    public void The_command_context_follows_nested_pushes_and_pops_on_dispose()
    {
        var context = new RevitCurrentCommandContext();
        var outer = new RevitCurrentCommandData(_commandData);
        var inner = new RevitCurrentCommandData(_commandData);
        // Outside any push there is no current command data.
        Assert.Null(context.Current);

        using (context.PushCurrentCommandData(outer))
        {
            using (context.PushCurrentCommandData(inner))
            {
                Assert.Same(inner, context.Current);
            }

            Assert.Same(outer, context.Current);
        }

        Assert.Null(context.Current);
    }

    [Fact]
    public void The_command_fails_when_the_add_in_is_not_loaded()
    {
        // The host has loaded no applications here, so the command cannot reach its add-in; it
        // fails without writing a journal entry.
        string message = null;

        var result = new RevitCommandPublishNwc().Execute(_commandData, ref message, new ElementSet());

        Assert.Equal(Result.Failed, result);
        Assert.Empty(_commandData.JournalData);
    }

    [Fact]
    public void Help_launches_the_host_help_for_the_context_id()
    {
        new HelpLauncher().Launch("HTaskDialog_Publish_to_NWC");

        // LastLaunched is static in the stub, so it shows which help the launcher asked the host
        // to open.
        Assert.Equal((ContextualHelpType.ContextId, "HTaskDialog_Publish_to_NWC"),
            (ContextualHelp.LastLaunched!.HelpType, ContextualHelp.LastLaunched.HelpPath));
    }
}
