/*
 * Checks two helpers. FileNameChecker strips characters that file names may not contain.
 * ExportSelectorErrorLookup maps the view models' validation keys to display text and passes any
 * unknown key through unchanged.
 */
using System;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;
using Xunit;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Tests;

public class FileNameCheckerAndErrorLookupTests
{
    [Fact]
    public void File_names_lose_the_characters_the_file_system_refuses()
    {
        var checker = new FileNameChecker();

        // The slash and the NUL character are removed and the spaces stay. A name made only of
        // invalid characters becomes empty.
        Assert.Equal("Level 1 Plan", checker.StripNameToValidFileName("Level 1 /Plan\0"));
        Assert.Equal("", checker.StripNameToValidFileName("/"));
        Assert.Throws<ArgumentNullException>(() => checker.StripNameToValidFileName(null));
    }

    /// <summary>
    /// The last row shows that a key with no text entry comes back as itself.
    /// </summary>
    [Theory]
    [InlineData(ExportSelectorVm.ValidationConstants.ViewsNull, "There is no selected view collection")]
    [InlineData(ExportSelectorVm.ValidationConstants.ViewsEmpty, "The view collection is empty")]
    [InlineData(ExportSelectorVm.ValidationConstants.ExportFolderEmpty, "The export folder is null or empty")]
    [InlineData(ExportSelectorVm.ValidationConstants.ExportFolderDoesntExist, "The export folder does not exist.")]
    [InlineData(PublishViewVm.ValidationConstants.NameEmpty, "The view name is null or empty")]
    [InlineData(PublishViewVm.ValidationConstants.NameNotUnique, "The names of the views are not unique")]
    [InlineData("Other", "Other")]
    public void Validation_keys_turn_into_their_resource_text(string key, string text)
    {
        Assert.Equal(text, new ExportSelectorErrorLookup().ConvertError(key));
    }
}
