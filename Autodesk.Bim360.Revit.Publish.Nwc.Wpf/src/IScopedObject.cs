using System;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf;

/// <summary>
/// Represents a scoped object that allows simple resource handling.
/// </summary>
/// <typeparam name="T">Object type to encapsulate for view and/or view-model.</typeparam>
public interface IScopedObject<out T> : IDisposable
{
    /// <summary>
    /// Gets the encapsulated instance.
    /// </summary>
    T Object
    {
        get;
    }
}
