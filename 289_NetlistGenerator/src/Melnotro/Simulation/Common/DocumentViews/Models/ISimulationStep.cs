/*
 * A step exposes a name and a status. StepStatus defaults to Unknown (0), then NeedFixes (1) and
 * Done (2).
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models
{
    public interface ISimulationStep
    {
        string StepName { get; }

        StepStatus StepStatus { get; }
    }

    public enum StepStatus
    {
        Unknown,
        NeedFixes,
        Done
    }
}
