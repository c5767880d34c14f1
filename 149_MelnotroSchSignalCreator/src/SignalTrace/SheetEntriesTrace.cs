/*
 * Walks the hierarchy downward through sheet entries. GetOutLinks records one entry as a link and
 * then, unless told not to, calls GetOutLinksFromSheetEntry. That method enters each child
 * schematic of the entry's sheet symbol, builds a hierarchy path for each allowed channel name,
 * and collects matching ports there through TraceHelper.CollectPorts.
 * PortsTrace.GetOutLinksFromPort supplies the upward step of the same walk.
 */
#nullable enable

using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.Core.Design;
using RT_Workspace;

namespace Melnotro.Sch.SignalCreator.SignalTrace;

public static class SheetEntriesTrace {
    /// <summary>
    /// A masked entry produces nothing, neither a link nor any descent.
    /// </summary>
    public static void GetOutLinks(SheetEntry sheetEntry, SignalsCreator signalsCreator, OutLinkInfo srcOutLink, SchematicData schematicData, List<OutLinkInfo> outLinks, bool onlySheetEntries = false) {
        if (schematicData.IsMasked(sheetEntry)) {
            return;
        }

        var sheet_entry_info = new SheetEntryInfo(Layer3Id.Create(), sheetEntry, srcOutLink.HierarchyPath, srcOutLink.BusSignalIndex, srcOutLink.HarnessEntriesPath, srcOutLink.RepeatValue);

        // Local mode only marks the entry visited and returns; it adds no link and does not
        // descend.
        if (signalsCreator.IsLocal()) {
            signalsCreator.GetVisitedObjectsManager().Visit(sheet_entry_info);
            return;
        }

        outLinks.Add(sheet_entry_info);

        // onlySheetEntries stops the descent. PortsTrace passes true when it has just climbed up
        // from a port below.
        if (!onlySheetEntries) {
            GetOutLinksFromSheetEntry(sheetEntry, signalsCreator, srcOutLink, schematicData, outLinks);
        }
    }

    public static void GetOutLinksFromSheetEntry(SheetEntry sheetEntry, SignalsCreator signalsCreator, OutLinkInfo srcOutLink, SchematicData schematicData, List<OutLinkInfo> outLinks) {
        // Only the hierarchical compile modes descend into child schematics.
        if (!signalsCreator.HierarchyModeForCompile.IsOneOfHierarchicalScopes()) {
            return;
        }

        var sheetSymbol = sheetEntry.OwnerObject;

        var schematics = signalsCreator.Project.Schematics;
        var structure = signalsCreator.Structure;

        foreach (string child_schematic_name in sheetSymbol.GetSymbolSchematicNames()) {
            var childSchematic = schematics.Get(child_schematic_name);

            if (childSchematic is null) {
                // Schematic was not found.
                continue;
            }

            // Skips a child that is the schematic being traced, which keeps the walk from
            // re-entering its own sheet.
            if (childSchematic.Id.Equals(schematicData.Id)) {
                continue;
            }

            // The child must be one of the schematics that the project structure assigns to this
            // sheet symbol.
            if (signalsCreator.Structure.GetSchematicIdsOfSheetSymbol(sheetSymbol.Id).All(schId => !schId.Equals(childSchematic.Id))) {
                continue;
            }

            var childEntry = structure.GetSchematicEntry(childSchematic.Id);
                    
            // An empty channel_name accepts every channel name below; a non-empty one restricts
            // the loop to that single name, ignoring case.
            var channel_name = ConnectionSignalUtils.GetChannelNameToUse(sheetEntry, sheetSymbol.GetDesignator(), srcOutLink.RepeatValue, childEntry);
                    
            foreach (string name in ChannelsNames.Create(sheetSymbol.GetDesignator(), sheetSymbol.Id, childEntry).GetNames()) {
                if (channel_name.Length != 0 && !name.Equals(channel_name, StringComparison.OrdinalIgnoreCase)) {
                    continue;
                }
                        
                var new_path = srcOutLink.HierarchyPath.MoveDown(sheetSymbol.Id, sheetSymbol.GetSchematicId(), name);

                // Fills new_path in place with extra bottom data from any equal known hierarchy.
                SetCurrentPathIndices(signalsCreator.Hierarchies, childSchematic.Id, new_path);

                var sheetEntryInfo = new SheetEntryInfo(Layer3Id.Empty, sheetEntry, new_path, srcOutLink.BusSignalIndex, srcOutLink.HarnessEntriesPath, null);

                // A repeat entry is matched through its repeat name, treated as a non-bus label;
                // any other entry uses its own signals.
                var signals = sheetEntry.TryGetRepeatName(out string? repeat_name)
                    ? BusSignals.CreateFromNonBusLabel(repeat_name)
                    : sheetEntry.Signals.Value;

                // The port filter is limited to the child schematic, and only ports whose signals
                // match exactly are kept.
                TraceHelper.CollectPorts(signalsCreator, childSchematic, signals, sheetEntryInfo, outLinks, true, true);
            }
        }
    }

    // Sets the current path indices if the hierarchy path is repeated.
    private static void SetCurrentPathIndices(ProjectHierarchies hierarchies, Layer2Id schematicId, HierarchyPath currHierarchyPath) {
        foreach (var hierarchy in hierarchies.GetAllHierarchy(schematicId)) {
            if (hierarchy.Equals(currHierarchyPath)) {
                // Changes currHierarchyPath in place, so the caller's new_path sees the copied
                // data.
                currHierarchyPath.CopyAdditionalBottomDataFrom(hierarchy);
            }
        }
    }
}
