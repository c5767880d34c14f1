/*
 * Builds harness signals for every signal-harness connection link, once for each hierarchy path
 * under which the link's schematic appears. Each link first gets a whole-harness signal. When that
 * signal reaches objects other than pins, the link also gets one signal per unwound harness entry
 * path. Entry paths whose first element is a bus-signals label instead expand into a bus signal, a
 * wide signal and one sub-signal per bus element, all cross-linked by id. Before each creation the
 * shared CompilationState's visited connection links are checked, so a link, path and entry
 * combination already handled is skipped.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Model.Harness;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Utils;

namespace Melnotro.Sch.Compilation.Compiler.Processors;

/// <summary>
/// Processes the harness links.
/// </summary>
internal class HarnessLinksProcessor : IObjectsProcessor
{
    /// <summary>
    /// Shared with the other processors; it builds every signal here and reports the pins it
    /// visited during the most recent creation.
    /// </summary>
    private readonly SignalsCreator signalsCreator;
    /// <summary>
    /// Holds the project, its hierarchies and the collections that every created signal is added
    /// to.
    /// </summary>
    private readonly Model.CompiledData compiledData;

    /// <summary>
    /// Initializes a new instance of the <see cref="HarnessLinksProcessor"/> class.
    /// </summary>
    /// <param name="signalsCreator">The signal creator.</param>
    /// <param name="compiledData">The compiled data.</param>
    public HarnessLinksProcessor(SignalsCreator signalsCreator, Model.CompiledData compiledData)
    {
        this.signalsCreator = signalsCreator;
        this.compiledData = compiledData;
    }

    /// <inheritdoc />
    public void Process(CompilationState compilationState)
    {
        ProjectHierarchies projectHierarchies = compiledData.Hierarchies;

        // Only links of the signal-harness type are handled here; each one is expanded per
        // hierarchy path because one schematic can be instantiated at several places.
        foreach (ConnectionLink signalHarnessLink in compiledData.Project.GetConnectionLinksByType(ConnectionType.eSignalHarness))
        {
            foreach (var hierarchyPath in projectHierarchies.GetAllHierarchy(signalHarnessLink.GetSchematicId()))
            {
                ProcessSignalHarnessLink(signalHarnessLink, hierarchyPath, compilationState);
            }
        }
    }

    private void ProcessSignalHarnessLink(ConnectionLink signalHarnessLink, HierarchyPath hierarchyPath, CompilationState compilationState)
    {
        SchematicData schematicData = signalsCreator.GetSchematic(signalHarnessLink.GetSchematicId());

        // The visit key with an empty entries path identifies the whole-harness signal, so a link
        // already covered for this path is skipped, as is any link masked on its schematic.
        if (compilationState.VisitedConnectionLinks.Contains(CompilationState.CreateConnectionLinkVisit(signalHarnessLink, hierarchyPath, harnessEntriesPath: HarnessEntriesPath.Empty))
            || schematicData.IsMasked(signalHarnessLink))
        {
            return;
        }

        // Default indexes and a null entries path ask the creator for the signal of the harness as
        // a whole rather than one of its entries.
        SignalInfo signal = signalsCreator.CreateSignal(signalHarnessLink, hierarchyPath, default, default, null);
        // Recording the visit right after creation keeps later hierarchy paths or processors from
        // building the same signal again.
        compilationState.AddVisitedConnectionLinks(signal);
        compiledData.AddHarnessSignal(signal);

        // Per-entry signals are built only when the harness signal touches objects other than
        // pins; a harness that reaches only pins stops here.
        if (ConnectionSignalUtils.GetCountOfNonPinObjects(signal) != 0)
        {
            ProcessSignalHarnessLinkSignals(signalHarnessLink, hierarchyPath, compilationState);
        }
    }

    private void ProcessSignalHarnessLinkSignals(ConnectionLink signalHarnessLink, HierarchyPath hierarchyPath, CompilationState compilationState)
    {
        ProjectData project = compiledData.Project;

        // If no harness type can be resolved for the link, no entry signals are created.
        if (signalHarnessLink.TryGetConnectedHarnessTypeToUse(signalHarnessLink.GetSchematic(project.Schematics), false, out string harnessTypeToUse))
        {
            var harnessDefinition = project.HarnessDefinitions.GetOrCreateHarnessDefinition(harnessTypeToUse);
            foreach (Data.Project.Harness.HarnessEntryDef[] entriesUnwind in harnessDefinition.EntriesUnwind)
            {
                // Each unwound entry array is reversed, so for entries [A, B, C] the path becomes
                // (C, B, A) and index 0 refers to C.
                List<Data.Project.Harness.HarnessEntryDef> reversedcollection = Enumerable.Reverse(entriesUnwind).ToList();
                HarnessEntriesPath harnessEntriesPath = new HarnessEntriesPath(reversedcollection.Select(harEntryDef => harEntryDef.Value), reversedcollection.Select(harEntryDef => harEntryDef.HarnessType));

                // Only the first element of the reversed path decides whether this entry is
                // treated as a bus.
                BusSignals busSignals = BusSignals.Create(harnessEntriesPath[0]);
                if (busSignals.IsBusSignalsLabel())
                {
                    ProcessHarnessEntriesPathWithBusExit(harnessEntriesPath, busSignals, signalHarnessLink, hierarchyPath, compilationState);
                    // A bus entry is handled entirely by the bus expansion, so the plain entry
                    // signal below is not built for it.
                    continue;
                }

                var signalHarnessLinkSignalEntry = CompilationState.CreateConnectionLinkVisit(signalHarnessLink, hierarchyPath, harnessEntriesPath: harnessEntriesPath);

                if (!compilationState.VisitedConnectionLinks.Contains(signalHarnessLinkSignalEntry))
                {
                    SignalInfo signal = signalsCreator.CreateSignal(signalHarnessLink, hierarchyPath, default, default, harnessEntriesPath);
                    compilationState.AddVisitedConnectionLinks(signal);
                    // Pins are taken from the creator straight after CreateSignal so that they
                    // belong to this entry signal.
                    compilationState.AddVisitedPins(signalsCreator.GetVisitedPins(), signal);
                    compiledData.AddSignal(signal);
                }
            }
        }
    }

    /// <summary>
    /// Uses index -1 for the bus signal, -2 for the wide signal and 0 to Count-1 for the
    /// sub-signals, both in the visit keys and in the CreateSignal calls, so each of these signals
    /// is tracked separately.
    /// </summary>
    private void ProcessHarnessEntriesPathWithBusExit(HarnessEntriesPath harnessEntriesPath, BusSignals busSignals, ConnectionLink signalHarnessLink, HierarchyPath hierarchyPath, CompilationState compilationState)
    {
        var busSignalLinkEntry = CompilationState.CreateConnectionLinkVisit(signalHarnessLink, hierarchyPath, wideSignalIndexInHierarchyPath: -1, harnessEntriesPath: harnessEntriesPath);
        if (!compilationState.VisitedConnectionLinks.Contains(busSignalLinkEntry))
        {
            SignalInfo busSignal = signalsCreator.CreateSignal(signalHarnessLink, hierarchyPath, default, -1, harnessEntriesPath);
            compilationState.AddVisitedConnectionLinks(busSignal);

            // The wide signal and its sub-signals are built only in the same pass that creates the
            // bus signal.
            var wideSignalLinkEntry = CompilationState.CreateConnectionLinkVisit(signalHarnessLink, hierarchyPath, wideSignalIndexInHierarchyPath: -2, harnessEntriesPath: harnessEntriesPath);
            if (!compilationState.VisitedConnectionLinks.Contains(wideSignalLinkEntry))
            {
                SignalInfo wideSignal = signalsCreator.CreateSignal(signalHarnessLink, hierarchyPath, default, -2, harnessEntriesPath);
                compilationState.AddVisitedConnectionLinks(wideSignal);

                // A bus of four elements yields sub-signals with indexes 0 to 3, and each one is
                // skipped if it has already been visited.
                for (int busElementIndex = 0; busElementIndex < busSignals.Count(); busElementIndex++)
                {
                    var subSignalLinkEntry = CompilationState.CreateConnectionLinkVisit(signalHarnessLink, hierarchyPath, wideSignalIndexInHierarchyPath: busElementIndex, harnessEntriesPath: harnessEntriesPath);
                    if (!compilationState.VisitedConnectionLinks.Contains(subSignalLinkEntry))
                    {
                        SignalInfo subSignal = signalsCreator.CreateSignal(signalHarnessLink, hierarchyPath, default, busElementIndex, harnessEntriesPath);
                        compilationState.AddVisitedConnectionLinks(subSignal);
                        compilationState.AddVisitedPins(signalsCreator.GetVisitedPins(), subSignal);

                        // The id links are set only when the contexts have the expected types; any
                        // other context leaves the signals unlinked.
                        if (subSignal.Context is SubSignalContext subSignalSignalContext)
                        {
                            subSignalSignalContext.SetWideSignalId(wideSignal.Id);
                        }

                        if (wideSignal.Context is WideSignalContext wideSignalContext)
                        {
                            wideSignalContext.AddSubSignalId(subSignal.Id);
                        }

                        // Both arguments are cast with as, so a signal that is not a
                        // GlobalSignalInfo is passed in as null.
                        ProcessorsUtils.TryConnectSubAndWideSignalsLocally(subSignal as GlobalSignalInfo, wideSignal as GlobalSignalInfo);

                        compiledData.AddSignal(subSignal);
                    }
                }

                // The wide signal is added only after all of its sub-signals have been linked to
                // it.
                compiledData.AddWideSignal(wideSignal);

                // The bus signal receives the wide signal's sub-signals and its id, so the bus
                // refers to the wide signal as well as to each element.
                ProcessorsUtils.CopyWideSignalSubSignalsToBusSignal(busSignal, wideSignal);
                if (busSignal.Context is BusSignalContext busSignalContext)
                {
                    busSignalContext.AddWideSignalId(wideSignal.Id);
                }

                ProcessorsUtils.TryConnectBusAndWideSignalsLocally(busSignal as GlobalSignalInfo, wideSignal as GlobalSignalInfo);
            }

            // The bus signal is added whenever it was created here, including when its wide signal
            // had already been visited.
            compiledData.AddBusSignal(busSignal);
        }
    }
}
