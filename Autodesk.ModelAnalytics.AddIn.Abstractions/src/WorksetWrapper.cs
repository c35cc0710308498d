/*
 * Wraps a Revit Workset and exposes its identity, kind, name and id as plain .NET values.
 */
using System;
using Autodesk.Revit.DB;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class WorksetWrapper : IWorkset
	{
		private readonly Workset workset;

		public WorksetWrapper(Workset workset)
		{
			this.workset = workset;
		}

		public Guid UniqueId => workset.UniqueId;
		/// <summary>
		/// The workset kind is returned as its enum member name.
		/// </summary>
		public string Kind => workset.Kind.ToString();
		public string Name => workset.Name;
		/// <summary>
		/// The WorksetId is flattened to its integer value here rather than wrapped in
		/// WorksetIdWrapper.
		/// </summary>
		public int Id => workset.Id.IntegerValue;
	}
}
