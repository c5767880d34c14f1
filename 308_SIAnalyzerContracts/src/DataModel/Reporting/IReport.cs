using SIAnalyzer.Contracts.DataModel.Enums;

namespace SIAnalyzer.Contracts.DataModel.Reporting;

/// <summary>
/// The data of a report: its sections, project and date.
/// </summary>
public interface IReport
{
    ReportSettingsFlags ReportSettings { get; }

    string ProjectName { get; }

    string DateTime { get; }
}
