using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Enums;

namespace SIAnalyzer.Contracts.DataModel.Reporting;

/// <summary>
/// The data of a report: its sections, project and date.
/// </summary>
public interface IReport
{
    ReportSettingsFlags ReportSettings { get; }

    string ProjectName { get; set; }

    string DateTime { get; set; }

    /// <summary>The report's verdict (PASSED or FAILED).</summary>
    string Result { get; }

    /// <summary>The nets to report, by the id of their class.</summary>
    Dictionary<string, IReadOnlyList<INetConstraintsWrapperDataModel>> GetSelectedNetsDictionary();

    /// <summary>A class's summary texts (impedance, delay, insertion and return losses, status), by the id of the class.</summary>
    Dictionary<string, string[]> GetCalculatedNetClassValuesDictionary();
}
