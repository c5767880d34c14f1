namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// What every element of the analyzer's trees has: its id and name.
/// </summary>
public interface ITreeElementCore
{
    string Id { get; }

    string Name { get; }
}
