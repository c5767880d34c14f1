/*
 * Maps push callbacks onto three overall stages: pack counting is stage 0, later pack-building
 * stages are stage 1, and the transfer is stage 2. Each callback returns false once the user
 * cancels.
 */
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Properties;
using LibGit2Sharp.Handlers;

namespace Melnotro.Vcs.Git.Implementation.LibGit2.Progress;

internal class PushProgressMonitor : ProgressMonitorBase
{
    public PushProgressMonitor(IProgressMonitorViewModel monitorViewModel) : base(monitorViewModel, 3)
    {
    }

    private bool PushTransferProgressHandler(int current, int total, long bytes)
    {
        MonitorViewModel.Maximum = total;
        MonitorViewModel.Value = current;
        MonitorViewModel.Task = string.Format(Resources.Git_TransferingObjectsNOfK, current, total);
        UpdateOverall(2);
        return !MonitorViewModel.IsCanceled;
    }

    private bool PackBuilderProgressHandler(PackBuilderStage stage, int current, int total)
    {
        MonitorViewModel.Maximum = total;
        MonitorViewModel.Value = current;
        // Task text is the enum member's name followed by three dots.
        MonitorViewModel.Task = stage + "...";
        UpdateOverall((int)stage == (int)PackBuilderStage.Counting ? 0 : 1);
        return !MonitorViewModel.IsCanceled;
    }

    public PushTransferProgressHandler OnPushTransferProgress => PushTransferProgressHandler;
    public PackBuilderProgressHandler OnPackBuilderProgress => PackBuilderProgressHandler;
}
