/*
 * Builds a net's hover text, showing its logical net name together with the names of the matching
 * physical signals. Without a room name it lists all matching physical signals. With a room name
 * it shows only the single physical name found under that room's hierarchy path. Nets whose owner
 * is not a logical document get an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Sch.Compilation.AdaptersUtils;

public static class TooltipUtils
{
    public static string GetNetTooltipText(NetAdapter net, string physicalRoomName)
    {
        var sb = new StringBuilder();
            
        if (net.DM_OwnerDocument() is DocumentLogicalAdapter logicalAdapter)
        {
            if (string.IsNullOrEmpty(physicalRoomName))
            {
                // The matches are sorted by full name, so the listing below is stable and
                // alphabetical.
                List<GlobalSignalInfo> physicalSignals = LogicalPhysicalNetsMatcher.GetMatchingPhysicalSignals(net, logicalAdapter.Project).OrderBy(phySignal => phySignal.FullNameInfo.FullName).ToList();
                    
                if (physicalSignals.Count == 0)
                {
                    sb.Append($"{net.Signal.FullNameInfo.FullName} (Net Name)");
                }
                else if (physicalSignals.Count == 1)
                {
                    // A single physical name that equals the net name, ignoring case, is shown
                    // once with the combined label instead of on two lines.
                    if (net.Signal.FullNameInfo.FullName.Equals(physicalSignals[0].FullNameInfo.FullName, global::System.StringComparison.OrdinalIgnoreCase))
                    {
                        sb.Append($"{net.Signal.FullNameInfo.FullName} (Net Name/Physical Name)");
                    }
                    else
                    {
                        sb.AppendLine($"{net.Signal.FullNameInfo.FullName} (Net Name)");
                        sb.Append($"{physicalSignals[0].FullNameInfo.FullName} (Physical Name)");
                    }
                }
                else
                {
                    sb.AppendLine($"{net.Signal.FullNameInfo.FullName} (Net Name)");
                    // Shows at most three names. For example, 5 matches give the first three names
                    // followed by " and 2 more...", then the plural label.
                    sb.Append(string.Join(", ", physicalSignals.Take(3).Select(phySignal => phySignal.FullNameInfo.FullName)));

                    if (physicalSignals.Count > 3)
                    {
                        sb.Append($" and {physicalSignals.Count - 3} more...");
                    }

                    sb.Append(" (Physical Names)");
                }
            }
            else
            {
                // The room is matched, ignoring case, against each physical document's room name.
                // If none matches, the tooltip stays empty.
                DocumentPhysicalAdapter documentPhysicalAdapter = logicalAdapter.GetDocumentPhysicalAdapters()
                    .FirstOrDefault(docPhysical => physicalRoomName.Equals(docPhysical.DM_PhysicalRoomName(), global::System.StringComparison.OrdinalIgnoreCase));
                if (documentPhysicalAdapter != null)
                {
                    // Of the matches under that hierarchy path, the one whose full name sorts
                    // first is shown. When there is no match, MinBy yields null and nothing is
                    // appended.
                    GlobalSignalInfo physicalSignal = LogicalPhysicalNetsMatcher.GetMatchingPhysicalSignals(net, logicalAdapter.Project, documentPhysicalAdapter.HierarchyPath)
                        .MinBy(phySignal => phySignal.FullNameInfo.FullName);

                    if (physicalSignal != null)
                    {
                        sb.Append($"{physicalSignal.FullNameInfo.FullName} (Physical Name)");
                    }
                }
            }
        }
            
        return sb.ToString();
    }
}
