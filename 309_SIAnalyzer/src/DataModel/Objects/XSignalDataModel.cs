using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.DataModel.SimulationResultsProcessing;

namespace SIAnalyzer.DataModel.Objects;

/// <summary>
/// An xSignal: a pin pair's path through series parts, made of a run of items in each of the nets it
/// crosses (its owners, in order). Its transmission line is those runs end to end; its result is made
/// from the owners' results between the pads where it enters and leaves each net (for a pair, with
/// the negative signal's runs). Kept in the document by its owners' ids and, per owner, its items'
/// ids.
/// </summary>
internal class XSignalDataModel : IXSignalDataModel
{
    private readonly List<NetDataModel> owners = new();
    private readonly List<INetItemDataModel> itemsTransmissionLine = new();
    private readonly List<INetPadItemDataModel> transitionPads = new();
    private List<ITransmissionLineElement> transmissionLine;
    private List<(string NetId, List<string> ItemIds)> segmentsTemp;

    public XSignalDataModel(string name, string id)
    {
        Name = name;
        Id = id;
    }

    [JsonConstructor]
    public XSignalDataModel(string name, string id, IEnumerable<XSignalSegment> segments, XSignalDataModel diffPairNet)
        : this(name, id)
    {
        segmentsTemp = segments?.Select(s => (s.NetId, s.ItemIds.ToList())).ToList();
        DiffPairNet = diffPairNet;
        if (diffPairNet != null)
        {
            diffPairNet.IsNegativeLineInDiffPair = true;
        }
    }

    public string Id { get; }

    public string Name { get; }

    [JsonIgnore]
    public bool IsNegativeLineInDiffPair { get; set; }

    [JsonIgnore]
    public bool IsDifferentialPair => DiffPairNet != null;

    [JsonProperty]
    public INetCommonDataModel DiffPairNet { get; set; }

    /// <summary>
    /// Per owner net, the ids of the signal's items in it (what the document keeps).
    /// </summary>
    [JsonProperty]
    public IEnumerable<XSignalSegment> Segments =>
        owners.Select(o => new XSignalSegment(o.Id, itemsTransmissionLine.Where(i => i.NetId == o.Id).Select(i => i.Id).ToList()));

    [JsonIgnore]
    public IReadOnlyList<INetDataModel> Owners => owners;

    [JsonIgnore]
    public IReadOnlyList<INetItemDataModel> Items => itemsTransmissionLine;

    [JsonIgnore]
    public IReadOnlyList<INetItemDataModel> ItemsTransmissionLine => itemsTransmissionLine;

    [JsonIgnore]
    public IReadOnlyList<ITransmissionLineElement> TransmissionLine => transmissionLine;

    [JsonIgnore]
    public IProcessedResult ProcessedResult { get; private set; }

    [JsonIgnore]
    public NetElementType ElementType => NetElementType.XSignal;

    /// <summary>
    /// The signal's runs, one per net it crosses, in order: its owners, items and the pads where it
    /// enters and leaves each net.
    /// </summary>
    public void LoadXSignalData(IEnumerable<(NetDataModel net, IReadOnlyList<INetItemDataModel> items)> segments)
    {
        owners.Clear();
        itemsTransmissionLine.Clear();
        transitionPads.Clear();
        foreach (var (net, items) in segments)
        {
            owners.Add(net);
            itemsTransmissionLine.AddRange(items);
            var pads = items.OfType<INetPadItemDataModel>().ToList();
            if (pads.Count > 0)
            {
                transitionPads.Add(pads[0]);
                transitionPads.Add(pads[pads.Count - 1]);
            }

            if (!net.XSignals.Contains(this))
            {
                net.AddXSignal(this);
            }
        }

        transmissionLine = new List<ITransmissionLineElement>();
        TransmissionLineGrouper.TransmissionLineGrouping(itemsTransmissionLine, transmissionLine);
        ProcessedResult = null;
    }

    /// <summary>
    /// A kept signal can be loaded while every net and item it names is still in the document.
    /// </summary>
    public bool IsValid(IReadOnlyDictionary<string, INetDataModel> netsDictionary)
    {
        return segmentsTemp != null && segmentsTemp.All(s =>
            netsDictionary.TryGetValue(s.NetId, out var net) && net.Items != null &&
            s.ItemIds.All(id => net.Items.Any(i => i.Id == id)));
    }

    public void LoadData(IReadOnlyDictionary<string, INetDataModel> netsDictionary)
    {
        var segments = segmentsTemp.Select(s =>
        {
            var net = (NetDataModel)netsDictionary[s.NetId];
            IReadOnlyList<INetItemDataModel> items = s.ItemIds.Select(id => net.Items.First(i => i.Id == id)).ToList();
            return (net, items);
        }).ToList();
        segmentsTemp = null;
        LoadXSignalData(segments);
    }

    /// <summary>
    /// The pad where the signal enters one of its nets.
    /// </summary>
    public bool IsStartTransitionPad(INetPadItemDataModel pad)
    {
        for (var i = 0; i < transitionPads.Count; i += 2)
        {
            if (ReferenceEquals(transitionPads[i], pad) || transitionPads[i].Id == pad.Id)
            {
                return true;
            }
        }

        return false;
    }

    public void InvalidateProcessedResult()
    {
        ProcessedResult = null;
    }

    /// <summary>
    /// Keeps a result of the signal from before the board changed (outdated as its nets' are).
    /// </summary>
    public void SetOutdatedProcessedResult(IProcessedResult processedResult)
    {
        ProcessedResult = processedResult;
    }

    /// <summary>
    /// Makes the signal's result once every net it crosses has a current result (a pair's from both
    /// signals' runs); otherwise it has none.
    /// </summary>
    public bool TryCalculateProcessedResult()
    {
        ProcessedResult = null;
        if (owners.Count == 0 || owners.Any(o => o.ProcessedResult is not SimulationResultsProcessing.ProcessedResult { IsOutdated: false }))
        {
            return false;
        }

        var results = owners.Select(o => (SimulationResultsProcessing.ProcessedResult)o.ProcessedResult).ToList();
        if (DiffPairNet is XSignalDataModel negative)
        {
            ProcessedResult = new DiffXSignalProcessedResult(results, itemsTransmissionLine, transitionPads, negative.itemsTransmissionLine, negative.transitionPads);
        }
        else
        {
            ProcessedResult = new XSignalProcessedResult(results, itemsTransmissionLine, transitionPads);
        }

        return true;
    }
}

/// <summary>
/// The run of an xSignal in one net as the document keeps it: the net's id and the items' ids.
/// </summary>
internal class XSignalSegment
{
    public XSignalSegment(string netId, IReadOnlyList<string> itemIds)
    {
        NetId = netId;
        ItemIds = itemIds;
    }

    public string NetId { get; }

    public IReadOnlyList<string> ItemIds { get; }
}
