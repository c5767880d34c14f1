/*
 * Pairs a report setting's fixed name with a selection flag.
 */
using SIAnalyzer.Contracts.DataModel.Reporting;

namespace SIAnalyzer.DataModel.Reporting;

public class ReportSettingsItem : IReportSettingsItem
{
    public string Name { get; }
    public bool IsSelected { get; set; }


    public ReportSettingsItem(string name)
    {
        Name = name;
    }
}
