/*
 * Two-level progress state: overall value and maximum, current-step value and maximum, a task
 * label, a title and a cancellation flag.
 */
namespace Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels
{
    public interface IProgressMonitorViewModel
    {
        bool IsCanceled { get; set; }
        string Title { get; set; }
        double OverallMaximum { get; set; }
        double OverallValue { get; set; }
        double Maximum { get; set; }
        double Value { get; set; }
        string Task { get; set; }
    }
}
