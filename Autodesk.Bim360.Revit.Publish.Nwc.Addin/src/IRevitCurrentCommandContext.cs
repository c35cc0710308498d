using System;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    /// <summary>
    /// The command data of the host command that is running, if any.
    /// </summary>
    public interface IRevitCurrentCommandContext
    {
        /// <summary>
        /// Gets the innermost running command's data, or null outside a command.
        /// </summary>
        IRevitCurrentCommandData Current { get; }

        /// <summary>
        /// Makes the input current until the result is disposed.
        /// </summary>
        IDisposable PushCurrentCommandData(IRevitCurrentCommandData input);
    }
}
