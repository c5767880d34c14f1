namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The solved lumped parameters of a via sub-section.
/// </summary>
public interface IViaSubSectionResult
{
    double C { get; }

    double L { get; }

    double R { get; }
}
