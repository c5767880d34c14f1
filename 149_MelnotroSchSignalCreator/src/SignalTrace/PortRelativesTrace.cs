/*
 * Finds the port-like objects a source signal reaches, and decides how a link to each one is set
 * up. CollectMatchingPortRelatives fills a caller's buffer with (schematic id, part id) pairs
 * through two collector delegates, so the same matching can serve any port-like object kind.
 * GetOutLinkParameters then judges one candidate. It says whether a link is allowed, and which bus
 * signal index and harness entries path the destination should carry. PortsTrace.GetOutLinks calls
 * the first method, resolves the pairs to objects, and passes each object through the second.
 */
#nullable enable

using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.Collectors;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Utils;
using RT_Workspace;
using System.Diagnostics;

namespace Melnotro.Sch.SignalCreator.SignalTrace;

public static class PortRelativesTrace {
    /// <summary>
    /// Appends to outputBuffer without clearing it. Each lookup below adds its own results, and
    /// nothing here removes duplicates. busSignalIndex is only read for bus connections.
    /// </summary>
    public static void CollectMatchingPortRelatives(
        ConnectionType                                                            srcConnectionType,
        BusSignals                                                                srcPortRelativeSignals,
        ISchematicFilter                                                          filterToGetPortRelatives,
        Action<string, ISchematicFilter, List<(Layer2Id, Layer2Id)>>              collectPortRelativeOccurrences,
        Action<string, ISchematicFilter, string, List<string>>                   collectPortRelativesNamesByBusPrefix,
        int?                                                                      busSignalIndex,
        bool                                                                      matchByRawValueOnly,
        List<(Layer2Id SchematicId, Layer2Id PartBaseId)>                         outputBuffer) {
        switch (srcConnectionType) {
            default: {
                // Any connection type other than net, bus or signal harness fails a debug
                // assertion and adds nothing.
                Debug.Fail("Unexpected connection type. " + srcConnectionType);
                return;
            }

            case ConnectionType.eNet:
            case ConnectionType.eSignalHarness:
            {
                // Nets and harnesses are matched only by their whole raw text.
                collectPortRelativeOccurrences(srcPortRelativeSignals.RawText, filterToGetPortRelatives, outputBuffer);
                return;
            }

            case ConnectionType.eBus:
            {
                // A bus is always matched by its whole raw label text first, before any prefix or
                // index lookup.
                collectPortRelativeOccurrences(srcPortRelativeSignals.RawText, filterToGetPortRelatives, outputBuffer);

                // Stops after the raw-text match when only exact values are wanted, when no index
                // is selected, or when the index is the wide-creation marker. In these cases names
                // that share the bus prefix are not searched.
                if (matchByRawValueOnly || !busSignalIndex.HasValue || (busSignalIndex.Value == Melnotro.Sch.Base.SignalsCreatorIndices.WideSignalCreationIndex)) {
                    return;
                }

                // Pooled list, handed back to the pool once the names have been looked up.
                var port_relative_names = SchematicObjectPool.GetList<string>();

                // Fills port_relative_names with the names of port relatives that share the
                // source's bus prefix; the raw text is passed along too. Each name is then looked
                // up as its own occurrence.
                collectPortRelativesNamesByBusPrefix(srcPortRelativeSignals.BusPrefix, filterToGetPortRelatives, srcPortRelativeSignals.RawText, port_relative_names);

                foreach (string port_relative_name in port_relative_names) {
                    collectPortRelativeOccurrences(port_relative_name, filterToGetPortRelatives, outputBuffer);
                }

                SchematicObjectPool.Return(port_relative_names);

                // For a concrete position (anything other than the bus-creation marker), the
                // single signal name at that index is also matched.
                if (busSignalIndex.Value != Melnotro.Sch.Base.SignalsCreatorIndices.BusSignalCreationIndex) {
                    collectPortRelativeOccurrences(srcPortRelativeSignals.GetSignalName(busSignalIndex.Value), filterToGetPortRelatives, outputBuffer);
                }

                return;
            }
        }
    }

    /// <summary>
    /// Returns true with both outputs set when the source may link to this destination. Every
    /// rejected case breaks out to the shared tail, which clears both outputs and returns false.
    /// </summary>
    public static bool GetOutLinkParameters(
        ConnectionType srcConnectionType,
        BusSignals srcPortRelativeSignals,
        PartBase dstPortRelative,
        BusSignals dstPortRelativeSignals,
        int? busSignalIndex,
        HarnessEntriesPath? harnessEntriesPath,
        out int? dstBusSignalIndex,
        out HarnessEntriesPath? dstHarnessEntriesPath) {
        switch (srcConnectionType) {
            // + Bus   -> Bus         : we want to replace source "BusPrefix + SomeIndex" with target "BusPrefix + SomeIndex" from either all possible "SomeIndex" or a selected one
            // + Bus   -> not Bus     : we want to send entire source net to sheet entry therefore we not use signal index

            case ConnectionType.eNet: {
                // Now, we want to link net label to all ports that are out of positions compatible to it ...
                if (!dstPortRelativeSignals.IsBusSignalsLabel()) {
                    dstBusSignalIndex = null;
                    dstHarnessEntriesPath = null;

                    return true;
                }

                // A net reaching a bus destination looks its own name up among the destination's
                // signals; -1 means it is not there.
                int dst_signal_idx = dstPortRelativeSignals.GetSignalIdx(srcPortRelativeSignals.RawText);

                if (dst_signal_idx != -1) {
                    // ... however, if a net label is compatible with a position in bus, we change linkage to only that position:
                    dstBusSignalIndex = dst_signal_idx;
                    dstHarnessEntriesPath = null;

                    return true;
                }

                // A net name that is absent from the destination bus gives no link.
                break;
            }

            case ConnectionType.eBus: {
                if (dstPortRelativeSignals.IsBusSignalsLabel()) {
                    // A concrete, non-wide index is translated by GetBusSignalIndexToUse. A null
                    // result, meaning incompatible prefixes or a missing name, falls through to
                    // rejection.
                    if (busSignalIndex is not null && busSignalIndex.Value is not Melnotro.Sch.Base.SignalsCreatorIndices.WideSignalCreationIndex) {
                        int? new_bus_signal_index = TraceHelper.GetBusSignalIndexToUse(srcPortRelativeSignals, dstPortRelativeSignals, busSignalIndex.Value);

                        if (new_bus_signal_index.HasValue) {
                            dstBusSignalIndex = new_bus_signal_index;
                            dstHarnessEntriesPath = null;

                            return true;
                        }
                    }
                    else if (string.Equals(dstPortRelative.GetName(), srcPortRelativeSignals.RawText, StringComparison.OrdinalIgnoreCase)) {
                        // With no index, or the wide marker, the link is made only when the
                        // destination's name equals the source raw text, ignoring case. The index
                        // then passes through unchanged.
                        dstBusSignalIndex = busSignalIndex;
                        dstHarnessEntriesPath = null;

                        return true;
                    }
                }
                else {
                    // A bus reaches a non-bus destination only for a concrete index that is
                    // neither the wide marker nor the bus-creation marker. No index, the wide
                    // marker and the whole-bus marker are all rejected here.
                    if (busSignalIndex is not null && !busSignalIndex.Value.IsWideOrBusSignalCreationIndex()) {
                        dstBusSignalIndex = null;
                        dstHarnessEntriesPath = null;

                        return true;
                    }
                }

                break;
            }

            case ConnectionType.eSignalHarness: {
                if (!dstPortRelativeSignals.IsBusSignalsLabel()) {
                    // A harness links to non-bus destinations with its index and entries path
                    // unchanged; a bus destination is rejected.
                    dstBusSignalIndex = busSignalIndex;
                    dstHarnessEntriesPath = harnessEntriesPath;

                    return true;
                }

                break;
            }
        }

        // Out parameters must be assigned before returning, so the rejection path sets both to
        // null.
        dstBusSignalIndex = null;
        dstHarnessEntriesPath = null;

        return false;
    }
}
