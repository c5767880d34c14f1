/*
 * Compares two via shielding objects for the PCB diff. It does this in two parts: scalar settings
 * and the shared child primitives. RegisterProperties maps each setting to a named property. Most
 * of these settings are read from the shielding options, the template via inside them, or the
 * second options set. CompareItems fetches the child primitives of each shielding through
 * EdpHelper. It matches vias, polygons and regions by type, with the matching comparer for each,
 * and merges every resulting difference into a single "Items" collection difference. The two
 * thermal relief helpers tell the ThermalRelief property when to stay silent.
 */
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts.Matching;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;

namespace TeldeZa.Pcb.Comparison.Objects
{
    /// <summary>
    /// Comparer for PCB via shielding objects.
    /// </summary>
    internal class PcbViaShieldingComparer<TObj> : PcbPrimitiveComparer<TObj> where TObj : RT_PCB.IPCB_ViaShieldingSU2
    {
        #region Constructors

        public PcbViaShieldingComparer(PcbComparer parent, IComparisonContext context)
            : base(parent, context)
        {
        }

        #endregion

        #region ObjectComparer

        /// <summary>
        /// The display kind is the spaced label "Via Shielding". GetKind returns the unspaced
        /// identifier "ViaShielding".
        /// </summary>
        protected override string GetDisplayKind(TObj obj) => "Via Shielding";
        protected override string GetKind(TObj obj) => "ViaShielding";

        /// <summary>
        /// Returns false for the base class's net and layer switch. Layer and Net are registered
        /// explicitly in RegisterProperties instead, with Net read from the shielding options.
        /// </summary>
        protected override bool CompareNetAndLayer => false;

        /// <summary>
        /// Returns true only when neither template via has any manual thermal reliefs. For example,
        /// counts 0 and 0 give true, and 0 and 2 give false. It is passed as the compare-ignore
        /// predicate of the ThermalRelief property, so two shieldings without manual reliefs report
        /// no ThermalRelief difference.
        /// </summary>
        private bool IgnoreThermalReliefCompare(TObj obj1, TObj obj2)
        {
            int thermalReliefCount1 = (obj1.GetState_Options().GetState_TemplateVia() as RT_PCB.IPCB_PolygonThermalRelief).GetProperty_ManualThermalReliefsCount();
            int thermalReliefCount2 = (obj2.GetState_Options().GetState_TemplateVia() as RT_PCB.IPCB_PolygonThermalRelief).GetProperty_ManualThermalReliefsCount();

            return thermalReliefCount1 == 0 && thermalReliefCount2 == 0;
        }

        /// <summary>
        /// Single-object counterpart of IgnoreThermalReliefCompare, passed as the add predicate of
        /// ThermalRelief. It returns true when the template via has zero manual thermal reliefs.
        /// </summary>
        private bool IgnoreThermalReliefAdd(TObj obj)
        {
            int thermalReliefCount = (obj.GetState_Options().GetState_TemplateVia() as RT_PCB.IPCB_PolygonThermalRelief).GetProperty_ManualThermalReliefsCount();

            return thermalReliefCount == 0;
        }

        /// <summary>
        /// Builds one collection difference from three passes over the child primitives of both
        /// shieldings: vias, then polygons, then regions. Each pass filters by type with OfType,
        /// matches the two lists with an ObjectListsMatcher built from that type's comparer, and
        /// compares every matched pair. Primitives of any other type are not compared here. The
        /// result stays null unless AddCollectionPropertyDifference assigns it.
        /// </summary>
        protected override CollectionPropertyDifference CompareItems(TObj obj1, TObj obj2)
        {
            IEnumerable<RT_PCB.IPCB_Primitive> items1 = EdpHelper.GetPrimitives(obj1);
            IEnumerable<RT_PCB.IPCB_Primitive> items2 = EdpHelper.GetPrimitives(obj2);

            // Passed by ref to every AddCollectionPropertyDifference call in all three passes. All
            // via, polygon and region differences therefore end up in the same "Items" collection.
            CollectionPropertyDifference collectionPropertyDifference = null;

            // Typed as IObjectComparer so the same variable can later hold the polygon and region
            // comparers. The matcher uses the comparer's own MatchingMethodsProvider, so pairing
            // follows the via comparer's rules.
            IObjectComparer comparer = new PcbViaComparer<RT_PCB.IPCB_Via>(Parent, Context);
            CollectionMatcher<RT_PCB.IPCB_Via> matcher = new ObjectListsMatcher<RT_PCB.IPCB_Via>(comparer.MatchingMethodsProvider);

            foreach (ObjectPair<RT_PCB.IPCB_Via> pair in matcher.Match(items1.OfType<RT_PCB.IPCB_Via>(), items2.OfType<RT_PCB.IPCB_Via>()))
            {
                // Each matched pair yields an ObjectDifference that is handed straight to the
                // collection helper under the "Items" property name.
                ObjectDifference objectDifference = comparer.Compare(pair.Obj1, pair.Obj2);
                AddCollectionPropertyDifference(ref collectionPropertyDifference, objectDifference, "Items");
            }

            var poly1 = items1.OfType<RT_PCB.IPCB_Polygon>();
            var poly2 = items2.OfType<RT_PCB.IPCB_Polygon>();

            if (poly1 != null || poly2 != null)
            {
                // Polygons are paired and compared with PcbPolygonComparer and its own matching
                // methods, independently of the via matches above.
                comparer = new PcbPolygonComparer<RT_PCB.IPCB_Polygon>(Parent, Context);
                CollectionMatcher<RT_PCB.IPCB_Polygon> polygonMatcher = new ObjectListsMatcher<RT_PCB.IPCB_Polygon>(comparer.MatchingMethodsProvider);

                foreach (ObjectPair<RT_PCB.IPCB_Polygon> pair in polygonMatcher.Match(poly1, poly2))
                {
                    ObjectDifference objectDifference = comparer.Compare(pair.Obj1, pair.Obj2);
                    AddCollectionPropertyDifference(ref collectionPropertyDifference, objectDifference, "Items");
                }
            }

            var region1 = items1.OfType<RT_PCB.IPCB_Region>();
            var region2 = items2.OfType<RT_PCB.IPCB_Region>();

            if (region1 != null || region2 != null)
            {
                // Regions go through PcbRegionComparer in the same way, again under "Items".
                comparer = new PcbRegionComparer<RT_PCB.IPCB_Region>(Parent, Context);
                CollectionMatcher<RT_PCB.IPCB_Region> regionMatcher = new ObjectListsMatcher<RT_PCB.IPCB_Region>(comparer.MatchingMethodsProvider);

                foreach (ObjectPair<RT_PCB.IPCB_Region> pair in regionMatcher.Match(region1, region2))
                {
                    ObjectDifference objectDifference = comparer.Compare(pair.Obj1, pair.Obj2);
                    AddCollectionPropertyDifference(ref collectionPropertyDifference, objectDifference, "Items");
                }
            }

            // Sorting runs only when at least one difference was added. Sorting by Handle
            // interleaves the via, polygon and region entries into handle order instead of leaving
            // them grouped by pass.
            if (collectionPropertyDifference != null)
                collectionPropertyDifference.Items.Sort((d1, d2) => d1.Handle.CompareTo(d2.Handle)); // by primitive handle

            return collectionPropertyDifference;
        }

        /// <summary>
        /// Calls the base registration first, then adds the shielding-specific properties. The
        /// value lambda of each property feeds the given comparer and converter, and the last
        /// lambda produces the metadata text. Properties registered with only a value lambda rely
        /// on the RegisterProperty overload's defaults.
        /// </summary>
        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // The layer is compared with the V7 layer comparer. Its metadata is the layer ID as a
            // string.
            RegisterProperty<Basic.TV7_Layer>("Layer", obj => obj.GetState_V7Layer(), Parent.LayerV7Comparer, Parent.LayerV7Converter, obj =>
            {
                var layer = obj.GetState_V7Layer();
                return layer.ID.ToString();
            });
            // Coordinate values such as grid step, distance, row spacing and pullback use the
            // shared size comparer and converter. Their metadata is rendered by
            // DiffHelper.GetSizeStrFromCoord.
            RegisterProperty<int>("GridStep", obj => obj.GetState_Options().GetState_Step(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_Step()));
            RegisterProperty<int>("Distance", obj => obj.GetState_Options().GetState_Distance(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_Distance()));
            RegisterProperty<int>("RowSpacing", obj => obj.GetState_Options().GetState_RowStep(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_RowStep()));
            RegisterProperty<int>("MinBoundary", obj => obj.GetState_Options().GetState_Pullback(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_Pullback()));
            RegisterProperty<int>("RowCount", obj => obj.GetState_Options().GetState_RowCount());
            RegisterProperty<bool>("StaggerAlternateRows", obj => obj.GetState_Options().GetState_Stagger());
            RegisterProperty<bool>("IsCopperShielded", obj => obj.GetState_Options().GetState_AddCopper());
            RegisterProperty<bool>("WithClearanceCutout", obj => obj.GetState_Options().GetState_AddPolyCutout());
            RegisterProperty<int>("DefaultViaPadClearance", obj => obj.GetState_Options().GetState_ViaPadClearance(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_ViaPadClearance()));
            // The applicable net comes from GetState_Net. The metadata is null when no net is set,
            // otherwise the net's handle from PcbHandles.
            RegisterProperty<RT_PCB.IPCB_Net>("AppliableNet", obj => obj.GetState_Options().GetState_Net(), Parent.NetNameComparer, Parent.NetNameConverter, obj =>
            {
                var net = obj.GetState_Options().GetState_Net();
                return net == null ? null : PcbHandles.GetHandle(net, false);
            });

            // The via net comes from GetState_ViaNet, a different getter from the applicable net
            // above. The null handling is the same.
            RegisterProperty<RT_PCB.IPCB_Net>("Net", obj => obj.GetState_Options().GetState_ViaNet(), Parent.NetNameComparer, Parent.NetNameConverter, obj =>
            {
                var net = obj.GetState_Options().GetState_ViaNet();
                return net == null ? null : PcbHandles.GetHandle(net, false);
            });
            // From here the values are read from the template via in the options, not from the
            // placed vias compared in CompareItems. PadStack passes a null comparer and converts
            // the pad stack mode with PadStackModeConverter.
            RegisterProperty("PadStack", obj => obj.GetState_Options().GetState_TemplateVia().GetState_Mode(), null, Parent.PadStackModeConverter, obj => obj.GetState_Options().GetState_TemplateVia().GetState_Mode().ToString());
            // Shape size and, further down, thermal relief pass the whole template via primitive
            // to specialized comparers. The metadata comes from the matching converter's
            // ToMetadata.
            RegisterProperty<RT_PCB.IPCB_Primitive>("Shape.Size", obj => obj.GetState_Options().GetState_TemplateVia(), Parent.ViaShapeSizeComparer, Parent.ViaShapeSizeConverter, obj => Parent.ViaShapeSizeConverter.ToMetadata(obj.GetState_Options().GetState_TemplateVia()));
            RegisterProperty<int>("Hole.Size", obj => obj.GetState_Options().GetState_TemplateVia().GetState_HoleSize(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_TemplateVia().GetState_HoleSize()));
            // The start layer is the template via's low layer and the end layer its high layer.
            // Both are rendered as layer IDs.
            RegisterProperty("StartLayer", obj => obj.GetState_Options().GetState_TemplateVia().GetState_LowLayer(), Parent.LayerV7Comparer, Parent.LayerV7Converter, obj =>
            {
                var layer = obj.GetState_Options().GetState_TemplateVia().GetState_LowLayer();
                return layer.ID.ToString();
            });
            RegisterProperty("EndLayer", obj => obj.GetState_Options().GetState_TemplateVia().GetState_HighLayer(), Parent.LayerV7Comparer, Parent.LayerV7Converter, obj =>
            {
                var layer = obj.GetState_Options().GetState_TemplateVia().GetState_HighLayer();
                return layer.ID.ToString();
            });
            // Hole tolerances have no comparer. They are converted with ToleranceConverter and
            // rendered by GetToleranceStrFromCoord.
            RegisterProperty("Hole.PositiveTolerance", obj => obj.GetState_Options().GetState_TemplateVia().GetState_HolePositiveTolerance(), null, Parent.ToleranceConverter, obj => DiffHelper.GetToleranceStrFromCoord(obj.GetState_Options().GetState_TemplateVia().GetState_HolePositiveTolerance()));
            RegisterProperty("Hole.NegativeTolerance", obj => obj.GetState_Options().GetState_TemplateVia().GetState_HoleNegativeTolerance(), null, Parent.ToleranceConverter, obj => DiffHelper.GetToleranceStrFromCoord(obj.GetState_Options().GetState_TemplateVia().GetState_HoleNegativeTolerance()));
            // The two trailing lambdas are the compare-ignore and add-ignore predicates defined
            // above. Together they suppress ThermalRelief when the template vias have no manual
            // reliefs.
            RegisterProperty<RT_PCB.IPCB_Primitive>("ThermalRelief", obj => obj.GetState_Options().GetState_TemplateVia(), Parent.ThermalReliefComparer, Parent.ThermalReliefConverter, obj => Parent.ThermalReliefConverter.ToMetadata(obj.GetState_Options().GetState_TemplateVia()), (obj1, obj2) => IgnoreThermalReliefCompare(obj1, obj2), obj => IgnoreThermalReliefAdd(obj));
            // The template via is cast to IPCB_Primitive2 to reach the solder mask expansion mode.
            RegisterProperty("Expansion.SolderMask.Mode", obj => (obj.GetState_Options().GetState_TemplateVia() as RT_PCB.IPCB_Primitive2).GetState_SolderMaskExpansionMode(), null, Parent.MaskExpansionModeConverter, obj => (obj.GetState_Options().GetState_TemplateVia() as RT_PCB.IPCB_Primitive2).GetState_SolderMaskExpansionMode().ToString());
            // The separate-expansions flag and the bottom solder mask expansion are read from the
            // template via's cache object.
            RegisterProperty("UseSeparateExpansions", obj => obj.GetState_Options().GetState_TemplateVia().GetState_Cache().UseSeparateExpansions);
            RegisterProperty<int>("Expansion.SolderMask", obj => obj.GetState_Options().GetState_TemplateVia().GetState_SolderMaskExpansion(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_TemplateVia().GetState_SolderMaskExpansion()));
            RegisterProperty<int>("ExpansionSolderMask.Bottom", obj => obj.GetState_Options().GetState_TemplateVia().GetState_Cache().SolderMaskBottomExpansion, Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options().GetState_TemplateVia().GetState_Cache().SolderMaskBottomExpansion));
            RegisterProperty("Expansion.SolderMaskFromHoleEdge", obj => obj.GetState_Options().GetState_TemplateVia().GetState_SolderMaskExpansionFromHoleEdge());

            RegisterProperty("Tented.Top", obj => obj.GetState_Options().GetState_TemplateVia().GetState_IsTenting_Top());
            RegisterProperty("Tented.Bottom", obj => obj.GetState_Options().GetState_TemplateVia().GetState_IsTenting_Bottom());

            // The serialized constraint area is hashed with SHA-256 to form the compared value, so
            // two areas differ exactly when their serialized text differs. The metadata keeps the
            // full serialized text.
            RegisterProperty("ConstraintArea", obj => GeometryHasher.GetSHA256Hash(obj.GetState_Options2().SerializeConstraintArea()), getPropertyMetadataFunc: obj => obj.GetState_Options2().SerializeConstraintArea());
            RegisterProperty("FillInnerArea", obj => obj.GetState_Options2().GetState_FillInnerArea());
            RegisterProperty("KeepEqualViaPitch", obj => obj.GetState_Options2().GetState_KeepEqualViaPitch());
            // Template layer pairs use the same hash-for-value, text-for-metadata scheme as
            // ConstraintArea.
            RegisterProperty("TemplateLayerPairs", obj => GeometryHasher.GetSHA256Hash(obj.GetState_Options2().SerializeTemplateLayerPairs()), getPropertyMetadataFunc: obj => obj.GetState_Options2().SerializeTemplateLayerPairs());
            // Via pitch and its two tolerances come from the second options set and are compared
            // as sizes.
            RegisterProperty<int>("ViaPitch", obj => obj.GetState_Options2().GetState_ViaPitch(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options2().GetState_ViaPitch()));
            RegisterProperty<int>("ViaPitchPositiveTolerance", obj => obj.GetState_Options2().GetState_ViaPitchPositiveTolerance(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options2().GetState_ViaPitchPositiveTolerance()));
            RegisterProperty<int>("ViaPitchNegativeTolerance", obj => obj.GetState_Options2().GetState_ViaPitchNegativeTolerance(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Options2().GetState_ViaPitchNegativeTolerance()));

            // IsConstraintArea is the only property after Layer read directly from the shielding
            // object rather than from an options set.
            RegisterProperty("IsConstraintArea", obj => obj.GetState_IsConstraintArea());
        }

        #endregion
    }
}
