/*
 * Traces signals to and from ports in both directions. GetOutLinks matches ports by name through
 * PortRelativesTrace, filters out incompatible or masked ones, and appends a PortInfo link for
 * each accepted port. GetOutLinksFromPort climbs from a port in a child schematic to the sheet
 * entries with the same name on its parent sheet symbols, and hands each one to SheetEntriesTrace.
 * Both methods append to dstOutLinks and never clear it.
 */
#nullable enable

using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Collectors;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.SignalCreator.SignalTrace;

public static class PortsTrace {
    public static void GetOutLinks(
        BusSignals srcPortSignals,
        SignalsCreator signalsCreator,
        ISchematicFilter filterToGetPorts,
        OutLinkInfo srcOutLink,
        SchematicData schematicData,
        List<OutLinkInfo> dstOutLinks,
        bool matchByRawValueOnly) {
        // The visited-objects manager is only consulted in local mode, to drop ports already seen.
        VisitedObjectsManager visited_objects_manager = signalsCreator.GetVisitedObjectsManager();

        // Derived from whether the source link carries a bus index or a harness path. This type
        // picks the matching and linkage rules used in PortRelativesTrace.
        var connection_type = SignalsCreatorUtils.GetConnectionType(srcOutLink.BusSignalIndex, srcOutLink.HarnessEntriesPath);

        var project_scope_objects_collector = signalsCreator.ProjectScopeObjectsCollector;

        // Pooled buffer, returned together with objects_to_process after the loop.
        var port_relative_occurrences_buffer = SchematicObjectPool.GetList<(Layer2Id SchematicId, Layer2Id PartBaseId)>();

        PortRelativesTrace.CollectMatchingPortRelatives(
            connection_type,
            srcPortSignals,
            filterToGetPorts,
            project_scope_objects_collector.CollectPortOccurrences,
            project_scope_objects_collector.CollectPortsNamesByBusPrefix,
            srcOutLink.BusSignalIndex,
            matchByRawValueOnly,
            port_relative_occurrences_buffer);

        var objects_to_process = SchematicObjectPool.GetList<(CoreObject Object, SchematicData SchematicData, HierarchyPath HierarchyPath)>();

        // Turns the collected occurrence ids into objects, each paired with its schematic data and
        // hierarchy path, relative to the source link's path.
        signalsCreator.GetUtils().CollectObjectsToProcess(srcPortSignals.RawText, TObjectId.ePort, port_relative_occurrences_buffer, schematicData, srcOutLink.HierarchyPath, false, false, objects_to_process);

        foreach (var (port_base, schematic_data, path) in objects_to_process) {
            if (port_base is not Port port) {
                continue;
            }

            // With raw-value-only matching, a port is kept only when its signals equal the source
            // signals exactly.
            if (matchByRawValueOnly && (!port.Signals.Value.Equals(srcPortSignals))) {
                continue;
            }

            if (schematic_data.IsMasked(port)) {
                continue;
            }

            // Drops ports whose signals cannot take this connection, and supplies the index and
            // harness path the new link carries.
            if (!PortRelativesTrace.GetOutLinkParameters(connection_type, srcPortSignals, port, port.Signals.Value, srcOutLink.BusSignalIndex, srcOutLink.HarnessEntriesPath, out int? dst_bus_signal_index, out HarnessEntriesPath? dst_harness_entries_path)) {
                continue;
            }

            // Each accepted port gets a freshly created Layer3Id.
            var port_info = new PortInfo(Layer3Id.Create(), port, path, dst_bus_signal_index, dst_harness_entries_path);

            // In local mode a port is skipped when Visit returns false, so a port the manager has
            // already recorded is not linked again.
            if (signalsCreator.IsLocal() && !visited_objects_manager.Visit(port_info)) {
                continue;
            }

            dstOutLinks.Add(port_info);
        }

        SchematicObjectPool.Return(port_relative_occurrences_buffer);
        SchematicObjectPool.Return(objects_to_process);
    }

    public static void GetOutLinksFromPort(string portName, SignalsCreator signalsCreator, OutLinkInfo srcOutLink, Layer2Id schematicId, List<OutLinkInfo> dstOutLinks, bool onlySheetEntries = false) {
        ProjectStructure structure = signalsCreator.Structure;

        var srcSchEntry = structure.GetSchematicEntry(schematicId);
        var schematics = signalsCreator.Project.Schematics;

        var srcOutLinkPath = srcOutLink.HierarchyPath;

        // Only parents whose channel value equals the bottom channel of the source path are
        // followed.
        var srcOutLinkSchematicChannel = srcOutLinkPath.GetBottomChannelValue();

        foreach (SchematicEntryInfo parentInfo in structure.GetSchematicParentSchematicsInfos(schematicId, false)) {
            if (parentInfo.ChannelValue != srcOutLinkSchematicChannel) {
                continue;
            }

            // The null-forgiving operator assumes every parent id listed by the structure resolves
            // to a schematic.
            var parentSchematic = schematics.Get(parentInfo.ParentSchematicId)!;

            if (parentSchematic.GetObject<SheetSymbol>(parentInfo.ParentSheetSymbolId) is not {} sheetSymbol) {
                continue;
            }

            // The sheet symbol must be the bottom of the source path; otherwise the port was
            // reached through a different placement.
            if (!srcOutLinkPath.IsBottomOfPath(sheetSymbol, srcSchEntry)) {
                continue;
            }

            // Entries are matched by designator without the repeat part, ignoring case.
            foreach (var sheetEntry in sheetSymbol.GetSheetEntries().Where(sheetEntry => string.Equals(sheetEntry.GetDesignatorWithoutRepeat(), portName, StringComparison.OrdinalIgnoreCase))) {
                // A repeat entry is skipped when the source carries a bus index or harness path,
                // so only plain signals reach repeat entries.
                if (sheetEntry.IsRepeat() && (srcOutLink.BusSignalIndex is not null || srcOutLink.HarnessEntriesPath is not null)) {
                    continue;
                }

                int? repeatValueToUse = ConnectionSignalUtils.GetRepeatValueToUse(sheetEntry, sheetSymbol.GetDesignator(), srcOutLinkPath.GetBottomDesignator(), srcSchEntry);
                
                // The path moves up one level to the parent. The Empty id is temporary, because
                // SheetEntriesTrace.GetOutLinks builds its own entry info with a new id.
                var sheetEntryInfo = new SheetEntryInfo(Layer3Id.Empty, sheetEntry, srcOutLinkPath.MoveUp(), srcOutLink.BusSignalIndex, srcOutLink.HarnessEntriesPath, repeatValueToUse);

                // When onlySheetEntries is true, the entry is recorded but not descended into
                // again.
                SheetEntriesTrace.GetOutLinks(sheetEntry, signalsCreator, sheetEntryInfo, parentSchematic, dstOutLinks, onlySheetEntries);
            }
        }
    }
}
