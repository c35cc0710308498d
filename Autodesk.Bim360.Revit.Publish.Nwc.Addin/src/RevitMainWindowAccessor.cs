/*
 * Exposes the Revit main window handle taken from the current command's data. It is read fresh on
 * every access and depends on command data having been pushed for the current command.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Extensions;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Addin
{
    [ExcludeFromCodeCoverage]
    internal class RevitMainWindowAccessor : IRevitMainWindowAccessor
    {
        private readonly IRevitCurrentCommandData _currentCommandData;

        public RevitMainWindowAccessor(IRevitCurrentCommandData currentCommandData)
        {
            currentCommandData.IsNotNull(nameof(currentCommandData));

            _currentCommandData = currentCommandData;
        }

        public IntPtr MainWindowHandle
        {
            get { return _currentCommandData.Current.Application.MainWindowHandle; }
        }
    }
}
