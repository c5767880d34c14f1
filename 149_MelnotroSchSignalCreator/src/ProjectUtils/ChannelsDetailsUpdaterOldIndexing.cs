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
    public class ChannelsDetailsUpdaterOldIndexing : IChannelsDetailsUpdater
    {
        /// <summary>
        /// Old indexing numbers every run from 1 and ignores the original channel values.
        /// </summary>
        private const int MinimalChannelValue = 1;

        public void Run(IEnumerable<SchematicEntry> schematicEntries)
        {
            foreach (var schematicEntry in schematicEntries)
            {
                string previousInstanceName = string.Empty;
                int expectedRepeatIndex = MinimalChannelValue;

                var sortedInfos = schematicEntry.GetParentSchematicsInfos()
                    .OrderBy(info => info.InstanceName, StringComparer.OrdinalIgnoreCase)
                    .ThenBy(info => info.ChannelValue)
                    .ToList();

                foreach (var systemInfo in sortedInfos)
                {
                    if (systemInfo.ComesFromRepeatSheetSymbol)
                    {
                        var instanceName = systemInfo.InstanceName;
                        // Consecutive copies of one name get 1, 2, 3 and so on in sorted order, so
                        // any gaps and duplicates in the original values disappear.
                        if (instanceName.Equals(previousInstanceName, StringComparison.OrdinalIgnoreCase))
                        {
                            systemInfo.UpdateChannelDetails(expectedRepeatIndex);
                            expectedRepeatIndex++;
                        }
                        else
                        {
                            systemInfo.UpdateChannelDetails(MinimalChannelValue);
                            previousInstanceName = instanceName;
                            expectedRepeatIndex = MinimalChannelValue + 1;
                        }
                    }
                    else
                    {
                        // A non-repeat info ends the run, so numbering restarts at 1 after it.
                        previousInstanceName = string.Empty;
                        expectedRepeatIndex = MinimalChannelValue;
                    }
                }
            }
        }
    }
}
