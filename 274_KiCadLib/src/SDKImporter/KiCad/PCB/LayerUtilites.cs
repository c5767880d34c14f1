/*
 * Static helpers for layer lists and saved mapping options. The two Get methods collect a
 * document's layers and sort them into one fixed order. The Convert methods move mappings between
 * a LayerMappingDataSource and a dictionary keyed by KiCad layer full name. LayerToString and
 * StringToLayer turn target layers into text and back.
 */
using System;
using PCB;
using KiCadLib.PCB;
using System.Collections.Generic;
using System.Linq;

namespace SDKImporter.KiCad.PCB
{
    //============================================================================================
    class LayerUtilites
    {
        #region Methods to be moved out
        //--------------------------------------------------------------------------------------------
        public static List<PCBLayer> GetUsedLayersFromDocument(KiCadLib.PCB.PCBDocument document)
        {
            Condition.Check(document != null, "Document is undefined.");

            // The set drops any layer reported more than once before the list is built and sorted.
            HashSet<PCBLayer> layers = new HashSet<PCBLayer>();
            document.GetUsedLayers(layers);

            List<PCBLayer> result = layers.ToList();
            SortLayers(result);

            return result;
        }
        //--------------------------------------------------------------------------------------------
        public static List<PCBLayer> GetAllLayersFromDocument(KiCadLib.PCB.PCBDocument document)
        {
            Condition.Check(document != null, "Document is undefined.");

            List<PCBLayer> result = new List<PCBLayer>();
            // Both known document types contribute only their PCBBoardLayer values; any other
            // document type throws.
            if (document is PCBBoard)
            {
                result.AddRange(document.Layers.Values.OfType<PCBBoardLayer>());
            }
            else if (document is PCBLibraryDocument)
            {
                result.AddRange(document.Layers.Values.OfType<PCBBoardLayer>());
            }
            else
                throw new KiCadException(String.Format("Unknown document type: {0}", document.GetType()));

            SortLayers(result);
            return result;
        }
        //--------------------------------------------------------------------------------------------
        private static void SortLayers(List<PCBLayer> layers)
        {
            Condition.Check(layers != null, "Layers are undefined.");

            // This comparator and the Reverse below together give one order. Conductive layers
            // come first by ascending LayerNumber, then non-conductive layers by descending
            // LayerType with names ascending within a type, then any other layers by descending
            // name.
            layers.Sort((layer1, layer2) =>
            {
                PCBConductiveLayer conductive1 = layer1 as PCBConductiveLayer;
                PCBConductiveLayer conductive2 = layer2 as PCBConductiveLayer;
                if (conductive1 != null || conductive2 != null)
                {
                    // A conductive layer sorts after any other kind here, which the reverse turns
                    // into first.
                    if (conductive2 == null) return 1;
                    if (conductive1 == null) return -1;

                    // The operands are swapped, so before the reverse higher numbers come first.
                    // Example: numbers 0 and 31 sort as 31, 0 and end as 0, 31.
                    return conductive2.LayerNumber.CompareTo(conductive1.LayerNumber);
                }

                PCBNonConductiveLayer nonConductive1 = layer1 as PCBNonConductiveLayer;
                PCBNonConductiveLayer nonConductive2 = layer2 as PCBNonConductiveLayer;
                if (nonConductive1 != null || nonConductive2 != null)
                {
                    if (nonConductive2 == null) return 1;
                    if (nonConductive1 == null) return -1;
                    if (nonConductive1.LayerType == nonConductive2.LayerType)
                        return String.Compare(nonConductive2.Name, nonConductive1.Name, StringComparison.Ordinal);

                    return nonConductive1.LayerType.CompareTo(nonConductive2.LayerType);
                }

                return String.Compare(layer1.Name, layer2.Name, StringComparison.Ordinal);
            });
            // This must stay paired with the comparator; removing it would flip every group order
            // described above.
            layers.Reverse();
        }
        //--------------------------------------------------------------------------------------------
        public static void ConvertLayerMappingDataSourceToOptions(LayerMappingDataSource dataSource, Dictionary<string, V7_Layer> mappingOptions)
        {
            foreach (LayerMappingRecord record in dataSource)
            {
                string kiCadLayerName = record.KicadLayer.FullName;
                V7_Layer melnotroLayer = new V7_Layer(record.MelnotroLayer);
                // Indexer assignment, so a later record with the same full name overwrites the
                // earlier entry instead of throwing.
                mappingOptions[kiCadLayerName] = melnotroLayer;
            }
        }
        //--------------------------------------------------------------------------------------------
        public static void ConvertOptionsToLayerMappingDataSource(Dictionary<string, V7_Layer> mappingOptions, LayerMappingDataSource dataSource)
        {
            foreach (KeyValuePair<string, V7_Layer> pair in mappingOptions)
            {
                string kiCadLayerName = pair.Key;
                V7_Layer melnotroLayer = pair.Value;
                // Names with no record are ignored, and matching ignores case. The dictionary's
                // own layer object is stored on the record.
                LayerMappingRecord record = dataSource.FindByName(kiCadLayerName);
                if (record != null) record.MelnotroLayer = melnotroLayer;
            }
        }
        //--------------------------------------------------------------------------------------------
        public static string LayerToString(V7_Layer layer)
        {
            return layer.ToString();
        }
        //--------------------------------------------------------------------------------------------
        public static V7_Layer StringToLayer(string name)
        {
            V7_Layer layer = new V7_Layer();
            int index;
            // Each partition's text prefix is tried in turn: mechanical, mid, then internal plane.
            // A name with the prefix and a parsable number builds that layer from the number;
            // otherwise the whole name goes to FromString.
            if (GetStringPrefixAndIndex(name, layer.LayerPartitionToString(TLayerPartition.eMechanicalLayer), out index))
                return V7_Layer.MechanicalLayer((ulong)index);
            if (GetStringPrefixAndIndex(name, layer.LayerPartitionToString(TLayerPartition.eMidLayer), out index))
                return global::PCB.V7_Layer.MidLayer((ulong)index);
            if (GetStringPrefixAndIndex(name, layer.LayerPartitionToString(TLayerPartition.eInternalPlane), out index))
                return global::PCB.V7_Layer.InternalPlaneLayer((ulong)index);
            return new V7_Layer().FromString(name);
        }
        private static bool GetStringPrefixAndIndex(string argStr, string argPrefix, out int argIndex)
        {
            argIndex = -1;
            // The prefix check ignores case, and the out value stays -1 when the prefix is absent.
            // On a failed parse, int.TryParse sets it to 0 and false is returned.
            if (argStr.StartsWith(argPrefix, StringComparison.OrdinalIgnoreCase))
            {
                argStr = argStr.Replace(argPrefix, "");
                return int.TryParse(argStr, out argIndex);
            }
            return false;
        }
        #endregion
    }
    //============================================================================================
}
