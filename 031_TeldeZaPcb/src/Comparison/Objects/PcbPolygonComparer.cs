/*
 * Registers the polygon pour properties that are compared between two boards, on top of those from
 * the primitive base comparer. Sizes and areas use the parent's shared comparers and converters,
 * and enums use parent converters with ToString text as metadata. Booleans and the pour index
 * supply only a getter. The outline becomes a hash string for the value, with its JSON form kept
 * as metadata.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;
using Newtonsoft.Json;
using RT_PCB;
using System;

namespace TeldeZa.Pcb.Comparison.Objects
{
    /// <summary>
    /// Handles comparison of PCB polygon pour objects.
    /// </summary>
    internal class PcbPolygonComparer<TObj> : PcbPrimitiveComparer<TObj> where TObj : IPCB_Polygon
    {
        public PcbPolygonComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        // Polymorphic overrides 
        protected override string GetKind(TObj obj) { return "PolygonPour"; }
        /// <summary>
        /// The handle is not overridden here, so pairing follows the base primitive comparer; the
        /// pour's state name is used only as its name.
        /// </summary>
        protected override string GetName(TObj obj) { return obj.GetState_Name(); }
        protected override string GetDisplayKind(TObj obj) { return "Polygon Pour"; }

        public override void RegisterProperties()
        {
            // Base properties are registered before the polygon-specific ones below.
            base.RegisterProperties();
            RegisterProperty<string>("Name", obj => obj.GetState_Name());
            // Enum properties take no comparer, and their metadata is the enum member name from
            // ToString.
            RegisterProperty<TPolyHatchStyle>("HatchStyle", converter: Parent.PolyHatchStyleConverter, getPropertyValueFunc: obj => obj.GetState_PolyHatchStyle(), getPropertyMetadataFunc:obj => obj.GetState_PolyHatchStyle().ToString());
            RegisterProperty<int>("TrackWidth", comparer: Parent.SizeComparer, converter: Parent.SizeConverter, getPropertyValueFunc: obj => obj.GetState_TrackSize(), getPropertyMetadataFunc:obj => DiffHelper.GetSizeStrFromCoord( obj.GetState_TrackSize() ));
            RegisterProperty<int>("MinPrimLength", comparer: Parent.SizeComparer, converter: Parent.SizeConverter, getPropertyValueFunc: obj => obj.GetState_MinTrack(), getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MinTrack()));
            RegisterProperty<int>("ArcApproximation", comparer: Parent.SizeComparer, converter: Parent.SizeConverter, getPropertyValueFunc: obj => obj.GetState_ArcApproximation(), getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_ArcApproximation()));
            // The island threshold is a double, so it goes through the area comparer and converter
            // rather than the size ones used for the integer coordinates above.
            RegisterProperty<double>("MinIslandArea", comparer: Parent.AreaComparer, converter: Parent.AreaConverter, getPropertyValueFunc: obj => obj.GetState_IslandAreaThreshold(), getPropertyMetadataFunc: obj => DiffHelper.GetAreaStrFromCoord(obj.GetState_IslandAreaThreshold()));
            // This getter requires the object to also implement IPCB_Polygon2, because the as-cast
            // yields null otherwise. IsShelved below has the same requirement.
            RegisterProperty<bool>("MinNeckWidthFromRule", getPropertyValueFunc: obj => ((obj as PCBInterfaces.IPCB_Polygon2)).GetState_NeckWidthFromRule());
            RegisterProperty<bool>("RemoveSmallIslands", getPropertyValueFunc: obj => obj.GetState_RemoveIslandsByArea());
            RegisterProperty<int>("MinNeckWidth", comparer: Parent.SizeComparer, converter: Parent.SizeConverter, getPropertyValueFunc: obj => obj.GetState_NeckWidthThreshold(), getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_NeckWidthThreshold()));
            RegisterProperty<bool>("RemoveNarrowNecks", getPropertyValueFunc: obj => obj.GetState_RemoveNarrowNecks());
            RegisterProperty<int>("GridSize", comparer: Parent.SizeComparer, converter: Parent.SizeConverter, getPropertyValueFunc: obj => obj.GetState_Grid(), getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Grid()));
            RegisterProperty<TPolygonPourOver>("PourOverMode", converter: Parent.PourOverModeConverter, getPropertyValueFunc: obj => obj.GetState_PourOver(), getPropertyMetadataFunc: obj => obj.GetState_PourOver().ToString());
            RegisterProperty<bool>("ObeyPolygonCutout", getPropertyValueFunc: obj => obj.GetState_ObeyPolygonCutout());
            RegisterProperty<bool>("RemoveDeadCopper", getPropertyValueFunc: obj => obj.GetState_RemoveDead());
            RegisterProperty<bool>("OptimalVoidRotation", getPropertyValueFunc: obj => obj.GetState_OptimalVoidRotation());
            // PourIndex has no comparer, converter or metadata function, unlike the sized
            // properties.
            RegisterProperty<int>("PourIndex", getPropertyValueFunc: obj => obj.GetState_PourIndex());
            RegisterProperty<bool>("IsShelved", getPropertyValueFunc: obj => ((obj as PCBInterfaces.IPCB_Polygon2)).GetState_Shelved());
            // The UseOctagons flag is registered under the SurroundPadWith name and goes through
            // its own converter, with the bool's text as metadata.
            RegisterProperty<bool>("SurroundPadWith", converter: Parent.SurroundPadWithConverter, getPropertyValueFunc: obj => obj.GetState_UseOctagons(), getPropertyMetadataFunc: obj => obj.GetState_UseOctagons().ToString());
            // The registered value is a hash of the outline, so any geometry change shows up as
            // one changed string; the full JSON geometry is kept as metadata for display.
            RegisterProperty<string>("Geometry",getPropertyValueFunc:obj => GeometryHasher.GetGeometryHash(obj), getPropertyMetadataFunc:obj=> PcbHelper.GetGeometryJsonString(obj));
        }
    }
}
