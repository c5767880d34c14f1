namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// A single line section: its geometry and its solved line parameters.
/// </summary>
public interface ILineSection : IResultSection
{
    ILineSectionModel LineSectionModel { get; }

    ILineSectionResult LineSectionResult { get; }

    bool GetIsNegativeLine();

    bool SetIsNegativeLine(bool value);
}
