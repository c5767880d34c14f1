/*
 * Compares two PCB pads property by property, as a typed specialization of the primitive comparer.
 * Its RegisterProperties method adds to the base set an entry per pad attribute: location, hole
 * geometry, shape per layer, counter holes, test points, tenting and die-pad data. Each entry
 * pairs a value getter with a comparer and converter taken from the parent PcbComparer, plus a
 * metadata string. Die-pad data comes from the board's bond info, looked up through the pad's
 * GUID.
 */
using System;
using System.Drawing;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using RT_PCB;
using Basic;

namespace TeldeZa.Pcb.Comparison.Objects
{
    /// <summary>
    /// TObj is limited to IPCB_Pad, so the getters below can call pad state methods without a cast;
    /// the casts to IPCB_Pad2, IPCB_Pad3, IPCB_PrimDelay and IPCB_PolygonThermalRelief reach
    /// members outside that interface.
    /// </summary>
    internal class PcbPadComparer<TObj> : PcbPrimitiveComparer<TObj>
        where TObj : IPCB_Pad
    {
        public PcbPadComparer(PcbComparer parent,
            IComparisonContext context)
            : base(parent, context)
        {
        }

        /// <summary>
        /// A constant kind label, the same for every pad no matter what object is passed in.
        /// </summary>
        protected override string GetKind(TObj obj)
        {
            return "Pad";
        }

        protected override string GetName(TObj obj)
        {
            return EdpHelper.GetFullName(obj);
        }

        /// <summary>
        /// Fixed to true for every pad; the value does not depend on the objects being compared.
        /// </summary>
        protected override bool CompareSolderMaskExpansion
        {
            get { return true; }
        }

        protected override bool ComparePasteMaskExpansion
        {
            get { return true; }
        }
        
        /// <summary>
        /// Returns true only when neither pad has manual thermal reliefs. For example, counts 0 and
        /// 2 give false, so that pair is not covered by this predicate.
        /// </summary>
        private bool IgnoreThermalReliefCompare(TObj obj1, TObj obj2)
        {
            var f1 = (obj1 as IPCB_PolygonThermalRelief).GetProperty_ManualThermalReliefsCount();
            var f2 = (obj2 as IPCB_PolygonThermalRelief).GetProperty_ManualThermalReliefsCount();
            return f1 == 0 && f2 == 0;
        }

        /// <summary>
        /// The one-object form of the thermal relief check: true when this pad has no manual
        /// thermal reliefs.
        /// </summary>
        private bool IgnoreThermalReliefAdd(TObj obj)
        {
            return (obj as IPCB_PolygonThermalRelief).GetProperty_ManualThermalReliefsCount() == 0;
        }

        /// <summary>
        /// Tries to get the 3D body GUID, layer and Z coordinate of a die pad. The board must
        /// expose IPCB_DiePadBondInfo and the pad must expose IPCB_Primitive2 so its GUID can serve
        /// as the lookup key.
        /// </summary>
        private bool FindDiePadInfo(TObj obj, out Guid body3DGuid, out TV7_Layer layer, out int zCoord)
        {
            // Every out parameter gets a default first, because the early returns below leave the
            // method before the bond-info lookup can assign them.
            body3DGuid = Guid.Empty;
            zCoord = 0;
            layer = EdpHelper.ToV7_Layer(TV6_Layer.eV6_NoLayer);
            
            if (!EdpHelper.IsDiePad(obj))
                return false; //not die pad
            var bi = obj.GetState_Board() as IPCB_DiePadBondInfo;
            if (bi == null)
                return false;
            var p2 = obj as IPCB_Primitive2;
            if (p2 == null)
                return false;
            return bi.FindDiePadInfo(p2.GetGUID(), out body3DGuid, out layer, out zCoord);
        }

        /// <summary>
        /// Falls back to 0 when the lookup fails. A non-die pad therefore reads the same as a die
        /// pad at Z 0; the predicates on the DiePad.ZCoord entry deal with pads that are not die
        /// pads.
        /// </summary>
        private int GetDiePadZCoord(TObj obj)
        {
            Guid guid;
            TV7_Layer layer;
            int zCoord;
            return FindDiePadInfo(obj, out guid, out layer, out zCoord) ? zCoord : 0; 
        }

        /// <summary>
        /// Same lookup as GetDiePadZCoord, but keeps the GUID and returns Guid.Empty when no info
        /// is found.
        /// </summary>
        private Guid GetDiePad3DBodyGuid(TObj obj)
        {
            Guid guid;
            TV7_Layer layer;
            int zCoord;
            return FindDiePadInfo(obj, out guid, out layer, out zCoord) ? guid : Guid.Empty;
        }

        public override void RegisterProperties()
        {
            // Base properties are registered first, so the pad-specific entries follow them.
            base.RegisterProperties();
            
            RegisterProperty<string>("Name", obj => obj.GetState_Name());
            
            // The whole primitive goes to the parent's location comparer. The metadata string is
            // built from the absolute X and Y coordinates.
            RegisterProperty("Location",
                obj => (IPCB_Primitive) obj,
                Parent.PrimLocationComparer,
                Parent.PrimLocationConverter,
                obj => DiffHelper.GetLocationStrFromCoord(obj.GetAbsX(), obj.GetAbsY()));
            
            RegisterProperty("Rotation",
                obj => (IPCB_Primitive) obj,
                Parent.PrimRotationComparer,
                Parent.PrimRotationConverter,
                obj => DiffHelper.GetAngleStrFromDeg(obj.GetAbsRotation()));

            // No comparer is passed here; only a converter is given for the hole type value.
            RegisterProperty("HoleType",
                obj => obj.GetState_HoleType(),
                null,
                Parent.HoleTypeModeConverter,
                obj => obj.GetState_HoleType().ToString());
            
            RegisterProperty("HoleWidth",
                obj => obj.GetState_HoleWidth(),
                Parent.SizeComparer,
                Parent.SizeConverter,
                obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_HoleWidth()));

            // The compared value is the normalized angle, but the metadata shows the raw hole
            // rotation. Two rotations that normalize to the same angle compare equal even when
            // their metadata text differs.
            RegisterProperty("Hole.Rotation",
                obj => MathHelper.NormalizeAngleDeg(obj.GetState_HoleRotation()),
                Parent.AngleComparer,
                Parent.AngleConverter,
                obj => DiffHelper.GetAngleStrFromDeg(obj.GetState_HoleRotation()));

            RegisterProperty("Plated",
                obj => obj.GetState_Plated());
            
            RegisterProperty("PadStack",
                obj => obj.GetState_Mode(),
                null,
                Parent.PadStackModeConverter,
                obj => obj.GetState_Mode().ToString());

            // The shape entries pass the primitive itself, so each parent comparer and converter
            // reads the per-layer shape data on its own, and the metadata comes from that
            // converter's ToMetadata.
            RegisterProperty("Shape.SizeX",
                obj => (IPCB_Primitive) obj,
                Parent.PadShapeSizeXComparer,
                Parent.PadShapeSizeXConverter,
                obj => Parent.PadShapeSizeXConverter.ToMetadata(obj));

            RegisterProperty("Shape.SizeY",
                obj => (IPCB_Primitive) obj,
                Parent.PadShapeSizeYComparer,
                Parent.PadShapeSizeYConverter,
                obj => Parent.PadShapeSizeYConverter.ToMetadata(obj));

            RegisterProperty("Shape.Kind",
                obj => (IPCB_Primitive) obj,
                Parent.PadShapeKindComparer,
                Parent.PadShapeKindOnLayerConverter,
                obj => Parent.PadShapeKindOnLayerConverter.ToMetadata(obj));

            RegisterProperty("Shape.CornerRadius",
                obj => (IPCB_Primitive) obj,
                Parent.PadShapeCornerRadiusComparer,
                Parent.PadShapeCornerRadiusConverter,
                obj => Parent.PadShapeCornerRadiusConverter.ToMetadata(obj));

            // The last two lambdas are the thermal relief predicates: one takes the pair being
            // compared, the other a single pad.
            RegisterProperty("ThermalRelief",
                obj => (IPCB_Primitive) obj,
                Parent.ThermalReliefComparer,
                Parent.ThermalReliefConverter,
                obj => Parent.ThermalReliefConverter.ToMetadata(obj),
                (obj1, obj2) => IgnoreThermalReliefCompare(obj1, obj2),
                obj => IgnoreThermalReliefAdd(obj));

            RegisterProperty("CustomShapeGeometry",
                obj => (IPCB_Primitive) obj,
                Parent.CustomPadShapeRegionComparer,
                Parent.CustomPadShapeRegionConverter,
                obj => Parent.CustomPadShapeRegionConverter.ToMetadata(obj));
            
            // This entry is registered only when the availability check passes, so the set of
            // registered properties can differ from one run to another.
            if (CommonHelper.IsCustomShapeDonutIsAvailable())
            {
                RegisterProperty("CustomShapeArcGeometry",
                    obj => (IPCB_Primitive) obj,
                    Parent.CustomPadShapeArcComparer,
                    Parent.CustomPadShapeArcConverter,
                    obj => Parent.CustomPadShapeArcConverter.ToMetadata(obj));
            }
            
            // A pad with no top counter hole yields null, and the null-conditional call makes its
            // metadata null rather than throwing.
            RegisterProperty("CounterHole.Top",
                obj => (obj as IPCB_Pad3).GetFirstTopCounterHole(),
                Parent.CounterHoleComparer,
                Parent.CounterHoleConverter,
                obj => (obj as IPCB_Pad3).GetFirstTopCounterHole()?.Serialize());

            RegisterProperty("CounterHole.Bottom",
                obj => (obj as IPCB_Pad3).GetFirstBottomCounterHole(),
                Parent.CounterHoleComparer,
                Parent.CounterHoleConverter,
                obj => (obj as IPCB_Pad3).GetFirstBottomCounterHole()?.Serialize());
            
            RegisterProperty("Hole.Size",
                obj => obj.GetState_HoleSize(),
                Parent.SizeComparer,
                Parent.SizeConverter,
                obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_HoleSize()));

            // The tolerance entries pass no comparer and format their metadata with the tolerance
            // formatter instead of the size formatter.
            RegisterProperty("Hole.PositiveTolerance",
                obj => obj.GetState_HolePositiveTolerance(),
                null,
                Parent.ToleranceConverter,
                obj => DiffHelper.GetToleranceStrFromCoord(obj.GetState_HolePositiveTolerance()));
            
            RegisterProperty("Hole.NegativeTolerance",
                obj => obj.GetState_HoleNegativeTolerance(),
                null,
                Parent.ToleranceConverter,
                obj => DiffHelper.GetToleranceStrFromCoord(obj.GetState_HoleNegativeTolerance()));

            RegisterProperty("Expansion.SolderMaskFromHoleEdge",
                obj => obj.GetState_SolderMaskExpansionFromHoleEdge());
            
            RegisterProperty("ElectricalType",
                obj => (obj as IPCB_Pad3).GetState_DaisyChainStyle(),
                null,
                Parent.DaisyChainStyleConverter,
                obj => (obj as IPCB_Pad3).GetState_DaisyChainStyle().ToString());

            // The delay is a double, so it uses the double comparer, and its metadata text is
            // formatted culture-invariantly.
            RegisterProperty("PropagationDelay",
                obj => (obj as IPCB_PrimDelay).GetState_PropagationDelay(),
                Parent.DoubleComparer,
                Parent.PicoSecondsConverter,
                obj => (obj as IPCB_PrimDelay).GetState_PropagationDelay().ToStringInvariant());

            RegisterProperty("PinPackageLength",
                obj => (obj as IPCB_Pad2).GetState_PinPackageLength(),
                Parent.SizeComparer,
                Parent.SizeConverter,
                obj => DiffHelper.GetSizeStrFromCoord((obj as IPCB_Pad2).GetState_PinPackageLength()));

            RegisterProperty("JumperID",
                obj => obj.GetState_JumperID());

            // X and Y offsets are packed into one Point, so a single point comparer judges both
            // coordinates together. Each offset is read again for the metadata string.
            RegisterProperty("OffsetAllLayers",
                obj => new Point((obj as IPCB_Pad3).GetState_XPadOffsetAllLayers(), (obj as IPCB_Pad3).GetState_YPadOffsetAllLayers()),
                Parent.CoordPointComparer,
                Parent.CoordPointConverter,
                obj => DiffHelper.GetLocationStrFromCoord((obj as IPCB_Pad3).GetState_XPadOffsetAllLayers(), (obj as IPCB_Pad3).GetState_YPadOffsetAllLayers()));
            
            RegisterProperty("TestPoint.FabricationTop",
                obj => obj.GetState_IsTestPoint_Top());
            RegisterProperty("TestPoint.FabricationBottom",
                obj => obj.GetState_IsTestPoint_Bottom());
            RegisterProperty("TestPoint.AssemblyTop",
                obj => obj.GetState_IsAssyTestPoint_Top());
            RegisterProperty("TestPoint.AssemblyBottom",
                obj => obj.GetState_IsAssyTestPoint_Bottom());
                
            // The expansion settings are read from the pad's cache object, not from direct state
            // getters. Only the bottom solder mask expansion is registered here.
            RegisterProperty("UseSeparateExpansions",
                obj => obj.GetState_Cache().UseSeparateExpansions);
            RegisterProperty("ExpansionSolderMask.Bottom",
                obj => obj.GetState_Cache().SolderMaskBottomExpansion,
                Parent.SizeComparer,
                Parent.SizeConverter,
                obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Cache().SolderMaskBottomExpansion));
            
            RegisterProperty("Tented.Top",
                obj => obj.GetState_IsTenting_Top());
            RegisterProperty("Tented.Bottom",
                obj => obj.GetState_IsTenting_Bottom());

            // The pair predicate is true when either pad is not a die pad, and the single
            // predicate is true for a non-die pad. The fallback Z of 0 is therefore not the only
            // way a non-die pad is told apart.
            RegisterProperty("DiePad.ZCoord",
                obj => GetDiePadZCoord(obj),
                Parent.SizeComparer,
                Parent.SizeConverter,
                obj => DiffHelper.GetSizeStrFromCoord(GetDiePadZCoord(obj)),
                (obj1, obj2) => !EdpHelper.IsDiePad(obj1) || !EdpHelper.IsDiePad(obj2),
                obj => !EdpHelper.IsDiePad(obj));
            
            // No comparer, converter or metadata builder is given. The Guid type argument is
            // written out, and the die-pad predicates are the same as on the Z coordinate entry.
            RegisterProperty<Guid>("DiePad.3DBody",
                obj => GetDiePad3DBodyGuid(obj),
                null,
                null,
                null,
                (obj1, obj2) => !EdpHelper.IsDiePad(obj1) || !EdpHelper.IsDiePad(obj2),
                obj => !EdpHelper.IsDiePad(obj));
        }
    }
}
