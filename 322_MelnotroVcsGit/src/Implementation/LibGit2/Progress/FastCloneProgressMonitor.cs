/*
 * Reports a download, extract and clone sequence as a single overall stage. Only
 * UpdateDownloadProgress moves the bars, using byte counts. The extract and clone steps change the
 * task text and call ApplicationEvents.DoEvents.
 */
using System;
using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Properties;

namespace Melnotro.Vcs.Git.Implementation.LibGit2.Progress;

internal class FastCloneProgressMonitor : ProgressMonitorBase
{
    public FastCloneProgressMonitor(IProgressMonitorViewModel monitorViewModel) : base(monitorViewModel, 1)
    {
        MonitorViewModel.Maximum = 1;
        MonitorViewModel.Value = 0;
    }

    /// <summary>
    /// Resets both the stage and overall values so a new download starts from zero.
    /// </summary>
    public void StartDownloadProcess()
    {
        MonitorViewModel.Task = Resources.Git_ProgressDialogDownloading;
        MonitorViewModel.OverallValue = 0;
        MonitorViewModel.Value = 0;
    }

    public void UpdateDownloadProgress(long bytesReceived, long totalBytesToReceive)
    {
        MonitorViewModel.Maximum = totalBytesToReceive;
        MonitorViewModel.Value = bytesReceived;
        UpdateOverall(0);
    }

    public void StartExtractProcess()
    {
        MonitorViewModel.Task = Resources.Git_ProgressDialogExtracting;
        ApplicationEvents.DoEvents();
    }

    public void StartCloneProcess()
    {
        MonitorViewModel.Task = Resources.Git_ProgressDialogCloning;
        ApplicationEvents.DoEvents();
    }
}
