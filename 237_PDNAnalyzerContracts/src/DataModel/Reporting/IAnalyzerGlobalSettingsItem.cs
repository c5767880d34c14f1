/*
 * One parameter and value text pair in IAnalyzeFullReport.AnalyzerSettings.
 */
namespace PDNAnalyzer.Contracts.DataModel.Reporting;

public interface IAnalyzerGlobalSettingsItem
{
    string Parameter { get; }

    string Value { get; }
}
