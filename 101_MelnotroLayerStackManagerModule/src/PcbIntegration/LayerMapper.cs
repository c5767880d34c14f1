/*
 * Pairs the layers of an edited stackup with the layers of a board and records, for each stackup
 * layer, the board layer id it gets and the one it comes from. Map clears its state, tags both
 * lists with group codes from LayerMapperV7IdGenerator, pins the outer layers of group 1 to top
 * and bottom, lets stackup layers inherit ids from board layers with the same LayerId, then fills
 * each group: an exact id match first, then a free board layer of the group, else a newly
 * allocated id. Results collect in the mapping dictionary keyed by stackup LayerId, and MapResult
 * lists them in stackup input order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Melnotro.LayerStackManager.LayerSchema;
using PCB;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    /// <summary>
    /// Only members marked DataMember are written, so IsCoverlay is left out and V7Layer travels as
    /// its numeric ID through V7LayerId.
    /// </summary>
    [DataContract]
    public class MapInfo
    {
        [DataMember]
        public Guid LayerId { get; set; }

        [DataMember]
        public Side? Side { get; set; }

        [DataMember]
        public string LayerTypeName { get; set; }

        /// <summary>
        /// EmitDefaultValue false omits a false HasPrimitives and an empty LayerTypeId from the
        /// JSON.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool HasPrimitives { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid LayerTypeId { get; set; }

        [IgnoreDataMember]
        public V7_Layer V7Layer { get; set; }

        [IgnoreDataMember]
        public int GroupId { get; set; }

        public bool IsCoverlay { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public uint? V7LayerId
        {
            get => V7Layer?.ID;
            // A null id clears V7Layer; any value builds a fresh V7_Layer holding only that ID.
            set => V7Layer = value.HasValue ? new V7_Layer(new Basic.TV7_Layer(){ID = value.Value}) : null;
        }
    }

    public class MapData
    {
        [DataMember]
        public Guid LsmId { get; set; }
        [DataMember]
        public Guid PcbId { get; set; }

        /// <summary>
        /// OldPcbLayerId is the stackup layer's previous board id when it had one, else the matched
        /// board layer's id; NewPcbLayerId is the board id it is mapped to.
        /// </summary>
        [IgnoreDataMember]
        public V7_Layer OldPcbLayerId { get; set; }
        [IgnoreDataMember]
        public V7_Layer NewPcbLayerId { get; set; }

        [DataMember]
        public uint? OldPcbId
        {
            get => OldPcbLayerId?.ID;
            set => OldPcbLayerId = value.HasValue ? new V7_Layer(new Basic.TV7_Layer() { ID = value.Value }) : null;
        }

        [DataMember]
        public uint? NewPcbId
        {
            get => NewPcbLayerId?.ID;
            set => NewPcbLayerId = value.HasValue ? new V7_Layer(new Basic.TV7_Layer() { ID = value.Value }) : null;
        }
    }

    public class TestCaseData
    {
        public string StackupType { get; set; }
        public MapInfo[] PcbLayers { get; set; }
        public MapInfo[] LsmLayers { get; set; }
        public MapData[] ExpectedResult { get; set; }
    }

    public class LayerMapper
    {
        /// <summary>
        /// Writes GroupId onto every MapInfo as a side effect, using type and side when LayerTypeId
        /// is set and the board layer id otherwise, then groups by it, each group keeping input
        /// order.
        /// </summary>
        private Dictionary<int, IList<MapInfo>> GetGroupedMapDictionary(IEnumerable<MapInfo> mapInfos)
        {
            foreach (var pcbMap in mapInfos)
            {
                if (pcbMap.LayerTypeId != Guid.Empty)
                {
                    pcbMap.GroupId = idGenerator.GetLayerGroupCode(pcbMap.LayerTypeId, pcbMap.Side);
                }
                else
                {
                    pcbMap.GroupId = idGenerator.GetLayerGroupCode(pcbMap.V7Layer);
                }
            }

            return mapInfos.GroupBy(m => m.GroupId).ToDictionary(pcbMap => pcbMap.Key, pcbMap => (IList<MapInfo>)pcbMap.ToList());
        }

        private Dictionary<Guid, MapData> mapping = new Dictionary<Guid, MapData>();
        private LayerMapperV7IdGenerator idGenerator = new LayerMapperV7IdGenerator();
        private static readonly List<MapInfo> EmptyMapInfo = new List<MapInfo>();

        private MapInfo FindMatchedLayerByV7Id(IList<MapInfo> pcbLayers, MapInfo lsmLayer)
        {
            if (lsmLayer.V7Layer == null)
            {
                return null;
            }
            return pcbLayers.FirstOrDefault(layer =>
            {
                // Board layers without an id never match; ids are compared by their Data value.
                return layer.V7Layer?.Data.Equals(lsmLayer.V7Layer.Data) ?? false;
            });
        }

        private MapInfo FindMatchedFreePcbLayer(IList<MapInfo> pcbLayers, IList<MapInfo> lsmLayers, MapInfo lsmLayerMap)
        {
            foreach (var pcbLayer in pcbLayers)
            {
                // Board top and bottom layers are only reached through an exact id match, never as
                // free layers.
                if (!pcbLayer.V7Layer.IsBottomLayer() && !pcbLayer.V7Layer.IsTopLayer())
                {
                    // A top overlay cannot serve a bottom overlay stackup layer, nor the reverse;
                    // for a bikini coverlay the board layer must also be flagged IsCoverlay.
                    if (lsmLayerMap.LayerTypeId == BaseLayerSchemaTypes.OverlayLayerTypeId)
                    {
                        if (lsmLayerMap.Side == Side.Bottom && pcbLayer.V7Layer.IsTopOverlay())
                            continue;
                        if (lsmLayerMap.Side == Side.Top && pcbLayer.V7Layer.IsBottomOverlay())
                            continue;
                    }

                    if (lsmLayerMap.LayerTypeId == BaseLayerSchemaTypes.BikiniCoverlayLayerTypeId)
                    {
                        if (pcbLayer.IsCoverlay == false)
                            continue;
                        if (lsmLayerMap.Side == Side.Bottom && pcbLayer.V7Layer.IsTopSolder())
                            continue;
                        if (lsmLayerMap.Side == Side.Top && pcbLayer.V7Layer.IsBottomSolder())
                            continue;
                    }

                    // Free means no finished mapping targets this id and no stackup layer of the
                    // group claims it, so an id that a later layer matches exactly is not taken
                    // early.
                    if (mapping.All(map => map.Value.NewPcbId != pcbLayer.V7LayerId) && lsmLayers.All(l => l.V7LayerId != pcbLayer.V7LayerId))
                        return pcbLayer;
                }
            }

            return null;
        }
        public IEnumerable<MapData> MapResult { get; private set; }

        private void MapLsmLayerToPcbLayer(IList<MapInfo> pcbLayers, IList<MapInfo> lsmLayers, MapInfo lsmLayerMap)
        {
            // Skips a LayerId already mapped, which would otherwise make Dictionary.Add throw.
            if (mapping.ContainsKey(lsmLayerMap.LayerId))
            {
                return;
            }

            var bestMatchedPcbLayer = FindMatchedLayerByV7Id(pcbLayers, lsmLayerMap)
                           ?? FindMatchedFreePcbLayer(pcbLayers, lsmLayers, lsmLayerMap);

            if (bestMatchedPcbLayer != null)
            {
                MapExistingPcbLayer(lsmLayerMap, bestMatchedPcbLayer, lsmLayerMap.V7Layer);
            }
            else
            {
                MapNewPcbLayer(pcbLayers, lsmLayerMap);
            }
        }

        private void MapExistingPcbLayer(MapInfo lsmLayerMap, MapInfo bestMatchedPcbLayer, V7_Layer old)
        {
            if (lsmLayerMap.V7Layer != null)
            {
                mapping.Add(lsmLayerMap.LayerId, new MapData
                {
                    NewPcbLayerId = bestMatchedPcbLayer.V7Layer,
                    OldPcbLayerId = lsmLayerMap.V7Layer,
                    LsmId = lsmLayerMap.LayerId,
                    PcbId = bestMatchedPcbLayer.LayerId

                });
            }
            else
            {
                // With no previous id, old and new are the same board layer.
                mapping.Add(lsmLayerMap.LayerId, new MapData
                {
                    NewPcbLayerId = bestMatchedPcbLayer.V7Layer,
                    OldPcbLayerId = bestMatchedPcbLayer.V7Layer,
                    LsmId = lsmLayerMap.LayerId,
                    PcbId = bestMatchedPcbLayer.LayerId
                });
            }
        }

        private void MapNewPcbLayer(IList<MapInfo> pcbLayers, MapInfo lsmLayerMap)
        {
            // Every target already assigned plus every board layer left in this group is passed to
            // the generator as taken.
            var allocatedLayers = mapping.Values.Select(c => c.NewPcbLayerId.Data).Union(pcbLayers.Select(c => c.V7Layer.Data));
            var pcbTargetLayer = idGenerator.GetFirstAvailableLayerFromMapping(lsmLayerMap.LayerTypeId, lsmLayerMap.Side, allocatedLayers);
            // The new layer has no board counterpart, so PcbId stays Guid.Empty and OldPcbLayerId
            // null.
            mapping.Add(lsmLayerMap.LayerId, new MapData
            {
                LsmId = lsmLayerMap.LayerId,
                NewPcbLayerId = new V7_Layer(pcbTargetLayer)
            });
        }

        private void FillMappingInSameGroup(IList<MapInfo> pcbLayers, IList<MapInfo> lsmLayers, StackupType stackupType)
        {
            // With more board layers than stackup layers the least wanted board layers are dropped
            // until the counts match; this edits the list held in the group dictionary.
            if (lsmLayers.Count < pcbLayers.Count)
            {
                ExcludePcbLayersFromMapping(pcbLayers, lsmLayers);
            }

            foreach (var lsmLayer in lsmLayers)
            {
                MapLsmLayerToPcbLayer(pcbLayers, lsmLayers, lsmLayer);
            }
        }

        private void ExcludePcbLayersFromMapping(IList<MapInfo> pcbLayers, IList<MapInfo> lsmLayers)
        {
            // Highest score first, and OrderByDescending is stable, so among equal scores the
            // later board layers are removed. Example: scores int.MaxValue, 10 and 0 with two
            // stackup layers remove the 0 one.
            var excludedPcbLayers = pcbLayers
                .OrderByDescending(c => GetLayerExcludeOrder(lsmLayers, c))
                .Skip(lsmLayers.Count)
                .ToList();

            foreach (var excludedPcbLayer in excludedPcbLayers)
            {
                pcbLayers.Remove(excludedPcbLayer);
            }
        }

        private int GetLayerExcludeOrder(IList<MapInfo> lsmLayers, MapInfo pcbLayer)
        {
            // Primitives add 10 and a shared LayerId adds 100, so 110 beats either alone; an id
            // held by any stackup layer overrides both with int.MaxValue.
            var order = 0;
            if (pcbLayer.HasPrimitives)
            {
                order += 10;
            }
            if (lsmLayers.Any(c => c.LayerId == pcbLayer.LayerId))
            {
                order += 100;
            }
            if (lsmLayers.Any(c => c.V7Layer != null && c.V7Layer.Data.Equals(pcbLayer.V7Layer.Data)))
            {
                order = int.MaxValue;
            }

            return order;
        }

        public void Map(IEnumerable<MapInfo> pcbLayers, IEnumerable<MapInfo> lsmLayers, StackupType stackupType)
        {
            // The mapping and the id generator hold per-call state and are cleared before
            // regrouping.
            mapping.Clear();
            idGenerator.Reset();

            // Materialized once, since GetGroupedMapDictionary sets GroupId on these same objects
            // and later steps read it.
            var mapInfos = pcbLayers as MapInfo[] ?? pcbLayers.ToArray();
            var lsmLayerArray = lsmLayers as MapInfo[] ?? lsmLayers.ToArray();
            
            var pcbLayerGroups = GetGroupedMapDictionary(mapInfos);
            var lsmLayerGroups = GetGroupedMapDictionary(lsmLayerArray);
            
            var surfaceLayers = lsmLayerArray.Where(map => map.GroupId == 1).ToArray();

            // A regular stack needs two layers in group 1, so a single one is left unpinned.
            if (surfaceLayers.Length >= 2 && stackupType == StackupType.Regular)
            {
                surfaceLayers.First().V7Layer = V7_Layer.TopLayer();
                surfaceLayers.Last().V7Layer = V7_Layer.BottomLayer();
            }

            // Flex needs only one: with a single layer First and Last are the same object, so
            // BottomLayer is written and then overwritten by TopLayer.
            if (surfaceLayers.Length >= 1 && stackupType == StackupType.Flex)
            {
                surfaceLayers.Last().V7Layer = V7_Layer.BottomLayer();
                surfaceLayers.First().V7Layer = V7_Layer.TopLayer();
            }

            foreach (var pcbMap in mapInfos)
            {
                var lsmLayer = lsmLayerArray.FirstOrDefault(x => x.LayerId == pcbMap.LayerId);
                // A stackup layer inherits the id of the board layer sharing its LayerId only when
                // it has none yet and no stackup layer already holds that ID; two null ids count
                // as equal here.
                if (lsmLayer != null && lsmLayer.V7Layer == null && lsmLayerArray.All(p=>p.V7Layer?.ID != pcbMap.V7Layer?.ID))
                {
                    lsmLayer.V7Layer = pcbMap.V7Layer;
                }
            }

            foreach (var lsmGroupId in lsmLayerGroups.Keys)
            {
                if (pcbLayerGroups.ContainsKey(lsmGroupId))
                {
                    FillMappingInSameGroup(pcbLayerGroups[lsmGroupId], lsmLayerGroups[lsmGroupId], stackupType);
                }
                else
                {
                    // A stackup group with no board layers gets a new id for every layer; the
                    // shared empty list is never trimmed, as the stackup count cannot be below
                    // zero.
                    FillMappingInSameGroup(EmptyMapInfo, lsmLayerGroups[lsmGroupId], stackupType);
                }
            }

            if (stackupType == StackupType.Flex)
            {
                // For flex stacks, board layers carrying primitives report their own id as the old
                // id.
                KeepPrimitivesOnOriginalLayers(mapInfos, mapping);
            }

            // Every stackup layer has an entry by now, since each group pass adds one per unmapped
            // LayerId.
            MapResult = lsmLayerArray.Select(layer => mapping[layer.LayerId]).ToArray();
        }

        void KeepPrimitivesOnOriginalLayers(IEnumerable<MapInfo> pcbLayers, Dictionary<Guid, MapData> mapDatas)
        {
            foreach (var pcbLayer in pcbLayers.Where(layer => layer.HasPrimitives))
            {
                if (mapDatas.ContainsKey(pcbLayer.LayerId))
                {
                    mapDatas[pcbLayer.LayerId].OldPcbLayerId = pcbLayer.V7Layer;
                }
            }
        }

        private string GetV7_LayerName(V7_Layer v7_Layer)
        {
            // Null gives "-" and all dielectrics share one label.
            if (v7_Layer == null)
            {
                return "-";
            }

            if (v7_Layer.IsDielectricLayer())
            {
                return "Dielectric";
            }

            return v7_Layer.ToString();
        }

        /// <summary>
        /// Compiled in only when DEBUG_STACKUP is defined; dumps the inputs and MapResult as JSON
        /// to a file named by the current tick count, and any failure, including a null MapResult
        /// before Map ran, is swallowed.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG_STACKUP")]
        private void WriteTestCaseData(MapInfo[] inputPcbLayers, MapInfo[] inputLsmLayers, StackupType stackupType)
        {
            try
            {
                var pcbLayerFileName = $"testcase_{DateTime.Now.Ticks}.json";
                var debugDumpDir = Path.Combine(@"C:\Temp\LsmDebugDump\", "LayerMapper");
                if (!Directory.Exists(debugDumpDir))
                {
                    Directory.CreateDirectory(debugDumpDir);
                }
                using (var fileStream = new FileStream(Path.Combine(debugDumpDir, pcbLayerFileName), FileMode.Create))
                {
                    var serializer = new DataContractJsonSerializer(typeof(TestCaseData));
                    var data = new TestCaseData
                    {
                        StackupType = stackupType.ToString(),
                        LsmLayers = inputLsmLayers,
                        PcbLayers = inputPcbLayers,
                        ExpectedResult = MapResult.ToArray()
                    };
                    serializer.WriteObject( fileStream, data);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Both DebugInfo overloads are likewise compiled in only under DEBUG_STACKUP.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG_STACKUP")]
        private void DebugInfo(IEnumerable<MapInfo> infos, string description)
        {
            foreach (var info in infos)
            {
            }
        }

        [System.Diagnostics.Conditional("DEBUG_STACKUP")]
        private void DebugInfo(IEnumerable<MapData> mapDatas, string description)
        {
            foreach (var map in mapDatas)
            {
            }
        }
    }
}
