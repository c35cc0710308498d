/*
 * Maps each name in ITypeProvider to the matching Revit API System.Type. Callers outside this
 * layer can then pass these types to NewElementMulticlassFilter and collect elements by class
 * without depending on Revit assemblies. Every property returns a fixed typeof result and holds no
 * state, which is why the factory can share a single instance.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;

namespace Autodesk.ModelAnalytics.AddIn.Abstractions
{
	internal class TypeProvider : ITypeProvider
	{
		/// <summary>
		/// The property is named CadLinkType, but it returns Revit's CADLinkType with different
		/// capitalisation.
		/// </summary>
		public Type CadLinkType => typeof(CADLinkType);

		public Type Ceiling => typeof(Autodesk.Revit.DB.Ceiling);

		public Type CeilingType => typeof(Autodesk.Revit.DB.CeilingType);

		public Type CurtainSystem => typeof(Autodesk.Revit.DB.CurtainSystem);

		public Type CurtainSystemType => typeof(Autodesk.Revit.DB.CurtainSystemType);

		public Type Duct => typeof(Autodesk.Revit.DB.Mechanical.Duct);

		public Type DuctType => typeof(Autodesk.Revit.DB.Mechanical.DuctType);

		public Type Family => typeof(Autodesk.Revit.DB.Family);

		public Type FamilyInstance => typeof(Autodesk.Revit.DB.FamilyInstance);

		public Type FlexDuct => typeof(Autodesk.Revit.DB.Mechanical.FlexDuct);

		public Type FlexDuctType => typeof(Autodesk.Revit.DB.Mechanical.FlexDuctType);

		public Type FlexPipe => typeof(Autodesk.Revit.DB.Plumbing.FlexPipe);

		public Type FlexPipeType => typeof(Autodesk.Revit.DB.Plumbing.FlexPipeType);

		public Type Floor => typeof(Autodesk.Revit.DB.Floor);

		public Type FloorType => typeof(Autodesk.Revit.DB.FloorType);

		public Type FluidType => typeof(Autodesk.Revit.DB.Plumbing.FluidType);

		public Type ImageType => typeof(Autodesk.Revit.DB.ImageType);

		public Type ImportInstance => typeof(Autodesk.Revit.DB.ImportInstance);

		public Type Level => typeof(Autodesk.Revit.DB.Level);

		public Type ModelText => typeof(Autodesk.Revit.DB.ModelText);

		public Type ModelTextType => typeof(Autodesk.Revit.DB.ModelTextType);

		public Type MullionType => typeof(Autodesk.Revit.DB.MullionType);

		public Type Pipe => typeof(Autodesk.Revit.DB.Plumbing.Pipe);

		public Type PipeType => typeof(Autodesk.Revit.DB.Plumbing.PipeType);

		public Type Railing => typeof(Autodesk.Revit.DB.Architecture.Railing);

		public Type RailingType => typeof(Autodesk.Revit.DB.Architecture.RailingType);

		public Type RevitLinkInstance => typeof(Autodesk.Revit.DB.RevitLinkInstance);

		public Type RevitLinkType => typeof(Autodesk.Revit.DB.RevitLinkType);

		/// <summary>
		/// RoofBase is Revit's common base for footprint and extrusion roofs, so one class filter
		/// on it covers both kinds.
		/// </summary>
		public Type RoofBase => typeof(Autodesk.Revit.DB.RoofBase);

		public Type RoofType => typeof(Autodesk.Revit.DB.RoofType);

		/// <summary>
		/// SpatialElement is the base of Room and Space, which Wrap gives their own wrappers, so a
		/// filter on it matches both.
		/// </summary>
		public Type SpatialElement => typeof(Autodesk.Revit.DB.SpatialElement);

		public Type Stairs => typeof(Autodesk.Revit.DB.Architecture.Stairs);

		public Type StairsType => typeof(Autodesk.Revit.DB.Architecture.StairsType);

		/// <summary>
		/// View is the base of ViewSheet, ViewSchedule and ViewDrafting, so a class filter on it
		/// also returns sheets, schedules and drafting views.
		/// </summary>
		public Type View => typeof(Autodesk.Revit.DB.View);

		public Type Wall => typeof(Autodesk.Revit.DB.Wall);

		public Type WallType => typeof(Autodesk.Revit.DB.WallType);
	}
}
