/*
 * Adds to V7_Layer the constructors, factories, tests and conversions the importers need, almost
 * all by casting to TV7_LayerWrapper and calling the same-named member there. Factories build a
 * layer from a named constant (MidLayerN, KeepOutLayer, DrillDrawing) or from an index through the
 * wrapper (MechanicalLayer, MidLayer). Instance tests read the layer held in Data. FromString is
 * the one method that searches: it builds each layer in the old numbering's range and compares its
 * ToString text with the name.
 */
using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// The layer kinds, families, numbers and conversions the importers read from a V7_Layer, as
    /// TV7_LayerWrapper holds them.
    /// </summary>
    public partial class V7_Layer
    {
        /// <summary>
        /// The constant goes through the wrapper's conversion before it reaches the base
        /// constructor, so any constant the wrapper accepts can start a layer.
        /// </summary>
        public V7_Layer(TLayerConstant value)
            : base((TV7_LayerWrapper)value)
        {
        }

        /// <summary>
        /// The index is cast to ulong for the wrapper, and the result is converted to TV7_Layer and
        /// then to V7_Layer; for example, MechanicalLayer(1) asks the wrapper for mechanical layer
        /// 1.
        /// </summary>
        public static V7_Layer MechanicalLayer(int index) => (TV7_Layer)TV7_LayerWrapper.MechanicalLayer((ulong)index);

        /// <summary>
        /// Converts through TV7_LayerWrapper, so the result is whatever old-numbering layer the
        /// wrapper maps this layer to.
        /// </summary>
        public static TV6_Layer V7ToV6(TV7_Layer layer) => (TV7_LayerWrapper)layer;

        /// <summary>
        /// The layer in the older numbering; a layer it does not know is NoLayer.
        /// </summary>
        public TV6_Layer SafeV6Layer() => V7ToV6(Data);

        /// <summary>
        /// The short name of a layer partition (MidLayer for the mid layers).
        /// </summary>
        public string LayerPartitionToString(TLayerPartition value) => h.LayerPartitionToConciseString(value);

        /// <summary>
        /// The layer that a concise name names, as ToString writes it (e.g. "TopLayer"), ignoring
        /// case; a name of no layer gives no layer.
        /// </summary>
        public V7_Layer FromString(string name)
        {
            // Only layers from TV6_LayerConsts.First through Last are tried, so a layer outside
            // that range can never be found by name.
            for (var layer = TV6_LayerConsts.First; layer <= TV6_LayerConsts.Last; layer++)
            {
                var candidate = new V7_Layer(layer);
                // The first layer whose text matches wins; for example, "toplayer" and "TOPLAYER"
                // both match a layer that prints as "TopLayer".
                if (string.Equals(candidate.ToString(), name, System.StringComparison.OrdinalIgnoreCase))
                    return candidate;
            }
            // With no match the result is a new eNoLayer layer, never null, so callers test
            // IsNoLayer. The instance the method is called on is not read at all.
            return new V7_Layer(TV6_Layer.eNoLayer);
        }

        /// <summary>
        /// The index-th mid layer (the signal layer after the top one).
        /// </summary>
        public static V7_Layer MidLayer(ulong index) => (TV7_Layer)TV7_LayerWrapper.SignalLayer(index + 1);

        /// <summary>
        /// MidLayer1 to MidLayer30 each wrap their own fixed constant. MidLayer(ulong) instead
        /// reaches a layer by index through SignalLayer(index + 1); for example, index 3 asks for
        /// signal layer 4.
        /// </summary>
        public static V7_Layer MidLayer1() => new V7_Layer(TLayerConstant.cMidLayer1);

        public static V7_Layer MidLayer2() => new V7_Layer(TLayerConstant.cMidLayer2);

        public static V7_Layer MidLayer3() => new V7_Layer(TLayerConstant.cMidLayer3);

        public static V7_Layer MidLayer4() => new V7_Layer(TLayerConstant.cMidLayer4);

        public static V7_Layer MidLayer5() => new V7_Layer(TLayerConstant.cMidLayer5);

        public static V7_Layer MidLayer6() => new V7_Layer(TLayerConstant.cMidLayer6);

        public static V7_Layer MidLayer7() => new V7_Layer(TLayerConstant.cMidLayer7);

        public static V7_Layer MidLayer8() => new V7_Layer(TLayerConstant.cMidLayer8);

        public static V7_Layer MidLayer9() => new V7_Layer(TLayerConstant.cMidLayer9);

        public static V7_Layer MidLayer10() => new V7_Layer(TLayerConstant.cMidLayer10);

        public static V7_Layer MidLayer11() => new V7_Layer(TLayerConstant.cMidLayer11);

        public static V7_Layer MidLayer12() => new V7_Layer(TLayerConstant.cMidLayer12);

        public static V7_Layer MidLayer13() => new V7_Layer(TLayerConstant.cMidLayer13);

        public static V7_Layer MidLayer14() => new V7_Layer(TLayerConstant.cMidLayer14);

        public static V7_Layer MidLayer15() => new V7_Layer(TLayerConstant.cMidLayer15);

        public static V7_Layer MidLayer16() => new V7_Layer(TLayerConstant.cMidLayer16);

        public static V7_Layer MidLayer17() => new V7_Layer(TLayerConstant.cMidLayer17);

        public static V7_Layer MidLayer18() => new V7_Layer(TLayerConstant.cMidLayer18);

        public static V7_Layer MidLayer19() => new V7_Layer(TLayerConstant.cMidLayer19);

        public static V7_Layer MidLayer20() => new V7_Layer(TLayerConstant.cMidLayer20);

        public static V7_Layer MidLayer21() => new V7_Layer(TLayerConstant.cMidLayer21);

        public static V7_Layer MidLayer22() => new V7_Layer(TLayerConstant.cMidLayer22);

        public static V7_Layer MidLayer23() => new V7_Layer(TLayerConstant.cMidLayer23);

        public static V7_Layer MidLayer24() => new V7_Layer(TLayerConstant.cMidLayer24);

        public static V7_Layer MidLayer25() => new V7_Layer(TLayerConstant.cMidLayer25);

        public static V7_Layer MidLayer26() => new V7_Layer(TLayerConstant.cMidLayer26);

        public static V7_Layer MidLayer27() => new V7_Layer(TLayerConstant.cMidLayer27);

        public static V7_Layer MidLayer28() => new V7_Layer(TLayerConstant.cMidLayer28);

        public static V7_Layer MidLayer29() => new V7_Layer(TLayerConstant.cMidLayer29);

        public static V7_Layer MidLayer30() => new V7_Layer(TLayerConstant.cMidLayer30);

        /// <summary>
        /// Returns a family value rather than a single layer; the family tests below tell such
        /// values apart.
        /// </summary>
        public static V7_Layer SignalLayerFamily() => (TV7_Layer)TV7_LayerWrapper.SignalLayerFamily();

        /// <summary>
        /// This test and the ones below rebuild the wrapper from Data on every call and keep no
        /// state of their own.
        /// </summary>
        public bool IsNoLayer() => ((TV7_LayerWrapper)Data).IsNoLayer();

        public static V7_Layer KeepOutLayer() => new V7_Layer(TLayerConstant.cKeepOutLayer);

        public static V7_Layer DrillDrawing() => new V7_Layer(TLayerConstant.cDrillDrawing);

        public int Number() => ((TV7_LayerWrapper)Data).Number();

        public TLayerPartition LayerPartition() => ((TV7_LayerWrapper)Data).LayerPartition();

        public bool IsFamilyLayer() => ((TV7_LayerWrapper)Data).IsFamilyLayer();

        public bool IsAllLayerFamily() => ((TV7_LayerWrapper)Data).IsAllLayerFamily();

        public bool IsSignalLayerFamily() => ((TV7_LayerWrapper)Data).IsSignalLayerFamily();

        public bool IsInternalPlaneLayerFamily() => ((TV7_LayerWrapper)Data).IsInternalPlaneLayerFamily();

        public bool IsMechanicalLayerFamily() => ((TV7_LayerWrapper)Data).IsMechanicalLayerFamily();

        public bool IsElectricalLayerFamily() => ((TV7_LayerWrapper)Data).IsElectricalLayerFamily();

        public bool IsDielectricLayerFamily() => ((TV7_LayerWrapper)Data).IsDielectricLayerFamily();

        public bool IsMidLayerFamily() => ((TV7_LayerWrapper)Data).IsMidLayerFamily();

        public bool IsMidLayer() => ((TV7_LayerWrapper)Data).IsMidLayer();

        public bool IsCoverlayOutlineTopLayer() => ((TV7_LayerWrapper)Data).IsCoverlayOutlineTopLayer();

        public bool IsCoverlayOutlineBottomLayer() => ((TV7_LayerWrapper)Data).IsCoverlayOutlineBottomLayer();

        public int GetCoverlayOutlineSubstackIndex() => ((TV7_LayerWrapper)Data).GetCoverlayOutlineSubstackIndex();
    }
}
