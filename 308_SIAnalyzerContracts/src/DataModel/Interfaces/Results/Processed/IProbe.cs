using SIAnalyzer.Contracts.DataModel.HeatMap;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;

/// <summary>
/// A probe placed on a heat map: the value read there (at a point, or between two for a pair).
/// </summary>
public interface IProbe
{
    string Id { get; }

    HeatMapType HeatMapType { get; }

    double Value { get; }
}
