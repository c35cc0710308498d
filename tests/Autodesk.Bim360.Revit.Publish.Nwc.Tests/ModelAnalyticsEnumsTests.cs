/*
 * Pins the stored values of two enums so that a change to their members shows up. It checks the
 * integers behind InstanceParameters and Unknown, the Description label on CADImports, and that
 * Coordination includes every ViewDiscipline flag.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Autodesk.ModelAnalytics.AddIn.Abstractions;
using Autodesk.ModelAnalytics.AddIn.Data;
using Xunit;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Tests;

public class ModelAnalyticsEnumsTests
{
    [Fact]
    public void Stored_values_keep_their_members_labels_and_flags()
    {
        Assert.Equal(5, (int)Enum.Parse<DataCollectionCategory>("InstanceParameters"));
        Assert.Equal(-1, (int)DataCollectionCategory.Unknown);
        var label = typeof(DataCollectionCategory).GetField(nameof(DataCollectionCategory.CADImports))!
            .GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>().Single().Description;
        Assert.Equal("CAD Imports", label);
        // HasFlag holds for every member, so Coordination carries every bit that any member
        // defines.
        Assert.All(Enum.GetValues<ViewDiscipline>(), d => Assert.True(ViewDiscipline.Coordination.HasFlag(d)));
    }
}
