using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.Contracts.Repositories.Enums;
using SIAnalyzer.DataModel.Objects.NetItemIds;
using SIAnalyzer.DataModel.SimulationResultsProcessing;

namespace SIAnalyzer.DataModel.Objects;

/// <summary>
///     Data model representing Net from Melnotro.
/// </summary>
internal class NetDataModel : INetDataModel
{
    /// <summary>
    ///     List contains all Pads, Vias, Tracks and Arcs from Melnotro Net.
    /// </summary>
    private List<INetItemDataModel>? items;

    /// <summary>
    ///     List contains subset of copper items after flatten process which does not produce loops.
    /// </summary>
    private List<INetItemDataModel>? itemsTransmissionLine;

    /// <summary>
    ///     List contains Transmission Lines from items after flatten and reduce loops.
    /// </summary>
    private List<ITransmissionLineElement>? transmissionLine;

    /// <summary>
    ///     Dictionary of pads for easy search.
    /// </summary>
    private readonly Dictionary<PadId, INetPadItemDataModel> padsDictionary = new();

    /// <summary>
    ///     Dictionary of vias for easy search.
    /// </summary>
    private readonly Dictionary<ViaId, INetViaItemDataModel> viasDictionary = new();

    /// <summary>
    ///     Dictionary of tracks for easy search.
    /// </summary>
    private readonly Dictionary<TrackId, INetLineItemDataModel> tracksDictionary = new();

    /// <summary>
    ///     Dictionary of arcs for easy search.
    /// </summary>
    private readonly Dictionary<ArcId, INetLineItemDataModel> arcsDictionary = new();

    /// <summary>
    ///     Collection of assigned x-signals that are attached to this net.
    /// </summary>
    private readonly List<IXSignalDataModel> signals = new();

    /// <summary>
    /// Used by Newtonsoft.Json; the transmission line is rebuilt here from stored item indices
    /// instead of being serialized.
    /// </summary>
    [JsonConstructor]
    public NetDataModel(string id, string name, IEnumerable<INetItemDataModel> items,
                        IEnumerable<int> itemsTransmissionLineIndices, ProcessedResult processedResult,
                        NetDataModel diffPairNet)
    {
        this.Id = id;
        this.Name = name;
        this.DiffPairNet = diffPairNet;
        if (diffPairNet != null)
        {
            // Linking the pair here marks the referenced net as the negative line, so this net is
            // treated as the positive one.
            diffPairNet.IsNegativeLineInDiffPair = true;
        }

        if (items != null)
        {
            this.items = items.ToList();
            // Each item is cast to NetItemDataModel, so every loaded item must derive from it or
            // an InvalidCastException is thrown.
            foreach (var item in this.Items.Cast<NetItemDataModel>())
            {
                item.NetId = this.Id;
            }

            this.PopulateItemsDictionaries();

            if (itemsTransmissionLineIndices != null)
            {
                this.itemsTransmissionLine = new List<INetItemDataModel>();
                foreach (var index in itemsTransmissionLineIndices)
                {
                    // Indices refer to positions in Items, so they must be taken from the same
                    // item order that was saved.
                    this.itemsTransmissionLine.Add(this.Items[index]);
                }
            }
        }

        if (processedResult != null && processedResult.IsValid)
        {
            // LoadData receives this net, so items and ids must already be set before it runs.
            processedResult.LoadData(this);
            this.ProcessedResult = processedResult;
        }

        // A current processed result supplies the transmission line; otherwise it is regrouped
        // from the raw transmission-line items.
        if (this.ProcessedResult != null && !this.ProcessedResult.IsOutdated)
        {
            this.GetTransmissionLineElementsFromProcessedResultPair();
        }
        else
        {
            if (this.itemsTransmissionLine != null)
            {
                this.transmissionLine = new List<ITransmissionLineElement>();
                TransmissionLineGrouper.TransmissionLineGrouping(this.itemsTransmissionLine, this.transmissionLine);
            }
        }
    }

    public NetDataModel(string id, string name)
    {
        this.Id = id;
        this.Name = name ?? string.Empty;
    }

    public void LoadItems(IEnumerable<INetItemDataModel> itemsToLoad)
    {
        // Indices are reassigned from 0 in load order; ItemsTransmissionLineIndices and the
        // deserializing constructor depend on this order.
        this.items = itemsToLoad.ToList();
        var i = 0;
        foreach (var item in this.Items.Cast<NetItemDataModel>())
        {
            item.NetId = this.Id;
            item.Index = i;
            i++;
        }
        this.PopulateItemsDictionaries();
    }

    /// <summary>
    /// Only the first item with a given id is kept; later duplicates are left in Items but cannot
    /// be found by id.
    /// </summary>
    private void PopulateItemsDictionaries()
    {
        this.padsDictionary.Clear();
        this.viasDictionary.Clear();
        this.tracksDictionary.Clear();
        this.arcsDictionary.Clear();
        foreach (var item in this.Items)
        {
            if (item is INetPadItemDataModel pad)
            {
                // The pad and via casts need the concrete types, so an interface implementation of
                // another class would throw here.
                var key = ((NetPadItemDataModel)pad).PadId;
                if (!this.padsDictionary.ContainsKey(key))
                    this.padsDictionary.Add(key, pad);
            }
            else if (item is INetViaItemDataModel via)
            {
                var key = ((NetViaItemDataModel)via).ViaId;
                if (!this.viasDictionary.ContainsKey(key))
                    this.viasDictionary.Add(key, via);
            }
            else if (item is NetTrackItemDataModel track)
            {
                var key = track.TrackId;
                if (!this.tracksDictionary.ContainsKey(key))
                    this.tracksDictionary.Add(key, track);
            }
            else if (item is NetArcItemDataModel arc)
            {
                var key = arc.ArcId;
                if (!this.arcsDictionary.ContainsKey(key))
                    this.arcsDictionary.Add(key, arc);
            }
        }
    }

    public void LoadItemsTransmissionLine(IEnumerable<INetItemDataModel> itemsTransmissionLineToLoad)
    {
        this.itemsTransmissionLine = itemsTransmissionLineToLoad.ToList();
        this.transmissionLine = new List<ITransmissionLineElement>();
        // The grouped transmission line is always rebuilt from the new item list, so earlier
        // elements from a processed result are discarded.
        TransmissionLineGrouper.TransmissionLineGrouping(this.itemsTransmissionLine, this.transmissionLine);
    }

    public void InvalidateItemsTransmissionLine()
    {
        this.itemsTransmissionLine = null;
        this.transmissionLine = null;
    }

    public void CalculateProcessedResult(ISimulationResult simResult, ISIARepository repository)
    {
        this.ProcessedResult = new ProcessedResult(this, simResult, repository);
        // Elements for both nets of a differential pair are taken from this net's processed
        // result, filtered by each net's id.
        this.GetTransmissionLineElementsFromProcessedResultPair();
    }

    private void GetTransmissionLineElementsFromProcessedResultPair()
    {
        this.GetTransmissionLineElementsFromProcessedResultIndividual(this.ProcessedResult);
        if (this.IsDifferentialPair)
            ((NetDataModel)this.DiffPairNet)?.GetTransmissionLineElementsFromProcessedResultIndividual(this
                .ProcessedResult);
    }

    private void GetTransmissionLineElementsFromProcessedResultIndividual(IProcessedResult processedResult)
    {
        // Only elements whose NetId equals this net's Id are kept, so one shared pair result
        // serves both nets.
        this.transmissionLine = processedResult.TransmissionLineWithCalculatedResult.Where(
                e => e.NetId == this.Id)
           .ToList();
    }

    public void ResetProcessedResult()
    {
        // The transmission line is regrouped only when a result existed, leaving lines untouched
        // on repeated resets.
        if (this.ProcessedResult != null)
            this.ResetTransmissionLinePair();
        this.ProcessedResult = null;
    }

    private void ResetTransmissionLinePair()
    {
        this.ResetTransmissionLineIndividual();
        if (this.IsDifferentialPair)
            ((NetDataModel)this.DiffPairNet)?.ResetTransmissionLineIndividual();
    }

    private void ResetTransmissionLineIndividual()
    {
        this.transmissionLine = new List<ITransmissionLineElement>();
        // Regrouping uses itemsTransmissionLine as it stands, including null after
        // InvalidateItemsTransmissionLine.
        TransmissionLineGrouper.TransmissionLineGrouping(this.itemsTransmissionLine, this.transmissionLine);
    }

    public void SetOutdatedProcessedResult(ProcessedResult processedResult)
    {
        this.ProcessedResult = processedResult;
    }

    /// <summary>
    ///     Unique identification of a Net.
    /// </summary>
    public string Id { get; }

    /// <summary>
    ///     Assigned Net name.
    /// </summary>
    public string Name { get; }

    /// <summary>
    ///     Info about differential pair.
    /// </summary>
    [JsonIgnore]
    public bool IsDifferentialPair => this.DiffPairNet != null;

    public INetCommonDataModel? DiffPairNet { get; set; }

    [JsonIgnore]
    public bool IsNegativeLineInDiffPair { get; set; }

    /// <summary>
    ///     Total collection of structures (Pads, Vias, Tracks, Arcs) in positive net.
    /// </summary>
    /// <remarks>
    ///     Filling with data is limited due to net structure creation. Only Pads and Line Items (Tracks and Arcs) are loaded.
    /// </remarks>
    public IReadOnlyList<INetItemDataModel>? Items => this.items;

    [JsonIgnore]
    public IReadOnlyDictionary<PadId, INetPadItemDataModel> PadsDictionary => this.padsDictionary;

    [JsonIgnore]
    public IReadOnlyDictionary<ViaId, INetViaItemDataModel> ViasDictionary => this.viasDictionary;

    [JsonIgnore]
    public IReadOnlyDictionary<TrackId, INetLineItemDataModel> TracksDictionary => this.tracksDictionary;

    [JsonIgnore]
    public IReadOnlyDictionary<ArcId, INetLineItemDataModel> ArcsDictionary => this.arcsDictionary;

    /// <summary>
    ///     Copper net structures creating one line after flatten process.
    /// </summary>
    [JsonIgnore]
    public IReadOnlyList<INetItemDataModel>? ItemsTransmissionLine => this.itemsTransmissionLine;

    /// <summary>
    ///     Copper net structures grouped by Melnotro type (Pads, Tracks + Arcs), flattened and containing no loops.
    /// </summary>
    [JsonIgnore]
    public IReadOnlyList<ITransmissionLineElement>? TransmissionLine => this.transmissionLine;

    /// <summary>
    ///     Indices of itemsTransmissionLine.
    /// </summary>
    [JsonProperty]
    public IEnumerable<int>? ItemsTransmissionLineIndices => this.itemsTransmissionLine?
       .Select(i => i
           .Index);

    public HashSet<INetItemDataModel> GetNotMappedTransmissionLineItems(
        HashSet<INetItemDataModel> mappedNetItems)
    {
        // Items from the transmission line that are not in mappedNetItems are returned; the given
        // set is left unchanged.
        var notMapped = new HashSet<INetItemDataModel>(this.itemsTransmissionLine);
        notMapped.ExceptWith(mappedNetItems);
        return notMapped;
    }

    [JsonIgnore]
    public IReadOnlyList<IXSignalDataModel> XSignals => this.signals;

    [JsonIgnore]
    public bool ContainsLoops { get; internal set; }

    /// <summary>
    /// Both nets of a pair must have at least one transmission-line item before the line counts as
    /// initialized.
    /// </summary>
    [JsonIgnore]
    public bool IsTransmissionLineInitialized => this.ItemsTransmissionLine is { Count: > 0 } &&
                                                 (!this.IsDifferentialPair ||
                                                  this.DiffPairNet.ItemsTransmissionLine is { Count: > 0 });

    /// <summary>
    ///     Assigns x-signal to net.
    /// </summary>
    /// <param name="signal">X-signal to assign.</param>
    public void AddXSignal(IXSignalDataModel signal)
    {
        this.signals.Add(signal);
    }

    public IProcessedResult? ProcessedResult { get; private set; }

    [JsonIgnore]
    public NetElementType ElementType => NetElementType.Net;
    
    /// <summary>
    /// These starting pads are stored while pad is defined as starting (e.q. pad was double click) and
    /// after simulation is over, these starting pads are set back as starting pads.
    /// </summary>
    [JsonIgnore]
    internal List<string> PreservedStartingPads { get; set; }
    /// <summary>
    /// Save S-Param of simulation result to a file, so result can be viewed in s-paramter analyzer.
    /// </summary>
    public bool TryGenerateTdrInputSParamFile(string fileName)
    {
        // S-parameters are written only for a current result that actually holds S-parameter data;
        // in every other case false is returned without writing a file.
        if (this.ProcessedResult == null || this.ProcessedResult.IsOutdated)
            return false;
        var resultCast = (ProcessedResult)this.ProcessedResult;
        var simResult = resultCast.SimulationResult;
        if (resultCast.SimulationResult.SParamResult == null)
            return false;
        simResult.GenerateTdrInputSParamFile(fileName);
        return true;
    }

    #region Overriding

    public override bool Equals(object? obj)
    {
        if (obj is null) return false;
        if (obj.GetType() != this.GetType()) return false;
        if (ReferenceEquals(this, obj)) return true;
        return this.Equals((NetDataModel)obj);
    }

    protected bool Equals(NetDataModel other)
    {
        // Two nets count as equal when both the Id and the Name match, in line with the hash that
        // combines both.
        return this.Id.Equals(other.Id) && string.Equals(this.Name, other.Name);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            return ((this.Id?.GetHashCode() ?? 0) * 397) ^ (this.Name?.GetHashCode() ?? 0);
        }
    }

    public override string ToString()
    {
        return this.Name;
    }

    #endregion
}
