/*
 * Wraps a linked-model instance so that GetLinkDocument hands back the linked document as an
 * IDocument through the shared factory.
 */
using Autodesk.Revit.DB;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class RevitLinkInstanceWrapper : ElementWrapper, IRevitLinkInstance
	{
		private readonly RevitLinkInstance link;

		public RevitLinkInstanceWrapper(RevitLinkInstance link) : base(link)
		{
			this.link = link;
		}

		public IDocument GetLinkDocument()
		{
			return RevitFactoryBase.Instance.WrapDocument(link.GetLinkDocument());
		}
	}
}
