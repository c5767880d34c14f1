/*
 * Collects requests to remove harness files and to refresh harness definitions from any thread,
 * then applies them in one batch against the container's original project. Each request only
 * queues a path or sets a flag under a shared lock. The first pending request starts a background
 * task that passes the work to ContextSwitcher.MainContextSync, and later requests made before the
 * batch runs simply join it. The batch clears the queued state and the requested flag under that
 * same lock, so a request arriving afterwards starts a new batch.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Sch.Base.Utils;
using NLog;
using RT_Workspace;

namespace Melnotro.Sch.Core.Model.Harness;

public class HarnessDefinitionsUpdater
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private readonly IProjectContainer projectContainer;

    private readonly IList<string> harnessFilesToRemove;
    private readonly object syncObject = new();

    private bool refreshHarnessDefinitions;
    /// <summary>
    /// Stays set while a batch is scheduled but not yet applied, which stops duplicate tasks from
    /// being started.
    /// </summary>
    private bool isUpdateRequestedAlready;

    public HarnessDefinitionsUpdater(IProjectContainer projectContainer)
    {
        this.projectContainer = projectContainer;
        harnessFilesToRemove = [];
    }

    public void RefreshHarnessDefinitions()
    {
        lock (syncObject)
        {
            refreshHarnessDefinitions = true;
        }

        RequestHarnessDefinitionsUpdate();
    }

    public void AddHarnessFileToRemove(string harnessFilePath)
    {
        lock (syncObject)
        {
            harnessFilesToRemove.Add(harnessFilePath);
        }

        RequestHarnessDefinitionsUpdate();
    }

    private void RequestHarnessDefinitionsUpdate()
    {
        lock (syncObject)
        {
            if (isUpdateRequestedAlready)
            {
                return;
            }

            isUpdateRequestedAlready = true;
        }

        Task.Run(() =>
        {
            Logger.Debug($"{nameof(HarnessDefinitionsUpdater)}.{nameof(RequestHarnessDefinitionsUpdate)}() before MainContextSync()");

            ContextSwitcher.MainContextSync(UpdateHarnessDefinitions);

            Logger.Debug($"{nameof(HarnessDefinitionsUpdater)}.{nameof(RequestHarnessDefinitionsUpdate)}() after MainContextSync()");
        });
    }

    private void UpdateHarnessDefinitions()
    {
        IProject originalProject = projectContainer.OriginalProject;

        Logger.Debug($"{nameof(HarnessDefinitionsUpdater)}.{nameof(UpdateHarnessDefinitions)}() started, project: {{0}}", originalProject?.DM_ProjectFileName());

        lock (syncObject)
        {
            // Removals run before the refresh, so the refresh already sees the removed files gone.
            foreach (string harnessFilePath in harnessFilesToRemove)
            {
                // With no original project the queued work is still cleared and not kept for
                // later.
                originalProject?.DM_RemoveHarnessFile(harnessFilePath);
            }

            harnessFilesToRemove.Clear();

            if (refreshHarnessDefinitions)
            {
                originalProject?.DM_RefreshHarnessDefinitions();

                refreshHarnessDefinitions = false;
            }

            isUpdateRequestedAlready = false;
        }

        Logger.Debug($"{nameof(HarnessDefinitionsUpdater)}.{nameof(UpdateHarnessDefinitions)}() finished");
    }
}
