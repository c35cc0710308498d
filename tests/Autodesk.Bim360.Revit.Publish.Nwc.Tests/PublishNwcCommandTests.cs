/*
 * Tests the publish command in its two modes. With no input it runs interactively: the selector
 * window yields instructions and the progress window runs the export. On success the instructions'
 * JSON goes into the journal builder, and cancelling either window gives Cancelled with an empty
 * journal. With journal JSON as input it replays without windows: it parses the instructions, runs
 * every exporter from the executor factory and writes the same JSON back. Unreadable input gives
 * Failed.
 */
using System.Collections.Generic;
using System.Text;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Moq;
using Xunit;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Tests;

public class PublishNwcCommandTests
{
    private readonly Mock<IScopedWindowFactory> _windows = new();
    private readonly Mock<IExportSelectorWindowCreator> _selector = new();
    private readonly Mock<IExportProgressWindowCreator> _progress = new();
    private readonly Mock<IExportExecutorFactory> _executors = new();
    /// <summary>
    /// One-view instructions used both as the selector's answer and as the replayed JSON.
    /// </summary>
    private readonly IExportInstructions _chosen =
        new ExportInstructionsFactory().CreateFromViewModel("C:/out", new Dictionary<string, string> { ["a"] = "A" });

    public PublishNwcCommandTests()
    {
        // Returns takes a factory here, so each call gets a new scoped wrapper around the same
        // creator mock.
        _windows.Setup(w => w.GetExportSelectorCreator()).Returns(() => Scoped(_selector.Object));
        _windows.Setup(w => w.GetExportProgressCreator()).Returns(() => Scoped(_progress.Object));
    }

    private static IScopedObject<T> Scoped<T>(T value) where T : class => Mock.Of<IScopedObject<T>>(s => s.Object == value);

    private (RevitCommandResult, string) Run(string input, StringBuilder journal) =>
        new PublishNwcCommand(_windows.Object, new ExportInstructionsFactory(), _executors.Object).Execute(input, journal);

    [Fact]
    public void Interactive_run_exports_the_selection_and_journals_it()
    {
        _selector.Setup(s => s.ShowWindow(null)).Returns(_chosen);
        _progress.Setup(p => p.ShowWindow(null, _chosen)).Returns(true);
        var journal = new StringBuilder();

        var (result, _) = Run(null, journal);

        Assert.Equal(RevitCommandResult.Succeeded, result);
        Assert.Equal(_chosen.SerializeToJson(), journal.ToString());
        // In interactive mode the command itself never asks for exporters.
        _executors.Verify(e => e.GetExporters(It.IsAny<IExportInstructions>()), Times.Never);
    }

    [Fact]
    public void Cancelling_the_selector_shows_no_progress_and_journals_nothing()
    {
        var journal = new StringBuilder();

        // The selector mock has no setup, so it returns null, which the command treats as
        // cancelled.
        var (result, _) = Run(null, journal);

        Assert.Equal(RevitCommandResult.Cancelled, result);
        Assert.Equal("", journal.ToString());
        _windows.Verify(w => w.GetExportProgressCreator(), Times.Never);
    }

    [Fact]
    public void Cancelling_the_progress_clears_the_journal()
    {
        _selector.Setup(s => s.ShowWindow(null)).Returns(_chosen);
        // A progress window that closes with false leaves the journal empty.
        _progress.Setup(p => p.ShowWindow(null, _chosen)).Returns(false);
        var journal = new StringBuilder();

        var (result, _) = Run(null, journal);

        Assert.Equal(RevitCommandResult.Cancelled, result);
        Assert.Equal("", journal.ToString());
    }

    [Fact]
    public void Replay_runs_every_exporter_without_windows()
    {
        var first = new Mock<IExportExecutor>();
        var second = new Mock<IExportExecutor>();
        // The matcher reads the parsed view, so the exporters are returned only when the replayed
        // JSON parsed to the same view.
        _executors.Setup(e => e.GetExporters(It.Is<IExportInstructions>(i => i.Views["a"] == "A")))
            .Returns(new List<IExportExecutor> { first.Object, second.Object });
        var journal = new StringBuilder();

        var (result, _) = Run(_chosen.SerializeToJson(), journal);

        Assert.Equal(RevitCommandResult.Succeeded, result);
        Assert.Equal(_chosen.SerializeToJson(), journal.ToString());
        first.Verify(x => x.Export(), Times.Once);
        second.Verify(x => x.Export(), Times.Once);
        // Replay makes no window factory call at all.
        _windows.VerifyNoOtherCalls();
    }

    [Fact]
    public void Replay_of_bad_journal_json_fails()
    {
        var journal = new StringBuilder();

        // A version with no settings breaks the journal rules: Failed is reported, the journal
        // stays empty and no exporters are requested.
        var (result, _) = Run("{'version':1}", journal);

        Assert.Equal(RevitCommandResult.Failed, result);
        Assert.Equal("", journal.ToString());
        _executors.VerifyNoOtherCalls();
    }
}
