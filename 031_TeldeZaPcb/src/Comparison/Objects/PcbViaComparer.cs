/*
 * Via comparison setup: vias are labelled by kind and displayed by their low-to-high layer span,
 * and they turn on solder mask expansion comparison. A long property list covers location, pad
 * stack, drill pair, shape and hole sizes, layers, tolerances, delay, thermal relief, mask
 * expansions, tenting, test points and via structure. Thermal relief alone also gets predicates
 * based on the count of manual thermal reliefs.
 */
using TeldeZa.Helpers;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Objects
{
    internal class PcbViaComparer<TObj> : PcbPrimitiveComparer<TObj> where TObj : IPCB_Via
    {
        public PcbViaComparer(PcbComparer parent, Contracts.IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj) => "Via";

        protected override bool CompareSolderMaskExpansion => true;

        /// <summary>
        /// Resolves the names of the low and high layers through the via's own board and joins them
        /// with a hyphen, so the span always reads low layer first.
        /// </summary>
        protected override string GetDisplayLayers(TObj obj)
        {
            IPCB_Board board = obj.GetState_Board();
            return EdpHelper.GetLayerName(board, obj.GetState_LowLayer()) + "-" + EdpHelper.GetLayerName(board, obj.GetState_HighLayer());
        }

        /// <summary>
        /// Reads each via through IPCB_PolygonThermalRelief and returns true only when both manual
        /// relief counts are zero. With counts 0 and 2, for example, it returns false.
        /// </summary>
        private bool IgnoreThermalReliefCompare(TObj obj1, TObj obj2)
        {
            int count1 = (obj1 as IPCB_PolygonThermalRelief).GetProperty_ManualThermalReliefsCount();
            int count2 = (obj2 as IPCB_PolygonThermalRelief).GetProperty_ManualThermalReliefsCount();
            return count1 == 0 && count2 == 0;
        }

        /// <summary>
        /// Single-object counterpart of the pairwise check: returns true when this via has no
        /// manual thermal reliefs.
        /// </summary>
        private bool IgnoreThermalReliefAdd(TObj obj)
        {
            return (obj as IPCB_PolygonThermalRelief).GetProperty_ManualThermalReliefsCount() == 0;
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // Location passes the via itself as a primitive, so the parent's primitive-location
            // comparer and converter see the whole object. Its metadata uses the absolute X and Y
            // from PcbLocation.
            RegisterProperty("Location", obj => (IPCB_Primitive)obj, Parent.PrimLocationComparer, Parent.PrimLocationConverter, obj => DiffHelper.GetLocationStrFromCoord(Contracts.Helpers.PcbLocation.GetAbsX(obj), Contracts.Helpers.PcbLocation.GetAbsY(obj)));
            // Pad stack mode and drill pair type pass a null comparer but give a converter, and
            // use the enum's ToString as metadata.
            RegisterProperty("PadStack", obj => obj.GetState_Mode(), null, Parent.PadStackModeConverter, obj => obj.GetState_Mode().ToString());
            RegisterProperty("ViaDrillType", obj => obj.GetState_DrillLayerPairType(), null, Parent.DrillLayerPairTypeConverter, obj => obj.GetState_DrillLayerPairType().ToString());
            RegisterProperty("Shape.Size", obj => (IPCB_Primitive)obj, Parent.ViaShapeSizeComparer, Parent.ViaShapeSizeConverter, obj => Parent.ViaShapeSizeConverter.ToMetadata(obj));
            RegisterProperty("Hole.Size", obj => obj.GetState_HoleSize(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_HoleSize()));
            // Start and end layers map to the low and high layers respectively, with the layer ID
            // as metadata.
            RegisterProperty("StartLayer", obj => obj.GetState_LowLayer(), Parent.LayerV7Comparer, Parent.LayerV7Converter, obj => { var layer = obj.GetState_LowLayer(); return layer.ID.ToString(); });
            RegisterProperty("EndLayer", obj => obj.GetState_HighLayer(), Parent.LayerV7Comparer, Parent.LayerV7Converter, obj => { var layer = obj.GetState_HighLayer(); return layer.ID.ToString(); });
            RegisterProperty("Hole.PositiveTolerance", obj => obj.GetState_HolePositiveTolerance(), null, Parent.ToleranceConverter, obj => DiffHelper.GetToleranceStrFromCoord(obj.GetState_HolePositiveTolerance()));
            RegisterProperty("Hole.NegativeTolerance", obj => obj.GetState_HoleNegativeTolerance(), null, Parent.ToleranceConverter, obj => DiffHelper.GetToleranceStrFromCoord(obj.GetState_HoleNegativeTolerance()));
            // Delay is read through IPCB_PrimDelay, compared as a double, and written with
            // invariant formatting for metadata.
            RegisterProperty("PropagationDelay", obj => (obj as IPCB_PrimDelay).GetState_PropagationDelay(), Parent.DoubleComparer, Parent.PicoSecondsConverter, obj => MathHelper.ToStringInvariant((obj as IPCB_PrimDelay).GetState_PropagationDelay()));
            // Only this registration passes the two predicates above, the pairwise one and then
            // the single-object one, both keyed on manual thermal relief counts.
            RegisterProperty("ThermalRelief", obj => (IPCB_Primitive)obj, Parent.ThermalReliefComparer, Parent.ThermalReliefConverter, obj => Parent.ThermalReliefConverter.ToMetadata(obj), (obj1, obj2) => IgnoreThermalReliefCompare(obj1, obj2), obj => IgnoreThermalReliefAdd(obj));
            // Registered with only a getter and null comparer and converter, and without a
            // metadata function.
            RegisterProperty("Expansion.SolderMaskFromHoleEdge", obj => obj.GetState_SolderMaskExpansionFromHoleEdge(), null, null);
            // The separate-expansions flag and the bottom solder mask expansion come from the
            // via's cached state rather than from direct getters.
            RegisterProperty("UseSeparateExpansions", obj => obj.GetState_Cache().UseSeparateExpansions, null, null);
            RegisterProperty("ExpansionSolderMask.Bottom", obj => obj.GetState_Cache().SolderMaskBottomExpansion, Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Cache().SolderMaskBottomExpansion));
            // Tenting and test point flags are per side and registered without a comparer,
            // converter or metadata function.
            RegisterProperty("Tented.Top", obj => obj.GetState_IsTenting_Top(), null, null);
            RegisterProperty("Tented.Bottom", obj => obj.GetState_IsTenting_Bottom(), null, null);
            RegisterProperty("TestPoint.FabricationTop", obj => obj.GetState_IsTestPoint_Top(), null, null);
            RegisterProperty("TestPoint.FabricationBottom", obj => obj.GetState_IsTestPoint_Bottom(), null, null);
            RegisterProperty("TestPoint.AssemblyTop", obj => obj.GetState_IsAssyTestPoint_Top(), null, null);
            RegisterProperty("TestPoint.AssemblyBottom", obj => obj.GetState_IsAssyTestPoint_Bottom(), null, null);
            // Via structure is read through IPCB_ViaStructureSupport, and the converter builds the
            // metadata from that same structure value.
            RegisterProperty("ViaStructure", obj => (obj as IPCB_ViaStructureSupport).GetState_ViaStructure(), Parent.ViaStructureComparer, Parent.ViaStructureConverter, obj => Parent.ViaStructureConverter.ToMetadata((obj as IPCB_ViaStructureSupport).GetState_ViaStructure()));
        }
    }
}
