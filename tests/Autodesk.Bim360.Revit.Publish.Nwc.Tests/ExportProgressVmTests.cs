/*
 * Drives the export progress view model by hand, with each TimerCallback.Execute standing in for
 * one timer tick. The view model comes from ExportProgressVmFactory over a mocked executor factory
 * that returns two mocked exporters. The tests count Export calls across those mocks. A tick
 * exports the view shown on the previous tick and then shows the next one. So two views take three
 * ticks to export everything and a fourth to close.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;
using Moq;
using Xunit;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Tests;

public class ExportProgressVmTests
{
    /// <summary>
    /// Two exporters, named View 1/File 1 and View 2/File 2, are kept as mocks so that their
    /// recorded invocations can be counted.
    /// </summary>
    private readonly List<Mock<IExportExecutor>> _exporters = Enumerable.Range(1, 2).Select(i =>
    {
        var exporter = new Mock<IExportExecutor>();
        exporter.Setup(e => e.InputViewName).Returns("View " + i);
        exporter.Setup(e => e.TargetFilename).Returns("File " + i);
        return exporter;
    }).ToList();

    private IExportProgressVm Create()
    {
        var instructions = Mock.Of<IExportInstructions>();
        // Moq's LINQ setup makes GetExporters return the two exporters for this same instructions
        // object.
        var executors = Mock.Of<IExportExecutorFactory>(f => f.GetExporters(instructions) == _exporters.Select(e => e.Object).ToList());
        return (IExportProgressVm)new ExportProgressVmFactory(executors).CreateVm(instructions);
    }

    /// <summary>
    /// Total Export calls across both mocks, read from the recorded invocations.
    /// </summary>
    private int Exported => _exporters.Sum(e => e.Invocations.Count(i => i.Method.Name == nameof(IExportExecutor.Export)));

    [Fact]
    public void Each_tick_exports_one_view_and_the_last_closes_with_true()
    {
        var vm = Create();
        vm.OnLoadedCommand.Execute(null);
        Assert.True(vm.TimerEnabled);

        vm.TimerCallback.Execute();
        // After the first tick, progress is 0.0 because View 1 is shown but not yet exported.
        // After the second tick, 1 of 2 views done gives 50.0.
        Assert.Equal((0, 0.0, "View 1", "File 1"), (Exported, vm.ExportProgress, vm.ExportInputViewName, vm.ExportTargetFileName));

        vm.TimerCallback.Execute();
        Assert.Equal((1, 50.0, "View 2", "File 2"), (Exported, vm.ExportProgress, vm.ExportInputViewName, vm.ExportTargetFileName));
        _exporters[0].Verify(e => e.Export(), Times.Once);

        vm.TimerCallback.Execute();
        Assert.Equal((2, 100.0), (Exported, vm.ExportProgress));
        // All views are exported, but the dialog stays open until the following tick.
        Assert.Null(vm.DialogResult);

        vm.TimerCallback.Execute();
        Assert.True(vm.DialogResult);
        Assert.False(vm.TimerEnabled);
        Assert.Equal(2, Exported);
    }

    [Fact]
    public void Cancel_stops_at_the_next_tick_with_false()
    {
        var vm = Create();
        vm.OnLoadedCommand.Execute(null);
        vm.TimerCallback.Execute();
        vm.TimerCallback.Execute();

        vm.CancelCommand.Execute(null);
        // Cancel comes after one export, so this tick closes with false instead of exporting View
        // 2, and Exported stays 1.
        vm.TimerCallback.Execute();

        Assert.False(vm.DialogResult);
        Assert.False(vm.TimerEnabled);
        Assert.Equal(1, Exported);
    }

    [Fact]
    public void Closing_the_window_stops_the_timer_at_once()
    {
        var vm = Create();
        vm.OnLoadedCommand.Execute(null);
        vm.TimerCallback.Execute();

        // The window writes its result back when it is closed.
        vm.DialogResult = false;

        // Setting DialogResult alone turns the timer off. Nothing was exported because only one
        // tick had run.
        Assert.False(vm.TimerEnabled);
        Assert.Equal(0, Exported);
    }
}
