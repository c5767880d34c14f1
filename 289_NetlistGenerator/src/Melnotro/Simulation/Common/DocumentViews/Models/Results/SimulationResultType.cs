/*
 * Declares result kinds with implicit values from None = 0 to ACSweep = 4.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Results
{
    public enum SimulationResultType
    {
        None,
        OperationPoint,
        DCSweep,
        Transient,
        ACSweep
    }
}
