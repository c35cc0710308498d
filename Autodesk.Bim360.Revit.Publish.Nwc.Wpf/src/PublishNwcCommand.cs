/*
 * Runs the NWC publish command either through dialogs or from journal instructions. With no
 * journal input, the export selector dialog gathers instructions and the progress dialog runs the
 * export. With journal input, the instructions are deserialized and each exporter from the
 * executor factory runs directly. Both paths append the instructions as JSON to the output journal
 * builder, and the interactive path clears it again when the export does not succeed.
 */
using System;
using System.Text;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    /// <inheritdoc />
    public class PublishNwcCommand : IRevitCommand
    {
        private readonly IScopedWindowFactory _scopedWindowFactory;
        private readonly IExportInstructionsFactory _instructionsFactory;
        private readonly IExportExecutorFactory _executorFactory;

        public PublishNwcCommand(IScopedWindowFactory scopedWindowFactory,
            IExportInstructionsFactory instructionsFactory, IExportExecutorFactory executorFactory)
        {
            scopedWindowFactory.IsNotNull(nameof(scopedWindowFactory));
            instructionsFactory.IsNotNull(nameof(instructionsFactory));
            executorFactory.IsNotNull(nameof(executorFactory));

            _scopedWindowFactory = scopedWindowFactory;
            _instructionsFactory = instructionsFactory;
            _executorFactory = executorFactory;
        }

        public (RevitCommandResult result, string messageIfFailed) Execute(string inputJournalInstructions,
            StringBuilder outputJournalInstructions)
        {
            IExportInstructions instructions;
            // Only a null journal string selects the dialog path. Any non-null string, even an
            // empty one, goes to deserialization.
            if (inputJournalInstructions == null)
            {
                // The scoped creator is disposed at the end of this block, so its scope ends
                // before the progress creator's scope begins.
                using var exportSelectorCreator = _scopedWindowFactory.GetExportSelectorCreator();
                var selectedInstructions = exportSelectorCreator.Object.ShowWindow(null);
                if (selectedInstructions == null)
                {
                    return (RevitCommandResult.Cancelled, null); //user cancelled
                }

                instructions = selectedInstructions;
            }
            else
            {
                // Any exception from deserialization is swallowed and reported as Failed with no
                // message, and the output builder is left untouched.
                try
                {
                    instructions = _instructionsFactory.Deserialize(inputJournalInstructions);    
                }
                catch (Exception)
                {
                    return (RevitCommandResult.Failed, null); //unable to deserialize the instructions
                }
            }
            
            // This runs before the split between the two paths, so journal runs echo their
            // instructions as well.
            outputJournalInstructions.Append(instructions.SerializeToJson());
            if (inputJournalInstructions == null)
            {
                using var exportProgressCreator = _scopedWindowFactory.GetExportProgressCreator();
                var result = exportProgressCreator.Object.ShowWindow(null, instructions);
                // Clear empties the whole builder, including anything it held before this call.
                if (!result)
                {
                    outputJournalInstructions.Clear();
                }
                return (result
                        ? RevitCommandResult.Succeeded
                        : RevitCommandResult.Cancelled, //user canceled
                    null);
            }

            // Journal path: exporters run in the order the factory returns them, with no progress
            // window. An exception from any exporter propagates out of Execute.
            var exporters = _executorFactory.GetExporters(instructions);

            foreach (var exporter in exporters)
            {
                exporter.Export();
            }

            return (RevitCommandResult.Succeeded, null);
        }
    }
}
