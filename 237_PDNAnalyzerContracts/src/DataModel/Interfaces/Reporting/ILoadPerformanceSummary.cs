/*
 * One load row, all as text. MinPwrPin is followed by Voltage1 and MaxGndPin by Voltage2. Passed
 * is a string, not a bool.
 */
namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;

public interface ILoadPerformanceSummary
{
    string LoadType { get; }

    string RefDes { get; }

    string Passed { get; }

    string LoadValue { get; }

    string MinVoltage { get; }

    string MaxVoltage { get; }

    string ActualVoltage { get; }

    string MarginActual { get; }

    string MarginPercent { get; }

    string MinPwrPin { get; }

    string Voltage1 { get; }

    string MaxGndPin { get; }

    string Voltage2 { get; }

    string ActualCurrent { get; }
}
