namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// A section of two coupled lines (a differential pair).
/// </summary>
public interface ICoupledLineSection : IResultSection
{
    ICoupledLineSectionModel CoupledLineSectionModel { get; }

    ICoupledLineSectionResult CoupledLineSectionResult { get; }
}
