/*
 * Base class for Revit external commands that hand their work to an IRevitCommand supplied by the
 * add-in's application. Execute finds the loaded add-in application and creates the command inside
 * a using block, so the wrapper is disposed when Execute leaves. It passes in any journal text
 * stored earlier under this command's key and maps the command's result to Revit's Result. The
 * journal the command writes is stored back under that key even if Execute throws.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf;
using System;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    public abstract class RevitCommand<T> : IExternalCommand
        where T : IRevitCommand
    {
        protected abstract string CommandName { get; }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            IRevitApplication ourApp = commandData.Application.GetOurApplication();
            // If the add-in application is not among Revit's loaded applications, the command
            // fails without running.
            if (ourApp == null)
            {
                return Result.Failed;
            }

            using (IScopedObject<T> commandObject = ourApp.CreateCommand<T>(commandData))
            {
                T command = commandObject.Object;

                if (!commandData.JournalData.TryGetValue(CommandKey, out string inputJournal))
                {
                    // With no earlier journal entry, the command receives a null journal.
                    inputJournal = null;
                }

                var newJournal = new System.Text.StringBuilder();
                try
                {
                    (RevitCommandResult result, string commandMessage) commandResult = command.Execute(inputJournal, newJournal);

                    message = commandResult.commandMessage;
                    switch (commandResult.result)
                    {
                        case RevitCommandResult.Cancelled:
                            return Result.Cancelled;
                        case RevitCommandResult.Failed:
                            return Result.Failed;
                        case RevitCommandResult.Succeeded:
                            return Result.Succeeded;
                        default:
                            // An enum value outside the three known results throws rather than
                            // being guessed into a Revit result.
                            throw new NotImplementedException($"Unexpected internal result enum value {commandResult.result}");
                    }
                }
                finally
                {
                    // This runs on success, failure and exception alike, so the key always ends up
                    // holding the latest journal text, which may be empty.
                    commandData.JournalData[CommandKey] = newJournal.ToString();
                }
            }
        }

        /// <summary>
        /// For example, a CommandName of "X" gives the journal key "CommandJournalX".
        /// </summary>
        protected string CommandKey => "CommandJournal" + CommandName;
    }
}
