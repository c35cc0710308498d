/*
 * Holds an icon's width, height and path geometry as plain settable values.
 */
using System.Windows;
using System.Windows.Media;

namespace Autodesk.Weave.Wpf.Descriptors
{
	internal class IconDescriptor
	{
		public double Width { get; set; }

		public double Height { get; set; }
		public Geometry PathData { get; set; }
	}
}
