/*
 * Log entry severities with implicit numbering, so Error is 0 and the default.
 */
namespace PDNAnalyzer.Contracts.DataModel.Enums;

public enum SimulationLogItemSeverity
{
    Error,
    FatalError,
    Warning,
    Hint,
    Info,
}
