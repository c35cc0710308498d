using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf.View
{
	/// <summary>
	/// This type wraps WPF dependency object instances
	/// </summary>
	[ExcludeFromCodeCoverage (Justification = "Adaptor pattern wrapper type")]
	public class WpfDependencyObjectWrapper : IWpfDependencyObject
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WpfDependencyObjectWrapper" /> class.
		/// </summary>
		/// <param name="realDependencyObject">The real dependency object.</param>
		/// <exception cref="System.ArgumentNullException">If the real dependency object is null</exception>
		public WpfDependencyObjectWrapper (DependencyObject realDependencyObject)
		{
			Check.IsNotNull (realDependencyObject, nameof (realDependencyObject));
			// Holds the underlying object so window helpers can find its owning window.
			RealObject = realDependencyObject;
		}

		/// <summary>
		/// Gets the real object.
		/// </summary>
		/// <value>The real object</value>
		public DependencyObject RealObject { get; }
	}
}
