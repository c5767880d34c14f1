/*
 * Turns file-system watcher events into reloads of the harness definitions tied to the affected
 * file, and calls the supplied callback once if any reload reported a change. A path is matched
 * first against the schematic definitions' file paths, ignoring case, and then by a key lookup in
 * the custom definitions map; the first match wins. For a rename both the new and the old path are
 * tried, since either may belong to a known definitions object.
 */
using System;
using System.IO;
using Melnotro.Sch.Core.Interfaces;

namespace Melnotro.Sch.Core.Model.Harness;

public class HarnessFilesChangesHandler
{
    private readonly ISingleHarnessDefinitionsProvider singleHarnessDefinitionsProvider;

    private readonly Action notifyAboutRefresh;

    public HarnessFilesChangesHandler(
        ISingleHarnessDefinitionsProvider singleHarnessDefinitionsProvider,
        Action notifyAboutRefresh)
    {
        this.singleHarnessDefinitionsProvider = singleHarnessDefinitionsProvider;
        this.notifyAboutRefresh = notifyAboutRefresh;
    }

    public void HandleNotification(string fullPath, string oldFullPath, WatcherChangeTypes changeType)
    {
        // Change types outside the four handled cases leave this false, so no callback is raised.
        bool harnessDefinitionsRefreshNeeded = false;
        switch (changeType)
        {
            case WatcherChangeTypes.Created:
            case WatcherChangeTypes.Deleted:
            case WatcherChangeTypes.Changed:
                if (TryGetSingleHarnessDefinitions(fullPath, out SingleHarnessDefinitions singleHarnessDefinitions))
                {
                    harnessDefinitionsRefreshNeeded = singleHarnessDefinitions.RefreshHarnessDefinitions();
                }
                break;
            case WatcherChangeTypes.Renamed:
                if (TryGetSingleHarnessDefinitions(fullPath, out singleHarnessDefinitions))
                {
                    harnessDefinitionsRefreshNeeded = singleHarnessDefinitions.RefreshHarnessDefinitions();
                }
                if (TryGetSingleHarnessDefinitions(oldFullPath, out singleHarnessDefinitions))
                {
                    // The |= keeps a change found for the new path: if the new path reports true
                    // and the old path false, the callback still fires.
                    harnessDefinitionsRefreshNeeded |= singleHarnessDefinitions.RefreshHarnessDefinitions();
                }
                break;
        }

        if (harnessDefinitionsRefreshNeeded)
        {
            notifyAboutRefresh();
        }
    }

    private bool TryGetSingleHarnessDefinitions(string harnessFilePath, out SingleHarnessDefinitions matchedSingleHarnessDefinitions)
    {
        // A null path, such as an absent old path, matches nothing.
        if (harnessFilePath != null)
        {
            foreach (SchematicHarnessDefinitionsStatic schematicHarnessDefinitions in singleHarnessDefinitionsProvider.GetSchematicHarnessDefinitions())
            {
                if (string.Equals(schematicHarnessDefinitions.GetHarnessFilePath(), harnessFilePath, StringComparison.OrdinalIgnoreCase))
                {
                    matchedSingleHarnessDefinitions = schematicHarnessDefinitions;
                    return true;
                }
            }

            // This lookup uses the map's own key comparer, which may differ from the
            // case-insensitive comparison above.
            if (singleHarnessDefinitionsProvider.GetCustomHarnessDefinitionsMap().TryGetValue(harnessFilePath,
                    out CustomHarnessDefinitionsStatic customHarnessDefinitions))
            {
                matchedSingleHarnessDefinitions = customHarnessDefinitions;
                return true;
            }
        }

        matchedSingleHarnessDefinitions = null;
        return false;
    }
}
