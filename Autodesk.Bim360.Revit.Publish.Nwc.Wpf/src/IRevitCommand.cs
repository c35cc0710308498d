using System.Text;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf;

/// <summary>
/// Revit command for invoking the task and returning result.
/// </summary>
public interface IRevitCommand
{
    /// <summary>
    /// Runs the command and returns the result.
    /// </summary>
    /// <param name="inputJournalInstructions">Journal input necessary for command to execute. If empty,
    /// dialog interactions will occur.</param>
    /// <param name="outputJournalInstructions">Output present if exporting has been possibly
    /// performed for the first time, and you should append the result to the output for future runs.</param>
    /// <returns>Result of the command run along with string message if failed.</returns>
    (RevitCommandResult result, string messageIfFailed) Execute(
        string inputJournalInstructions,
        StringBuilder outputJournalInstructions);
}
