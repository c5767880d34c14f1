/*
 * Picks a free target layer for each KiCad layer and records the choice on its mapping record;
 * subclasses drive the walk over the map. A target counts as free only when it is in
 * AvailableLayers and not yet in UsedLayers. SetLayerMapping adds each claimed target to
 * UsedLayers, so later lookups sharing that set cannot hand it out again. Conductive layers with a
 * mapped owner go to top, bottom or a numbered signal layer, with the first mid layer as fallback.
 * Non-conductive layers go through a fixed table, with the first mechanical layer as fallback. A
 * null layer or one with ID 0 stands for no target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Collections;
using PCB;
using KiCadLib.PCB;

namespace SDKImporter.KiCad.PCB
{
    //============================================================================================
    abstract class LayerMapAdjustor
    {
        //--------------------------------------------------------------------------------------------
        // Constant
        private readonly string[] layerMaskTop = { "F.", "f." };
        private readonly string[] layerMaskBot = { "B.", "b." };
        private readonly string[] layerMaskCu = { ".Cu", ".CU" };
        //--------------------------------------------------------------------------------------------
        // Property
        protected LayerMappingDataSource LayerMap { get; private set; }
        protected KiCadLib.PCB.PCBDocument Document { get; private set; }
        protected IPCB_LayerSet AvailableLayers { get; private set; }
        protected IPCB_LayerSet UsedLayers { get; private set; }
        protected List<PCBLayer> EmptyLayers { get; private set; }
        //--------------------------------------------------------------------------------------------
        // Contructor
        protected LayerMapAdjustor(LayerMappingDataSource layerMap, PCBDocument document, IPCB_LayerSet availableLayers, IPCB_LayerSet usedLayers)
        {
            LayerMap = layerMap;
            Document = document;
            AvailableLayers = availableLayers;
            // UsedLayers refers to the set the caller passed in, so targets claimed here are seen
            // by every other adjustor given the same set.
            UsedLayers = usedLayers;

            List<PCBLayer> allLayers = LayerUtilites.GetAllLayersFromDocument(Document);
            List<PCBLayer> usedLayers2 = LayerUtilites.GetUsedLayersFromDocument(Document);
            EmptyLayers = allLayers.Except(usedLayers2).ToList();
        }
        //--------------------------------------------------------------------------------------------
        public abstract bool Adjust();
        #region Methods to be moved out to LayerUtilities
        //--------------------------------------------------------------------------------------------
        protected bool IsEmptyLayer(V7_Layer melnotroLayer)
        {
            // Null and ID 0 both count as no target. Lookups start from CreateEmptyLayer's value
            // and return it unchanged when nothing is free, and callers test the outcome here.
            return melnotroLayer == null || melnotroLayer.ID == 0;
        }
        //--------------------------------------------------------------------------------------------
        protected V7_Layer CreateEmptyLayer()
        {
            return new V7_Layer(TV6_Layer.eNoLayer);
        }
        //--------------------------------------------------------------------------------------------
        private V7_Layer FirstLayerInRange(TLayerPartition layerType)
        {
            // The host receives UsedLayers along with the partition. Callers still re-check the
            // layer it returns through CheckAvailableNotUsedLayer before accepting it.
            V7_LayerBase result = GlobalVars.PCBServer.LayerUtils().FirstLayerInRange(layerType, UsedLayers);

            // The host returns a plain layer value, so it is wrapped to give callers a V7_Layer
            // either way.
            return result is V7_Layer ? (V7_Layer)result : new V7_Layer(result.Data);
        }
        //--------------------------------------------------------------------------------------------
        protected void SetLayerMapping(LayerMappingRecord layerMapping, V7_Layer melnotroLayer)
        {
            // With no target, nothing is written or claimed, so the record keeps whatever layer it
            // had and stays unmapped.
            if (IsEmptyLayer(melnotroLayer)) return;

            layerMapping.MelnotroLayer = melnotroLayer;
            // Claiming the target here is what stops any later lookup using this set from giving
            // it to a second KiCad layer.
            UsedLayers.Include(melnotroLayer);
        }
        //--------------------------------------------------------------------------------------------
        // Layer Utilities
        private bool CheckAvailableNotUsedLayer(V7_Layer layer, ref V7_Layer result)
        {
            // result is written only on success, so on failure the caller's starting value
            // survives. The bool lets callers chain tries and stop at the first hit.
            if (AvailableLayers.Contains(layer) && !UsedLayers.Contains(layer))
            {
                result = layer;
                return true;
            }
            return false;
        }
        //--------------------------------------------------------------------------------------------
        private bool CheckAvailableNotUsedLayer(TV6_Layer layer, ref V7_Layer result)
        {
            // Wraps the plain layer value so both overloads share one test.
            return CheckAvailableNotUsedLayer(new V7_Layer(layer), ref result);
        }
        //--------------------------------------------------------------------------------------------
        protected V7_Layer MelnotroLayerByConductiveLayer(PCBConductiveLayer conductiveLayer)
        {
            V7_Layer result = CreateEmptyLayer();

            LayerOwner owner = conductiveLayer.LayerOwner;
            // Only these four owner kinds are mapped; a conductive layer with any other owner
            // returns the empty result.
            if (owner == LayerOwner.POWER
                || owner == LayerOwner.SIGNAL
                || owner == LayerOwner.MIXED
                || owner == LayerOwner.JUMPER)
            {
                // Front copper takes the top layer when it is free. If top is already claimed,
                // control falls through to the numbered lookup below.
                if (conductiveLayer.LayerType == ConductiveLayerType.F_CU &&       // Front layer                                 
                    CheckAvailableNotUsedLayer(TV6_Layer.eTopLayer, ref result)) return result;

                if (conductiveLayer.LayerType == ConductiveLayerType.B_CU &&       // Bottom layer
                    CheckAvailableNotUsedLayer(TV6_Layer.eBottomLayer, ref result)) return result;

                // Example: LayerNumber 2 asks for eMidLayer2. LayerNumber 0 asks for eTopLayer
                // again, which fails once front copper has claimed it, so the fallback below runs.
                V7_Layer defaultMidLayer = SignalLayerByNumber(conductiveLayer.LayerNumber);    // Mid layer
                if (!CheckAvailableNotUsedLayer(defaultMidLayer, ref result))
                {
                    // If the host's first mid layer is also unavailable or used, result stays
                    // empty and the caller counts this layer as unmapped.
                    defaultMidLayer = FirstLayerInRange(TLayerPartition.eMidLayer);        // Fall back to First signal layer
                    CheckAvailableNotUsedLayer(defaultMidLayer, ref result);
                }
            }

            return result;
        }
        //--------------------------------------------------------------------------------------------
        protected V7_Layer MelnotroLayerByNonConductiveLayer(PCBNonConductiveLayer nonConductiveLayer)
        {
            V7_Layer result = CreateEmptyLayer();

            // Each listed type has one fixed target, taken only if it is available and unused.
            // UNKNOWN, UNDEFINED and any unlisted type leave result empty.
            switch (nonConductiveLayer.LayerType)
            {
                case NonConductiveLayerType.B_ADHES:
                    CheckAvailableNotUsedLayer(TV6_Layer.eMechanical1, ref result);
                    break;

                case NonConductiveLayerType.F_ADHES:
                    CheckAvailableNotUsedLayer(TV6_Layer.eMechanical2, ref result);
                    break;

                case NonConductiveLayerType.B_PASTE:
                    CheckAvailableNotUsedLayer(TV6_Layer.eBottomPaste, ref result);
                    break;

                case NonConductiveLayerType.F_PASTE:
                    CheckAvailableNotUsedLayer(TV6_Layer.eTopPaste, ref result);
                    break;

                case NonConductiveLayerType.B_SILKS:
                    CheckAvailableNotUsedLayer(TV6_Layer.eBottomOverlay, ref result);
                    break;

                case NonConductiveLayerType.F_SILKS:
                    CheckAvailableNotUsedLayer(TV6_Layer.eTopOverlay, ref result);
                    break;

                case NonConductiveLayerType.B_MASK:
                    CheckAvailableNotUsedLayer(TV6_Layer.eBottomSolder, ref result);
                    break;

                case NonConductiveLayerType.F_MASK:
                    CheckAvailableNotUsedLayer(TV6_Layer.eTopSolder, ref result);
                    break;

                case NonConductiveLayerType.B_CRTYD:
                    CheckAvailableNotUsedLayer(TV6_Layer.eMechanical3, ref result);
                    break;

                case NonConductiveLayerType.F_CRTYD:
                    CheckAvailableNotUsedLayer(TV6_Layer.eMechanical4, ref result);
                    break;

                case NonConductiveLayerType.B_FAB:
                    CheckAvailableNotUsedLayer(TV6_Layer.eV6_Mechanical5, ref result);
                    break;

                case NonConductiveLayerType.F_FAB:
                    CheckAvailableNotUsedLayer(TV6_Layer.eV6_Mechanical6, ref result);
                    break;

                // DWGS_USER and CMTS_USER share eV6_Mechanical7. Whichever record is processed
                // first claims it, and the other finds it used and goes to the mechanical fallback
                // below.
                case NonConductiveLayerType.DWGS_USER:
                    CheckAvailableNotUsedLayer(TV6_Layer.eV6_Mechanical7, ref result);
                    break;

                case NonConductiveLayerType.CMTS_USER:
                    CheckAvailableNotUsedLayer(TV6_Layer.eV6_Mechanical7, ref result);
                    break;

                case NonConductiveLayerType.ECO1_USER:
                    CheckAvailableNotUsedLayer(TV6_Layer.eV6_Mechanical8, ref result);
                    break;

                case NonConductiveLayerType.ECO2_USER:
                    CheckAvailableNotUsedLayer(TV6_Layer.eV6_Mechanical9, ref result);
                    break;

                case NonConductiveLayerType.EDGE_CUTS:
                    CheckAvailableNotUsedLayer(TV6_Layer.eKeepOutLayer, ref result);
                    break;

                case NonConductiveLayerType.UNKNOWN:
                    break;

                case NonConductiveLayerType.UNDEFINED:
                    break;
            }

            // Any empty outcome falls back to the first mechanical layer the host offers, and that
            // can also come back empty. This covers an unlisted type as well as a target that was
            // taken or unavailable.
            if (IsEmptyLayer(result)) return GetNextAvailableMechanicalLayer();

            return result;
        }
        //--------------------------------------------------------------------------------------------
        private V7_Layer SignalLayerByNumber(int number)
        {
            // Index 0 is the top layer, 1 to 14 are eMidLayer1 to eMidLayer14, and 15 to 30 are
            // the eV6_MidLayer values, 31 entries in all.
            TV6_Layer[] layers = new TV6_Layer[]
            {
                TV6_Layer.eTopLayer,
                TV6_Layer.eMidLayer1,
                TV6_Layer.eMidLayer2,
                TV6_Layer.eMidLayer3,
                TV6_Layer.eMidLayer4,
                TV6_Layer.eMidLayer5,
                TV6_Layer.eMidLayer6,
                TV6_Layer.eMidLayer7,
                TV6_Layer.eMidLayer8,
                TV6_Layer.eMidLayer9,
                TV6_Layer.eMidLayer10,
                TV6_Layer.eMidLayer11,
                TV6_Layer.eMidLayer12,
                TV6_Layer.eMidLayer13,
                TV6_Layer.eMidLayer14,
                TV6_Layer.eV6_MidLayer15,
                TV6_Layer.eV6_MidLayer16,
                TV6_Layer.eV6_MidLayer17,
                TV6_Layer.eV6_MidLayer18,
                TV6_Layer.eV6_MidLayer19,
                TV6_Layer.eV6_MidLayer20,
                TV6_Layer.eV6_MidLayer21,
                TV6_Layer.eV6_MidLayer22,
                TV6_Layer.eV6_MidLayer23,
                TV6_Layer.eV6_MidLayer24,
                TV6_Layer.eV6_MidLayer25,
                TV6_Layer.eV6_MidLayer26,
                TV6_Layer.eV6_MidLayer27,
                TV6_Layer.eV6_MidLayer28,
                TV6_Layer.eV6_MidLayer29,
                TV6_Layer.eV6_MidLayer30,
            };

            TV6_Layer result = TV6_Layer.eNoLayer;

            // Numbers below 0 or above 30 give eNoLayer, which then goes through the same
            // availability test as any other layer.
            if ((0 <= number) && (number < layers.Length)) result = layers[number];
            return new V7_Layer(result);
        }
        //--------------------------------------------------------------------------------------------
        private int ConductiveLayerCount()
        {
            return Document.Layers.GetCount(LayerClass.Conductive);
        }
        //--------------------------------------------------------------------------------------------
        private bool EndsWith(string str, string[] maskArray)
        {
            return maskArray.Any(mask => StrUtils.EndsWith(str, mask));
        }
        //--------------------------------------------------------------------------------------------
        private bool StartsWith(string str, string[] maskArray)
        {
            return maskArray.Any(mask => StrUtils.StartsWith(str, mask));
        }
        //--------------------------------------------------------------------------------------------
        private V7_Layer GetNextAvailableMechanicalLayer()
        {
            // Returns the empty layer unless the host's first mechanical layer is both available
            // and unused.
            V7_Layer result = CreateEmptyLayer();

            V7_Layer layer = FirstLayerInRange(TLayerPartition.eMechanicalLayer);
            CheckAvailableNotUsedLayer(layer, ref result);

            return result;
        }
        #endregion
    }
    //============================================================================================
}
