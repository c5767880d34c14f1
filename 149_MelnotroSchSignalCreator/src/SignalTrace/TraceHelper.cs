/*
 * Shared entry points for each kind of connection target: ports, cross-sheet connectors, power
 * objects with hidden pins, sheet entries and net labels. Most of them get a filter from the
 * signals creator, return early when it can accept nothing, and delegate to the trace class for
 * that kind. All of them append to outLinks. GetBusSignalIndexToUse translates a bus signal index
 * from one bus label to another, and PortRelativesTrace uses it for bus-to-bus links.
 */
#nullable enable

using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Expander;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Utils;
using RT_Workspace;

namespace Melnotro.Sch.SignalCreator.SignalTrace;

public static class TraceHelper {
    #region Collecting Connection Targets Methods

    public static void CollectPorts(SignalsCreator signalsCreator, SchematicData schematic, BusSignals signals, OutLinkInfo srcOutLink, List<OutLinkInfo> outLinks, bool checkLocalSchematic, bool matchByRawValueOnly = false) {
        // When checkLocalSchematic is false, the filter is built with Layer2Id.Empty in place of
        // this schematic's id.
        var iterator = signalsCreator.GetFilterToGetPorts(checkLocalSchematic ? schematic.Id : Layer2Id.Empty);

        // Skips the whole trace when the filter cannot match anything.
        if (!iterator.CanAcceptSomething) {
            return;
        }

        PortsTrace.GetOutLinks(signals, signalsCreator, iterator, srcOutLink, schematic, outLinks, matchByRawValueOnly);
    }

    public static void CollectCrossSheets(SignalsCreator signalsCreator, SchematicData schematic, BusSignals signals, OutLinkInfo srcOutLink, List<OutLinkInfo> outLinks) {
        var iterator = signalsCreator.GetFilterToGetCrossSheetConnectors(schematic.Id, srcOutLink.HierarchyPath);

        if (!iterator.CanAcceptSomething) {
            return;
        }

        CrossSheetConnectorsTrace.GetOutLinks(signals, signalsCreator, iterator, srcOutLink, schematic, outLinks);
    }

    public static void CollectPowerObjectsAndHiddenPins(SignalsCreator signalsCreator, SchematicData schematic, string name, OutLinkInfo srcOutLink, List<OutLinkInfo> outLinks) {
        var iterator = signalsCreator.GetFilterToGetPowerObjects(name, schematic.Id);

        if (!iterator.CanAcceptSomething) {
            return;
        }

        PowerObjectsTrace.GetOutLinks(name, signalsCreator, iterator, srcOutLink, schematic, outLinks);
        // Hidden pins reuse the same name and filter as power objects, and append after them.
        HiddenPinsTrace.GetOutLinks(name, signalsCreator, iterator, srcOutLink, schematic, outLinks);
    }

    public static void CollectPowerObjectsAndHiddenPinsFromLabel(SignalsCreator signalsCreator, SchematicData schematic, string name, OutLinkInfo srcOutLink, TFlattenMode hierarchyMode, List<OutLinkInfo> outLinks) {
        // Global and flat modes always search. The two document-hierarchy modes search only when
        // this schematic holds a power object or hidden pin with this name. Every other mode
        // returns without searching.
        bool is_project_hierarchy_based = hierarchyMode is TFlattenMode.eFlatten_Global or TFlattenMode.eFlatten_Flat;

        if (!is_project_hierarchy_based) {
            bool is_doc_hierarchy_based = hierarchyMode is TFlattenMode.eFlatten_Hierarchical_GlobalPorts or TFlattenMode.eFlatten_Hierarchical_Strict;

            if (!is_doc_hierarchy_based || (!schematic.HasAnyPowerObjectWithGivenName(name) && !schematic.HasAnyHiddenPinWithGivenHiddenNetName(name))) {
                return;
            }
        }

        var iterator = signalsCreator.GetFilterToGetPowerObjects(name, schematic.Id);

        if (!iterator.CanAcceptSomething) {
            return;
        }

        PowerObjectsTrace.GetOutLinks(name, signalsCreator, iterator, srcOutLink, schematic, outLinks);
        HiddenPinsTrace.GetOutLinks(name, signalsCreator, iterator, srcOutLink, schematic, outLinks);
    }

    /// <summary>
    /// Takes a LocalSignalsCreator; in local mode SheetEntriesTrace.GetOutLinks only marks the
    /// entry visited.
    /// </summary>
    public static void CollectSheetEntries(LocalSignalsCreator signalsCreator, SchematicData schematic, SheetEntry sheetEntry, OutLinkInfo srcOutLink, List<OutLinkInfo> outLinks) {
        SheetEntriesTrace.GetOutLinks(sheetEntry, signalsCreator, srcOutLink, schematic, outLinks);
    }

    public static void CollectOutLinksFromSheetEntry(SignalsCreator signalsCreator, SchematicData schematic, SheetEntry sheetEntry, OutLinkInfo srcOutLink, List<OutLinkInfo> outLinks) {
        SheetEntriesTrace.GetOutLinksFromSheetEntry(sheetEntry, signalsCreator, srcOutLink, schematic, outLinks);
    }

    public static void CollectSheetEntriesCheck(SignalsCreator signalsCreator, Layer2Id schematicId, string name, OutLinkInfo srcOutLink, List<OutLinkInfo> outLinks) {
        PortsTrace.GetOutLinksFromPort(name, signalsCreator, srcOutLink, schematicId, outLinks);
    }

    public static void CollectSheetEntriesFromCollectedPorts(SignalsCreator signalsCreator, List<OutLinkInfo> outLinks) {
        // The count is captured first, so links appended during the loop are not revisited. For
        // example, with 3 links the loop runs indices 0 to 2 even if the list grows to 5.
        int out_links_count = outLinks.Count;
        
        for (int out_link_idx = 0; out_link_idx < out_links_count; out_link_idx++) {
            if (outLinks[out_link_idx] is not PortInfo port_info) {
                continue;
            }
            
            var port = port_info.Value;
            
            // Passing true records parent sheet entries without descending back into children.
            PortsTrace.GetOutLinksFromPort(port.GetName(), signalsCreator, port_info, port.GetSchematicId(), outLinks, true);
        }
    }

    public static void CollectNetLabels(SignalsCreator signalsCreator, SchematicData schematic, BusSignals signals, OutLinkInfo srcOutLink, List<OutLinkInfo> outLinks) {
        var iterator = signalsCreator.GetFilterToGetNetLabels(signals.RawText, schematic.Id);

        if (!iterator.CanAcceptSomething) {
            return;
        }

        NetLabelsTrace.GetOutLinks(signals, signalsCreator, iterator, srcOutLink, schematic, outLinks);
    }

    #endregion

    // Returns the value that must be used for the specified connection signal in order to create a connection.
    // This may differ from the original bus signal index if the bus signals have different prefixes or indexes.
    public static int? GetBusSignalIndexToUse(BusSignals srcSignals, BusSignals dstSignals, int originalBusSignalIndex) {
        // Identical labels, and the wide or bus-creation markers, keep the original index.
        if (srcSignals.Equals(dstSignals) || originalBusSignalIndex.IsWideOrBusSignalCreationIndex()) {
            return originalBusSignalIndex;
        }

        // Passing a local scope index to a different net scope is not valid, as the connection will never be established because it is impossible to reference the signal.
        if (!dstSignals.IsBusSignalsLabel() || !ConnectionUtils.AreBusPrefixesCompatible(srcSignals.BusPrefix, dstSignals.BusPrefix)) {
            return null;
        }

        // Otherwise the index is resolved to a name in the source and looked up in the
        // destination. If the source signal at index 3 sits at position 5 in the destination, 5 is
        // returned.
        string signal_name = srcSignals.GetSignalName(originalBusSignalIndex);

        int indexInDst = dstSignals.GetSignalIdx(signal_name);

        if (indexInDst != -1) {
            return indexInDst;
        }

        // The name is not in the destination bus, so no index can be used.
        return null;
    }
}
