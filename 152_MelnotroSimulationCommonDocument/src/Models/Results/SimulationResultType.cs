/*
 * Kinds of analysis a result comes from; None means no analysis.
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
