/*
 * Holds the chart points of a loss result and a flag for showing the maximum magnitude. Only the
 * points and the flag are serialized, so after deserialization the net identifiers must be
 * restored through LoadData.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing;

internal class LossesResult : ILossesResult
{
    private readonly List<LossesResultPoint> chartPoints;

    public bool ShowMaxMagnitude { get; }

    [JsonIgnore]
    public string NetId { get; private set; }
    [JsonIgnore]
    public string DiffPairNetId { get; private set; }

    /// <summary>
    /// Example: NetId "A" with DiffPairNetId "B" gives "A/B", and with no pair partner it gives
    /// just "A".
    /// </summary>
    [JsonIgnore] public string DisplayName => DiffPairNetId == null ? NetId : $"{NetId}/{DiffPairNetId}";

    public IReadOnlyList<LossesResultPoint> ChartPoints => chartPoints;

    [JsonConstructor]
    public LossesResult(bool showMaxMagnitude, IEnumerable<LossesResultPoint> chartPoints)
    {
        ShowMaxMagnitude = showMaxMagnitude;
        // The points are copied into a new list, so later changes to the caller's sequence do not
        // alter this result.
        this.chartPoints = new List<LossesResultPoint>(chartPoints);
    }

    public void LoadData(INetDataModel net)
    {
        NetId = net.Id;
        // Null marks a single-ended net, which makes DisplayName show only NetId.
        DiffPairNetId = net.IsDifferentialPair ? net.DiffPairNet.Id : null;
    }

    public LossesResult(IEnumerable<LossesResultPoint> chartPoints, bool showMaxMagnitude, string netId, string diffPairNetId) 
        : this(showMaxMagnitude, chartPoints)
    {
        NetId = netId;
        DiffPairNetId = diffPairNetId;
    }
}
