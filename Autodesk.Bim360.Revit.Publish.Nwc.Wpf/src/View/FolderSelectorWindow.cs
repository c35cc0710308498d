/*
 * Shows the shell's folder picker as a modal dialog over a required owner window and hands the
 * outcome to the folder selector view model. ShowModal resolves the owner handle and creates the
 * COM dialog. It may seed the dialog with the view model's default folder, then applies
 * folder-only options and the view's title and button label before showing it. Cancel calls
 * SetCancelled, while success reads the chosen item's parsing name and passes it to SetPickedPath.
 * Failed HRESULTs from the calls checked with CheckHr become exceptions.
 */
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Toolkit;
using Autodesk.Extensions;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Wrapper around the IFileOpenDialog COM interop to encapsulate folder selection for this uber-view.
/// </summary>
[ExcludeFromCodeCoverage]
public partial class FolderSelectorWindow : IFolderSelectorWindow
{
	/// <summary>
	/// HRESULT that the dialog's Show returns when the user dismisses it; unchecked is needed
	/// because the value is above int.MaxValue.
	/// </summary>
	const int ERROR_CANCELLED = unchecked((int)0x800704c7);

	#region IFileOpenDialog GUIDs and flags
	/// <summary>
	/// Option bits are combined into one value for SetOptions; the top bit needs unchecked for the
	/// last member.
	/// </summary>
	[Flags]
	enum FOS : int
	{
		FOS_OVERWRITEPROMPT = 0x00000002,
		FOS_STRICTFILETYPES = 0x00000004,
		FOS_NOCHANGEDIR = 0x00000008,
		FOS_PICKFOLDERS = 0x00000020,
		FOS_FORCEFILESYSTEM = 0x00000040, // Ensure that items returned are filesystem items.
		FOS_ALLNONSTORAGEITEMS = 0x00000080, // Allow choosing items that have no storage.
		FOS_NOVALIDATE = 0x00000100,
		FOS_ALLOWMULTISELECT = 0x00000200,
		FOS_PATHMUSTEXIST = 0x00000800,
		FOS_FILEMUSTEXIST = 0x00001000,
		FOS_CREATEPROMPT = 0x00002000,
		FOS_SHAREAWARE = 0x00004000,
		FOS_NOREADONLYRETURN = 0x00008000,
		FOS_NOTESTFILECREATE = 0x00010000,
		FOS_HIDEMRUPLACES = 0x00020000,
		FOS_HIDEPINNEDPLACES = 0x00040000,
		FOS_NODEREFERENCELINKS = 0x00100000,
		FOS_OKBUTTONNEEDSINTERACTION = 0x00200000,
		FOS_DONTADDTORECENT = 0x02000000,
		FOS_FORCESHOWHIDDEN = 0x10000000,
		FOS_DEFAULTNOMINIMODE = 0x20000000,
		FOS_FORCEPREVIEWPANEON = 0x40000000,
		FOS_SUPPORTSTREAMABLEITEMS = unchecked((int)0x80000000)
	}

	/// <summary>
	/// Members must stay in the COM vtable order, and ones never called here keep their slot with
	/// empty parameter lists. Removing or reordering any of them would send calls to the wrong
	/// method. PreserveSig returns each HRESULT as an int instead of throwing.
	/// </summary>
	[ComImport]
	[Guid("42f85136-db7e-439c-85f1-e4075d135fc8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	interface IFileOpenDialog
	{
		[PreserveSig]
		int Show(IntPtr parent);

		[PreserveSig]
		int SetFileTypes();

		[PreserveSig]
		int SetFileTypeIndex(int iFileType);

		[PreserveSig]
		int GetFileTypeIndex(out int piFileType);

		[PreserveSig]
		int Advise();

		[PreserveSig]
		int Unadvise();

		[PreserveSig]
		int SetOptions(FOS fos);

		[PreserveSig]
		int GetOptions(out FOS pfos);

		[PreserveSig]
		int SetDefaultFolder(IShellItem psi);

		[PreserveSig]
		int SetFolder(IShellItem psi);

		[PreserveSig]
		int GetFolder(out IShellItem ppsi);

		[PreserveSig]
		int GetCurrentSelection(out IShellItem ppsi);

		[PreserveSig]
		int SetFileName([MarshalAs(UnmanagedType.LPWStr)] string pszName);

		[PreserveSig]
		int GetFileName([MarshalAs(UnmanagedType.LPWStr)] out string pszName);

		[PreserveSig]
		int SetTitle([MarshalAs(UnmanagedType.LPWStr)] string pszTitle);

		[PreserveSig]
		int SetOkButtonLabel([MarshalAs(UnmanagedType.LPWStr)] string pszText);

		[PreserveSig]
		int SetFileNameLabel([MarshalAs(UnmanagedType.LPWStr)] string pszLabel);

		[PreserveSig]
		int GetResult(out IShellItem ppsi);

		[PreserveSig]
		int AddPlace(IShellItem psi, int alignment);

		[PreserveSig]
		int SetDefaultExtension([MarshalAs(UnmanagedType.LPWStr)] string pszDefaultExtension);

		[PreserveSig]
		int Close(int hr);

		[PreserveSig]
		int SetClientGuid();

		[PreserveSig]
		int ClearClientData();

		[PreserveSig]
		int SetFilter([MarshalAs(UnmanagedType.IUnknown)] object pFilter);

		[PreserveSig]
		int GetResults([MarshalAs(UnmanagedType.IUnknown)] out object ppenum);

		[PreserveSig]
		int GetSelectedItems([MarshalAs(UnmanagedType.IUnknown)] out object ppsai);
	}

	[ComImport]
	[Guid("43826D1E-E718-42EE-BC55-A1E261C37BFE")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	interface IShellItem
	{
		[PreserveSig]
		int BindToHandler();

		[PreserveSig]
		int GetParent();

		[PreserveSig]
		int GetDisplayName(SIGDN sigdnName, [MarshalAs(UnmanagedType.LPWStr)] out string ppszName);

		[PreserveSig]
		int GetAttributes();

		[PreserveSig]
		int Compare();
	}

	/// <summary>
	/// Only the absolute parsing form is read here; the enum is uint because most values exceed the
	/// int range.
	/// </summary>
	enum SIGDN : uint
	{
		SIGDN_DESKTOPABSOLUTEEDITING = 0x8004c000u,
		SIGDN_DESKTOPABSOLUTEPARSING = 0x80028000u,
		SIGDN_FILESYSPATH = 0x80058000u,
		SIGDN_NORMALDISPLAY = 0x00000000u,
		SIGDN_PARENTRELATIVE = 0x80080001u,
		SIGDN_PARENTRELATIVEEDITING = 0x80031001u,
		SIGDN_PARENTRELATIVEFORADDRESSBAR = 0x8007c001u,
		SIGDN_PARENTRELATIVEPARSING = 0x80018001u,
		SIGDN_URL = 0x80068000u,
	}

	/// <summary>
	/// The shell's file open dialog coclass; created and cast to IFileOpenDialog.
	/// </summary>
	[ComImport]
	[Guid("DC1C5A9C-E88A-4dde-A5A1-60F82A20AEF7")]
	class FileOpenDialog
	{
	}

	/// <summary>
	/// Turns a path into an IShellItem; LPStruct marshals the Guid by reference as the requested
	/// interface id.
	/// </summary>
	[DllImport("shell32")]
	static extern int SHCreateItemFromParsingName(
		[MarshalAs(UnmanagedType.LPWStr)] string pszPath,
		IBindCtx pbc,
		[MarshalAs(UnmanagedType.LPStruct)] Guid riid,
		out IShellItem ppv
	);

	[DllImport("user32")]
	static extern IntPtr GetDesktopWindow();

	#endregion

	#region IFolderSelectorWindow

	public void ShowModal(IWindowOwnerProvider ownerProvider, IWpfDependencyObject source, IFolderSelectorViewSettings view, IFolderSelectorVm viewModel)
	{
		view.CheckNotNull();
		viewModel.CheckNotNull();

		// source may be null; the provider derives the native handle from the wrapped WPF object,
		// and a zero handle is rejected so the dialog is always parented.
		var windowOwner = ownerProvider.GetWindowOwnerHandle(source?.RealObject);
		if (windowOwner == IntPtr.Zero)
		{
			throw new InvalidOperationException("Supply a non-zero owner handle to correctly parent the folder selector dialog");
		}

		var dialog = (IFileOpenDialog)new FileOpenDialog();
		// A missing or nonexistent default folder is skipped, which leaves the shell to choose the
		// start location.
		if (!viewModel.DefaultFolderPath.IsNullOrEmpty() && _fsInteractions.FolderExists(viewModel.DefaultFolderPath))
		{
			IShellItem iShellItemFromDir;
			CheckHr(SHCreateItemFromParsingName(viewModel.DefaultFolderPath, null, typeof(IShellItem).GUID, out iShellItemFromDir));
			dialog.SetDefaultFolder(iShellItemFromDir);
		}

		// Pick folders only and return file system items so that a path exists. Leave the process
		// current directory unchanged and refuse read-only results.
		var options = FOS.FOS_NOCHANGEDIR | FOS.FOS_PICKFOLDERS | FOS.FOS_FORCEFILESYSTEM | FOS.FOS_NOREADONLYRETURN;
		dialog.SetOptions(options);

		if (!view.Title.IsNullOrEmpty())
		{
			dialog.SetTitle(view.Title);
		}

		if (!view.OkButtonLabel.IsNullOrEmpty())
		{
			dialog.SetOkButtonLabel(view.OkButtonLabel);
		}

		// Blocks until the user closes the dialog.
		var returnCode = dialog.Show(windowOwner);
		if (returnCode == ERROR_CANCELLED)
		{
			viewModel.SetCancelled();
			return;
		}

		// Verify that the operation was successful.
		CheckHr(returnCode);

		// Get the path that was selected.
		CheckHr(dialog.GetResult(out var shellItem));
		// For a file system folder the parsing name is its full path, for example C:\Exports.
		CheckHr(shellItem.GetDisplayName(SIGDN.SIGDN_DESKTOPABSOLUTEPARSING, out var dialogResult));
		viewModel.SetPickedPath(dialogResult);
	}
	#endregion

	#region private stuff

	private static void CheckHr(int hr) => CheckHr(hr, throwOnError: true);

	/// <summary>
	/// Zero is S_OK, and Marshal.ThrowExceptionForHR throws only for failure codes, so positive
	/// success codes pass through. With throwOnError false, hr is returned without checking.
	/// </summary>
	private static int CheckHr(int hr, bool throwOnError)
	{
		if (hr != 0 && throwOnError)
		{
			Marshal.ThrowExceptionForHR(hr);
		}

		return hr;
	}

	private readonly IFileSystemInteractions _fsInteractions;

	/// <summary>
	/// The file system helper is required because ShowModal uses it to check the default folder.
	/// </summary>
	public FolderSelectorWindow(IFileSystemInteractions fsInteractions)
	{
		fsInteractions.CheckNotNull();
		_fsInteractions = fsInteractions;
	}

	#endregion
}
