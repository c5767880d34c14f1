/*
 * One series element pin row: terminal, designator, pin, voltage and current, all as text.
 */
namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;

public interface ISeriesElementPinVoltageCurrentDetails
{
    string Terminal { get; }

    string RefDes { get; }

    string Pin { get; }

    string PinVoltage { get; }

    string PinCurrent { get; }
}
