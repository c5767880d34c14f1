/*
 * Builds lookup tables between sections of a simulation result and the pads, vias and
 * transmission-line items of a board net. For a differential pair, both halves are included. The
 * constructor does all the work in a fixed order. Pin sections are matched to pads by board
 * position first. Via sections are then matched to vias, or to pads when only a pad sits at that
 * spot. The pin and via maps are next inverted. Finally, each pin-to-via connection from the
 * node-graph processor is resolved through those maps, and its sections are mapped onto the line
 * items that the repository finds between the two board objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PCB;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.Engine.Keysight.SectionKeys;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing.Mapping
{
    /// <summary>
    /// Each instance is filled once by its constructor and is read afterwards through read-only
    /// views; nothing outside the class mutates the maps.
    /// </summary>
    internal class SimulationResultMapping
    {
        /// <summary>
        /// Pin and via maps are one-to-one and come in both directions, while line maps are
        /// many-to-many, so each key holds a list of NetLineItemMapping entries.
        /// </summary>
        public IReadOnlyDictionary<Contracts.DataModel.Interfaces.Results.SectionKeys.IResultSectionKey, INetItemDataModel> PinSectionMap => pinSectionMap;
        public IReadOnlyDictionary<IResultSectionKey, INetItemDataModel> ViaSectionMap => viaSectionMap;
        public IReadOnlyDictionary<IResultSectionKey, List<NetLineItemMapping>> LineSectionMap => lineSectionMap;
        public IReadOnlyDictionary<INetItemDataModel, IResultSectionKey> NetItemPadMap => netItemPadMap;
        public IReadOnlyDictionary<INetItemDataModel, IResultSectionKey> NetItemViaMap => netItemViaMap;
        public IReadOnlyDictionary<INetLineItemDataModel, List<NetLineItemMapping>> NetItemLineMap => netItemLineMap;

        /// <summary>
        /// The reverse dictionaries below are built from these two, so a net item reached by two
        /// different sections would make the reverse Add throw.
        /// </summary>
        private readonly Dictionary<IResultSectionKey, INetItemDataModel> pinSectionMap = [];
        private readonly Dictionary<IResultSectionKey, INetItemDataModel> viaSectionMap = [];
        private readonly Dictionary<IResultSectionKey, List<NetLineItemMapping>> lineSectionMap = [];
        private readonly Dictionary<INetItemDataModel, IResultSectionKey> netItemPadMap = [];
        private readonly Dictionary<INetItemDataModel, IResultSectionKey> netItemViaMap = [];
        private readonly Dictionary<INetLineItemDataModel, List<NetLineItemMapping>> netItemLineMap = [];

        /// <summary>
        /// The order of the regions matters. The via pass can add artificial pin sections to
        /// pinSectionMap, and the line pass resolves its endpoints through pinSectionMap and
        /// viaSectionMap, so both must be complete before it runs.
        /// </summary>
        public SimulationResultMapping(
            SIAnalyzer.DataModel.Objects.NetDataModel net,
            SIAnalyzer.Repositories.SIARepository repository,
            SIAnalyzer.Contracts.DataModel.Interfaces.Results.ISimulationResult simulationResult,
            SimulationResultsNodeGraphProcessor2 simulationResultsNodeGraphProcessor2)
        {
            #region Maps clinets' sections to pads on the board
            // Translates the layer names used by the result sections into board layers; the pin
            // pass tolerates a missing name, but the via pass indexes this map directly and throws
            // if a name is absent.
            var odbLayerNameMap = SIAnalyzer.Helpers.PcbHelper.GetOdbLayerNameMap(repository.Board);

            // A differential pair carries its second half in PinSections2, so both lists are
            // searched against the pair's pads.
            IEnumerable<Contracts.DataModel.Interfaces.Results.IPinSection> pinSections = !net.IsDifferentialPair
                ? simulationResult.PinSections
                : simulationResult.PinSections.Concat(simulationResult.PinSections2);
            foreach (var pinSection in pinSections)
            {
                // Section points are in meters relative to the board origin, so they are converted
                // to internal units and then shifted by BoardXOrigin/BoardYOrigin to get absolute
                // board coordinates.
                int sectionX = Contracts.Helpers.MathHelper.FromMetersToInternalCoords(pinSection.Point.X);
                int sectionY = Contracts.Helpers.MathHelper.FromMetersToInternalCoords(pinSection.Point.Y);

                int pinBoardX = sectionX + repository.BoardXOrigin;
                int pinBoardY = sectionY + repository.BoardYOrigin;

                // If the layer name is unknown, sectionLayer stays null and the pad search below
                // then accepts pads on any layer.
                odbLayerNameMap.TryGetValue(pinSection.LayerName, out var sectionLayer);

                if (GetNetPadItemByPoint(net, pinBoardX, pinBoardY, repository, sectionLayer, pinSection.Name) is { } netPadItemDataModel)
                {
                    // Add throws if two pin sections yield equal keys.
                    pinSectionMap.Add(
                        new ResultSectionKeyBase(pinSection, simulationResult),
                        netPadItemDataModel);
                }
                else
                {
                    // An unmatched pin section is only reported to the workspace; it gets no map
                    // entry, so later lookups through it return null.
                    DXP.Utils.AddWorkspaceMessage("Pad \"" + pinSection.Name + "\" not found in simulation results", "SI Analyzer by Keysight");
                }
            }
            #endregion

            #region Maps clinets' sections to TH pad-vias on the board
            IEnumerable<Contracts.DataModel.Interfaces.Results.IViaSection> viaSections = !net.IsDifferentialPair
                ? simulationResult.ViaSections
                : simulationResult.ViaSections.Concat(simulationResult.ViaSections2);
            // Via sections that the node-graph processor already registered as through-hole
            // pad-vias are skipped here; they are resolved later through their pin in
            // GetNetItemDataModelFromSection.
            var unmappedThPadVias = viaSections.Where(v => !simulationResultsNodeGraphProcessor2.ThPadVias.ContainsKey(v));
            foreach (var via in unmappedThPadVias)
            {
                // Position and bottom layer come from the first sub-section and the top layer from
                // the last, so the whole via span is compared; First() throws on a via with no
                // sub-sections.
                var vs0 = via.ViaSubSections.First();
                var subSectionModel = vs0.ViaSubSectionModel;
                // Converts meters to board units inline, truncating toward zero; for example
                // 0.0254 m gives 0.0254 × 1000 × 10000 / 0.0254 = 10,000,000.
                int x = (int)(subSectionModel.Point.X * 1000d * 10000d / 0.0254);
                int y = (int)(subSectionModel.Point.Y * 1000d * 10000d / 0.0254);
                int boardX = x + repository.BoardXOrigin;
                int boardY = y + repository.BoardYOrigin;

                var bottomLayer = odbLayerNameMap[subSectionModel.SubSectionBottomLayer];
                var topLayer = odbLayerNameMap[via.ViaSubSections.Last().ViaSubSectionModel.SubSectionTopLayer];

                // Both a via and a pad are looked up at the same point; the pad search passes no
                // layer or name, so any net pad at that point qualifies.
                var netViaItemDataModel = GetNetViaItemByPoint(net, boardX, boardY, bottomLayer, topLayer, repository);
                var netPadItemDataModel = GetNetPadItemByPoint(net, boardX, boardY, repository, null, null);

                // A via match takes precedence over a pad match; when neither is found, the
                // section is dropped silently.
                if (netViaItemDataModel is null && netPadItemDataModel is not null)
                {
                    // If no via with matching coords found but there is extracted pad - add a TH pin section to the model representing the pad
                    var pinSection = simulationResultsNodeGraphProcessor2.SetArtificialThPin(via, netPadItemDataModel, subSectionModel.Point);
                    // The key is built from the synthetic pin section returned by the processor,
                    // not from the via section, so the pad is reachable through pinSectionMap like
                    // a real pin.
                    pinSectionMap.Add(
                        new ResultSectionKeyBase(pinSection, simulationResult),
                        netPadItemDataModel);
                }
                else if (netViaItemDataModel is not null)
                {
                    viaSectionMap.Add(new ResultSectionKeyBase(via, simulationResult), netViaItemDataModel);
                }
            }
            #endregion

            #region Populates maps in net item -> result pin/via and back direction
            // Inverts the two maps so callers can go from a board item to its result section.
            foreach (var pair in pinSectionMap)
            {
                netItemPadMap.Add(pair.Value, pair.Key);
            }
            foreach (var pair in viaSectionMap)
            {
                netItemViaMap.Add(pair.Value, pair.Key);
            }
            #endregion

            #region Maps transmission ines between pads/vias to board objects
            // The board scan and line mapping run only when the net model has transmission-line
            // items.
            if (net.ItemsTransmissionLine != null && net.ItemsTransmissionLine.Any())
            {
                #region Maps net pads/vias to board objects
                var netPcbNet = repository.GetNet(net.Id);
                // Indexes the net's board pads by PadId so that the pad models reached from the
                // result sections can be turned back into board primitives; the first pad seen for
                // a given id is kept.
                var netPads = new Dictionary<Objects.NetItemIds.PadId, RT_PCB.IPCB_Pad>();
                foreach (var pad in PDNAnalyzer.Contracts.Helpers.PcbHelper.GetGroupObjects(netPcbNet, null, new[] { RT_PCB.TObjectId.ePadObject }).Cast<RT_PCB.IPCB_Pad>())
                {
                    var key = new Objects.NetItemIds.PadId(pad);
                    if (!netPads.ContainsKey(key))
                    {
                        netPads.Add(key, pad);
                    }
                }

                var netVias = new Dictionary<Objects.NetItemIds.ViaId, RT_PCB.IPCB_Via>();
                foreach (var via in PDNAnalyzer.Contracts.Helpers.PcbHelper.GetGroupObjects(netPcbNet, null, new[] { RT_PCB.TObjectId.eViaObject }).Cast<RT_PCB.IPCB_Via>())
                {
                    var key = new Objects.NetItemIds.ViaId(via);
                    if (!netVias.ContainsKey(key))
                    {
                        netVias.Add(key, via);
                    }
                }

                // The partner net's pads and vias go into the same dictionaries, because
                // connection endpoints may belong to either half of the pair.
                if (net.IsDifferentialPair)
                {
                    var diffPairNetPcbNet = repository.GetNet(net.DiffPairNet.Id);

                    foreach (var pad in PDNAnalyzer.Contracts.Helpers.PcbHelper.GetGroupObjects(diffPairNetPcbNet, null, new[] { RT_PCB.TObjectId.ePadObject }).Cast<RT_PCB.IPCB_Pad>())
                    {
                        var key = new Objects.NetItemIds.PadId(pad);
                        if (!netPads.ContainsKey(key))
                        {
                            netPads.Add(key, pad);
                        }
                    }

                    foreach (var via in PDNAnalyzer.Contracts.Helpers.PcbHelper.GetGroupObjects(diffPairNetPcbNet, null, new[] { RT_PCB.TObjectId.eViaObject }).Cast<RT_PCB.IPCB_Via>())
                    {
                        var key = new Objects.NetItemIds.ViaId(via);
                        if (!netVias.ContainsKey(key))
                        {
                            netVias.Add(key, via);
                        }
                    }
                }
                #endregion

                // A single connectivity graph is reused for every transmission-line query below.
                var connGraph = ((RT_PCB.IPCB_BoardEx3)repository.Board).GetCurrentConnectivityGraph();

                var mappedItems = new HashSet<INetItemDataModel>();
                // Each connection is an ordered run of result sections; only its first and last
                // sections are resolved to board items, and a connection is skipped when either
                // end cannot be resolved.
                foreach (var resultConnection in simulationResultsNodeGraphProcessor2.GetSectionsBetweenPinsAndVias())
                {
                    var firstResultSection = resultConnection.First();
                    var netItem1 = GetNetItemDataModelFromSection(firstResultSection, simulationResultsNodeGraphProcessor2, simulationResult);
                    if (netItem1 is not null)
                    {
                        // A resolved item is either a pad or a via model. The indexers throw if
                        // the board scan above did not collect that item, and the cast throws for
                        // any other model type.
                        var boardPrimitive1 = netItem1 is Objects.NetPadItemDataModel netPadItemDataModel1
                            ? (RT_PCB.IPCB_Primitive)netPads[netPadItemDataModel1.PadId]
                            : netVias[((Objects.NetViaItemDataModel)netItem1).ViaId];
                        var lastResultSection = resultConnection.Last();
                        var netItem2 = GetNetItemDataModelFromSection(lastResultSection, simulationResultsNodeGraphProcessor2, simulationResult);
                        if (netItem2 is not null)
                        {
                            var boardPrimitive2 = netItem2 is Objects.NetPadItemDataModel netPadItemDataModel2
                                ? (RT_PCB.IPCB_Primitive)netPads[netPadItemDataModel2.PadId]
                                : netVias[((Objects.NetViaItemDataModel)netItem2).ViaId];

                            // The line search runs on the net that owns the first endpoint: the
                            // main net, or else the differential partner.
                            var transmissionLineItems = netItem1.NetId == net.Id
                                ? repository.GetTransmissionLineBetween(connGraph, boardPrimitive1, boardPrimitive2, net).ToList()
                                : repository.GetTransmissionLineBetween(connGraph, boardPrimitive1, boardPrimitive2, (Objects.NetDataModel)net.DiffPairNet).ToList();

                            if (transmissionLineItems.Any())
                            {
                                var firstLineItem = transmissionLineItems.First();
                                var lastLineItem = transmissionLineItems.Last();

                                // The mapper pairs the connection's sections with the found line
                                // items, yielding a list of line mappings per section key.
                                var sectionMapper = new Mapping.LinearElementsMapper(resultConnection, transmissionLineItems, repository.BoardXOrigin, repository.BoardYOrigin, simulationResult);

                                // The endpoint line items count as mapped even when the mapper
                                // assigns no section to them.
                                mappedItems.Add(firstLineItem);
                                mappedItems.Add(lastLineItem);

                                foreach (var section in sectionMapper.Mapping)
                                {
                                    var mappingKey = section.Key;
                                    // The returned list is the one stored in lineSectionMap, so
                                    // adding to it updates the map directly.
                                    var existingMappings = GetResultSectionMappings(mappingKey);
                                    foreach (var lineMapping in section.Value)
                                    {
                                        mappedItems.Add(lineMapping.LineItem);

                                        // A line item already listed for this section is not added
                                        // again, since several connections can cover the same
                                        // section.
                                        var itemAlreadyMapped = existingMappings.FindIndex(m => m.LineItem == lineMapping.LineItem) >= 0;
                                        if (!itemAlreadyMapped)
                                        {
                                            existingMappings.Add(lineMapping);
                                        }
                                    }

                                    // Fills the reverse direction, creating each line item's list
                                    // on first use and skipping entries whose ResultSectionKey is
                                    // already present.
                                    foreach (var lineMapping in section.Value)
                                    {
                                        var key = lineMapping.LineItem;
                                        if (!netItemLineMap.TryGetValue(key, out var existingItemMappings))
                                        {
                                            existingItemMappings = [];
                                            netItemLineMap.Add(key, existingItemMappings);
                                        }

                                        var itemMappingAlreadyExists = existingItemMappings.FindIndex(m => m.ResultSectionKey.Equals(lineMapping.ResultSectionKey)) >= 0;
                                        if (!itemMappingAlreadyExists)
                                        {
                                            existingItemMappings.Add(lineMapping);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (net.ItemsTransmissionLine == null || !net.GetNotMappedTransmissionLineItems(mappedItems).Any())
                {
                    if (net.IsDifferentialPair && net.DiffPairNet.ItemsTransmissionLine != null)
                    {
                        _ = ((Objects.NetDataModel)net.DiffPairNet).GetNotMappedTransmissionLineItems(mappedItems).Any();
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Returns the net pad (main net or differential partner) nearest to the point by Manhattan
        /// distance, or null if none qualifies. Candidates are every pad at the point on any layer,
        /// optionally restricted to the given layer. When pinName is set and more than one pad is
        /// hit, a pad with a component must also match the name; pads without a component are not
        /// filtered by name.
        /// </summary>
        private Contracts.DataModel.Interfaces.Objects.INetPadItemDataModel GetNetPadItemByPoint(
            SIAnalyzer.DataModel.Objects.NetDataModel net,
            int x,
            int y,
            SIAnalyzer.Repositories.SIARepository repository,
            PCB.V7_Layer v7Layer,
            string pinName)
        {
            var primitivesAtPoint = PDNAnalyzer.Contracts.Helpers.PcbHelper.GetPrimitivesAtPoint(repository.Board, x, y, (PCB.V7_LayerBase)null,
                new[] { RT_PCB.TObjectId.ePadObject }).Cast<RT_PCB.IPCB_Pad>().ToList();

            Contracts.DataModel.Interfaces.Objects.INetPadItemDataModel closestNetPadItemDataModel = null;

            var shortestDistance = int.MaxValue;

            // Name filtering applies only when the point hits more than one pad, so a single pad
            // is accepted even if its name differs.
            bool multipleMarkers = primitivesAtPoint.Count > 1 && !string.IsNullOrEmpty(pinName);
            foreach (var primitiveAtPoint in primitivesAtPoint)
            {
                if (v7Layer == null || PDNAnalyzer.Contracts.Helpers.PcbHelper.DefinedOnLayer(primitiveAtPoint, v7Layer))
                {
                    if(multipleMarkers)
                    {
                        var component = primitiveAtPoint.GetState_Component();
                        if (component is not null)
                        {
                            // Builds the designator as component name, a dot and pad name,
                            // compared case-insensitively; for example component "U1" and pad "5"
                            // give "U1.5".
                            string refDes = component.GetState_Name().GetState_Text() + "." + primitiveAtPoint.GetState_Name();
                            if (!string.Equals(refDes, pinName, StringComparison.OrdinalIgnoreCase))
                                continue;
                        }
                    }

                    if (net.PadsDictionary.TryGetValue(new Objects.NetItemIds.PadId(primitiveAtPoint), out var netPadItemDataModel)
                        || (net.IsDifferentialPair && ((Objects.NetDataModel)net.DiffPairNet).PadsDictionary.TryGetValue(new Objects.NetItemIds.PadId(primitiveAtPoint), out netPadItemDataModel)))
                    {
                        // Manhattan distance to the pad model's centre; for a query at (100, 200)
                        // and a pad at (103, 196), the result is 3 + 4 = 7. With equal distances,
                        // the first pad found is kept because the comparison is strict.
                        var distToPrimitive = Math.Abs(x - netPadItemDataModel.X) + Math.Abs(y - netPadItemDataModel.Y);
                        if (distToPrimitive < shortestDistance)
                        {
                            shortestDistance = distToPrimitive;
                            closestNetPadItemDataModel = netPadItemDataModel;
                        }
                    }
                }
            }
            return closestNetPadItemDataModel;
        }

        /// <summary>
        /// Returns the net via (main net or differential partner) nearest to the point, preferring
        /// vias whose layer span matches the requested layers exactly. Returns null when no via at
        /// the point belongs to either net.
        /// </summary>
        private Contracts.DataModel.Interfaces.Objects.INetViaItemDataModel GetNetViaItemByPoint(
            SIAnalyzer.DataModel.Objects.NetDataModel net,
            int x, int y,
            PCB.V7_Layer bottomLayer,
            PCB.V7_Layer topLayer,
            SIAnalyzer.Repositories.SIARepository repository)
        {
            var primitivesAtPoint = PDNAnalyzer.Contracts.Helpers.PcbHelper.GetPrimitivesAtPoint(repository.Board, x, y, (PCB.V7_LayerBase)null,
                new[] { RT_PCB.TObjectId.eViaObject }).Cast<RT_PCB.IPCB_Via>().ToList();

            // An exact span match is accepted in either orientation, so a swapped low/high pair
            // still matches.
            var primitivesMatchingBothLayers = primitivesAtPoint.Where(v =>
            {
                uint vLowLayerId = v.GetState_LowLayer().ID;
                uint vHighLayerId = v.GetState_HighLayer().ID;
                return (vLowLayerId == bottomLayer.ID && vHighLayerId == topLayer.ID)
                    || (vLowLayerId == topLayer.ID && vHighLayerId == bottomLayer.ID);
            }).ToList();
            if (!primitivesMatchingBothLayers.Any())
            {
                // If no via spans exactly those layers, any via sharing at least one end layer
                // with the request is accepted.
                primitivesMatchingBothLayers = primitivesAtPoint.Where(v =>
                {
                    uint vLowLayerId = v.GetState_LowLayer().ID;
                    uint vHighLayerId = v.GetState_HighLayer().ID;
                    return vLowLayerId == bottomLayer.ID || vHighLayerId == topLayer.ID || vLowLayerId == topLayer.ID || vHighLayerId == bottomLayer.ID;
                }).ToList();
            }

            Contracts.DataModel.Interfaces.Objects.INetViaItemDataModel closestNetViaItemDataModel = null;

            var shortestDistance = int.MaxValue;
            foreach (var primitiveAtPoint in primitivesMatchingBothLayers)
            {
                if (net.ViasDictionary.TryGetValue(new Objects.NetItemIds.ViaId(primitiveAtPoint), out var netViaItemDataModel)
                    || (net.IsDifferentialPair && ((Objects.NetDataModel)net.DiffPairNet).ViasDictionary.TryGetValue(new Objects.NetItemIds.ViaId(primitiveAtPoint), out netViaItemDataModel)))
                {
                    var distToPrimitive = Math.Abs(x - netViaItemDataModel.X) + Math.Abs(y - netViaItemDataModel.Y);
                    if (distToPrimitive < shortestDistance)
                    {
                        shortestDistance = distToPrimitive;
                        closestNetViaItemDataModel = netViaItemDataModel;
                    }
                }
            }
            return closestNetViaItemDataModel;
        }

        /// <summary>
        /// Resolves a result section to its net item using the maps filled earlier. A pin section
        /// goes through pinSectionMap. A via section that the processor marks as a through-hole
        /// pad-via goes through its pin's key; any other via section goes through viaSectionMap.
        /// The result is null when no map entry exists.
        /// </summary>
        private Contracts.DataModel.Interfaces.Objects.INetItemDataModel GetNetItemDataModelFromSection(IResultSectionKey section, SimulationResultsNodeGraphProcessor2 simulationResultsNodeGraphProcessor2, Contracts.DataModel.Interfaces.Results.ISimulationResult simResult)
        {
            if (section.IsPin())
            {
                if (pinSectionMap.TryGetValue(section, out var netPadItemDataModel))
                {
                    return netPadItemDataModel;
                }
            }
            else if (section.IsVia())
            {
                // This may be TH pad-via
                if (simulationResultsNodeGraphProcessor2.ThPadVias.TryGetValue(simResult.GetViaSectionByKey(section), out var thPadPin))
                {
                    // For a registered through-hole pad-via, an unmapped pin yields null;
                    // viaSectionMap is not consulted in that case.
                    if (pinSectionMap.TryGetValue(new ResultSectionKeyBase(thPadPin, simResult), out var netPadItemDataModel))
                    {
                        return netPadItemDataModel;
                    }
                }
                else if (viaSectionMap.TryGetValue(section, out var netViaItemDataModel))
                {
                    return netViaItemDataModel;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the live list stored in lineSectionMap for the section, creating and storing an
        /// empty list the first time a section is seen.
        /// </summary>
        private List<NetLineItemMapping> GetResultSectionMappings(IResultSectionKey resultSection)
        {
            if (!lineSectionMap.TryGetValue(resultSection, out List<NetLineItemMapping> existingMappings))
            {
                existingMappings = [];
                lineSectionMap.Add(resultSection, existingMappings);
            }
            return existingMappings;
        }
    }
}
