namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// A point of a solver section, in metres.
/// </summary>
public interface IPoint
{
    double X { get; }

    double Y { get; }
}
