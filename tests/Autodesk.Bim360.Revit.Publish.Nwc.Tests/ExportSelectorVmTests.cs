/*
 * Exercises the export selector view model. It lists publish sets, lets the user tick and rename
 * views, validates the export folder and the names, and on publish hands back export instructions.
 * Each test builds the real view-model graph over mocked publish-set and default-folder providers
 * and a fresh temporary folder that Dispose deletes. Folder browsing goes through
 * FolderSelectorBridge, whose ShowWindow event the tests subscribe to directly in place of a view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;
using Moq;
using Xunit;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Tests;

public class ExportSelectorVmTests : IDisposable
{
    /// <summary>
    /// A real directory, so the folder-exists check passes. xUnit creates a new test-class
    /// instance, and so a new folder, for each test.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory().FullName;
    private readonly Mock<IScopedWindowFactory> _windows = new();
    /// <summary>
    /// Not readonly: tests change it before Create to point the default folder at a path that does
    /// not exist.
    /// </summary>
    private string _defaultFolder;

    public ExportSelectorVmTests() => _defaultFolder = _folder;

    public void Dispose() => Directory.Delete(_folder, true);

    private static DesignTimePublishSet Set(string name, params IPublishView[] views) => new("id" + name, name, views);

    private static DesignTimePublishView View(string id, string name, ViewType type) => new(id, name, type);

    private ExportSelectorVm Create(params IPublishSet[] sets)
    {
        // The mock returns exactly the sets passed in, so Create() with no arguments gives an
        // empty array of sets.
        var accessor = Mock.Of<IRevitPublishSetsAccessor>(a => a.GetPublishSets() == sets);
        var defaultFolder = Mock.Of<IDefaultExportFolderProvider>(p => p.GetDefaultExportFolder() == _defaultFolder);
        return new ExportSelectorVm(accessor, new PublishSetVmFactory(new PublishViewVmFactory()),
            new FileSystemInteractions(), defaultFolder, new FolderSelectorBridge(_windows.Object),
            new ExportInstructionsFactory());
    }

    /// <summary>
    /// Collects the validation keys reported for one property, not display text.
    /// </summary>
    private static string[] Errors(ExportSelectorVm vm, string property) =>
        vm.GetErrors(property).Cast<ValidationResult>().Select(r => r.ErrorMessage).ToArray();

    [Fact]
    public void Publishing_returns_instructions_for_the_ticked_views_only()
    {
        var vm = Create(Set("S", View("a", "A", ViewType.ThreeD), View("b", "B", ViewType.DrawingSheet), View("c", "C", ViewType.ThreeD)));
        var views = vm.SelectedPublishSetViews;
        // Edits go to the view models in SelectedPublishSetViews: unticking c drops it from the
        // result, and renaming a changes its filename.
        views.Single(v => v.UniqueId == "c").IsSelected = false;
        views.Single(v => v.UniqueId == "a").Name = "Renamed";

        vm.PublishCommand.Execute(null);

        Assert.True(vm.DialogResult);
        var instructions = vm.GetExportInstructionsOnSuccess();
        Assert.Equal(_folder, instructions.TargetFolderPath);
        // Views maps each ticked uniqueId to its current, possibly edited, name.
        Assert.Equal(new Dictionary<string, string> { ["a"] = "Renamed", ["b"] = "B" }, instructions.Views);
    }

    [Fact]
    public void Sets_are_sorted_by_name_and_the_first_is_selected_with_views_by_type_then_name()
    {
        var vm = Create(
            Set("beta", View("b1", "x", ViewType.ThreeD)),
            Set("Alpha", View("a1", "b", ViewType.ThreeD), View("a2", "Z", ViewType.DrawingSheet),
                View("a3", "a", ViewType.ThreeD), View("a4", "c", ViewType.FloorPlan)));

        // Alpha sorts before beta, and the first sorted set is selected.
        Assert.Equal(new[] { "Alpha", "beta" }, vm.PublishSets.Select(s => s.Name));
        Assert.Same(vm.PublishSets[0], vm.SelectedPublishSet);
        // Expected order for these types: the DrawingSheet a2 first, then the ThreeD views by name
        // ("a" is a3, "b" is a1), then the FloorPlan a4. The FloorPlan is shown as unsupported and
        // unticked.
        Assert.Equal(new[] { "a2", "a3", "a1", "a4" }, vm.SelectedPublishSetViews.Select(v => v.UniqueId));
        Assert.Equal(new[] { true, true, true, false }, vm.SelectedPublishSetViews.Select(v => v.IsSelected));
        Assert.IsType<PublishUnsupportedViewVm>(vm.SelectedPublishSetViews[3]);

        // Choosing another set replaces the view list with that set's views.
        vm.SelectedPublishSet = vm.PublishSets[1];
        Assert.Equal(new[] { "b1" }, vm.SelectedPublishSetViews.Select(v => v.UniqueId));
    }

    [Fact]
    public void A_missing_export_folder_blocks_publishing()
    {
        _defaultFolder = Path.Combine(_folder, "missing");
        var vm = Create(Set("S", View("a", "A", ViewType.ThreeD)));

        Assert.False(vm.PublishCommand.CanExecute(null));
        // Execute is called even though CanExecute is false, to show that the command leaves
        // DialogResult null.
        vm.PublishCommand.Execute(null);

        Assert.Null(vm.DialogResult);
        Assert.Equal(new[] { ExportSelectorVm.ValidationConstants.ExportFolderDoesntExist }, Errors(vm, nameof(vm.ExportFolderPath)));
        // Forcing DialogResult to true is not enough for GetExportInstructionsOnSuccess to return.
        vm.DialogResult = true;
        Assert.Throws<InvalidOperationException>(() => vm.GetExportInstructionsOnSuccess());
    }

    [Fact]
    public void A_set_without_views_or_no_set_at_all_blocks_publishing()
    {
        var empty = Create(Set("S"));
        Assert.False(empty.PublishCommand.CanExecute(null));
        // An empty set reports ViewsEmpty on the views property, while having no set at all
        // reports ViewsNull on SelectedPublishSet.
        Assert.Equal(new[] { ExportSelectorVm.ValidationConstants.ViewsEmpty }, Errors(empty, nameof(empty.SelectedPublishSetViews)));

        var none = Create();
        Assert.False(none.PublishCommand.CanExecute(null));
        Assert.Equal(new[] { ExportSelectorVm.ValidationConstants.ViewsNull }, Errors(none, nameof(none.SelectedPublishSet)));
    }

    [Theory]
    [InlineData("B", PublishViewVm.ValidationConstants.NameNotUnique)]
    [InlineData(" ", PublishViewVm.ValidationConstants.NameEmpty)]
    public void A_duplicate_or_blank_name_blocks_publishing_until_the_view_is_unticked(string name, string error)
    {
        var vm = Create(Set("S", View("a", "A", ViewType.ThreeD), View("b", "B", ViewType.ThreeD)));
        var view = vm.SelectedPublishSetViews[0];

        // "B" collides with the second view's name, and a blank name gives NameEmpty.
        view.Name = name;

        Assert.False(vm.PublishCommand.CanExecute(null));
        Assert.Contains(error, view.GetErrors(nameof(view.Name)).Cast<ValidationResult>().Select(r => r.ErrorMessage));
        // An unticked view's name no longer blocks publishing.
        view.IsSelected = false;
        Assert.True(vm.PublishCommand.CanExecute(null));
    }

    [Fact]
    public void Unticking_every_view_blocks_publishing()
    {
        var vm = Create(Set("S", View("a", "A", ViewType.ThreeD)));

        vm.SelectedPublishSetViews[0].IsSelected = false;

        Assert.False(vm.PublishCommand.CanExecute(null));
    }

    [Fact]
    public void Browse_asks_the_view_through_the_bridge_and_keeps_the_path_when_cancelled()
    {
        var creator = new Mock<IFolderSelectorWindowCreator>();
        // The scoped wrapper's Object is the creator the bridge must pass on to the event handler.
        _windows.Setup(w => w.GetFolderSelectorCreator()).Returns(Mock.Of<IScopedObject<IFolderSelectorWindowCreator>>(s => s.Object == creator.Object));
        _defaultFolder = Path.Combine(_folder, "missing");
        var vm = Create(Set("S", View("a", "A", ViewType.ThreeD)));
        // Read by the handler: null plays a cancelled dialog, and a path plays a picked folder.
        string answer = null;
        vm.FolderSelectorBridge.ShowWindow += (_, e) =>
        {
            Assert.Same(creator.Object, e.WindowCreator);
            e.ModalResult = answer;
            e.Handled = true;
        };

        vm.SelectFolderCommand.Execute(null);
        // A null answer keeps the previous path, even though that path does not exist.
        Assert.Equal(_defaultFolder, vm.ExportFolderPath);

        answer = _folder;
        vm.SelectFolderCommand.Execute(null);
        Assert.Equal(_folder, vm.ExportFolderPath);
        // Picking the existing folder clears the folder error, so publishing is enabled.
        Assert.True(vm.PublishCommand.CanExecute(null));
    }

    [Fact]
    public void The_folder_selector_gives_no_path_when_cancelled()
    {
        // The folder selector's own result is null after SetCancelled, even though a path was
        // picked earlier.
        var selector = new FolderSelectorVm(Mock.Of<IDefaultExportFolderProvider>());

        selector.SetPickedPath(_folder);
        Assert.Equal(_folder, selector.GetPickedPathOnSuccess());
        selector.SetCancelled();
        Assert.Null(selector.GetPickedPathOnSuccess());
    }

    [Fact]
    public void Browse_without_a_view_listening_to_the_bridge_fails()
    {
        _windows.Setup(w => w.GetFolderSelectorCreator()).Returns(Mock.Of<IScopedObject<IFolderSelectorWindowCreator>>(s => s.Object == Mock.Of<IFolderSelectorWindowCreator>()));
        var vm = Create(Set("S", View("a", "A", ViewType.ThreeD)));

        // With no ShowWindow subscriber, the browse command throws.
        Assert.Throws<InvalidOperationException>(() => vm.SelectFolderCommand.Execute(null));
    }

    [Fact]
    public void Cancel_closes_with_a_false_result()
    {
        var vm = Create(Set("S", View("a", "A", ViewType.ThreeD)));

        vm.CancelCommand.Execute(null);

        Assert.False(vm.DialogResult);
        // Cancel sets DialogResult to false and leaves no instructions to read.
        Assert.Throws<InvalidOperationException>(() => vm.GetExportInstructionsOnSuccess());
    }
}
