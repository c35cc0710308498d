using System;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;

/// <summary>
/// Interface for an accessor that's able to retrieve the Revit Window handler.
/// </summary>
public interface IRevitMainWindowAccessor
{
    /// <summary>
    /// Gets the main window handle of Revit.
    /// </summary>
    IntPtr MainWindowHandle
    {
        get;
    }
}
