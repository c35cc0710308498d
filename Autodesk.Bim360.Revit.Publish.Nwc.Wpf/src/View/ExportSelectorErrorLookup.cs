/*
 * Turns validation keys raised by the export selector and publish view view models into localized
 * messages from the ExportSelector resources.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Converts validation error keys into strings appropriate for presentation.
/// </summary>
public class ExportSelectorErrorLookup : IErrorLookup
{
	public string ConvertError(string errorMessage)
	{
		// The keys must be compile-time string constants to serve as case labels, and two of them
		// sharing one value would not compile.
		switch (errorMessage)
		{
			case ExportSelectorVm.ValidationConstants.ViewsNull:
				return Resources.ExportSelector.ErrorNoViewCollection;
			case ExportSelectorVm.ValidationConstants.ViewsEmpty:
				return Resources.ExportSelector.ErrorViewCollectionIsEmpty;
			case ExportSelectorVm.ValidationConstants.ExportFolderEmpty:
				return Resources.ExportSelector.ErrorExportFolderNullOrEmpty;
			case ExportSelectorVm.ValidationConstants.ExportFolderDoesntExist:
				return Resources.ExportSelector.ErrorExportFolderDoesntExist;
			case PublishViewVm.ValidationConstants.NameEmpty:
				return Resources.ExportSelector.ErrorViewNameIsNullOrEmpty;
			case PublishViewVm.ValidationConstants.NameNotUnique:
				return Resources.ExportSelector.ErrorViewNameIsNotUnique;
			// Unknown keys come back unchanged, so text that is already readable still displays.
			default:
				return errorMessage;
		}
	}
}
