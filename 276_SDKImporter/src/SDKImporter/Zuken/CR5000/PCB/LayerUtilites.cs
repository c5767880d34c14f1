/*
 * Static helpers that list and order the layers of an imported document, and that convert layer
 * mappings to and from a name-keyed dictionary and layer text. Both layer lists pass through
 * SortLayers, which produces one fixed order: conductive layers, then non-conductive, system and
 * footprint layers, then any others. The conversion pair copies targets from a
 * LayerMappingDataSource into a dictionary keyed by full layer name and applies such a dictionary
 * back onto a source.
 */
using SDKImporter.Common;
using System;
using System.Collections.Generic;
using System.Linq;

using CRLib.PCB;

namespace SDKImporter.Zuken.CR5000.PCB
{
    internal class LayerUtilites
    {
        /// <summary>
        /// The document fills a hash set, so layers equal under PCBLayer's equality appear once.
        /// The list is then sorted the same way as GetAllLayersFromDocument.
        /// </summary>
        public static List<PCBLayer> GetUsedLayersFromDocument(PCBDocument document)
        {
            Condition.Check(document != null, "Document is undefined.");

            HashSet<PCBLayer> res = new HashSet<PCBLayer>();
            document.GetUsedLayers(res);

            List<PCBLayer> result = res.ToList();
            SortLayers(result);

            return result;
        }

        /// <summary>
        /// Boards yield only their board layers and footprint libraries only their footprint
        /// layers; any other document type throws ZukenException.
        /// </summary>
        public static List<PCBLayer> GetAllLayersFromDocument(PCBDocument document)
        {
            Condition.Check(document != null, "Document is undefined.");

            List<PCBLayer> layers = new List<PCBLayer>();

            if (document is PCBBoard)
            {
                layers.AddRange(document.Layers.Values.OfType<PCBBoardLayer>());
            }
            else if (document is PCBFootprintLibrary)
            {
                layers.AddRange(document.Layers.Values.OfType<PCBFootprintLayer>());
            }
            else
            {
                throw new ZukenException(string.Format("Unknown document type: {0}", document.GetType()));
            }

            SortLayers(layers);
            return layers;
        }

        private static void SortLayers(List<PCBLayer> layers)
        {
            Condition.Check(layers != null, "Layers are undefined.");

            // The comparator sorts in the opposite of the wanted order, and the Reverse call below
            // flips it. Type groups are tested in the order conductive, non-conductive, system,
            // footprint. A member of an earlier group compares greater than any layer outside it,
            // so after reversal conductive layers come first and layers of none of these types
            // come last.
            layers.Sort(
                delegate(PCBLayer layer1, PCBLayer layer2)
                {
                    PCBConductiveLayer conductiveLayer1 = layer1 as PCBConductiveLayer;
                    PCBConductiveLayer conductiveLayer2 = layer2 as PCBConductiveLayer;
                    if (conductiveLayer1 != null || conductiveLayer2 != null)
                    {
                        if (conductiveLayer2 == null)
                        {
                            return 1;
                        }
                        if (conductiveLayer1 == null)
                        {
                            return -1;
                        }
                        // Descending here, so conductive layers end up in ascending LayerNumber
                        // order, with 1 first.
                        return conductiveLayer2.LayerNumber.CompareTo(conductiveLayer1.LayerNumber);
                    }

                    PCBNonConductiveLayer nonConductiveLayer1 = layer1 as PCBNonConductiveLayer;
                    PCBNonConductiveLayer nonConductiveLayer2 = layer2 as PCBNonConductiveLayer;
                    if (nonConductiveLayer1 != null || nonConductiveLayer2 != null)
                    {
                        if (nonConductiveLayer2 == null)
                        {
                            return 1;
                        }
                        if (nonConductiveLayer1 == null)
                        {
                            return -1;
                        }
                        // After reversal, names within one type are in ascending ordinal order,
                        // and different types are ordered by descending LayerType value.
                        if (nonConductiveLayer1.LayerType == nonConductiveLayer2.LayerType)
                        {
                            return string.Compare(nonConductiveLayer2.Name, nonConductiveLayer1.Name, StringComparison.Ordinal);
                        }
                        return nonConductiveLayer1.LayerType.CompareTo(nonConductiveLayer2.LayerType);
                    }

                    PCBSystemLayer systemLayer1 = layer1 as PCBSystemLayer;
                    PCBSystemLayer systemLayer2 = layer2 as PCBSystemLayer;
                    if (systemLayer1 != null || systemLayer2 != null)
                    {
                        if (systemLayer2 == null)
                        {
                            return 1;
                        }
                        if (systemLayer1 == null)
                        {
                            return -1;
                        }
                        // Same ordering as for non-conductive layers: ascending name within a
                        // type, descending LayerType across types.
                        if (systemLayer1.LayerType == systemLayer2.LayerType)
                        {
                            return string.Compare(systemLayer2.Name, systemLayer1.Name, StringComparison.Ordinal);
                        }
                        return systemLayer1.LayerType.CompareTo(systemLayer2.LayerType);
                    }

                    PCBFootprintLayer footLayer1 = layer1 as PCBFootprintLayer;
                    PCBFootprintLayer footLayer2 = layer2 as PCBFootprintLayer;
                    if (footLayer1 != null || footLayer2 != null)
                    {
                        if (footLayer2 == null)
                        {
                            return 1;
                        }
                        if (footLayer1 == null)
                        {
                            return -1;
                        }
                        if (footLayer1.LayerType == footLayer2.LayerType)
                        {
                            // Same-type footprint layers are ordered by the number parsed from the
                            // name. After reversal, names without a number come first, then _A,
                            // then numbered names ascending, then _B: for example X, X_A, X_1,
                            // X_2, X_B.
                            int? layerNum1 = GetLayerNumber(footLayer1);
                            int? layerNum2 = GetLayerNumber(footLayer2);
                            if (!layerNum1.HasValue)
                            {
                                return layerNum2.HasValue ? 1 : 0;
                            }
                            if (!layerNum2.HasValue)
                            {
                                return -1;
                            }
                            return layerNum2.Value.CompareTo(layerNum1.Value);
                        }
                        return footLayer1.LayerType.CompareTo(footLayer2.LayerType);
                    }

                    // After reversal, layers of none of the known types are in descending ordinal
                    // name order.
                    return string.Compare(layer1.Name, layer2.Name, StringComparison.Ordinal);
                }
                );

            // Reversing also flips layers that compare equal, and List.Sort does not keep their
            // input order anyway.
            layers.Reverse();
        }

        /// <summary>
        /// Reads the text after the last underscore, or the whole name if there is no underscore.
        /// "A" and "B" map to int.MinValue and int.MaxValue so they sort before and after every
        /// number; an empty or non-numeric part gives null.
        /// </summary>
        private static int? GetLayerNumber(PCBFootprintLayer footLayer)
        {
            string s = footLayer.Name.Split('_').LastOrDefault();
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }
            if (s == "A")
            {
                return int.MinValue;
            }
            if (s == "B")
            {
                return int.MaxValue;
            }
            int i;
            if (!int.TryParse(s, out i))
            {
                return null;
            }
            return i;
        }

        /// <summary>
        /// Every record is written under its FullName, overwriting any existing entry, so the later
        /// record wins when names repeat. Each value is a new V7_Layer built from the record's
        /// target.
        /// </summary>
        public static void ConvertLayerMappingDataSourceToOptions(LayerMappingDataSource dataSource,
            Dictionary<string, global::PCB.V7_Layer> mappingOptions)
        {
            foreach (LayerMappingRecord layerMapping in dataSource)
            {
                string layerName = layerMapping.ZukenLayer.FullName;
                global::PCB.V7_Layer layerValue = new global::PCB.V7_Layer(layerMapping.MelnotroLayer);

                mappingOptions[layerName] = layerValue;
            }
        }

        /// <summary>
        /// Each entry is applied to the first record whose name matches case-insensitively, and
        /// entries with no matching record are ignored. The dictionary's layer object is assigned
        /// as it is, without building a new one, unlike the opposite direction.
        /// </summary>
        public static void ConvertOptionsToLayerMappingDataSource(Dictionary<string, global::PCB.V7_Layer> mappingOptions,
            LayerMappingDataSource dataSource)
        {
            foreach (var kvp in mappingOptions)
            {
                string layerName = kvp.Key;
                global::PCB.V7_Layer layerValue = kvp.Value;

                LayerMappingRecord r = dataSource.FindByName(layerName);

                if (r != null)
                {
                    r.MelnotroLayer = layerValue;
                }
            }
        }

        public static string LayerToString(global::PCB.V7_Layer layer)
        {
            return layer.ToString();
        }

        /// <summary>
        /// Names that start with the mechanical, mid-layer or internal-plane partition text
        /// followed by a number are built from that index, tested in that order. Anything else is
        /// parsed by V7_Layer.FromString.
        /// </summary>
        public static global::PCB.V7_Layer StringToLayer(string name)
        {
            global::PCB.V7_Layer newLayer = new global::PCB.V7_Layer();
            int index;

            if (GetStringPrefixAndIndex(name, newLayer.LayerPartitionToString(RT_PCB.TLayerPartition.eMechanicalLayers), out index))
            {
                return global::PCB.V7_Layer.MechanicalLayer((ulong)index);
            }
            if (GetStringPrefixAndIndex(name, newLayer.LayerPartitionToString(RT_PCB.TLayerPartition.eMidLayer), out index))
            {
                return global::PCB.V7_Layer.MidLayer((ulong)index);
            }
            if (GetStringPrefixAndIndex(name, newLayer.LayerPartitionToString(RT_PCB.TLayerPartition.eInternalPlane), out index))
            {
                return global::PCB.V7_Layer.InternalPlaneLayer((ulong)index);
            }

            return new global::PCB.V7_Layer().FromString(name);
        }

        /// <summary>
        /// On success argIndex holds the number left after the prefix is removed. It returns false
        /// with argIndex -1 when the prefix is absent, and with 0, set by TryParse, when the rest
        /// is not an integer.
        /// </summary>
        private static bool GetStringPrefixAndIndex(string argStr, string argPrefix, out int argIndex)
        {
            argIndex = -1;
            if (!argStr.StartsWith(argPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            argStr = argStr.Replace(argPrefix, "");
            return int.TryParse(argStr, out argIndex);
        }
    }
}
