/*
 * Exposes regex pattern strings for a signed decimal number and for a # color followed by exactly
 * eight hex digits.
 */
namespace Autodesk.Weave.Wpf.DynamicResources.Base
{
	static class RegexUtils
	{
		public static string NUMBERFORMAT
		{
			get { return @"[+|-]*\d*\.?\d*?"; }
		}

		public static string COLORFORMAT
		{
			get { return @"#[0-9a-fA-F]{8}"; }
		}
	}
}
