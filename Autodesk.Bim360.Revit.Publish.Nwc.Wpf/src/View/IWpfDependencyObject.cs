using System.Windows;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Represents an interface for a WPF <see cref="DependencyObject"/>.
/// </summary>
public interface IWpfDependencyObject
{
    /// <summary>
    /// Gets the wrapped WPF <see cref="DependencyObject"/>.
    /// </summary>
    DependencyObject RealObject
    {
        get;
    }
}
