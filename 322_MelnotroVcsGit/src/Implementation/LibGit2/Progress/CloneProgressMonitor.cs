/*
 * Maps LibGit2Sharp clone callbacks onto a progress view model with three overall stages. Transfer
 * advances stage 1 and checkout stage 2, while server text only updates the task line. The
 * transfer and text callbacks return false once the user cancels, which tells LibGit2Sharp to
 * stop.
 */
using System;
using System.IO;
using System.Linq;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Properties;
using LibGit2Sharp;

namespace Melnotro.Vcs.Git.Implementation.LibGit2.Progress;

internal class CloneProgressMonitor : ProgressMonitorBase
{
    public CloneProgressMonitor(IProgressMonitorViewModel monitorViewModel) : base(monitorViewModel, 3)
    {
    }

    private bool ProgressHandler(string serverProgressOutput)
    {
        // Shows only the last non-empty line, so output a 10%\rb 20% displays b 20%.
        MonitorViewModel.Task = serverProgressOutput.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
        return !MonitorViewModel.IsCanceled;
    }

    private bool TransferProgressHandler(TransferProgress progress)
    {
        // Receiving and indexing each count once per object: with 100 objects, 100 received and 40
        // indexed give 140 of 200, so the overall value reads 1.7.
        MonitorViewModel.Maximum = progress.TotalObjects * 2;
        MonitorViewModel.Value = progress.ReceivedObjects + progress.IndexedObjects;
        MonitorViewModel.Task = string.Format(Resources.Git_TransferingObjectsNOfK, progress.IndexedObjects, progress.TotalObjects);
        UpdateOverall(1);
        return !MonitorViewModel.IsCanceled;
    }

    /// <summary>
    /// Returns nothing, so checkout cannot be cancelled from here.
    /// </summary>
    private void CheckoutProgressHandler(string path, int completedsteps, int totalsteps)
    {
        MonitorViewModel.Maximum = totalsteps;
        MonitorViewModel.Value = completedsteps;
        if (string.IsNullOrWhiteSpace(path))
        {
            MonitorViewModel.Task = Resources.Git_CheckingOut;
        }
        else
        {
            string filename = Path.GetFileName(path);
            string directory = Path.GetDirectoryName(path);
            // The text has four places ("Checking out {0} of {1}{2}{3}"): the last two stay empty.
            MonitorViewModel.Task = string.Format(Resources.Git_CheckingOutNAtK, filename, directory, string.Empty, string.Empty);
        }

        UpdateOverall(2);
    }

    public LibGit2Sharp.Handlers.ProgressHandler OnProgress => ProgressHandler;
    public LibGit2Sharp.Handlers.TransferProgressHandler OnTransferProgress => TransferProgressHandler;
    public LibGit2Sharp.Handlers.CheckoutProgressHandler OnCheckoutProgress => CheckoutProgressHandler;
}
