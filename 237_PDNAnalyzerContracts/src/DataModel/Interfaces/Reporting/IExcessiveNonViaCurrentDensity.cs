/*
 * One row of excessive current density outside vias. Net, layer, location and margin are text.
 * Maximum and actual density are doubles in the stated unit.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;

public interface IExcessiveNonViaCurrentDensity
{
    string Net { get; }

    /// <summary>Return layer name in reports</summary>
    string Layer { get; }

    /// <summary>Return location in reports</summary>
    string Location { get; }

    double MaxCurrentDensity { get; }

    double ActualCurrentDensity { get; }

    string MarginPercent { get; }

    CurrentDensityUnit CurrentDensityUnit { get; }
}
