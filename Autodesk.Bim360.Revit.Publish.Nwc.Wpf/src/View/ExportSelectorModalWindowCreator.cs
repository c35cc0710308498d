/*
 * Creates the export selector modal window through the generic WindowCreator base, which is given
 * the service provider.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

[ExcludeFromCodeCoverage]
internal class ExportSelectorModalWindowCreator : WindowCreator<ExportSelectorModalWindow>, IExportSelectorModalWindowCreator
{
	public ExportSelectorModalWindowCreator(IServiceProvider serviceProvider)
		: base(serviceProvider) { }
}
