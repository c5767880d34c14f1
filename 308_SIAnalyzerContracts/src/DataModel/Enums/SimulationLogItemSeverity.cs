namespace SIAnalyzer.Contracts.DataModel.Enums;

/// <summary>
/// The severity of a simulation log message.
/// </summary>
public enum SimulationLogItemSeverity
{
    Error,
    Warning,
    Info,
}
