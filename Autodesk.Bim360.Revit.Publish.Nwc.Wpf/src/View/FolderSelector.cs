using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel;
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;

/// <summary>
/// Bridge element between the XAML side of the ViewModel and the window creator abstraction that eventually
/// ends up as the underlying dialog.
/// </summary>
[ExcludeFromCodeCoverage]
public class FolderSelector : FrameworkElement, IFolderSelectorViewSettings
{
	public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(FolderSelector));
	public static readonly DependencyProperty OkButtonLabelProperty = DependencyProperty.Register(nameof(OkButtonLabel), typeof(string), typeof(FolderSelector));

	/// <summary>
	/// We need to set these very late on, which is the down side of using a single decoupled modal window view bit.
	/// </summary>
	public static readonly DependencyProperty BridgeProperty = DependencyProperty.Register(nameof(Bridge), typeof(IFolderSelectorBridge), typeof(FolderSelector),
		new PropertyMetadata(BridgeChangedCallback));

	public string Title
	{
		get => (string)GetValue(TitleProperty);
		set => SetValue(TitleProperty, value);
	}

	public string OkButtonLabel
	{
		get => (string)GetValue(OkButtonLabelProperty);
		set => SetValue(OkButtonLabelProperty, value);
	}

	public IFolderSelectorBridge Bridge
	{
		get => (IFolderSelectorBridge)GetValue(BridgeProperty);
		set => SetValue(BridgeProperty, value);
	}

	/// <summary>
	/// The old bridge is unsubscribed before the new one is subscribed, so a replaced bridge can no
	/// longer open a dialog through this element. The weak subscription keeps the bridge from
	/// holding this element alive.
	/// </summary>
	private static void BridgeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		var target = (FolderSelector)d;
		if (e.OldValue is IFolderSelectorBridge oldBridge)
		{
			// The event name string must match the bridge's event name, because the weak event
			// manager looks the event up by name.
			WeakEventManager<IModalWindowBridge<FolderSelectorBridgeEventArgs, string>, FolderSelectorBridgeEventArgs>
				.RemoveHandler(oldBridge, "ShowWindow", target.OnShowWindow);
		}

		if (e.NewValue is IFolderSelectorBridge newBridge)
		{
			WeakEventManager<IModalWindowBridge<FolderSelectorBridgeEventArgs, string>, FolderSelectorBridgeEventArgs>
				.AddHandler(newBridge, "ShowWindow", target.OnShowWindow);
		}
	}

	/// <summary>
	/// This element is passed both as the owner source and as the view settings, so Title and
	/// OkButtonLabel are read when the dialog opens, not when the bridge is set.
	/// </summary>
	private void OnShowWindow(object sender, FolderSelectorBridgeEventArgs e)
	{
		e.CheckNotNull();
		e.ModalResult = e.WindowCreator.ShowWindow(new WpfDependencyObjectWrapper(this), this);
		e.Handled = true;
	}
}
