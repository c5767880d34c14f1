namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The solved parameters of a coupled section.
/// </summary>
public interface ICoupledLineSectionResult
{
    IRlgc2 Rlgc2 { get; }
}
