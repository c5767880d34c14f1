/*
 * Finds the global signals of the physical connection-link occurrences that correspond to a
 * logical net. The net's kind picks the object type looked up in its signal: bus, signal harness
 * or wire. The project's occurrences of that object are then filtered by a per-kind rule and by an
 * optional hierarchy path. Each global signal is yielded once, lazily, keyed by its id.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.AdaptersUtils;

public static class LogicalPhysicalNetsMatcher
{
    /// <summary>
    /// With a null hierarchyPath, occurrences from all hierarchies are accepted. If the net's
    /// signal has no object of the matching type, nothing is yielded.
    /// </summary>
    public static IEnumerable<GlobalSignalInfo> GetMatchingPhysicalSignals(NetAdapter net, IProjectAdapter project, HierarchyPath hierarchyPath = null)
    {
        ObjectInfo logicalConnLinkInfo = net.Signal.Objects.FindByType(GetMatchingObjectId(net));
        if (logicalConnLinkInfo == null)
        {
            yield break;
        }

        bool acceptAllHierarchies = hierarchyPath == null;
        // Several occurrences can share one global signal; HashSet.Add returns false on repeats,
        // so each signal is yielded once.
        HashSet<Layer3Id> returnedSignalsIds = new();
        foreach (ObjectInfo physicalConnLinkInfo in project.GetConnectionLinkOccurrences(logicalConnLinkInfo.Value.Id))
        {
            if (!AreMatchingConnectionLinkInfos(net, logicalConnLinkInfo, physicalConnLinkInfo))
            {
                continue;
            }

            if (!acceptAllHierarchies && !hierarchyPath.Equals(physicalConnLinkInfo.HierarchyPath))
            {
                continue;
            }

            if (returnedSignalsIds.Add(physicalConnLinkInfo.GlobalSignal.Id))
            {
                yield return physicalConnLinkInfo.GlobalSignal;
            }
        }
    }
    
    private static TObjectId GetMatchingObjectId(NetAdapter net) =>
        net switch
        {
            WideNetAdapter => TObjectId.eBus,
            HarnessNetAdapter => TObjectId.eSignalHarness,
            _ => TObjectId.eWire
        };
    
    private static bool AreMatchingConnectionLinkInfos(NetAdapter net, ObjectInfo logicalConnLinkInfo, ObjectInfo physicalConnLinkInfo)
    {
        switch (net)
        {
            case WideNetAdapter:
                // Wide nets match only occurrences whose BusSignalIndex is present and equals -2;
                // a missing index never matches.
                return physicalConnLinkInfo.BusSignalIndex.HasValue ? physicalConnLinkInfo.BusSignalIndex.Value == -2 : false;
            case HarnessNetAdapter:
                // Harness nets match only occurrences with a non-null, empty HarnessEntriesPath.
                return physicalConnLinkInfo.HarnessEntriesPath is not null ? physicalConnLinkInfo.HarnessEntriesPath.Count == 0 : false;
            default:
                // Wires match when both lack RepeatValue or both have equal values; for example, 3
                // and 3 match, while 3 and null do not.
                if (logicalConnLinkInfo.RepeatValue.HasValue != physicalConnLinkInfo.RepeatValue.HasValue)
                {
                    return false;
                }

                if (!logicalConnLinkInfo.RepeatValue.HasValue)
                {
                    return true;
                }

                return logicalConnLinkInfo.RepeatValue.Value == physicalConnLinkInfo.RepeatValue.Value;
        }
    }
}
