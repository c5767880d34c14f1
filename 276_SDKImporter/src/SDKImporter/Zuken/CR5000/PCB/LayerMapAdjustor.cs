/*
 * Maps imported Zuken CR5000 layers onto Melnotro layers for one board or footprint library
 * document, as a base class that subclasses drive through Adjust. Each lookup picks a target from
 * the layer's kind, number or name suffix. Apart from a few fixed targets, a candidate is accepted
 * only if it is in AvailableLayers and not yet in UsedLayers, with a mid or mechanical layer tried
 * when the first choice is taken. Lookups never add to UsedLayers themselves. SetLayerMapping
 * writes the choice into a record and marks it used, so a subclass must call it after each lookup
 * for later lookups to skip that layer.
 */
using System;
using System.Linq;

using CRLib.PCB;

namespace SDKImporter.Zuken.CR5000.PCB
{
    internal abstract class LayerMapAdjustor
    {
        /// <summary>
        /// Name suffixes that mark a layer as top or bottom side. Every caller tests the top list
        /// first, so a name reaches the bottom list only when no top suffix matches.
        /// </summary>
        private readonly string[] layerMaskTop = new string[] { "top", "-A", "_A" };
        private readonly string[] layerMaskBot = new string[] { "bot", "-B", "_B", "Bottom" };

        /// <summary>
        /// The layer sets are interface references stored as given, not copied. Include calls made
        /// through SetLayerMapping are therefore seen by every holder of the same UsedLayers set,
        /// such as other adjustors built over it in the same pass.
        /// </summary>
        protected LayerMapAdjustor(LayerMappingDataSource layerMap, PCBDocument document,
            RT_PCB.IPCB_LayerSet availableLayers, RT_PCB.IPCB_LayerSet usedLayers)
        {
            LayerMap = layerMap;
            Document = document;
            AvailableLayers = availableLayers;
            UsedLayers = usedLayers;
        }

        protected LayerMappingDataSource LayerMap { get; private set; }
        protected PCBDocument Document { get; private set; }
        protected RT_PCB.IPCB_LayerSet AvailableLayers { get; private set; }
        protected RT_PCB.IPCB_LayerSet UsedLayers { get; private set; }

        /// <summary>
        /// Implemented by each subclass to fill in LayerMap for Document. Callers AND the returned
        /// flags of all documents into one overall success value.
        /// </summary>
        public abstract bool Adjust();

        /// <summary>
        /// A null layer and a layer with ID 0 both count as unmapped. LayerMappingRecord.IsMapped
        /// uses the same test, inverted.
        /// </summary>
        protected bool IsEmptyLayer(global::PCB.V7_Layer melnotroLayer)
        {
            return melnotroLayer == null || melnotroLayer.ID == 0;
        }

        /// <summary>
        /// Starting value for every lookup below. It stays the result whenever no candidate is
        /// accepted.
        /// </summary>
        protected global::PCB.V7_Layer CreateEmptyLayer()
        {
            return new global::PCB.V7_Layer(RT_PCB.TV6_Layer.eNoLayer);
        }

        /// <summary>
        /// The result may come back as another V7_Layer implementation, so it is wrapped into a
        /// V7_Layer. Callers still check it against AvailableLayers and UsedLayers.
        /// </summary>
        private global::PCB.V7_Layer FirstLayerInRange(RT_PCB.TLayerPartition layerType)
        {
            global::PCB.V7_LayerBase layer = GlobalVars.PCBServer.LayerUtils().FirstLayerInRange(
                layerType, UsedLayers
            );

            return layer is global::PCB.V7_Layer ? (global::PCB.V7_Layer)layer :
                new global::PCB.V7_Layer(layer as global::PCB.V7_Layer);
        }

        /// <summary>
        /// Empty layers are ignored, so the record keeps its previous target and UsedLayers is
        /// unchanged. Otherwise the layer is written into the record and added to UsedLayers, which
        /// is what stops later lookups from picking it again.
        /// </summary>
        protected void SetLayerMapping(LayerMappingRecord layerMapping, global::PCB.V7_Layer melnotroLayer)
        {
            if (IsEmptyLayer(melnotroLayer))
            {
                return;
            }

            layerMapping.MelnotroLayer = melnotroLayer;
            UsedLayers.Include(melnotroLayer);
        }

        /// <summary>
        /// Writes layer into result and returns true only when the layer is in AvailableLayers and
        /// absent from UsedLayers. On failure result is left untouched, so callers can try further
        /// candidates in turn or keep the empty default.
        /// </summary>
        private bool CheckAvailableNotUsedLayer(global::PCB.V7_Layer layer, ref global::PCB.V7_Layer result)
        {
            if (AvailableLayers.Contains(layer) && !UsedLayers.Contains(layer))
            {
                result = layer;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Wraps the enum value in a V7_Layer so that both overloads share one check.
        /// </summary>
        private bool CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer layer, ref global::PCB.V7_Layer result)
        {
            return CheckAvailableNotUsedLayer(new global::PCB.V7_Layer(layer), ref result);
        }

        /// <summary>
        /// Only board figure and padstack system layers get a target, keep-out and drill drawing.
        /// These are assigned without the AvailableLayers/UsedLayers check, so several system
        /// layers can receive the same target. Every other type returns the empty layer, and no
        /// mechanical fallback is tried here.
        /// </summary>
        protected global::PCB.V7_Layer MelnotroLayerBySystemLayer(PCBSystemLayer systemLayer)
        {
            global::PCB.V7_Layer result = CreateEmptyLayer();

            switch (systemLayer.LayerType)
            {
                case SystemLayerType.BOARD_FIGURE:
                    {
                        result = new global::PCB.V7_Layer(RT_PCB.TV6_Layer.eKeepOutLayer);
                        break;
                    }
                case SystemLayerType.PADSTACK:
                    {
                        result = new global::PCB.V7_Layer(RT_PCB.TV6_Layer.eDrillDrawing);
                        break;
                    }
                case SystemLayerType.BASEPOINT: // Unused.
                case SystemLayerType.COMP_GROUP: // Unused.
                case SystemLayerType.COMP_GROUP_B: // Unused.
                default:
                    {
                        return result;
                    }
            }
            return result;
        }

        protected global::PCB.V7_Layer MelnotroLayerByConductiveLayer(PCBConductiveLayer conductiveLayer)
        {
            // Only POSI layers are mapped; any other conductive type returns the empty layer.
            // Candidates are tried in the order top, bottom, the signal layer at the same
            // position, then a mid layer, and the first one that is available and unused wins.
            global::PCB.V7_Layer result = CreateEmptyLayer();

            // Zuken layers are named after their alignment(top - bottom).
            // Melnotro layers are named after their index (top is 1, bottom is the biggest index among copper layers).
            if (conductiveLayer.LayerType == ConductiveLayerType.POSI)
            {
                // Layer 1 goes to top and the highest-numbered layer goes to bottom, with the
                // count taken from Document's conductive layers. For example, on a 6-layer board
                // layer 6 maps to bottom if bottom is free.
                if (conductiveLayer.LayerNumber == 1 && CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eTopLayer, ref result))
                {
                    return result;
                }
                if (conductiveLayer.LayerNumber == ConductiveLayerCount() && CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eBottomLayer, ref result))
                {
                    return result;
                }
                // The index is LayerNumber - 1 because entry 0 of the signal table is top, so
                // layer 3 gives eMidLayer2. If top was already taken for layer 1, this retries
                // top, fails, and moves on to the mid-layer fallback.
                global::PCB.V7_Layer candidate = SignalLayerByNumber(conductiveLayer.LayerNumber - 1);
                if (CheckAvailableNotUsedLayer(candidate, ref result))
                {
                    return result;
                }
                // Last resort. If this candidate is also unavailable or used, result stays empty.
                candidate = FirstLayerInRange(RT_PCB.TLayerPartition.eMidLayer);
                CheckAvailableNotUsedLayer(candidate, ref result);
            }
            return result;
        }

        protected global::PCB.V7_Layer MelnotroLayerByNonConductiveLayer(PCBNonConductiveLayer nonConductiveLayer)
        {
            global::PCB.V7_Layer result = CreateEmptyLayer();

            switch (nonConductiveLayer.LayerType)
            {
                // For mask, resist and symbol layers the side comes from the name suffix: a name
                // ending with a layerMaskBot entry, for instance, tries the bottom variant. A name
                // with neither suffix, or a target already taken, leaves result empty.
                case NonConductiveLayerType.METALMASK:
                    {
                        if (EndsWith(nonConductiveLayer.Name, layerMaskTop))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eTopPaste, ref result);
                        }
                        else if (EndsWith(nonConductiveLayer.Name, layerMaskBot))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eBottomPaste, ref result);
                        }
                        break;
                    }
                case NonConductiveLayerType.SOLDERRESIST:
                    {
                        if (EndsWith(nonConductiveLayer.Name, layerMaskTop))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eTopSolder, ref result);
                        }
                        else if (EndsWith(nonConductiveLayer.Name, layerMaskBot))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eBottomSolder, ref result);
                        }
                        break;
                    }
                case NonConductiveLayerType.SYMBOLMARK:
                    {
                        if (EndsWith(nonConductiveLayer.Name, layerMaskTop))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eTopOverlay, ref result);
                        }
                        else if (EndsWith(nonConductiveLayer.Name, layerMaskBot))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eBottomOverlay, ref result);
                        }
                        break;
                    }
                // Prohibit layers use only the "-A", "-B" and "-C" suffixes, compared
                // case-insensitively. Their targets are assigned directly, without the
                // availability or used check, so many prohibit layers can share top, bottom or
                // keep-out.
                case NonConductiveLayerType.ONLYWIRE_PROHIBIT:
                case NonConductiveLayerType.PLACEMENT_PROHIBIT:
                case NonConductiveLayerType.WIRE_PROHIBIT:
                    {
                        if (nonConductiveLayer.Name.EndsWith("-A", StringComparison.OrdinalIgnoreCase))
                        {
                            result = new global::PCB.V7_Layer(RT_PCB.TV6_Layer.eTopLayer);
                        }
                        else if (nonConductiveLayer.Name.EndsWith("-B", StringComparison.OrdinalIgnoreCase))
                        {
                            result = new global::PCB.V7_Layer(RT_PCB.TV6_Layer.eBottomLayer);
                        }
                        else if (nonConductiveLayer.Name.EndsWith("-C", StringComparison.OrdinalIgnoreCase))
                        {
                            result = new global::PCB.V7_Layer(RT_PCB.TV6_Layer.eKeepOutLayer);
                        }
                        break;
                    }
                case NonConductiveLayerType.UNKNOWN:
                case NonConductiveLayerType.UNDEFINED:
                case NonConductiveLayerType.VIAHOLE_PROHIBIT: // unused
                default:
                    break;
            }

            // Anything still unmapped falls back to a mechanical layer: an unhandled type, an
            // unmatched name or a taken target. If no mechanical layer is available and unused,
            // the empty layer is returned.
            if (IsEmptyLayer(result))
            {
                result = GetNextAvailableMechanicalLayer();
            }

            return result;
        }

        /// <summary>
        /// Entry 0 is top and entry n is mid layer n, 31 entries in all. A number outside 0..30
        /// yields eNoLayer; a layer numbered 0, for example, asks for index -1.
        /// </summary>
        private global::PCB.V7_Layer SignalLayerByNumber(int number)
        {
            RT_PCB.TV6_Layer[] signalLayers = new RT_PCB.TV6_Layer[] {
                RT_PCB.TV6_Layer.eTopLayer,    RT_PCB.TV6_Layer.eMidLayer1,
                RT_PCB.TV6_Layer.eMidLayer2,   RT_PCB.TV6_Layer.eMidLayer3,
                RT_PCB.TV6_Layer.eMidLayer4,   RT_PCB.TV6_Layer.eMidLayer5,
                RT_PCB.TV6_Layer.eMidLayer6,   RT_PCB.TV6_Layer.eMidLayer7,
                RT_PCB.TV6_Layer.eMidLayer8,   RT_PCB.TV6_Layer.eMidLayer9,
                RT_PCB.TV6_Layer.eMidLayer10,  RT_PCB.TV6_Layer.eMidLayer11,
                RT_PCB.TV6_Layer.eMidLayer12,  RT_PCB.TV6_Layer.eMidLayer13,
                RT_PCB.TV6_Layer.eMidLayer14,  RT_PCB.TV6_Layer.eV6_MidLayer15,
                RT_PCB.TV6_Layer.eV6_MidLayer16,  RT_PCB.TV6_Layer.eV6_MidLayer17,
                RT_PCB.TV6_Layer.eV6_MidLayer18,  RT_PCB.TV6_Layer.eV6_MidLayer19,
                RT_PCB.TV6_Layer.eV6_MidLayer20,  RT_PCB.TV6_Layer.eV6_MidLayer21,
                RT_PCB.TV6_Layer.eV6_MidLayer22,  RT_PCB.TV6_Layer.eV6_MidLayer23,
                RT_PCB.TV6_Layer.eV6_MidLayer24,  RT_PCB.TV6_Layer.eV6_MidLayer25,
                RT_PCB.TV6_Layer.eV6_MidLayer26,  RT_PCB.TV6_Layer.eV6_MidLayer27,
                RT_PCB.TV6_Layer.eV6_MidLayer28,  RT_PCB.TV6_Layer.eV6_MidLayer29,
                RT_PCB.TV6_Layer.eV6_MidLayer30
            };

            RT_PCB.TV6_Layer layer = RT_PCB.TV6_Layer.eNoLayer;

            if (0 <= number && number < signalLayers.Length)
            {
                layer = signalLayers[number];
            }

            return new global::PCB.V7_Layer(layer);
        }

        /// <summary>
        /// Counts the conductive layers in Document. The bottom-layer tests compare a layer number
        /// with this count.
        /// </summary>
        private int ConductiveLayerCount()
        {
            return Document.Layers.GetCount(LayerClass.Conductive);
        }

        /// <summary>
        /// True if str ends with any mask in the array; an empty array gives false.
        /// </summary>
        private bool EndsWith(string str, string[] maskArray)
        {
            return maskArray.Any(mask => StrUtils.EndsWith(str, mask));
        }

        private bool StartsWith(string str, string[] maskArray)
        {
            return maskArray.Any(mask => StrUtils.StartsWith(str, mask));
        }

        protected global::PCB.V7_Layer MelnotroLayerByFootprintLayer(PCBFootprintLayer footprintLayer)
        {
            global::PCB.V7_Layer result = CreateEmptyLayer();

            switch (footprintLayer.LayerType)
            {
                // Conductive footprint layers first try the side suffixes, otherwise a trailing
                // number is read from the name. With 4 conductive layers, a name ending in 4 tries
                // bottom, and one ending in 3 tries SignalLayerByNumber(2), which is eMidLayer2,
                // with a mid layer as the last resort. A name with neither a side suffix nor a
                // trailing number leaves result empty before the mechanical fallback.
                case FootprintLayerType.CONDUCTIVE:
                    {
                        if (EndsWith(footprintLayer.Name, layerMaskTop))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eTopLayer, ref result);
                        }
                        else if (EndsWith(footprintLayer.Name, layerMaskBot))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eBottomLayer, ref result);
                        }
                        else
                        {
                            int signalLayerNumber;
                            if (StrUtils.EndsWithNumber(footprintLayer.Name, out signalLayerNumber))
                            {
                                if (signalLayerNumber == ConductiveLayerCount() && CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eBottomLayer, ref result))
                                {
                                    break;
                                }
                                global::PCB.V7_Layer newLayer = SignalLayerByNumber(signalLayerNumber - 1);
                                if (CheckAvailableNotUsedLayer(newLayer, ref result))
                                {
                                    break;
                                }
                                newLayer = FirstLayerInRange(RT_PCB.TLayerPartition.eMidLayer);
                                CheckAvailableNotUsedLayer(newLayer, ref result);
                            }
                        }
                        break;
                    }
                case FootprintLayerType.HOLE:
                    {
                        // Holes go straight to the multi layer, with no availability or used
                        // check.
                        result = new global::PCB.V7_Layer(RT_PCB.TV6_Layer.eMultiLayer);
                        break;
                    }
                case FootprintLayerType.METALMASK:
                    {
                        if (EndsWith(footprintLayer.Name, layerMaskTop))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eTopPaste, ref result);
                        }
                        else if (EndsWith(footprintLayer.Name, layerMaskBot))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eBottomPaste, ref result);
                        }
                        break;
                    }
                case FootprintLayerType.SOLDERRESIST:
                    {
                        if (EndsWith(footprintLayer.Name, layerMaskTop))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eTopSolder, ref result);
                        }
                        else if (EndsWith(footprintLayer.Name, layerMaskBot))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eBottomSolder, ref result);
                        }
                        break;
                    }
                case FootprintLayerType.SYMBOLMARK:
                    {
                        if (EndsWith(footprintLayer.Name, layerMaskTop))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eTopOverlay, ref result);
                        }
                        else if (EndsWith(footprintLayer.Name, layerMaskBot))
                        {
                            CheckAvailableNotUsedLayer(RT_PCB.TV6_Layer.eBottomOverlay, ref result);
                        }
                        break;
                    }
                case FootprintLayerType.UNDEFINED: // Unused.
                case FootprintLayerType.COMPAREA: // Unused.
                default:
                    break;
            }

            if (IsEmptyLayer(result))
            {
                result = GetNextAvailableMechanicalLayer();
            }

            return result;
        }

        /// <summary>
        /// Asks FirstLayerInRange for a mechanical layer, given UsedLayers, and accepts it only if
        /// it is available and unused. Otherwise the empty layer is returned, and callers pass that
        /// on as their final result.
        /// </summary>
        private global::PCB.V7_Layer GetNextAvailableMechanicalLayer()
        {
            global::PCB.V7_Layer result = CreateEmptyLayer();

            global::PCB.V7_Layer mechLayer = FirstLayerInRange(RT_PCB.TLayerPartition.eMechanicalLayers);

            CheckAvailableNotUsedLayer(mechLayer, ref result);

            return result;
        }
    }

    /// <summary>
    /// Pairs an imported Zuken layer with its Melnotro target. Records are first created with an
    /// eNoLayer target and filled in later by the adjustors or from options.
    /// </summary>
    internal class LayerMappingRecord
    {
        public LayerMappingRecord(PCBLayer zukenLayer, global::PCB.V7_Layer melnotroLayer)
        {
            ZukenLayer  = zukenLayer;
            MelnotroLayer = melnotroLayer;
        }

        /// <summary>
        /// Wraps an enum value; used to seed records with eNoLayer.
        /// </summary>
        public LayerMappingRecord(PCBLayer zukenLayer, RT_PCB.TV6_Layer melnotroLayer)
        {
            ZukenLayer  = zukenLayer;
            MelnotroLayer = new global::PCB.V7_Layer(melnotroLayer);
        }

        public PCBLayer ZukenLayer { get; set; }
        public global::PCB.V7_Layer MelnotroLayer { get; set; }

        /// <summary>
        /// Same test as LayerMapAdjustor.IsEmptyLayer, inverted.
        /// </summary>
        public bool IsMapped
        {
            get
            {
                return (MelnotroLayer != null) && (MelnotroLayer.ID != 0);
            }
        }
    }
}
