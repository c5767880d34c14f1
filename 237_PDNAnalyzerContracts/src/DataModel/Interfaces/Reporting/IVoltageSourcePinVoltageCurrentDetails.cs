/*
 * One voltage source pin row, all text. It carries its own Passed value beside the maximum and
 * actual pin current.
 */
namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;

public interface IVoltageSourcePinVoltageCurrentDetails
{
    string SourceType { get; }

    /// <summary>Return "Vout+", "Vout-", "Sense+", "Sense-"</summary>
    string Terminal { get; }

    string RefDes { get; }

    string Pin { get; }

    string MaxPinCurrent { get; }

    string ActualPinCurrent { get; }

    string Passed { get; }

    string PinVoltage { get; }
}
