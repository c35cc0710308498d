/*
 * Exposes a Revit link type's nesting, attachment and path settings as the add-in's own enums,
 * with parent and child ids returned as wrapped IElementIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class RevitLinkTypeWrapper : ElementTypeWrapper, IRevitLinkType
	{
		private readonly RevitLinkType revitLinkType;

		public RevitLinkTypeWrapper(RevitLinkType revitLinkType) : base(revitLinkType)
		{
			this.revitLinkType = revitLinkType;
		}

		public bool IsNestedLink => revitLinkType.IsNestedLink;

		/// <summary>
		/// Cast by underlying number, so the add-in's AttachmentType must keep Revit's values.
		/// </summary>
		public AttachmentType AttachmentType => (AttachmentType) revitLinkType.AttachmentType;

		public PathType PathType
		{
			get
			{
				try
				{
					// Any exception from Revit or the cast is reported as PathType.Unknown, so
					// reading this property never throws.
					return (PathType) revitLinkType.PathType;
				}
				catch (Exception)
				{
					return PathType.Unknown;
				}
			}
		}

		public List<IElementId> GetChildIds()
		{
			// Each id is wrapped through Instance into a new list, so Initialize must have run
			// first.
			return revitLinkType.GetChildIds().Select(e => RevitFactoryBase.Instance.WrapElementId(e)).ToList();
		}

		public IElementId GetParentId()
		{
			// A null parent id stays null and is not wrapped.
			return revitLinkType.GetParentId() == null ? null : RevitFactoryBase.Instance.WrapElementId(revitLinkType.GetParentId());
		}
	}
}
