using System;
using System.Collections.Generic;
using System.Windows.Input;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.Model;
using Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View;
using Autodesk.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.ViewModel
{
	/// <summary>
	/// The export progress VM
	/// </summary>
	internal class ExportProgressVm : ObservableObject, IExportProgressVm, ITimerCallback
	{
		private readonly IReadOnlyList<IExportExecutor> _exporters;
		private bool _cancelled;
		private ITimerCallback _timerCallback;
		private bool _timerEnabled;
		private string _exportTargetFileName;
		private string _exportInputViewName;
		/// <summary>
		/// Starts at -1 so the first tick only shows the first export's details, and each later
		/// tick runs one export.
		/// </summary>
		private int _position = -1;
		private double _exportProgress;
		private bool? _dialogResult;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportProgressVm" /> class.
		/// </summary>
		/// <param name="exporters">The exporters</param>
		/// <exception cref="ArgumentNullException">If the exporters array is null</exception>
		public ExportProgressVm (IReadOnlyList<IExportExecutor> exporters)
		{
			Check.IsNotNull (exporters, nameof (exporters));
			_exporters = exporters;
			// The model serves as its own timer callback, so each tick calls Execute.
			TimerCallback = this;
			OnLoadedCommand = new RelayCommand (OnLoaded);
			CancelCommand = new RelayCommand (Cancel);
		}

		/// <summary>
		/// Gets the on loaded.
		/// </summary>
		public ICommand OnLoadedCommand { get; }

		/// <summary>
		/// Gets the cancel.
		/// </summary>
		public ICommand CancelCommand { get; }

		/// <summary>
		/// Gets the timer callback.
		/// </summary>
		/// <value>A timer callback value</value>
		public ITimerCallback TimerCallback
		{
			get { return _timerCallback; }
			private set { SetProperty (ref _timerCallback, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the timer enabled.
		/// </summary>
		/// <value><c>true</c> if the timer enabled; otherwise, <c>false</c></value>
		public bool TimerEnabled
		{
			get { return _timerEnabled; }
			private set { SetProperty (ref _timerEnabled, value); }
		}

		/// <summary>
		/// Gets the export target file name.
		/// </summary>
		/// <value>A string value</value>
		public string ExportTargetFileName
		{
			get { return _exportTargetFileName; }
			private set { SetProperty (ref _exportTargetFileName, value); }
		}

		/// <summary>
		/// Gets the export input view name.
		/// </summary>
		/// <value>A string value</value>
		public string ExportInputViewName
		{
			get { return _exportInputViewName; }
			private set { SetProperty (ref _exportInputViewName, value); }
		}

		/// <summary>
		/// Gets or sets the export progress.
		/// </summary>
		/// <value>A double value</value>
		public double ExportProgress
		{
			get { return _exportProgress; }
			set { SetProperty (ref _exportProgress, value); }
		}

		/// <summary>
		/// Gets the dialog result.
		/// </summary>
		/// <value>A bool or null</value>
		public bool? DialogResult
		{
			get { return _dialogResult; }
			// A result set from outside, as the window does when it is closed, stops the timer at
			// once, so no export runs after the window is gone.
			set { if (SetProperty (ref _dialogResult, value) && value.HasValue) TimerEnabled = false; }
		}

		/// <summary>
		/// Called when the UI object has been loaded.
		/// </summary>
		private void OnLoaded()
		{
			// The timer starts only once the view is loaded, so no export runs before the dialog
			// is shown.
			TimerEnabled = true;
		}

		/// <summary>
		/// Cancels this instance.
		/// </summary>
		private void Cancel()
		{
			// Cancelling only sets a flag; an export in progress finishes and the next tick closes
			// the dialog.
			_cancelled = true;
		}

		/// <summary>
		/// Executes upon each timer tick event
		/// </summary>
		public void Execute()
		{
			// Cancel is checked first, so it wins even once all exports are done, and the dialog
			// result becomes false.
			if (_cancelled)
			{
				TimerEnabled = false;
				DialogResult = false;
				return;
			}
			// After the last export has run, the next tick closes the dialog with a true result;
			// with no exporters this happens on the second tick.
			if (_position >= _exporters.Count)
			{
				TimerEnabled = false;
				DialogResult = true;
				return;
			}
			if (_position >= 0 && _position < _exporters.Count)
			{
				var exporter = _exporters[_position];
				exporter.Export();
			}
			_position++;
			// With 4 exporters, progress moves 0, 25, 50, 75, 100 over five ticks; with none, zero
			// divided by zero gives NaN.
			ExportProgress = 100.0 * _position / _exporters.Count;
			// The labels show the export that the next tick will run.
			if (_position >= 0 && _position < _exporters.Count)
			{
				var exporter = _exporters[_position];
				ExportInputViewName = exporter.InputViewName;
				ExportTargetFileName = exporter.TargetFilename;
			}
		}
	}
}
