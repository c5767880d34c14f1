/*
 * Builds data models for the pads, vias, tracks and arcs of board nets and turns them into ordered
 * item sequences. GetAllNetItems fills a net model's items on demand; its pad step marks starting
 * pads from component pin counts. GetXSignalData walks a pin pair's primitives and yields one run
 * per stretch of same-net items, trimmed to pad boundaries. CorrectPadTypesIfNeeded can overrule
 * the pin-count choice and clear cached results when a run disagrees with it.
 * LoadTransmissionLineForNet orders a net's items by tracing connectivity-graph paths from
 * starting pads, then repeats this for a differential-pair partner.
 */
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Json.Interop.Interfaces.Interop;
using SIAnalyzer.DataModel.Interop;
using SIAnalyzer.DataModel.Objects;
using SIAnalyzer.DataModel.Objects.NetItemIds;
using SIAnalyzer.UI.Keysight.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SIAnalyzer.Contracts.Repositories;
using PCB;
using Melnotro.PCB.DataModel.Contracts.Repositories;
using Autofac;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.Helpers;
using SIAnalyzer.Contracts.Utils;

namespace SIAnalyzer.Repositories;

public partial class SIARepository : ISIARepository, IDisposable
{
    /// <summary>
    /// Retrieves all X-Signals associated with the given <see cref="IPCB_PinPair">Pin Pair</see> and
    /// maps each individual X-Signal to a list of <see cref="INetItemDataModel"/> objects.
    /// </summary>
    /// <param name="pinPair">The <see cref="IPCB_PinPair">Pin Pair</see> to search in.</param>
    /// <param name="netByIdLookup">
    /// Contains mappings of net identifiers to <see cref="INetItemDataModel">net item</see> objects.
    /// </param>
    private IEnumerable<(NetDataModel, IReadOnlyList<INetItemDataModel>)> GetXSignalData(IPCB_PinPair pinPair, IReadOnlyDictionary<string, INetDataModel> netByIdLookup)
    {
        // The run being built. A new tuple starts whenever an accepted primitive belongs to a
        // different net model than the previous one, so primitives from nets A, A, B, A yield
        // three tuples: A with two items, B with one, then A with one.
        NetDataModel? currNet = null;
        List<INetItemDataModel>? currItemsOrdered = null;

        var primitiveCount = pinPair.GetState_PrimitivesCount();
        for (var i = 0; i < primitiveCount; i++)
        {
            var prim = IPCB_PinPairHelper.GetPrimitives(pinPair, i);

            var primNet = prim.GetPrimitiveNet();
            var primTypeId = prim.GetState_ObjectID();

            // Other primitive types, primitives without a net and nets missing from the lookup are
            // skipped without closing the current run.
            if (primTypeId is TObjectId.ePadObject or TObjectId.eViaObject or TObjectId.eTrackObject or TObjectId.eArcObject)
            {
                if (primNet != null)
                {
                    var netId = primNet.GetState_Identifier();
                    if (netByIdLookup.TryGetValue(netId, out var netData))
                    {
                        if (netData is NetDataModel primNetDataModel)
                        {
                            // Items are loaded lazily so that the per-type dictionaries indexed
                            // below are populated. Those indexers throw if a primitive has no
                            // matching model.
                            if (primNetDataModel.Items == null || !primNetDataModel.Items.Any())
                                primNetDataModel.LoadItems(GetAllNetItems(primNetDataModel, primNet, DocumentInternal.Layers));

                            // Reference comparison, so a run ends only when the net model instance
                            // changes.
                            if (currNet != primNetDataModel)
                            {
                                if (currNet != null)
                                {
                                    // The finished run is trimmed and its pad roles are checked
                                    // before it is yielded; the order matters because the pad
                                    // check casts the first and last items to pads.
                                    currItemsOrdered = TrimNonPadItemsIfNeeded(currItemsOrdered);
                                    CorrectPadTypesIfNeeded(currItemsOrdered, currNet);
                                    yield return (currNet, currItemsOrdered);
                                }

                                currNet = primNetDataModel;
                                currItemsOrdered = new List<INetItemDataModel>();
                            }

                            switch (primTypeId)
                            {
                                case TObjectId.ePadObject:
                                    var pad = (IPCB_Pad)prim;
                                    var padId = new PadId(pad);
                                    var padModel = primNetDataModel.PadsDictionary[padId];

                                    currItemsOrdered.Add(padModel);
                                    break;
                                case TObjectId.eViaObject:
                                    var via = (IPCB_Via)prim;
                                    var viaId = new ViaId(via);
                                    var viaModel = primNetDataModel.ViasDictionary[viaId];

                                    currItemsOrdered.Add(viaModel);
                                    break;
                                case TObjectId.eTrackObject:
                                    var track = (IPCB_Track)prim;
                                    var trackId = new TrackId(track);
                                    var trackModel = primNetDataModel.TracksDictionary[trackId];

                                    currItemsOrdered.Add(trackModel);
                                    break;
                                case TObjectId.eArcObject:
                                    var arc = (IPCB_Arc)prim;
                                    var arcId = new ArcId(arc);
                                    var arcModel = primNetDataModel.ArcsDictionary[arcId];

                                    currItemsOrdered.Add(arcModel);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        // This is null only if no primitive was accepted, in which case nothing is yielded.
        // Otherwise currNet is set as well, and the last open run still has to be emitted here.
        if (currItemsOrdered == null)
            yield break;

        currItemsOrdered = TrimNonPadItemsIfNeeded(currItemsOrdered);
        CorrectPadTypesIfNeeded(currItemsOrdered, currNet);
        yield return (currNet, currItemsOrdered);
    }

    /// <summary>
    /// Returns the span from the first pad to the last pad, inclusive. For example, [Track, Pad,
    /// Via, Pad, Track] gives first 1 and last 3, so GetRange(1, 3) returns [Pad, Via, Pad]. When
    /// both ends are already pads, the same list instance is returned rather than a copy.
    /// </summary>
    private List<INetItemDataModel> TrimNonPadItemsIfNeeded(List<INetItemDataModel> currItemsOrdered)
    {
        var firstPadIndex = -1;
        for (var k = 0; k < currItemsOrdered.Count; k++)
        {
            if (currItemsOrdered[k] is NetPadItemDataModel)
            {
                firstPadIndex = k;
                break;
            }
        }

        var lastPadIndex = -1;
        for (var k = currItemsOrdered.Count - 1; k > -1; k--)
        {
            if (currItemsOrdered[k] is NetPadItemDataModel)
            {
                lastPadIndex = k;
                break;
            }
        }

        if (firstPadIndex == 0 && lastPadIndex == currItemsOrdered.Count - 1)
            return currItemsOrdered;

        return currItemsOrdered.GetRange(firstPadIndex, lastPadIndex - firstPadIndex + 1);
    }

    /// <summary>
    /// A run must start at a starting pad. Its last pad may be marked starting only if some
    /// X-Signal of the net treats it as a start transition pad. Either violation clears the net's
    /// and every X-Signal's processed results and the net's transmission line, so they are rebuilt
    /// from the corrected pad roles.
    /// </summary>
    private void CorrectPadTypesIfNeeded(List<INetItemDataModel> currItemsOrdered, NetDataModel currNet)
    {
        var firstPad = (NetPadItemDataModel)currItemsOrdered.First();
        var lastPad = (NetPadItemDataModel)currItemsOrdered.Last();
        var isFirstPadMisclassified = !firstPad.IsStartingPad;
        var isLastPadMisclassified = lastPad.IsStartingPad && !currNet.XSignals.Any(s => ((XSignalDataModel)s).IsStartTransitionPad(lastPad));
        if (isFirstPadMisclassified || isLastPadMisclassified)
        {
            currNet.ResetProcessedResult();
            foreach (var xSignal in currNet.XSignals)
                ((XSignalDataModel)xSignal).InvalidateProcessedResult();
            currNet.InvalidateItemsTransmissionLine();
            // The first pad is set unconditionally. The last pad is demoted only when it was the
            // one found misclassified.
            firstPad.IsStartingPad = true;
            if (isLastPadMisclassified)
                lastPad.IsStartingPad = false;
        }
    }

    /// <summary>
    /// Returns false without work when the net already has a non-empty transmission line. Otherwise
    /// it builds one and returns true.
    /// </summary>
    internal bool LoadTransmissionLineForNet(NetDataModel? netInternal)
    {
        var nonSerializable = new NonSerializables();
        if (netInternal!.ItemsTransmissionLine != null && netInternal.ItemsTransmissionLine.Any())
            return false;

        var net = GetNet(netInternal.Id);

        // Only a null item list triggers loading here, whereas GetXSignalData also reloads an
        // empty one.
        if (netInternal.Items == null)
            netInternal.LoadItems(GetAllNetItems(netInternal, net, DocumentInternal.Layers));
        var netName = net.GetState_Name();
        var padsInNet = net.GetGroupObjects(p => p.GetState_Net() != null, TObjectId.ePadObject)
            .Cast<IPCB_Pad>().ToList();

        // Pads are split by the starting flag set in GetPadsAsNetItems: starting pads are path
        // sources, and all other pads are path targets.
        var pads = new List<(INetPadItemDataModel, IPCB_Pad)>();
        var startingPads = new List<(INetPadItemDataModel, IPCB_Pad)>();
        foreach (var iPcbPad in padsInNet)
        {
            var pad = netInternal.PadsDictionary[new PadId(iPcbPad)];
            if (pad.ItemType == NetItemType.NetStartingPadItem)
                startingPads.Add((pad, iPcbPad));
            else
                pads.Add((pad, iPcbPad));
        }

        // The connectivity graph is fetched once and reused for every starting-pad to ending-pad
        // path.
        var start = ((IPCB_BoardEx3)board).GetCurrentConnectivityGraph();
        nonSerializable.transmissionLineElementsStack = new();
        // Shared across all starting pads, so each item lands in exactly one list, the first whose
        // path reaches it.
        var alreadyAddedItems = new HashSet<INetItemDataModel>();
        foreach (var (startingPadItem, startingPad) in startingPads)
        {
            var currStack = new List<INetItemDataModel>();
            nonSerializable.transmissionLineElementsStack.Push(currStack);
            // Each path appends only unseen items. Say an earlier path added A, B and E, and the
            // next path is A, B, C, D. A and B are skipped, then C and D are added. If the next
            // path is A, C, B instead, C is added, and when B turns up already seen the walk
            // stops, because the rest of that path was recorded before.
            foreach (var (_, endingPad) in pads)
            {
                var isNextBlockReached = false;
                INetItemDataModel? prevTlElement = null;
                foreach (var tlElement in GetTransmissionLineBetween(start, startingPad, endingPad, netInternal))
                {
                    // Repeated consecutive elements are ignored, so they neither re-add nor
                    // trigger the stop below.
                    if (prevTlElement == null || tlElement != prevTlElement)
                    {
                        if (!alreadyAddedItems.Contains(tlElement))
                        {
                            currStack.Add(tlElement);
                            alreadyAddedItems.Add(tlElement);
                            isNextBlockReached = true;
                        }
                        else
                        {
                            // An already-seen element before any new one is just a shared prefix,
                            // and the walk continues. After new elements it marks a join into
                            // known items, and the walk ends.
                            if (isNextBlockReached && prevTlElement != null)
                                break;

                            isNextBlockReached = false;
                        }

                        prevTlElement = tlElement;
                    }
                }
            }
        }

        // Every per-starting-pad list is flattened into one sequence and stored as the net's
        // transmission line.
        netInternal.LoadItemsTransmissionLine(nonSerializable.transmissionLineElementsStack.SelectMany(l => l));
        if (netInternal.IsDifferentialPair)
        {
            // The partner's own recursive call back to this net returns early, because this net's
            // transmission line has just been loaded, provided that line holds items.
            LoadTransmissionLineForNet((NetDataModel)netInternal.DiffPairNet);
        }

        return true;
    }

    /// <summary>
    /// The sequence is lazy: the per-type lookups are built when it is first enumerated, and items
    /// come out in the order pads, tracks, vias, arcs.
    /// </summary>
    private IEnumerable<INetItemDataModel> GetAllNetItems(NetDataModel netDataModel, IPCB_Net net, IReadOnlyList<ILayerDataModel> layers)
    {
        var padsInNet = net.GetGroupObjects(null, TObjectId.ePadObject).Cast<IPCB_Pad>();
        var viaPrimitives = net.GetGroupObjects(null, TObjectId.eViaObject).Cast<IPCB_Via>();
        var trackPrimitives = net.GetGroupObjects(null, TObjectId.eTrackObject).Cast<IPCB_Track>();
        var arcPrimitives = net.GetGroupObjects(null, TObjectId.eArcObject).Cast<IPCB_Arc>();

        foreach (var pad in GetPadsAsNetItems(padsInNet, layers, netDataModel))
            yield return pad;

        foreach (var track in GetTracksAsNetItems(trackPrimitives, layers))
            yield return track;

        foreach (var via in GetViasAsNetItems(viaPrimitives, layers))
            yield return via;

        foreach (var arc in GetArcsAsNetItems(arcPrimitives, layers))
            yield return arc;
    }

    private IEnumerable<NetArcItemDataModel> GetArcsAsNetItems(IEnumerable<IPCB_Arc> arcs, IReadOnlyList<ILayerDataModel> layers)
    {
        foreach (var ar in arcs)
        {
            var arcDataModel = CreateNetArcLineItemDataModel(ar, layers);
            yield return arcDataModel;
        }
    }

    private List<NetPadItemDataModel> GetPadsAsNetItems(IEnumerable<IPCB_Pad> pads, IReadOnlyList<ILayerDataModel> layers, NetDataModel netDataModel)
    {
        /*
         * We want to determine the starting pads of the net, i.e. the chip pads.
         * Chip pads should be differentiable from connector pads by the number of soldering pins on its underlying component.
         * The methodology to find the chip pads is to count all soldering pins of each component in the net.
         * Then we find the pad with the greatest soldering pin count. This will be the chip pad.
         *
         * On the other hand, there are exceptions, for instance when a connector pad is densely covered by soldering pins,
         * such that the number of soldering pins is 2 times greater than the number of soldering pins of the chip pad.
         * We cannot fix this exception by checking the designator or name of the pad because they are not generally guaranteed to be uniquely identified,
         * and it would be risky to hardcode them.
         */

        var padsInNet = new List<NetPadItemDataModel>();
        // Only pads that belong to a component get an entry, so pads without a component never
        // become starting pads through pin count. Every pad of the same component gets the same
        // count.
        var pinCountPerCompMapping = new Dictionary<NetPadItemDataModel, int>();
        foreach (var pad in pads)
        {
            var padDataModel = CreateNetPadItemDataModel(pad, layers);
            padsInNet.Add(padDataModel);
            var comp = pad.GetState_Component();
            if (comp != null)
            {
                var solderingPinsInComp = comp.GetGroupObjects(null, TObjectId.ePadObject);
                pinCountPerCompMapping.Add(padDataModel, solderingPinsInComp.Count());
            }
        }

        // preserve starting pads to avoid unnecessary recalculation
        if (netDataModel.PreservedStartingPads != null)
        {
            // Preserved starting pads are reused only if every preserved id still matches a pad
            // and at least one pad would stay non-starting. For example, if three ids are
            // preserved but only two match, the set is discarded and roles are recomputed from pin
            // counts.
            var restoredStartingPads = padsInNet
                .Where(p => netDataModel.PreservedStartingPads.Contains(p.Id)).ToArray();
            if (restoredStartingPads.Length == netDataModel.PreservedStartingPads.Count && restoredStartingPads.Length < padsInNet.Count)
            {
                foreach (var pad in restoredStartingPads)
                {
                    pad.IsStartingPad = true;
                }
                return padsInNet;
            }

            netDataModel.PreservedStartingPads = null;
        }

        // Ties are kept: pads on components with 100, 100 and 4 pins give two starting pads, both
        // from the 100-pin components.
        var maxSolderingPinsPerComp = int.MinValue;
        var startingPads = new List<NetPadItemDataModel>();
        foreach (var padPinCount in pinCountPerCompMapping)
        {
            if (padPinCount.Value > maxSolderingPinsPerComp)
            {
                startingPads.Clear();
                startingPads.Add(padPinCount.Key);
                maxSolderingPinsPerComp = padPinCount.Value;
            }
            else if (padPinCount.Value == maxSolderingPinsPerComp)
            {
                startingPads.Add(padPinCount.Key);
            }
        }

        foreach (var startingPad in startingPads)
        {
            startingPad.IsStartingPad = true;
        }

        // If every pad came out as starting, for example a single pad or equal pin counts
        // everywhere, the first pad is demoted so the net keeps at least one non-starting pad to
        // route to.
        if (padsInNet.Any() && padsInNet.All(p => p.IsStartingPad))
        {
            padsInNet.First().IsStartingPad = false;
        }

        return padsInNet;
    }

    private IEnumerable<NetTrackItemDataModel> GetTracksAsNetItems(IEnumerable<IPCB_Track> tracks, IReadOnlyList<ILayerDataModel> layers)
    {
        foreach (var track in tracks)
        {
            var trackDataModel = CreateNetLineItemDataModel(track, layers);
            yield return trackDataModel;
        }
    }

    private IEnumerable<INetViaItemDataModel> GetViasAsNetItems(IEnumerable<IPCB_Via> vias, IReadOnlyList<ILayerDataModel> layers)
    {
        foreach (var via in vias)
        {
            var viaDataModel = CreateNetViaItemDataModel(via, layers);
            yield return viaDataModel;
        }
    }

    private NetPadItemDataModel CreateNetPadItemDataModel(IPCB_Pad pad, IReadOnlyList<ILayerDataModel> layers)
    {
        // The pad identifier fills both name arguments. The layer is matched by id and is null
        // when no layer model has that id.
        return new NetPadItemDataModel(pad.GetState_Identifier(), pad.GetState_Identifier(), pad.GetState_XLocation(),
            pad.GetState_YLocation(), pad.GetState_PinDescriptorString(),
            layers.FirstOrDefault(x => x.Id == pad.GetState_V7Layer().ID), new PadId(pad));
    }

    private NetViaItemDataModel CreateNetViaItemDataModel(IPCB_Via via, IReadOnlyList<ILayerDataModel> layers)
    {
        var viaName = via.GetState_Identifier();
        var refDesignator = "Via";
        var netName = via.GetState_DescriptorString();
        var lowLayer = layers.FirstOrDefault(x => x.Id == via.GetState_LowLayer().ID);
        var highLayer = layers.FirstOrDefault(x => x.Id == via.GetState_HighLayer().ID);
        var viaId = new ViaId(via);

        // The via type comes from the board's via manager when the board is an IPCB_BoardEx and a
        // manager exists; otherwise it is the type's default value.
        return new NetViaItemDataModel(viaName, refDesignator, netName, lowLayer, highLayer, viaId,
            ((board as IPCB_BoardEx)?.GetState_ViaManager()?.GetViaType(via)).GetValueOrDefault());
    }

    private NetTrackItemDataModel CreateNetLineItemDataModel(IPCB_Track track, IReadOnlyList<ILayerDataModel> layers)
    {
        // Tracks use their unique id as name, the fixed label "Track" and their descriptor string,
        // and carry width for later analysis.
        return new NetTrackItemDataModel(track.GetState_UniqueId(), "Track",
            track.GetState_DescriptorString(), layers.FirstOrDefault(x => x.Id == track.GetState_V7Layer().ID),
            new TrackId(track), track.GetState_Width());
    }

    private NetArcItemDataModel CreateNetArcLineItemDataModel(IPCB_Arc arc, IReadOnlyList<ILayerDataModel> layers)
    {
        // Arcs mirror tracks, using the fixed label "Arc" and the arc's line width.
        return new NetArcItemDataModel(arc.GetState_UniqueId(), "Arc",
            arc.GetState_DescriptorString(), layers.FirstOrDefault(x => x.Id == arc.GetState_V7Layer().ID),
            new ArcId(arc), arc.GetState_LineWidth());
    }
}
