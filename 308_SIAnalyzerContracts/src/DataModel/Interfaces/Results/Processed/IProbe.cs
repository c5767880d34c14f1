using SIAnalyzer.Contracts.DataModel.HeatMap;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;

/// <summary>
/// A probe placed on a heat map: the value read at a board point.
/// </summary>
public interface IProbe
{
    string Id { get; }

    HeatMapType HeatMapType { get; }

    double Value { get; }

    int X { get; }

    int Y { get; }

    uint Layer { get; }

    bool IsOnVia { get; }
}
