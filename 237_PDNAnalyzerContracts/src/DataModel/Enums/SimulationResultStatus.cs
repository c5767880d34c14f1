/*
 * Simulation outcome with explicit values; Undefined is 0, so an unset field reads Undefined.
 */
namespace PDNAnalyzer.Contracts.DataModel.Enums;

public enum SimulationResultStatus
{
    Undefined = 0,
    Success = 1,
    Failed = 2,
}
