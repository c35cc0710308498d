using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Threading;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
	/// <summary>
	/// The timer class
	/// </summary>
	[ExcludeFromCodeCoverage (Justification = "WPF")]
	public class Timer : FrameworkElement
	{
		/// <summary>
		/// The interval property
		/// </summary>
		public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register("Interval", typeof (TimeSpan), typeof (Timer), new FrameworkPropertyMetadata(TimeSpan.Zero, IntervalChangedCallback));

		/// <summary>
		/// The timer enabled property
		/// </summary>
		public static readonly DependencyProperty TimerEnabledProperty = DependencyProperty.Register("TimerEnabled", typeof(bool), typeof(Timer), new FrameworkPropertyMetadata(false, EnabledChangedCallback));

		/// <summary>
		/// The timer callback property
		/// </summary>
		public static readonly DependencyProperty TimerCallbackProperty = DependencyProperty.Register("TimerCallback", typeof(ITimerCallback), typeof(Timer), new FrameworkPropertyMetadata(null, TimerCallbackChangedCallback));
		/// <summary>
		/// Ticks on this element's dispatcher at input priority, so callbacks run on the UI thread.
		/// </summary>
		private readonly DispatcherTimer _timer;

		/// <summary>
		/// Initializes a new instance of the <see cref="Timer" /> class.
		/// </summary>
		public Timer()
		{
			_timer = new DispatcherTimer (DispatcherPriority.Input, Dispatcher);
			// The timer stops while the element is out of the tree and follows TimerEnabled again
			// when it comes back.
			Unloaded += (sender, e) => _timer.Stop ();
			Loaded += (sender, e) => _timer.IsEnabled = TimerEnabled;
		}

		/// <summary>
		/// Gets or sets the interval dependency property.
		/// </summary>
		/// <value>A timespan value</value>
		public TimeSpan Interval
		{
			get { return (TimeSpan) GetValue(IntervalProperty); }
			set { SetValue(IntervalProperty, value); }
		}

		/// <summary>
		/// Handles a change in the interval property value.
		/// </summary>
		/// <param name="d">The object of which the property value has changed</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
		private static void IntervalChangedCallback (DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var timer = (Timer) d;
			var value = (TimeSpan)e.NewValue;
			// The interval defaults to zero until a value is bound.
			timer._timer.Interval = value;
		}

		/// <summary>
		/// Gets or sets the timer enabled dependency property.
		/// </summary>
		/// <value>A bool value</value>
		public bool TimerEnabled
		{
			get { return (bool) GetValue(TimerEnabledProperty); }
			set { SetValue(TimerEnabledProperty, value); }
		}

		/// <summary>
		/// Handles a change in the TimerEnabled property value.
		/// </summary>
		/// <param name="d">The object of which the property value has changed</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
		private static void EnabledChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var timer = (Timer)d;
			var value = (bool)e.NewValue;
			// The timer starts only when this property turns true; it is off by default.
			timer._timer.IsEnabled = value;
		}

		/// <summary>
		/// Gets or sets the timer callback dependency property.
		/// </summary>
		/// <value>A timer callback value</value>
		public ITimerCallback TimerCallback
		{
			get { return (ITimerCallback)GetValue(TimerCallbackProperty); }
			set { SetValue(TimerCallbackProperty, value); }
		}

		/// <summary>
		/// Handles a change in the TimerCallback property value.
		/// </summary>
		/// <param name="d">The object of which the property value has changed</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
		private static void TimerCallbackChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var timer = (Timer)d;
			var value = (ITimerCallback)e.NewValue;
			// Tick is unhooked first and hooked again when a callback is set, so replacing one
			// non-null callback with another keeps a single handler.
			timer._timer.Tick -= timer.TimerOnTick;
			if (value != null)
			{
				timer._timer.Tick += timer.TimerOnTick;
			}
		}

		/// <summary>
		/// Timers the on tick.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private void TimerOnTick (object sender, EventArgs e)
		{
			// The callback is read on every tick, so the current bound value is used.
			var callback = TimerCallback;
			callback?.Execute();
		}
	}
}
