namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// A vertex of a section's cross-section surface.
/// </summary>
public interface IVertex
{
    double X { get; }

    double Y { get; }

    double Z { get; }
}
