/*
 * Checks the export instructions that a publish writes into a journal as JSON and reads back from
 * it. One test builds instructions through the factory, serializes them and deserializes the text,
 * then compares the folder, the views and the JSON itself. The other tests feed in JSON or
 * constructor arguments that each break one rule. They expect a JsonSerializationException from
 * parsing, or an InvalidOperationException or ArgumentNullException from the constructor.
 */
using System;
using System.Collections.Generic;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Newtonsoft.Json;
using Xunit;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Tests;

public class ExportInstructionsTests
{
    /// <summary>
    /// Hand-written journal text with the same folder and the same two views that the round-trip
    /// test builds. Newtonsoft.Json's reader accepts the single-quoted JSON.
    /// </summary>
    private const string Valid =
        "{'version':1,'settings':{'targetFolderPath':'C:/out','uniqueViews':[{'uniqueId':'a','filename':'A'},{'uniqueId':'b','filename':'B'}]}}";

    [Fact]
    public void Instructions_survive_the_journal_round_trip()
    {
        var factory = new ExportInstructionsFactory();
        var made = factory.CreateFromViewModel("C:/out", new Dictionary<string, string> { ["a"] = "A", ["b"] = "B" });

        var read = factory.Deserialize(made.SerializeToJson());

        Assert.Equal("C:/out", read.TargetFolderPath);
        Assert.Equal(made.Views, read.Views);
        // Comparing the text as well as the parsed values shows that serializing again gives
        // identical JSON.
        Assert.Equal(made.SerializeToJson(), read.SerializeToJson());
        // Parsing the hand-written Valid text must give the same views as the factory-made
        // instructions, so the layout that is written and the layout that is accepted agree.
        Assert.Equal(read.Views, factory.Deserialize(Valid).Views);
    }

    /// <summary>
    /// Each row breaks one rule: version 2, a null version, a missing version, no views, a blank
    /// folder, a repeated uniqueId, a repeated filename, a numeric filename, a missing filename, or
    /// an unknown property.
    /// </summary>
    [Theory]
    [InlineData("{'version':2,'settings':{'targetFolderPath':'C:/out','uniqueViews':[{'uniqueId':'a','filename':'A'}]}}")]
    [InlineData("{'version':null,'settings':{'targetFolderPath':'C:/out','uniqueViews':[{'uniqueId':'a','filename':'A'}]}}")]
    [InlineData("{'settings':{'targetFolderPath':'C:/out','uniqueViews':[{'uniqueId':'a','filename':'A'}]}}")]
    [InlineData("{'version':1,'settings':{'targetFolderPath':'C:/out','uniqueViews':[]}}")]
    [InlineData("{'version':1,'settings':{'targetFolderPath':' ','uniqueViews':[{'uniqueId':'a','filename':'A'}]}}")]
    [InlineData("{'version':1,'settings':{'targetFolderPath':'C:/out','uniqueViews':[{'uniqueId':'a','filename':'A'},{'uniqueId':'a','filename':'B'}]}}")]
    [InlineData("{'version':1,'settings':{'targetFolderPath':'C:/out','uniqueViews':[{'uniqueId':'a','filename':'A'},{'uniqueId':'b','filename':'A'}]}}")]
    [InlineData("{'version':1,'settings':{'targetFolderPath':'C:/out','uniqueViews':[{'uniqueId':'a','filename':3}]}}")]
    [InlineData("{'version':1,'settings':{'targetFolderPath':'C:/out','uniqueViews':[{'uniqueId':'a'}]}}")]
    [InlineData("{'version':1,'extra':0,'settings':{'targetFolderPath':'C:/out','uniqueViews':[{'uniqueId':'a','filename':'A'}]}}")]
    public void Journal_json_breaking_a_rule_is_refused(string json)
    {
        // Calls the static parser directly instead of going through the factory.
        Assert.Throws<JsonSerializationException>(() => ExportInstructions.DeserializeFromJson(json));
    }

    [Theory]
    [InlineData(" ", "a", "A", "b", "B")]
    [InlineData("C:/out", " ", "A", "b", "B")]
    [InlineData("C:/out", "a", " ", "b", "B")]
    [InlineData("C:/out", "a", "A", "b", "A")]
    public void Settings_breaking_a_rule_are_refused(string folder, string id1, string name1, string id2, string name2)
    {
        // Each row uses two distinct ids so both entries stay in the dictionary. The rows isolate,
        // in turn, a blank folder, a blank id, a blank name and a duplicate name.
        var views = new Dictionary<string, string> { [id1] = name1, [id2] = name2 };
        Assert.Throws<InvalidOperationException>(() => new ExportInstructions(folder, views));
    }

    [Fact]
    public void Settings_without_views_are_refused()
    {
        Assert.Throws<InvalidOperationException>(() => new ExportInstructions("C:/out", new Dictionary<string, string>()));
        // A null view dictionary is an argument error, while an empty one breaks a rule, hence the
        // two exception types.
        Assert.Throws<ArgumentNullException>(() => new ExportInstructions("C:/out", null));
    }
}
