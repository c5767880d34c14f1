/*
 * Holds the view model shared by the progress monitors and turns a stage index plus the current
 * bar's fraction into the overall value, e.g. stage 1 at half done gives 1.5 out of the stage
 * count.
 */
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;

namespace Melnotro.Vcs.Git.Implementation.LibGit2.Progress;

internal class ProgressMonitorBase
{
    protected readonly IProgressMonitorViewModel MonitorViewModel;

    public ProgressMonitorBase(IProgressMonitorViewModel monitorViewModel, int stages)
    {
        MonitorViewModel = monitorViewModel;
        monitorViewModel.OverallMaximum = stages;
        monitorViewModel.OverallValue = 0;
    }

    protected void UpdateOverall(int curStage)
    {
        double percent = MonitorViewModel.Value / MonitorViewModel.Maximum;
        MonitorViewModel.OverallValue = curStage + percent;
    }
}
