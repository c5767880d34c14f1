/*
 * One series element row, all text. The absolute and percent margins follow the maximum and actual
 * current.
 */
namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;

public interface ISeriesElementPerformanceSummary
{
    string RefDes { get; }

    string Passed { get; }

    string Voltage { get; }

    string Resistance { get; }

    string MaxCurrent { get; }

    string ActualCurrent { get; }

    string MarginAbsolute { get; }

    string MarginPercent { get; }

    string ActualVoltageDrop { get; }
}
