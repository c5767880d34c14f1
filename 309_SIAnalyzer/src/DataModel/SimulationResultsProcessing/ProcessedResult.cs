/*
 * Turns a simulation result for one net, or a differential pair of two nets, into impedance and
 * delay values per section and per net item, insertion and return loss curves, and an ordered list
 * of transmission-line elements with computed results. There are two construction paths. The
 * repository constructor computes everything from the simulation result and the net model. The
 * JSON constructor restores serialized lists and checks them, and keeps the net-item maps in index
 * form until LoadData resolves them against a loaded net. Both paths fill the impedance and delay
 * lists first, then build processed sections keyed by result section key, then a spatial searcher
 * over those sections. Later queries by point, pin pair, net item or transmission-line element all
 * read these shared maps.
 */
using System.Windows;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.DataModel.Objects;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Mapping;
using SIAnalyzer.Engine.Keysight.DataModel;
using SIAnalyzer.Engine.Keysight.DataModel.PreProcessedItems;
using SIAnalyzer.Engine.Keysight.SectionKeys;
using SIAnalyzer.Repositories;
using Vector = System.Windows.Vector;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing;

/// <summary>
/// One instance holds results for a net and, for a differential pair, its partner net as well. The
/// Positive values belong to the net whose items carry the net's own id or whose sections are the
/// first net's types; the Negative values belong to the partner.
/// </summary>
internal class ProcessedResult : IDiffPairProcessedResult, IProcessedResultInternal
{
    /// <summary>
    /// Built from the simulation result in both constructors. It must exist before ProcessDelay and
    /// PrepareProcessedResultSections, which ask it for accumulated and per-pin delays, and it
    /// later orders sections between two pins in GetProcessedDataForPinPair.
    /// </summary>
    private readonly SimulationResultsNodeGraphProcessor2 simulationResultsNodeGraphProcessor2;
    /// <summary>
    /// Only set by the repository constructor, where both loss results receive it as their first
    /// net id; a restored instance leaves it null.
    /// </summary>
    private readonly string? netId;
    /// <summary>
    /// Built once over the processed sections that exist right after
    /// PrepareProcessedResultSections; sections added to the dictionary later are not searched.
    /// </summary>
    private readonly ProcessedResultSpatialSearcher processedResultSpatialSearcher;

    /// <summary>
    /// Order matters: serialized net-item data refers to impedance results by their position in
    /// this list, so NetItemsImpedanceResults and LoadData both rely on the list keeping the same
    /// order.
    /// </summary>
    private readonly List<IImpedanceResultInternal> impedanceResults = [];
    private readonly List<IDelayResultInternal> delayResults = [];
    /// <summary>
    /// Keyed by the same section keys as the impedance and delay results. A line section has one
    /// entry, a coupled section one per side, a via one per sub-section, and a pin one only when a
    /// delay was found for it.
    /// </summary>
    private readonly Dictionary<IResultSectionKey, ProcessedResultSection> processedResultSections = [];
    /// <summary>
    /// One item can collect many results, for example a via item gets one result for each of its
    /// via sub-sections.
    /// </summary>
    private readonly Dictionary<INetItemDataModel, List<IImpedanceResultInternal>> netItemsImpedanceResults = [];
    /// <summary>
    /// Each entry is the earliest start and latest end delay found over all sections mapped to the
    /// item.
    /// </summary>
    private readonly Dictionary<INetItemDataModel, NetItemDelayResult> netItemsDelayResults = [];
    private readonly ProcessedResultSectionFactory processedResultSectionFactory = new();
    private readonly ProcessedTransmissionLineElementFactory processedTransmissionLineElementFactory = new();
    private readonly TransmissionLineElementSearcher transmissionLineElementSearcher = new();

    /// <summary>
    /// Hold the deserialized index-based maps between the JSON constructor and LoadData, which
    /// turns them into the two dictionaries above and then sets them to null.
    /// </summary>
    private IEnumerable<ItemImpedanceResultsData>? netItemsImpedanceResultsTemp;
    private IEnumerable<ItemDelayResultsData>? netItemsDelayResultsTemp;

    /// <summary>
    /// Snapshot of the items the results were computed for, with the partner net's items appended
    /// after the first net's; LoadData's index offset depends on that order.
    /// </summary>
    private List<INetItemDataModel>? netItemsTransmissionLineWithCalculatedResult;
    /// <summary>
    /// Same layout as the transmission-line item list: first net's items, then the partner's.
    /// </summary>
    private List<INetItemDataModel>? netItemsWithCalculatedResult;

    /// <summary>
    /// Filled in the first net's transmission-line order, then the partner's;
    /// GetTransmissionLineDictionary indexes it on first use.
    /// </summary>
    private List<ProcessedTransmissionLineElement>? transmissionLineWithCalculatedResult;

    // Cached dictionary to lookup elements of transmissionLineWithCalculatedResult by it's ResultSectionKey
    private Dictionary<IResultSectionKey, ProcessedTransmissionLineElement>? transmissionLineDictionary;

    /// <summary>
    /// Starts true and is only cleared by the JSON constructor when a required input is missing or
    /// a restored key has the wrong type. The constructor then returns at once, so every field
    /// after that step stays unset.
    /// </summary>
    public bool IsValid { get; private set; } = true;

    /// <summary>
    /// Used by Newtonsoft.Json to restore an instance, matching parameters to the serialized
    /// property names. Checks run in this order: simulation result, both result lists, key types of
    /// impedance then delay results, board origin, transmission-line list. Each failure sets
    /// IsValid to false and stops.
    /// </summary>
    [JsonConstructor]
    public ProcessedResult(IEnumerable<ItemImpedanceResultsData>? netItemsImpedanceResults,
        IEnumerable<ItemDelayResultsData>? netItemsDelayResults, List<ImpedanceResult>? impedanceResults,
        List<DelayResult>? delayResults, double maxDelaySec, double maxDelaySecPositive, double maxDelaySecNegative,
        LossesResult insertionLossesResult, LossesResult returnLossesResult,
        IEnumerable<INetItemDataModel>? outdatedNetItems, IEnumerable<INetItemDataModel>? outdatedNetItemsTransmissionLine,
        SimulationResult simulationResult, int? boardXOrigin, int? boardYOrigin, List<ProcessedTransmissionLineElement>? transmissionLineWithCalculatedResult)
    {
        SimulationResult = simulationResult;
        // With no simulation result nothing else is built, not even the node-graph processor.
        if (SimulationResult == null)
        {
            IsValid = false;
            return;
        }

        simulationResultsNodeGraphProcessor2 = new SimulationResultsNodeGraphProcessor2(SimulationResult);

        // The node-graph processor already exists at this point, so an instance rejected here or
        // later still has one.
        if (impedanceResults == null || delayResults == null)
        {
            IsValid = false;
            return;
        }

        // Every restored key is cast to ResultSectionKeyBase and checked against the simulation
        // result before the list is stored; the cast fails for a key of any other type.
        foreach (var r in impedanceResults)
        {
            ((ResultSectionKeyBase)r.ResultSectionKey).CheckSimResultId(simulationResult);
        }
        this.impedanceResults.AddRange(impedanceResults);
        // Validation runs on the list already stored, so a rejected instance still holds the
        // restored impedance results.
        if (!GetResultElementsValid(this.impedanceResults))
        {
            IsValid = false;
            return;
        }
        // The longest sections are not serialized, so they are recomputed from the restored list,
        // as ProcessImpedance does at its end.
        FindImpedanceOfLongestSection();

        foreach (var r in delayResults)
        {
            ((ResultSectionKeyBase)r.ResultSectionKey).CheckSimResultId(simulationResult);
        }
        this.delayResults.AddRange(delayResults);
        if (!GetResultElementsValid(this.delayResults))
        {
            IsValid = false;
            return;
        }

        // The origin is required because PrepareProcessedResultSections reads both values with
        // .Value.
        if (boardXOrigin == null || boardYOrigin == null)
        {
            IsValid = false;
            return;
        }

        BoardXOrigin = boardXOrigin.Value;
        BoardYOrigin = boardYOrigin.Value;
        // Sections need both result lists and the origin, and the searcher needs the sections, so
        // these three steps keep this order.
        PrepareProcessedResultSections();
        processedResultSpatialSearcher = new ProcessedResultSpatialSearcher(processedResultSections.Values);

        // The delay maxima are restored as stored, because the node-graph delay pass that produced
        // them is not run again here.
        MaxDelaySec = maxDelaySec;
        MaxDelaySecPositive = maxDelaySecPositive;
        MaxDelaySecNegative = maxDelaySecNegative;

        // Kept as lists of index data until LoadData has a net whose items the indices can refer
        // to.
        netItemsImpedanceResultsTemp = netItemsImpedanceResults.ToList();
        netItemsDelayResultsTemp = netItemsDelayResults.ToList();

        InsertionLossesResult = insertionLossesResult;
        ReturnLossesResult = returnLossesResult;

        // The Outdated properties serialize a value only when IsOutdated was set, so a non-null
        // list here means the stored item snapshot replaces the live net's items. LoadData then
        // keeps the snapshot because NetItemsWithCalculatedResult is no longer null.
        if (outdatedNetItems != null)
        {
            netItemsWithCalculatedResult = outdatedNetItems.ToList();
            netItemsTransmissionLineWithCalculatedResult = outdatedNetItemsTransmissionLine.ToList();
            IsOutdated = true;
        }

        // Checked last, so an instance rejected here already has its sections, searcher, maxima
        // and losses set.
        if (transmissionLineWithCalculatedResult == null)
        {
            IsValid = false;
            return;
        }

        foreach (var r in transmissionLineWithCalculatedResult)
        {
            ((ResultSectionKeyBase)r.ResultSectionKey).CheckSimResultId(simulationResult);
        }
        this.transmissionLineWithCalculatedResult = transmissionLineWithCalculatedResult.ToList();
    }

    /// <summary>
    /// Returns false as soon as one element breaks the key-type rule; an empty sequence counts as
    /// valid.
    /// </summary>
    private bool GetResultElementsValid(IEnumerable<IProcessedSimulationResultElement> resultElements)
    {
        // A loaded result is rejected if a coupled line section lacks a coupled key, or if a via
        // section of either net lacks a via-sub key.
        if (resultElements.Any(r => r.ResultSectionKey.ElementType == ElementType.CoupledLineSection && r.ResultSectionKey is not ResultSectionKeyCoupled ||
            (r.ResultSectionKey.ElementType == ElementType.ViaSection || r.ResultSectionKey.ElementType == ElementType.ViaSection2) && r.ResultSectionKey is not ResultSectionKeyViaSub))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Completes a restored instance: it resolves stored item indices to item objects and passes
    /// the net to both loss results. If no outdated snapshot was restored, the item lists are built
    /// from the live net in the same way as the repository constructor builds them: the first net's
    /// items, then the partner's.
    /// </summary>
    public void LoadData(INetDataModel network)
    {
        if (NetItemsWithCalculatedResult == null)
        {
            netItemsWithCalculatedResult = network.Items.ToList();
            netItemsTransmissionLineWithCalculatedResult = network.ItemsTransmissionLine.ToList();

            if (network.IsDifferentialPair)
            {
                netItemsTransmissionLineWithCalculatedResult.AddRange(network.DiffPairNet.ItemsTransmissionLine);
                netItemsWithCalculatedResult.AddRange(network.DiffPairNet.Items);
            }
        }

        // Counts the items of the passed net. Those items come first in the list, so a stored
        // index of a partner-net item is offset by this count. Example: 10 first-net items and a
        // partner entry with index 3 resolve to list position 13.
        var netItemsCount = netItemsWithCalculatedResult.Count(i => i.NetId == network.Id);

        foreach (var netItemImpedanceResult in netItemsImpedanceResultsTemp!)
        {
            var netItemIndex = netItemImpedanceResult.NetItemIndex;
            // An entry with an empty net id, or with the passed net's id, keeps its stored index.
            if (!string.IsNullOrEmpty(netItemImpedanceResult.NetId) &&
                    netItemImpedanceResult.NetId != network.Id)
            {
                netItemIndex += netItemsCount;
            }
            // The impedance indices point into impedanceResults in its restored order, so both
            // must come from the same serialized instance.
            netItemsImpedanceResults.Add(netItemsWithCalculatedResult[netItemIndex],
                netItemImpedanceResult.ImpedanceResultIndices.Select(i => impedanceResults[i]).ToList());
        }
        // Cleared so that the index data is used only once.
        netItemsImpedanceResultsTemp = null;

        foreach (var netItemDelayResult in netItemsDelayResultsTemp!)
        {
            var netItemIndex = netItemDelayResult.NetItemIndex;
            // Same offset rule as for impedance entries; the stored delay value is used as it is.
            if (!string.IsNullOrEmpty(netItemDelayResult.NetId) &&
                netItemDelayResult.NetId != network.Id)
            {
                netItemIndex += netItemsCount;
            }
            netItemsDelayResults.Add(netItemsWithCalculatedResult[netItemIndex], netItemDelayResult.DelayResult);
        }
        netItemsDelayResultsTemp = null;

        ((LossesResult)InsertionLossesResult).LoadData(network);
        ((LossesResult)ReturnLossesResult).LoadData(network);
    }

    /// <summary>
    /// Computes all results from scratch. Item lists and the mapping come first. Impedance and
    /// delay then fill the lists that PrepareProcessedResultSections reads, the searcher needs
    /// those sections, and the transmission-line list is built last from the same mapping. The
    /// repository is cast to SIARepository, so only that implementation can be passed.
    /// </summary>
    public ProcessedResult(NetDataModel net, ISimulationResult simResult, ISIARepository repository)
    {
        netId = net.Id;
        SimulationResult = simResult;
        var siaRepository = (SIARepository)repository;
        BoardXOrigin = siaRepository.BoardXOrigin;
        BoardYOrigin = siaRepository.BoardYOrigin;
        simulationResultsNodeGraphProcessor2 = new SimulationResultsNodeGraphProcessor2(simResult);

        // Loads the transmission line on demand so that the item lists below are not built from a
        // missing collection.
        if (net.ItemsTransmissionLine == null)
        {
            siaRepository.LoadTransmissionLineForNet(net);
        }

        netItemsTransmissionLineWithCalculatedResult = net.ItemsTransmissionLine.ToList();
        netItemsWithCalculatedResult = net.Items.ToList();

        // The partner's items go after the first net's, the layout that LoadData later assumes for
        // index offsets.
        if (net.IsDifferentialPair)
        {
            netItemsTransmissionLineWithCalculatedResult!.AddRange(net.DiffPairNet.ItemsTransmissionLine);
            netItemsWithCalculatedResult!.AddRange(net.DiffPairNet.Items);
        }

        // One mapping links simulation sections to net items in both directions; the impedance,
        // delay and transmission-line steps all share it.
        var simulationResultMapping = new SimulationResultMapping(net, siaRepository, SimulationResult, simulationResultsNodeGraphProcessor2!);
        ProcessImpedance(net, siaRepository, simulationResultMapping);
        ProcessDelay(net, simulationResultMapping);
        PrepareProcessedResultSections();
        processedResultSpatialSearcher = new ProcessedResultSpatialSearcher(processedResultSections.Values);

        // Loss curves depend only on the S-parameter data, not on the sections built above.
        ProcessInsertionLosses(net);
        ProcessReturnLosses(net);

        PrepareTransmissionLineWithCalculatedResultPair(net, simulationResultMapping);
    }

    /// <summary>
    /// Serialized form of the item map: each item becomes its net id plus item index, and each
    /// result becomes its position in impedanceResults. LoadData reverses this mapping.
    /// </summary>
    [JsonProperty]
    public IEnumerable<ItemImpedanceResultsData> NetItemsImpedanceResults =>
        netItemsImpedanceResults.Select(p => new ItemImpedanceResultsData(p.Key.NetId, p.Key.Index,
            p.Value.Select(r => impedanceResults.IndexOf(r)).ToList()));

    /// <summary>
    /// Unlike impedance, the delay range itself is stored rather than indices into delayResults.
    /// </summary>
    [JsonProperty]
    public IEnumerable<ItemDelayResultsData> NetItemsDelayResults =>
        netItemsDelayResults.Select(p =>
            new ItemDelayResultsData(p.Key.NetId, p.Key.Index, p.Value));

    [JsonProperty]
    public IReadOnlyList<IImpedanceResultInternal> ImpedanceResults => impedanceResults;
    [JsonIgnore]
    public IImpedanceResult? ImpedanceOfLongestSection => ImpedanceOfLongestSectionInternal;
    [JsonIgnore]
    public IImpedanceResultInternal? ImpedanceOfLongestSectionInternal { get; private set; }

    [JsonProperty]
    public IReadOnlyList<IDelayResultInternal> DelayResults => delayResults;
    [JsonIgnore]
    public IEnumerable<ProcessedResultSection> ProcessedResultSections => processedResultSections.Values;

    /// <summary>
    /// Dispatches to the spatial searcher by heat-map type. Only Impedance and Delay are supported,
    /// and any other type throws InvalidOperationException. The optional filter is passed through
    /// to limit which segments take part.
    /// </summary>
    public bool TryGetResultAtPoint(Vector queryPt, HeatMapType heatmapType,
        out (double Value, Vector Location, ProcessedResultSection Section) result,
        Func<ResultSegmentSpatial, bool>? filter)
    {
        switch (heatmapType)
        {
            case HeatMapType.Impedance:
                return processedResultSpatialSearcher.TryGetImpedanceAtPoint(queryPt, out result, filter);
            case HeatMapType.Delay:
                return processedResultSpatialSearcher.TryGetDelaySecAtPoint(queryPt, out result, filter);
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns the processed sections and the transmission-line elements on the path between two
    /// pads, both ordered from start pad to end pad. Both sequences are lazy: the section query
    /// reads processedResultSections when enumerated, and the element sequence is an iterator.
    /// </summary>
    public (IEnumerable<ProcessedResultSection> ProcessedResultSections, IEnumerable<ProcessedTransmissionLineElement> ProcessedTransmissionLineElements)
         GetProcessedDataForPinPair(INetPadItemDataModel startPad, INetPadItemDataModel endPad)
    {
        // Each pad must match a pin of either net, otherwise First throws.
        var startPin = GetPinSectionByNetPadItem(startPad);
        var endPin = GetPinSectionByNetPadItem(endPad);

        // The processor returns the path from end pin to start pin, so it is reversed into
        // start-to-end order.
        var signalSectionsOrdered = simulationResultsNodeGraphProcessor2.GetSectionsBetweenPinsReversedOrder(startPin, endPin).ToList();
        signalSectionsOrdered.Reverse();

        // Path sections without a processed entry, such as line sections the factory marked
        // invalid or pins with no delay, are skipped.
        var processedResultSectionsOrdered = signalSectionsOrdered
            .Where(s => processedResultSections.ContainsKey(s))
            .Select(s => processedResultSections[s]);

        var transmissionLineDict = GetTransmissionLineDictionary();

        // Several consecutive path sections can map to one element, for example the via sections
        // of a stacked via, so an element is yielded only when it differs from the one just
        // yielded. Example: sections mapping to elements X, X, Y yield X then Y.
        IEnumerable<ProcessedTransmissionLineElement> GetProcessedTransmissionLineElements()
        {
            ProcessedTransmissionLineElement? lastReturned = null;
            foreach (var s in signalSectionsOrdered)
            {
                var lookupKey = s;
                // A via key on the path is reduced to a plain key with the same type, index and
                // result id, so that extra detail in the path key does not stop a match in the
                // transmission-line dictionary.
                if (s.IsVia())
                {
                    lookupKey = new ResultSectionKeyBase(s.ElementType, s.ElementIndex, s.SimResultId);
                }
                if (transmissionLineDict.TryGetValue(lookupKey, out var tlElement) && tlElement != lastReturned)
                {
                    lastReturned = tlElement;
                    yield return tlElement;
                }
            }
        }

        return (processedResultSectionsOrdered, GetProcessedTransmissionLineElements());
    }

    /// <summary>
    /// Built on first use and then kept, so it does not follow later changes to
    /// transmissionLineWithCalculatedResult. A stacked via is registered once for each via section
    /// it contains, so any of them finds the whole element; Add throws if two elements share a key.
    /// </summary>
    private IReadOnlyDictionary<IResultSectionKey, ProcessedTransmissionLineElement> GetTransmissionLineDictionary()
    {
        if (transmissionLineDictionary == null)
        {
            transmissionLineDictionary = new Dictionary<IResultSectionKey, ProcessedTransmissionLineElement>(transmissionLineWithCalculatedResult!.Count);
            foreach (var processedTransmissionLineElement in transmissionLineWithCalculatedResult)
            {
                if (processedTransmissionLineElement is ProcessedTransmissionLineStackedViaElement stackedVia)
                {
                    foreach (var stackedViaSection in stackedVia.StackedViaSections)
                    {
                        transmissionLineDictionary.Add(stackedViaSection, processedTransmissionLineElement);
                    }
                }
                else
                {
                    transmissionLineDictionary.Add(processedTransmissionLineElement.ResultSectionKey,
                        processedTransmissionLineElement);
                }
            }
        }

        return transmissionLineDictionary;
    }

    /// <summary>
    /// Searches the pins of both nets. Pad names use '-' where pin names use '.', so a pad named
    /// "U1-3" matches pin "U1.3". Throws InvalidOperationException when no pin matches.
    /// </summary>
    private IPinSection GetPinSectionByNetPadItem(INetPadItemDataModel pad) =>
        SimulationResult.PinSections.Concat(SimulationResult.PinSections2)
            .First(p => p.Name == pad.Name.Replace('-', '.'));

    [JsonProperty]
    public ISimulationResult SimulationResult { get; }

    /// <summary>
    /// Largest accumulated delay over all load pins; stays 0 when no load-pin delay was computed.
    /// </summary>
    public double MaxDelaySec { get; private set; }

    public double MaxCrosstalk { get; private set; }

    public ILossesResult InsertionLossesResult { get; private set; }

    public ILossesResult ReturnLossesResult { get; private set; }

    /// <summary>
    /// A one-element sequence for callers that expect several loss results.
    /// </summary>
    [JsonIgnore]
    public IEnumerable<ILossesResult> InsertionLossesResults =>
        Enumerable.Repeat(InsertionLossesResult, 1);

    [JsonIgnore]
    public IEnumerable<ILossesResult> ReturnLossesResults =>
        Enumerable.Repeat(ReturnLossesResult, 1);


    /// <summary>
    /// Set by the JSON constructor when a snapshot was restored, or from elsewhere in the assembly;
    /// it decides whether the Outdated properties serialize the item snapshot.
    /// </summary>
    [JsonIgnore]
    public bool IsOutdated { get; internal set; }

    /// <summary>
    /// Null until a constructor or LoadData has built the list.
    /// </summary>
    [JsonIgnore]
    public IReadOnlyList<INetItemDataModel> NetItemsTransmissionLineWithCalculatedResult =>
        netItemsTransmissionLineWithCalculatedResult!;

    public IReadOnlyList<ITransmissionLineElement> TransmissionLineWithCalculatedResult => transmissionLineWithCalculatedResult!;

    [JsonIgnore]
    public IReadOnlyList<INetItemDataModel> NetItemsWithCalculatedResult => netItemsWithCalculatedResult!;

    /// <summary>
    /// Serialized as null unless outdated, so a result that is not outdated is bound to the live
    /// net's items again in LoadData.
    /// </summary>
    [JsonProperty]
    public IEnumerable<INetItemDataModel>? OutdatedNetItemsTransmissionLine => IsOutdated ? NetItemsTransmissionLineWithCalculatedResult : null;

    [JsonProperty]
    public IEnumerable<INetItemDataModel>? OutdatedNetItems => IsOutdated ? NetItemsWithCalculatedResult : null;

    /// <summary>
    /// Longest among the first net's line, pin and via sections and all coupled sections.
    /// </summary>
    [JsonIgnore]
    public IImpedanceResult? ImpedanceOfLongestSectionPositive => ImpedanceOfLongestSectionPositiveInternal;

    [JsonIgnore]
    public IImpedanceResultInternal? ImpedanceOfLongestSectionPositiveInternal { get; private set; }
    /// <summary>
    /// Largest load-pin delay among pins whose mapped item carries the net's own id.
    /// </summary>
    public double MaxDelaySecPositive { get; private set; }

    public double MaxCrosstalkPositive { get; private set; }

    [JsonIgnore]
    public IImpedanceResult? ImpedanceOfLongestSectionNegative => ImpedanceOfLongestSectionNegativeInternal;

    [JsonIgnore]
    public IImpedanceResultInternal? ImpedanceOfLongestSectionNegativeInternal { get; private set; }
    /// <summary>
    /// Largest load-pin delay among pins mapped to items of any other net id.
    /// </summary>
    public double MaxDelaySecNegative { get; private set; }

    public double MaxCrosstalkNegative { get; private set; }

    /// <summary>
    /// Serialized with the result, so a restored instance places its sections with the same origin;
    /// new results take it from the repository.
    /// </summary>
    [JsonProperty]
    public int? BoardXOrigin { get; }
    [JsonProperty]
    public int? BoardYOrigin { get; }

    /// <summary>
    /// Range over every impedance result collected for the item. Example: via sub-sections with
    /// values 48 and 52 give (48, 52). Returns null when nothing was mapped to the item.
    /// </summary>
    public (double Min, double Max)? GetImpedanceForNetItem(INetItemDataModel netItem)
    {
        if (netItemsImpedanceResults.TryGetValue(netItem, out var results))
        {
            var minImpedance = results.Min(r => r.Impedance);
            var maxImpedance = results.Max(r => r.Impedance);
            return (minImpedance, maxImpedance);
        }

        return null;
    }

    /// <summary>
    /// Resolved against processedResultSections by the searcher, so only sections that were kept as
    /// valid contribute.
    /// </summary>
    public (double Min, double Max)? GetImpedanceForTransmissionLineElement(ITransmissionLineElement lineItem)
    {
        return transmissionLineElementSearcher.GetImpedanceForTransmissionLineElement(processedResultSections, lineItem);
    }

    /// <summary>
    /// Returns the stored start and end range, or null when no pass gave the item a delay.
    /// </summary>
    public NetItemDelayResult? GetDelayForNetItem(INetItemDataModel netItem)
    {
        if (netItemsDelayResults.TryGetValue(netItem, out var result))
        {
            return result;
        }

        return null;
    }

    public (double Min, double Max)? GetDelayForTransmissionLineElement(ITransmissionLineElement lineItem)
    {
        return transmissionLineElementSearcher.GetDelayForTransmissionLineElement(processedResultSections, lineItem);
    }

    public IEnumerable<ProcessedResultSection> GetProcessedResultSection(ITransmissionLineElement lineItem)
    {
        return transmissionLineElementSearcher.GetProcessedResultSections(processedResultSections,lineItem);
    }

    /// <summary>
    /// Creates one impedance result for each line section, each side of each coupled section and
    /// each via sub-section. Each result is appended to impedanceResults and recorded for every net
    /// item the mapping links to its section. Second-net line, coupled and via sections are only
    /// handled for a differential pair. The method ends by computing the longest sections.
    /// </summary>
    private void ProcessImpedance(NetDataModel net, SIARepository repository, SimulationResultMapping simulationResultMapping)
    {
        for (var i = 0; i < SimulationResult.LineSections.Count; i++)
        {
            var lineSection = SimulationResult.LineSections[i];
            var impedanceResult = new ImpedanceResult(lineSection, SimulationResult);
            impedanceResults.Add(impedanceResult);
            var lineSectionKey = new ResultSectionKeyBase(lineSection, SimulationResult);
            // A line section with no mapped items still gets a result in the list, but no item
            // refers to it.
            if (simulationResultMapping.LineSectionMap.TryGetValue(lineSectionKey, out var mappings))
            {
                foreach (var netLineItemMapping in mappings)
                {
                    SaveItemImpedanceResult(netLineItemMapping.LineItem, impedanceResult);
                }
            }
        }

        if (net.IsDifferentialPair)
        {
            for (var i = 0; i < SimulationResult.LineSections2.Count; i++)
            {
                var lineSection = SimulationResult.LineSections2[i];
                var impedanceResult = new ImpedanceResult(lineSection, SimulationResult);
                impedanceResults.Add(impedanceResult);
                var lineSectionKey = impedanceResult.ResultSectionKey;
                if (simulationResultMapping.LineSectionMap.TryGetValue(lineSectionKey, out var mappings))
                {
                    foreach (var netLineItemMapping in mappings)
                    {
                        SaveItemImpedanceResult(netLineItemMapping.LineItem, impedanceResult);
                    }
                }
            }

            // Each coupled section yields two results. The flag selects the side, and each side
            // has its own key and therefore its own mappings.
            for (var i = 0; i < SimulationResult.CoupledLineSections.Count; i++)
            {
                var lineSection = SimulationResult.CoupledLineSections[i];
                // First
                var impedanceResult = new ImpedanceResult(lineSection, false, SimulationResult);
                impedanceResults.Add(impedanceResult);
                var lineSectionKey = impedanceResult.ResultSectionKey;
                if (simulationResultMapping.LineSectionMap.TryGetValue(lineSectionKey, out var mappings))
                {
                    foreach (var netLineItemMapping in mappings)
                    {
                        SaveItemImpedanceResult(netLineItemMapping.LineItem, impedanceResult);
                    }
                }

                // Second
                impedanceResult = new ImpedanceResult(lineSection, true, SimulationResult);
                impedanceResults.Add(impedanceResult);
                lineSectionKey = impedanceResult.ResultSectionKey;
                if (simulationResultMapping.LineSectionMap.TryGetValue(lineSectionKey, out mappings))
                {
                    foreach (var netLineItemMapping in mappings)
                    {
                        SaveItemImpedanceResult(netLineItemMapping.LineItem, impedanceResult);
                    }
                }
            }
        }

        // Every via section must map to an item, either directly or through the pin whose
        // through-pad via it is; otherwise an indexer throws KeyNotFoundException. All
        // sub-sections of the via are saved against that one item.
        for (var i = 0; i < SimulationResult.ViaSections.Count; i++)
        {
            var viaSection = SimulationResult.ViaSections[i];
            var viaSectionKey = new ResultSectionKeyBase(viaSection, SimulationResult);
            if (!simulationResultMapping.ViaSectionMap.TryGetValue(viaSectionKey, out var netItem))
            {
                netItem = simulationResultMapping.PinSectionMap[new ResultSectionKeyBase(simulationResultsNodeGraphProcessor2.ThPadVias[viaSection], SimulationResult)];
            }
            for (var j = 0; j < viaSection.ViaSubSections.Count; j++)
            {
                var viaSubSectionImpedanceResult = new ImpedanceResult(viaSection.ViaSubSections[j],
                    repository.Document.Layers, SimulationResult);
                impedanceResults.Add(viaSubSectionImpedanceResult);
                SaveItemImpedanceResult(netItem, viaSubSectionImpedanceResult);
            }

        }

        // Here the second net's vias are only processed for a pair, while ProcessDelay processes
        // ViaSections2 in every case.
        if (net.IsDifferentialPair)
        {
            for (var i = 0; i < SimulationResult.ViaSections2.Count; i++)
            {
                var viaSection = SimulationResult.ViaSections2[i];
                var viaSectionKey = new ResultSectionKeyBase(viaSection, SimulationResult);
                if (!simulationResultMapping.ViaSectionMap.TryGetValue(viaSectionKey, out var netItem))
                {
                    netItem = simulationResultMapping.PinSectionMap[new ResultSectionKeyBase(simulationResultsNodeGraphProcessor2.ThPadVias[viaSection], SimulationResult)];
                }
                for (var j = 0; j < viaSection.ViaSubSections.Count; j++)
                {
                    var viaSubSectionImpedanceResult = new ImpedanceResult(viaSection.ViaSubSections[j],
                        repository.Document.Layers, SimulationResult);
                    impedanceResults.Add(viaSubSectionImpedanceResult);
                    SaveItemImpedanceResult(netItem, viaSubSectionImpedanceResult);
                }
            }
        }

        // Runs after every result has been appended, so all element types take part.
        FindImpedanceOfLongestSection();
    }

    /// <summary>
    /// Starts from the current values rather than from null, so a repeated call over the same list
    /// gives the same result. A tie keeps the earlier result, because only a strictly greater
    /// length replaces it. An empty list leaves all three values null.
    /// </summary>
    private void FindImpedanceOfLongestSection()
    {
        foreach (var r in impedanceResults)
        {
            // The overall longest section covers every element type. The first net's line, pin and
            // via sections also compete for the positive net, the second net's for the negative
            // net, and coupled line sections count for both nets. Other element types update only
            // the overall result.
            ImpedanceOfLongestSectionInternal = ImpedanceOfLongestSectionInternal == null || r.Length > ImpedanceOfLongestSectionInternal.Length ? r : ImpedanceOfLongestSectionInternal;
            switch (r.ResultSectionKey.ElementType)
            {
                case ElementType.ViaSection:
                case ElementType.PinSection:
                case ElementType.LineSection:
                    ImpedanceOfLongestSectionPositiveInternal = ImpedanceOfLongestSectionPositiveInternal == null || r.Length > ImpedanceOfLongestSectionPositiveInternal.Length ? r : ImpedanceOfLongestSectionPositiveInternal;
                    break;
                case ElementType.LineSection2:
                case ElementType.ViaSection2:
                case ElementType.PinSection2:
                    ImpedanceOfLongestSectionNegativeInternal = ImpedanceOfLongestSectionNegativeInternal == null || r.Length > ImpedanceOfLongestSectionNegativeInternal.Length ? r : ImpedanceOfLongestSectionNegativeInternal;
                    break;
                case ElementType.CoupledLineSection:
                    ImpedanceOfLongestSectionPositiveInternal = ImpedanceOfLongestSectionPositiveInternal == null || r.Length > ImpedanceOfLongestSectionPositiveInternal.Length ? r : ImpedanceOfLongestSectionPositiveInternal;
                    ImpedanceOfLongestSectionNegativeInternal = ImpedanceOfLongestSectionNegativeInternal == null || r.Length > ImpedanceOfLongestSectionNegativeInternal.Length ? r : ImpedanceOfLongestSectionNegativeInternal;
                    break;
            }
        }
    }

    /// <summary>
    /// Creates the item's list on first use, so every list in the map holds at least one result.
    /// </summary>
    private void SaveItemImpedanceResult(INetItemDataModel netItem, ImpedanceResult impedanceResult)
    {
        if (!netItemsImpedanceResults.TryGetValue(netItem, out var results))
        {
            results = [];
            netItemsImpedanceResults.Add(netItem, results);
        }
        results.Add(impedanceResult);
    }

    /// <summary>
    /// Works in three passes. It first builds one delay result per section side and via
    /// sub-section, collected in a key-indexed map. The node graph then accumulates delays from the
    /// source pads through that map. Finally the section delays become start and end ranges per
    /// item. The map's Add throws on a duplicate key. Unlike impedance, second-net sections are
    /// processed even when the net is not a pair.
    /// </summary>
    private void ProcessDelay(NetDataModel net, SimulationResultMapping simulationResultMapping)
    {
        // Holds via sub-section delays as well as line delays, keyed by their result section keys.
        var lineSectionCalculatedDelays = new Dictionary<IResultSectionKey, DelayResult>();

        for (var i = 0; i < SimulationResult.LineSections.Count; i++)
        {
            var lineSectionDelayResult = new DelayResult(SimulationResult.LineSections[i], SimulationResult);
            delayResults.Add(lineSectionDelayResult);
            lineSectionCalculatedDelays.Add(lineSectionDelayResult.ResultSectionKey, lineSectionDelayResult);
        }

        for (var i = 0; i < SimulationResult.LineSections2.Count; i++)
        {
            var lineSectionDelayResult = new DelayResult(SimulationResult.LineSections2[i], SimulationResult);
            delayResults.Add(lineSectionDelayResult);
            lineSectionCalculatedDelays.Add(lineSectionDelayResult.ResultSectionKey, lineSectionDelayResult);
        }

        for (var i = 0; i < SimulationResult.CoupledLineSections.Count; i++)
        {
            var coupledLineSection = SimulationResult.CoupledLineSections[i];

            var (first, second) = GetDelayResultsForCoupledLineSegment(coupledLineSection);

            delayResults.Add(first);
            lineSectionCalculatedDelays.Add(first.ResultSectionKey, first);

            delayResults.Add(second);
            lineSectionCalculatedDelays.Add(second.ResultSectionKey, second);
        }

        for (var i = 0; i < SimulationResult.ViaSections.Count; i++)
        {
            var viaSection = SimulationResult.ViaSections[i];
            for (var j = 0; j < viaSection.ViaSubSections.Count; j++)
            {
                var viaSubSectionDelay = new DelayResult(viaSection.ViaSubSections[j], SimulationResult);
                delayResults.Add(viaSubSectionDelay);
                lineSectionCalculatedDelays.Add(viaSubSectionDelay.ResultSectionKey, viaSubSectionDelay);
            }
        }

        for (var i = 0; i < SimulationResult.ViaSections2.Count; i++)
        {
            var viaSection = SimulationResult.ViaSections2[i];
            for (var j = 0; j < viaSection.ViaSubSections.Count; j++)
            {
                var viaSubSectionDelay = new DelayResult(viaSection.ViaSubSections[j], SimulationResult);
                delayResults.Add(viaSubSectionDelay);
                lineSectionCalculatedDelays.Add(viaSubSectionDelay.ResultSectionKey, viaSubSectionDelay);
            }
        }

        // Source pads are the pins whose mapped item is a net starting pad; delays accumulate
        // outward from them.
        var sourcePads = simulationResultMapping.PinSectionMap
            .Where(p => p.Value.ItemType == NetItemType.NetStartingPadItem).Select(p => SimulationResult.GetPinSectionByKey(p.Key)).ToList();
        // The later passes read StartDelaySec and OwnDelaySec from these same DelayResult
        // instances after this call.
        simulationResultsNodeGraphProcessor2.CalculateAccumulatedDelay(sourcePads, lineSectionCalculatedDelays);

        // An empty set means no load pin got a delay, and then all three maxima stay 0.
        var anyStartingSegmentProcessed = simulationResultsNodeGraphProcessor2.LoadPinsDelays.Any();

        if (anyStartingSegmentProcessed)
        {
            MaxDelaySec = simulationResultsNodeGraphProcessor2.LoadPinsDelays.Max(r => r.Value);
        }

        if (anyStartingSegmentProcessed)
        {
            foreach (var pinSectionDelay in simulationResultsNodeGraphProcessor2.LoadPinsDelays)
            {
                // Every load pin with a delay must map to an item; otherwise an exception naming
                // the pin stops processing.
                if (!simulationResultMapping.PinSectionMap.TryGetValue(
                        new ResultSectionKeyBase(pinSectionDelay.Key, SimulationResult), out var netItem))
                {
                    throw new Exception($"Simulation results for \"{pinSectionDelay.Key.Name}\" not found");
                }

                // Example: for a pair with nets A and B built from A, a load pin on an item of net
                // B raises MaxDelaySecNegative.
                if (netItem.NetId == net.Id)
                {
                    MaxDelaySecPositive = pinSectionDelay.Value > MaxDelaySecPositive ? pinSectionDelay.Value : MaxDelaySecPositive;
                }
                else
                {
                    MaxDelaySecNegative = pinSectionDelay.Value > MaxDelaySecNegative ? pinSectionDelay.Value : MaxDelaySecNegative;
                }
            }
        }

        // Line sections of both nets: each mapped item gets the delay range of the part of the
        // section it covers, measured along the section's own polyline.
        foreach (var lineSection in SimulationResult.LineSections.Concat(SimulationResult.LineSections2))
        {
            var lineSectionKey = new ResultSectionKeyBase(lineSection, SimulationResult);
            if (!simulationResultMapping.LineSectionMap.TryGetValue(lineSectionKey, out var mappings))
            {
                continue;
            }

            var sectionDelayResult = lineSectionCalculatedDelays[lineSectionKey];
            MapDelayResultsToLineItems(mappings, sectionDelayResult, GetPolylineAccumulatedLength(lineSection.LineSectionModel.Vertices));
        }

        // Each coupled side is measured along its own vertex polyline, so the two sides can have
        // different lengths.
        foreach (var coupledLineSection in SimulationResult.CoupledLineSections)
        {
            // First
            var firstLineSectionKey = new ResultSectionKeyCoupled(coupledLineSection, false, SimulationResult);
            if (simulationResultMapping.LineSectionMap.TryGetValue(firstLineSectionKey, out var mappings))
            {
                var sectionDelayResult = lineSectionCalculatedDelays[firstLineSectionKey];
                MapDelayResultsToLineItems(mappings, sectionDelayResult, GetPolylineAccumulatedLength(coupledLineSection.CoupledLineSectionModel.Vertices1));
            }

            // Second
            var secondLineSectionKey = new ResultSectionKeyCoupled(coupledLineSection, true, SimulationResult);
            if (simulationResultMapping.LineSectionMap.TryGetValue(secondLineSectionKey, out mappings))
            {
                var sectionDelayResult = lineSectionCalculatedDelays[secondLineSectionKey];
                MapDelayResultsToLineItems(mappings, sectionDelayResult, GetPolylineAccumulatedLength(coupledLineSection.CoupledLineSectionModel.Vertices2));
            }
        }

        // The item comes from the via map, or else from the pin of a through-pad via. Vias mapped
        // by neither are skipped here, whereas ProcessImpedance requires a match.
        foreach (var viaSection in SimulationResult.ViaSections.Concat(SimulationResult.ViaSections2))
        {
            var viaSectionKey = new ResultSectionKeyBase(viaSection, SimulationResult);
            INetItemDataModel netItem;
            if (!simulationResultMapping.ViaSectionMap.TryGetValue(viaSectionKey, out netItem) &&
                !(simulationResultsNodeGraphProcessor2.ThPadVias.TryGetValue(viaSection, out var pin) &&
                  simulationResultMapping.PinSectionMap.TryGetValue(new ResultSectionKeyBase(pin, SimulationResult), out netItem)))
            {
                continue;
            }

            // Sub-sections without a computed delay are skipped; each of the others widens the
            // item's range.
            for (var i = 0; i < viaSection.ViaSubSections.Count; i++)
            {
                var viaSubSectionKey = new ResultSectionKeyViaSub(viaSection.ViaSubSections[i], SimulationResult);
                if (!lineSectionCalculatedDelays.TryGetValue(viaSubSectionKey, out var viaSubSectionDelay))
                {
                    continue;
                }

                UpdateItemDelayResult(netItem, viaSubSectionDelay);
            }
        }

        // Pins with a computed delay that no earlier pass covered get a zero-width range at the
        // pin's delay, for example (1.2e-10, 1.2e-10). Items that already have a range keep it.
        foreach (var pinCalculatedDelay in simulationResultsNodeGraphProcessor2.LoadPinsDelays
                     .Concat(simulationResultsNodeGraphProcessor2.SourcePinsDelays))
        {
            if (!simulationResultMapping.PinSectionMap.TryGetValue(
                    new ResultSectionKeyBase(pinCalculatedDelay.Key, SimulationResult), out var netItem))
            {
                continue;
            }

            if (!netItemsDelayResults.ContainsKey(netItem))
            {
                netItemsDelayResults[netItem] =
                    new NetItemDelayResult(pinCalculatedDelay.Value, pinCalculatedDelay.Value);
            }
        }
    }

    /// <summary>
    /// Widens the item's stored range: the start becomes the smaller of the stored and new start,
    /// and the end the larger of the two ends. Example: stored (2, 5) and a sub-section running
    /// from 1 to 4 give (1, 5).
    /// </summary>
    private void UpdateItemDelayResult(INetItemDataModel netItem, DelayResult delayResult)
    {
        double minDelay;
        if (netItemsDelayResults.TryGetValue(netItem, out var existingResult))
        {
            minDelay = Math.Min(delayResult.StartDelaySec, existingResult.StartDelay);
        }
        else
        {
            minDelay = delayResult.StartDelaySec;
        }

        double maxDelay = Math.Max(delayResult.EndDelaySec, existingResult.EndDelay);
        var itemDelayResult = new NetItemDelayResult(minDelay, maxDelay);
        netItemsDelayResults[netItem] = itemDelayResult;
    }

    /// <summary>
    /// Entry i is the distance along the polyline from vertex 0 to vertex i, so the last entry is
    /// the total length. Example: (0,0), (3,0), (3,4) gives 0, 3, 7. An empty polyline gives an
    /// empty list, which GetStartDelay and GetEndDelay treat as having no length.
    /// </summary>
    private IReadOnlyList<double> GetPolylineAccumulatedLength(IReadOnlyList<IPoint> polyline)
    {
        var result = new List<double>(polyline.Count);
        if (polyline.Any())
        {
            result.Add(0);
            for (var i = 1; i < polyline.Count; i++)
            {
                var prevAcc = result.Last();
                var p = polyline[i];
                var prevP = polyline[i - 1];
                var vec = new Vector(p.X, p.Y) - new Vector(prevP.X, prevP.Y);
                var acc = prevAcc + vec.Length;
                result.Add(acc);
            }
        }
        return result;
    }

    /// <summary>
    /// For each item that covers part of the section, finds the delay at both ends of the covered
    /// part and merges the result into the item's stored range, as UpdateItemDelayResult does. An
    /// item spread over several sections therefore ends with the earliest start and the latest end.
    /// </summary>
    private void MapDelayResultsToLineItems(List<NetLineItemMapping> mappings, DelayResult sectionDelayResult, IReadOnlyList<double> polylineAccumulatedLength)
    {
        foreach (var mapping in mappings)
        {
            var lineItem = mapping.LineItem;
            var startDelay = GetStartDelay(mapping, sectionDelayResult, polylineAccumulatedLength);
            double minDelay;
            if (netItemsDelayResults.TryGetValue(lineItem, out var existingResult))
            {
                minDelay = Math.Min(startDelay, existingResult.StartDelay);
            }
            else
            {
                minDelay = startDelay;
            }

            var maxDelay = Math.Max(GetEndDelay(mapping, sectionDelayResult, polylineAccumulatedLength), existingResult.EndDelay);
            var delayResult = new NetItemDelayResult(minDelay, maxDelay);
            netItemsDelayResults[lineItem] = delayResult;
        }
    }

    /// <summary>
    /// Interpolates linearly: section start delay plus own delay times the fraction of length
    /// before the covered part. The two mapping parameters are vertex-based positions given in
    /// either order. Forward, the smaller one is the start; reversed, the larger one is the start,
    /// measured from the far end. Example: lengths 0, 3, 7, params 1 and 1.5, start 10, own 7.
    /// Forward, param 1 is at 3, so 10 + 7·3/7 = 13. Reversed, param 1.5 is at 5, so 10 + 7·2/7 =
    /// 12.
    /// </summary>
    private double GetStartDelay(NetLineItemMapping mapping, DelayResult sectionDelayResult,
        IReadOnlyList<double> polylineAccumulatedLength)
    {
        if (!polylineAccumulatedLength.Any())
        {
            return sectionDelayResult.StartDelaySec;
        }

        var totalLength = polylineAccumulatedLength.Last();

        // A polyline with zero total length would divide by zero, so the section start delay is
        // used.
        if (totalLength <= 0)
        {
            return sectionDelayResult.StartDelaySec;
        }

        var relativeStartPos = sectionDelayResult.SignalDirectionIsReversed
            ? (totalLength - GetLengthByParameter(polylineAccumulatedLength, Math.Max(mapping.ResultSectionParam, mapping.ResultSectionParam1))) / totalLength
            : GetLengthByParameter(polylineAccumulatedLength, Math.Min(mapping.ResultSectionParam, mapping.ResultSectionParam1)) / totalLength;
        var startDelay = sectionDelayResult.StartDelaySec + sectionDelayResult.OwnDelaySec * relativeStartPos;
        return startDelay;
    }

    /// <summary>
    /// Mirror of GetStartDelay at the other end of the covered part. With the same example, forward
    /// uses param 1.5 at 5, giving 15; reversed uses param 1 at 3, giving 10 + 7·4/7 = 14. Both
    /// fallbacks return the start delay, so such items get a zero-width range.
    /// </summary>
    private double GetEndDelay(NetLineItemMapping mapping, DelayResult sectionDelayResult,
        IReadOnlyList<double> polylineAccumulatedLength)
    {
        if (!polylineAccumulatedLength.Any())
        {
            return sectionDelayResult.StartDelaySec;
        }

        var totalLength = polylineAccumulatedLength.Last();

        if (totalLength <= 0)
        {
            return sectionDelayResult.StartDelaySec;
        }

        var relativeEndPos = sectionDelayResult.SignalDirectionIsReversed
            ? (totalLength - GetLengthByParameter(polylineAccumulatedLength, Math.Min(mapping.ResultSectionParam, mapping.ResultSectionParam1))) / totalLength
            : GetLengthByParameter(polylineAccumulatedLength, Math.Max(mapping.ResultSectionParam, mapping.ResultSectionParam1)) / totalLength;
        var endDelay = sectionDelayResult.StartDelaySec + sectionDelayResult.OwnDelaySec * relativeEndPos;
        return endDelay;
    }

    /// <summary>
    /// The integer part selects a vertex and the fraction moves toward the next one: param 1.5 over
    /// lengths 0, 3, 7 gives 3 + 4·0.5 = 5. At the last vertex no fraction is added. The parameter
    /// must lie between 0 and the last vertex index.
    /// </summary>
    private double GetLengthByParameter(IReadOnlyList<double> polylineAccumulatedLength, double param)
    {
        var lowerIndex = (int)Math.Floor(param);
        var lowerVertexLength = polylineAccumulatedLength[lowerIndex];
        var restOfLength = 0.0;
        if (lowerIndex < polylineAccumulatedLength.Count - 1)
        {
            var reminder = param - lowerIndex;
            restOfLength = (polylineAccumulatedLength[lowerIndex + 1] - lowerVertexLength) * reminder;
        }
        return lowerVertexLength + restOfLength;
    }

    /// <summary>
    /// The false flag yields the first side and true the second, matching the coupled keys used in
    /// ProcessDelay's mapping pass.
    /// </summary>
    private (DelayResult first, DelayResult second) GetDelayResultsForCoupledLineSegment(
        ICoupledLineSection coupledLineSection)
    {
        var firstResult = new DelayResult(coupledLineSection, false, SimulationResult);
        var secondResult = new DelayResult(coupledLineSection, true, SimulationResult);
        return (firstResult, secondResult);
    }

    /// <summary>
    /// Builds a processed section for each line section, coupled side, via sub-section, and pin
    /// with a known delay. Keys match those of the impedance and delay results, so the factory can
    /// look both up. Line and coupled sections that the factory marks invalid are dropped; via
    /// sub-sections are always kept. ToDictionary throws if two results share a key.
    /// </summary>
    private void PrepareProcessedResultSections()
    {
        // Both maps are keyed by section key; one of them is missing an entry for a section when
        // no result of that kind exists for it.
        var impedanceSectionMap = impedanceResults.ToDictionary(r => r.ResultSectionKey);
        var delaySectionMap = delayResults.ToDictionary(r => r.ResultSectionKey);

        for (var i = 0; i < SimulationResult.LineSections.Count; i++)
        {
            var sectionKey = new ResultSectionKeyBase(SimulationResult.LineSections[i], SimulationResult);
            var processedSection = processedResultSectionFactory.Create(sectionKey, SimulationResult,
                BoardXOrigin!.Value, BoardYOrigin!.Value, impedanceSectionMap, delaySectionMap);
            if (processedSection.IsValid)
            {
                processedResultSections.Add(sectionKey, processedSection);
            }
        }

        for (var i = 0; i < SimulationResult.LineSections2.Count; i++)
        {
            var sectionKey = new ResultSectionKeyBase(SimulationResult.LineSections2[i], SimulationResult);
            var processedSection = processedResultSectionFactory.Create(sectionKey, SimulationResult,
                BoardXOrigin!.Value, BoardYOrigin!.Value, impedanceSectionMap, delaySectionMap);
            if (processedSection.IsValid)
            {
                processedResultSections.Add(sectionKey, processedSection);
            }
        }

        for (var i = 0; i < SimulationResult.CoupledLineSections.Count; i++)
        {
            var coupledLineSection = SimulationResult.CoupledLineSections[i];
            // First
            var sectionKey = new ResultSectionKeyCoupled(coupledLineSection, false, SimulationResult);
            var processedSection = processedResultSectionFactory.Create(sectionKey, SimulationResult,
                BoardXOrigin!.Value, BoardYOrigin!.Value, impedanceSectionMap, delaySectionMap);
            if (processedSection.IsValid)
            {
                processedResultSections.Add(sectionKey, processedSection);
            }

            // Second
            sectionKey = new ResultSectionKeyCoupled(coupledLineSection, true, SimulationResult);
            processedSection = processedResultSectionFactory.Create(sectionKey, SimulationResult,
                BoardXOrigin!.Value, BoardYOrigin!.Value, impedanceSectionMap, delaySectionMap);
            if (processedSection.IsValid)
            {
                processedResultSections.Add(sectionKey, processedSection);
            }
        }

        // Via sub-sections skip the IsValid check and are added as the factory returns them.
        for (var i = 0; i < SimulationResult.ViaSections.Count; i++)
        {
            var viaSection = SimulationResult.ViaSections[i];
            for (var j = 0; j < viaSection.ViaSubSections.Count; j++)
            {
                var sectionKey = new ResultSectionKeyViaSub(viaSection.ViaSubSections[j], SimulationResult);
                var processedSection = processedResultSectionFactory.Create(sectionKey, SimulationResult,
                    BoardXOrigin!.Value, BoardYOrigin!.Value, impedanceSectionMap, delaySectionMap);
                processedResultSections.Add(sectionKey, processedSection);
            }
        }

        for (var i = 0; i < SimulationResult.ViaSections2.Count; i++)
        {
            var viaSection = SimulationResult.ViaSections2[i];
            for (var j = 0; j < viaSection.ViaSubSections.Count; j++)
            {
                var sectionKey = new ResultSectionKeyViaSub(viaSection.ViaSubSections[j], SimulationResult);
                var processedSection = processedResultSectionFactory.Create(sectionKey, SimulationResult,
                    BoardXOrigin!.Value, BoardYOrigin!.Value, impedanceSectionMap, delaySectionMap);
                processedResultSections.Add(sectionKey, processedSection);
            }
        }

        // Pins have no impedance result. Their delay comes from adjacent sections through the node
        // graph, and a pin for which none is found gets no processed section and so cannot be
        // found by the spatial searcher.
        foreach (var pinSection in SimulationResult.PinSections.Concat(SimulationResult.PinSections2))
        {
            var pinDelay =
                simulationResultsNodeGraphProcessor2.GetPinDelayByAdjacentSections(pinSection,
                    delayResults.Cast<DelayResult>().ToDictionary(r => r.ResultSectionKey));
            if (!pinDelay.HasValue)
            {
                continue;
            }

            var sectionKey = new ResultSectionKeyBase(pinSection, SimulationResult);

            // Built directly rather than by the factory, with no impedance and a delay result made
            // from the pin's single delay value.
            var pinProcessedResultSection = new ProcessedResultSection(sectionKey,
                SimulationResult.GetSectionVertices(sectionKey),
                SimulationResult.GetSectionWidth(sectionKey), SimulationResult.GetSectionLayerName(sectionKey),
                BoardXOrigin!.Value, BoardYOrigin!.Value, null, new DelayResult(pinDelay.Value, 0, false, sectionKey));
            processedResultSections.Add(sectionKey, pinProcessedResultSection);
        }
    }

    /// <summary>
    /// The second net id is the partner's for a pair and null otherwise; ProcessReturnLosses passes
    /// true in the flag position where this passes false.
    /// </summary>
    private void ProcessInsertionLosses(NetDataModel net)
    {
        var netId = net.IsDifferentialPair ? net.DiffPairNet.Id : null;
        InsertionLossesResult = new LossesResult(GetInsertionLossesResultPoints(net), false, this.netId, netId);
    }

    /// <summary>
    /// Reads S-parameter element (0, 1), or its differential form for a pair. This needs at least a
    /// 2x2 matrix; a smaller matrix or no S-parameter result gives an empty curve.
    /// </summary>
    private IEnumerable<LossesResultPoint> GetInsertionLossesResultPoints(NetDataModel net)
    {
        if (SimulationResult.SParamResult != null)
        {
            if (SimulationResult.SParamResult.MatrixSize < 2)
            {
                yield break;
            }

            if (net.IsDifferentialPair)
            {
                foreach (var (freq, db) in SimulationResult.SParamResult.GetSParamsDiffWithFrequency(0, 1))
                {
                    yield return new LossesResultPoint(freq, MagInDb(db));
                }
            }
            else
            {
                foreach (var (freq, db) in SimulationResult.SParamResult.GetSParamsWithFrequency(0, 1))
                {
                    yield return new LossesResultPoint(freq, MagInDb(db));
                }
            }
        }
    }

    private void ProcessReturnLosses(NetDataModel net)
    {
        var netId = net.IsDifferentialPair ? net.DiffPairNet.Id : null;
        ReturnLossesResult = new LossesResult(GetReturnLossesResultPoints(net), true, this.netId, netId);
    }

    /// <summary>
    /// Reads only the diagonal element (0, 0), or its differential form for a pair, so there is no
    /// size check like the insertion curve's. No S-parameter result gives an empty curve.
    /// </summary>
    private IEnumerable<LossesResultPoint> GetReturnLossesResultPoints(NetDataModel net)
    {
        if (SimulationResult.SParamResult == null)
        {
            yield break;
        }

        if (net.IsDifferentialPair)
        {
            foreach (var (freq, db) in SimulationResult.SParamResult.GetSParamsDiffWithFrequency(0, 0))
            {
                yield return new LossesResultPoint(freq, MagInDb(db));
            }
        }
        else
        {
            foreach (var (freq, db) in SimulationResult.SParamResult.GetSParamsWithFrequency(0, 0))
            {
                yield return new LossesResultPoint(freq, MagInDb(db));
            }
        }
    }

    /// <summary>
    /// Twenty times log10 of the magnitude, the decibel scale for amplitude ratios: magnitude 1
    /// gives 0, magnitude 0.5 gives about -6.02, and magnitude 0 gives negative infinity.
    /// </summary>
    private double MagInDb(ComplexNumber c)
    {
        var mag = Math.Sqrt(c.Real * c.Real + c.Imaginary * c.Imaginary);
        var db = 20 * Math.Log10(mag);
        return db;
    }

    /// <summary>
    /// Starts from an empty list, then adds the first net's elements followed by the partner's, the
    /// order the transmission-line dictionary and pin-pair queries rely on.
    /// </summary>
    private void PrepareTransmissionLineWithCalculatedResultPair(NetDataModel net, SimulationResultMapping simulationResultMapping)
    {
        transmissionLineWithCalculatedResult = [];
        PrepareTransmissionLineWithCalculatedResultCoreIndividual(net, simulationResultMapping);
        if (net.IsDifferentialPair)
        {
            PrepareTransmissionLineWithCalculatedResultCoreIndividual((NetDataModel)net.DiffPairNet, simulationResultMapping);
        }
    }

    /// <summary>
    /// A new set of added line sections is created for each net, so duplicates are only skipped
    /// within one net's transmission line. A track produces one entry per line section, and any
    /// other element at most one entry.
    /// </summary>
    private void PrepareTransmissionLineWithCalculatedResultCoreIndividual(NetDataModel net, SimulationResultMapping simulationResultMapping)
    {
        var addedLineSections = new HashSet<IResultSectionKey>();
        foreach (var tlElement in net.TransmissionLine.Cast<TransmissionLineElement>())
        {
            if (tlElement.ItemType == NetItemType.NetLineItem)
            {
                CreateTrackProcessedTransmissionLineElement(net, simulationResultMapping, tlElement, addedLineSections);
            }
            else
            {
                CreateProcessedTransmissionLineElement(net, simulationResultMapping, tlElement, addedLineSections);
            }
        }
    }

    /// <summary>
    /// For a via element, every item must map to a via section, otherwise the whole element is left
    /// out. One section yields a plain element, several yield a stacked-via element holding all of
    /// them. For other element types only the first item is looked up as a pad. The
    /// added-line-section set is not used here.
    /// </summary>
    private void CreateProcessedTransmissionLineElement(NetDataModel net, SimulationResultMapping simulationResultMapping, TransmissionLineElement transmissionLineElement, HashSet<IResultSectionKey> addedLineSections)
    {
        if (transmissionLineElement.ItemType == NetItemType.NetViaItem)
        {
            var viaSections = new List<IResultSectionKey>();
            foreach (var netViaLineItem in transmissionLineElement.NetItems)
            {
                if (!simulationResultMapping.NetItemViaMap.TryGetValue(netViaLineItem, out var viaSection))
                {
                    return;
                }
                viaSections.Add(viaSection);
            }
            if (viaSections.Count == 1)
            {
                transmissionLineWithCalculatedResult!.Add(processedTransmissionLineElementFactory.Create(net.Id, transmissionLineElement, viaSections[0], SimulationResult));
            }
            else
            {
                var processedTransmissionLineElement = processedTransmissionLineElementFactory.CreateStackedVia(net.Id, transmissionLineElement, viaSections, SimulationResult);
                transmissionLineWithCalculatedResult!.Add(processedTransmissionLineElement);
            }
        }
        else
        {
            var netItem = transmissionLineElement.NetItems[0]; // net device, no reverse direction
            if (!simulationResultMapping.NetItemPadMap.TryGetValue(netItem, out var pinSection))
            {
                return;
            }
            transmissionLineWithCalculatedResult!.Add(processedTransmissionLineElementFactory.Create(net.Id, transmissionLineElement, pinSection, SimulationResult));
        }
    }

    /// <summary>
    /// Each line item can map to several line sections. They are ordered by position along the
    /// item, descending when the proxy says the item is traversed backwards, so the output follows
    /// the direction of the transmission line. Example: params 0.2 and 0.7 give 0.2, 0.7 forward
    /// and 0.7, 0.2 reversed.
    /// </summary>
    private void CreateTrackProcessedTransmissionLineElement(NetDataModel net, SimulationResultMapping simulationResultMapping, TransmissionLineElement transmissionLineElement, HashSet<IResultSectionKey> addedLineSections)
    {
        foreach (var item in transmissionLineElement.NetItems) // net lines, may have reverse direction
        {
            var lineItemOriented = (NetLineItemDataModelOrientedProxy)item;
            if (simulationResultMapping.NetItemLineMap.TryGetValue(lineItemOriented.NetLineItemDataModel, out var lineSections))
            {
                lineSections = lineSections.ToList(); // make copy to not modify the referenced list instance
                // Multiplying the comparison by -1 reverses the order without a separate
                // descending sort.
                lineSections.Sort((m0, m1) =>
                    m0.LineItemParam.CompareTo(m1.LineItemParam) * (lineItemOriented.IsReversed ? -1 : 1));
                foreach (var lineSection in lineSections)
                {
                    // Sections the simulation result reports as not valid are skipped, as are
                    // sections already added for this net.
                    if (addedLineSections.Contains(lineSection.ResultSectionKey) || !SimulationResult.GetIsValidSection(lineSection.ResultSectionKey))
                    {
                        continue; // can be line section of several visually separated nets which form single net, should add only once
                    }
                    transmissionLineWithCalculatedResult!.Add(processedTransmissionLineElementFactory.Create(net.Id, transmissionLineElement, lineSection.ResultSectionKey, SimulationResult));
                    addedLineSections.Add(lineSection.ResultSectionKey);
                }
            }
        }
    }
}
