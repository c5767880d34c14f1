namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// A pin (pad) section of a simulation result.
/// </summary>
public interface IPinSection : IResultSection
{
    string LayerName { get; }

    string Name { get; }

    IPoint Point { get; }

    bool GetIsNegativeLine();

    bool SetIsNegativeLine(bool value);
}
