/*
 * A simulation step reports its name and a status: unknown, needs fixes, or done.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models
{
    public enum StepStatus
    {
        Unknown,
        NeedFixes,
        Done
    }

    public interface ISimulationStep
    {
        string StepName { get; }

        StepStatus StepStatus { get; }
    }
}
