/*
 * Converts Revit API objects into the add-in's interface wrappers, and converts those wrappers
 * back into Revit objects. A concrete subclass passes itself to Initialize. The wrappers in this
 * layer then reach it through the static Instance to wrap element ids and documents, so Initialize
 * must run before any wrapper method that does so. Methods that take an interface argument unwrap
 * it by casting to the matching concrete wrapper type. Revision ids come from extensible storage
 * and are read under two schemas in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.Exceptions;
using ElementId = Autodesk.Revit.DB.ElementId;
using View = Autodesk.Revit.DB.View;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal abstract class RevitFactoryBase : IRevitFactory
	{
		private static readonly Guid FamilySchemaId = new Guid("f91387d5-74ed-40bc-8a3f-bdf665ddbd7c");
		private static readonly Guid SchemaId = new Guid("0c1e0fcf-9f74-44c7-bdb9-fce5a7e973a0");

		/// <summary>
		/// Set only by Initialize and null until then, so any wrapper calling
		/// Instance.WrapElementId or Instance.WrapDocument before that throws a
		/// NullReferenceException.
		/// </summary>
		public static RevitFactoryBase Instance { get; private set; }

		/// <summary>
		/// A single TypeProvider per factory maps interface names to Revit classes, so callers can
		/// build class filters without referencing Revit types.
		/// </summary>
		public ITypeProvider TypeProvider { get; } = new TypeProvider();

		public static void Initialize(RevitFactoryBase instance)
		{
			Instance = instance;
		}

		public abstract IElementId NewElementId(long elementId);

		internal static IElement Wrap(Element element)
		{
			// The first matching type pattern wins, so each subtype case must stay above its base.
			// ViewDrafting, ViewSchedule and ViewSheet sit above View, and FamilySymbol,
			// CADLinkType, ImageType and RevitLinkType sit above ElementType; reversing that order
			// would give them the generic wrapper.
			switch (element)
			{
				case Area castedElement:
					return new AreaWrapper(castedElement);
				case CADLinkType castedElement:
					return new CadLinkTypeWrapper(castedElement);
				case ImageType castedElement:
					return new ImageTypeWrapper(castedElement);
				case Family castedElement:
					return new FamilyWrapper(castedElement);
				case FamilyInstance castedElement:
					return new FamilyInstanceWrapper(castedElement);
				case FamilySymbol castedElement:
					return new FamilySymbolWrapper(castedElement);
				case ImportInstance castedElement:
					return new ImportInstanceWrapper(castedElement);
				case Level castedElement:
					return new LevelWrapper(castedElement);
				case Revision castedElement:
					return new RevisionWrapper(castedElement);
				case RevitLinkInstance castedElement:
					return new RevitLinkInstanceWrapper(castedElement);
				case RevitLinkType castedElement:
					return new RevitLinkTypeWrapper(castedElement);
				case Autodesk.Revit.DB.Architecture.Room castedElement:
					return new RoomWrapper(castedElement);
				case Autodesk.Revit.DB.Mechanical.Space castedElement:
					return new SpaceWrapper(castedElement);
				case ViewDrafting castedElement:
					return new ViewDraftingWrapper(castedElement);
				case ViewSchedule castedElement:
					return new ViewScheduleWrapper(castedElement);
				case ViewSheet castedElement:
					return new ViewSheetWrapper(castedElement);
				case View castedElement:
					return new ViewWrapper(castedElement);
				case ElementType castedElement:
					return new ElementTypeWrapper(castedElement);
				// Any other element falls through to the plain ElementWrapper. A null element
				// matches no type pattern and lands here as well.
				default:
					return new ElementWrapper(element);
			}
		}

		public string GetBuildingType(IDocument doc)
		{
			try
			{
				// The "as" cast gives null for any IDocument that is not a DocumentWrapper. The
				// resulting exception is caught below together with any Revit error, so callers
				// get an empty string and a log entry instead of an exception.
				var revitDoc = (doc as DocumentWrapper).Document;
				var buildingType = EnergyDataSettings.GetFromDocument(revitDoc).BuildingType;
				// A negative building-type value is returned as an empty string rather than passed
				// to LabelUtils for a label.
				return buildingType < 0 ? "" : LabelUtils.GetLabelFor(buildingType, revitDoc);
			}
			catch (Exception e)
			{
				Logger.LogError("Error when retrieving building type", e);
				return "";
			}
		}

		public string GetSiteLatLon(IDocument doc)
		{
			var siteLocation = doc.SiteLocation;
			// The SiteLocation angles are passed through RadiansToDegree before formatting,
			// because SiteLocationWrapper returns them unconverted.
			var latitude = siteLocation.Latitude.RadiansToDegree();
			var longitude = siteLocation.Longitude.RadiansToDegree();
			// Formatted as "latitude,longitude" with no space, with invariant decimal points so the
			// comma only separates the two values.
			return FormattableString.Invariant($"{latitude},{longitude}");
		}

		public string ConvertModelPathToUserVisiblePath(IModelPath path)
		{
			// This is a direct cast, so any IModelPath that is not a ModelPathWrapper throws
			// InvalidCastException.
			return ModelPathUtils.ConvertModelPathToUserVisiblePath(((ModelPathWrapper) path).ModelPath);
		}

		public IFilteredElementCollector NewFilteredElementCollector(IDocument doc)
		{
			return new FilteredElementCollectorWrapper(doc);
		}

		public IFilteredWorksetCollector NewFilteredWorksetCollector(IDocument doc)
		{
			return new FilteredWorksetCollectorWrapper(doc);
		}

		public IRevisionSettings GetRevisionSettings(IDocument doc)
		{
			return new RevisionSettingsWrapper(RevisionSettings.GetRevisionSettings((doc as DocumentWrapper).Document));
		}

		public IElementMulticategoryFilter NewElementMulticategoryFilter(IList<BuiltInCategory> categories)
		{
			// Each category is cast by its underlying number into the Revit enum, so the add-in's
			// BuiltInCategory must keep the same numbering as Revit's.
			return new ElementMulticategoryFilterWrapper(
				new ElementMulticategoryFilter(categories.Select(c => (Autodesk.Revit.DB.BuiltInCategory) c).ToList()));
		}

		public IElementMulticlassFilter NewElementMulticlassFilter(IList<Type> types)
		{
			return new ElementMulticlassFilterWrapper(new ElementMulticlassFilter(types));
		}

		public ILogicalOrFilter NewLogicalOrFilter(params IElementFilter[] filters)
		{
			// Every filter must be an ElementFilterWrapper, or the cast throws. Its inner Revit
			// filter is collected into a new list for the Revit LogicalOrFilter.
			return new LogicalOrFilterWrapper(new LogicalOrFilter(filters.Select(f =>
				((ElementFilterWrapper) f).Filter).ToList()));
		}

		public IModelPath ConvertUserVisiblePathToModelPath(string path)
		{
			return new ModelPathWrapper(ModelPathUtils.ConvertUserVisiblePathToModelPath(path));
		}

		public ITransmissionData ReadTransmissionData(IModelPath modelPath)
		{
			return new TransmissionDataWrapper(
				TransmissionData.ReadTransmissionData(((ModelPathWrapper) modelPath).ModelPath));
		}

		/// <summary>
		/// Wrappers call this through Instance so that ids leave this layer only as IElementId.
		/// </summary>
		internal IElementId WrapElementId(ElementId id)
		{
			return new ElementIdWrapper(id);
		}

		internal IDocument WrapDocument(Document document)
		{
			return new DocumentWrapper(document);
		}

		public Guid? GetRevisionId(IElement element)
		{
			// The family schema is tried first. The second schema is read only when the first
			// gives null, whether because the schema is not loaded, the element has no entity, or
			// the field read fails.
			var guid = GetRevisionFromSchema(element, FamilySchemaId);
			return guid ?? GetRevisionFromSchema(element, SchemaId);
		}

		private Guid? GetRevisionFromSchema(IElement element, Guid schemaId)
		{
			var schema = Schema.Lookup(schemaId);
			// Schema.Lookup gives null when the schema is not loaded in the session, and then the
			// element is not queried at all.
			if (schema == null)
				return null;

			var entity = (element as ElementWrapper).Element.GetEntity(schema);
			try
			{
				// The null-conditional returns null when the element has no entity. A Revit
				// ArgumentException raised while reading the RevisionId field is also turned into
				// null below.
				return entity?.Get<Guid>(schema.GetField("RevisionId"));
			}
			catch (Autodesk.Revit.Exceptions.ArgumentException)
			{
				return null;
			}
		}
	}
}
