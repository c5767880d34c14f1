/*
 * One failed via row. Currents and densities are doubles sharing one unit. MarginPercent1 follows
 * the current pair and MarginPercent2 follows the density pair, and both are text.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;

public interface IFailedViaSummary
{
    string Net { get; }

    /// <summary>Return via location in reports</summary>
    string Location { get; }

    string DrillDiameter { get; }

    double MaxCurrent { get; }

    double ActualCurrent { get; }

    string MarginPercent1 { get; }

    double MaxCurrentDensity { get; }

    double ActualCurrentDensity { get; }

    string MarginPercent2 { get; }

    CurrentDensityUnit CurrentDensityUnit { get; }
}
