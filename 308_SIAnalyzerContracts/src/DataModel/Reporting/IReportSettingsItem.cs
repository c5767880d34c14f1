namespace SIAnalyzer.Contracts.DataModel.Reporting;

/// <summary>
/// A section of a report that the user can choose.
/// </summary>
public interface IReportSettingsItem
{
    string Name { get; }

    bool IsSelected { get; set; }
}
