/*
 * Renumbers the repeat indexes of each schematic entry's parent-schematic infos. Within a run of
 * repeat infos sharing an instance name, taken in ascending channel-value order, the indexes
 * become strictly increasing, starting at 0 or at the first channel value if that is higher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;

namespace Melnotro.Sch.SignalCreator.ProjectUtils
{
    /// <summary>
    /// This class is responsible for updating the repeat index of each sheet entry.
    /// This updater operates on ports and power ports.
    /// Source schematics have repeat indexing. Destination schematics have indexing:
    /// * existing, the same as on a source schematic
    /// * non-existing, created by the signal creator.
    /// </summary>
    public class ChannelsDetailsUpdaterNewIndexing : IChannelsDetailsUpdater
    {
        public void Run(IEnumerable<SchematicEntry> schematicEntries)
        {
            foreach (var schematicEntry in schematicEntries)
            {
                string previousInstanceName = string.Empty;
                int expectedRepeatIndex = 0;

                // Sorting groups the infos by instance name, ignoring case, and orders each group
                // by channel value; the running expectedRepeatIndex depends on this order.
                var sortedInfos = schematicEntry.GetParentSchematicsInfos()
                    .OrderBy(info => info.InstanceName, StringComparer.OrdinalIgnoreCase)
                    .ThenBy(info => info.ChannelValue)
                    .ToList();

                foreach (var systemInfo in sortedInfos)
                {
                    if (systemInfo.ComesFromRepeatSheetSymbol)
                    {
                        var instanceName = systemInfo.InstanceName;
                        var repeatIndex = systemInfo.ChannelValue;

                        if (instanceName.Equals(previousInstanceName, StringComparison.OrdinalIgnoreCase))
                        {
                            // Example: channel values 0, 0, 3 under one name become 0, then 1 (0
                            // is not above the expected 1), then 3 (3 exceeds the expected 2),
                            // leaving the expected index at 4.
                            if (repeatIndex > expectedRepeatIndex)
                            {
                                systemInfo.UpdateChannelDetails(repeatIndex);
                                expectedRepeatIndex = repeatIndex + 1;
                            }
                            else
                            {
                                systemInfo.UpdateChannelDetails(expectedRepeatIndex);
                                expectedRepeatIndex++;
                            }
                        }
                        else
                        {
                            // A negative first value is raised to 0.
                            expectedRepeatIndex = repeatIndex > 0 ? repeatIndex : 0;
                            systemInfo.UpdateChannelDetails(expectedRepeatIndex);
                            previousInstanceName = instanceName;
                            expectedRepeatIndex++;
                        }
                    }
                    else
                    {
                        // An info that is not from a repeat sheet symbol ends the current run, so
                        // the next repeat info starts a new group.
                        previousInstanceName = string.Empty;
                        expectedRepeatIndex = 0;
                    }
                }
            }
        }
    }
}
