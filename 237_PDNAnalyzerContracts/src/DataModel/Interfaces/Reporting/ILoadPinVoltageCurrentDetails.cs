/*
 * One row per load pin: type, terminal, designator, pin, voltage and current, all text.
 */
namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;

public interface ILoadPinVoltageCurrentDetails
{
    string LoadType { get; }

    /// <summary>Returns: "In+", "In-"</summary>
    string Terminal { get; }

    string RefDes { get; }

    string Pin { get; }

    string PinVoltage { get; }

    string PinCurrent { get; }
}
