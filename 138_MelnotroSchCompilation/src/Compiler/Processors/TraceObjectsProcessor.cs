/*
 * Creates standalone signals for net labels, cross-sheet connectors, ports, power objects and
 * sheet entries that the signals creator reports as floating, once per hierarchy path of the
 * owning schematic. Each occurrence is skipped if its object is masked or the objects occurrences
 * collector already holds it. Otherwise a signal is created, its visited connection links and pins
 * are recorded in the compilation state, and it is added to compiled data. For bus-signal labels
 * the collector check uses a second occurrence built with an extra -2 argument, while the signal
 * itself is created from the occurrence without it.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.Compilation.Model;

namespace Melnotro.Sch.Compilation.Compiler.Processors;

public class TraceObjectsProcessor : IObjectsProcessor
{
    private readonly SignalsCreator signalsCreator;
    private readonly CompiledData compiledData;

    public TraceObjectsProcessor(SignalsCreator signalsCreator, CompiledData compiledData)
    {
        this.signalsCreator = signalsCreator;
        this.compiledData = compiledData;
    }

    public void Process(CompilationState compilationState)
    {
        // Read once and reused for every trace object.
        ProjectHierarchies hierarchies = compiledData.Hierarchies;

        foreach (ITraceObject traceObject in compiledData.Project.GetTraceObjects())
        {
            // Trace objects that are not to be treated as floating are skipped here and get no
            // signal from this processor.
            if (!signalsCreator.ShouldBeTreatedAsFloating(traceObject))
            {
                continue;
            }

            Layer2Id schematicId = traceObject.GetSchematicId();

            // A schematic placed at several points of the hierarchy yields one occurrence, and
            // possibly one signal, for each path.
            foreach (HierarchyPath hierarchyPath in hierarchies.GetAllHierarchy(schematicId))
            {
                ProcessTraceObject(traceObject, schematicId, hierarchyPath, compilationState);
            }
        }
    }

    /// <summary>
    /// Every return inside the switch ends only the current occurrence; Process then continues with
    /// the next hierarchy path or trace object.
    /// </summary>
    private void ProcessTraceObject(
        ITraceObject traceObject,
        Layer2Id schematicId,
        HierarchyPath hierarchyPath,
        CompilationState compilationState
    )
    {
        SchematicData schematicData = compiledData.Project.GetSchematic(schematicId);
        ObjectsOccurrencesCollector collector = compiledData.GetObjectsOccurrencesCollector();

        // Trace object types other than the five matched here fall through the switch and produce
        // nothing.
        switch (traceObject)
        {
            case NetLabel netLabel:
            {
                // A masked object gets no signal on this path; return has the same effect as break
                // because nothing follows the switch.
                if (schematicData.IsMasked(netLabel))
                {
                    return;
                }

                var netLabelOccurrence = new OutLinkInfo(
                    Layer3Id.Create(),
                    Rt_Schematic.TObjectId.eNetLabel,
                    netLabel,
                    hierarchyPath
                );

                // For a bus-signal label, the collector lookup uses a second occurrence built with
                // -2. Otherwise the same occurrence serves for both the lookup and signal
                // creation.
                OutLinkInfo updatedNetLabelOccurrence = netLabel.Signals.Value.IsBusSignalsLabel()
                    ? new OutLinkInfo(
                        Layer3Id.Create(),
                        Rt_Schematic.TObjectId.eNetLabel,
                        netLabel,
                        hierarchyPath,
                        -2
                    )
                    : netLabelOccurrence;

                // An occurrence the collector already holds gets no standalone signal here, so the
                // same occurrence is not turned into a signal twice.
                if (
                    collector.IsNetLabelOccurrenceCollected(
                        updatedNetLabelOccurrence
                    )
                )
                {
                    return;
                }

                // The signal is always created from the occurrence built without -2, even when the
                // lookup used the -2 one.
                ProcessSignal(
                    signalsCreator.CreateSignal(
                        netLabelOccurrence,
                        SignalType.Standalone
                    ),
                    compilationState
                );

                break;
            }

            case CrossSheetConnector crossSheetConnector:
            {
                if (schematicData.IsMasked(crossSheetConnector))
                {
                    return;
                }

                var crossSheetConnectorOccurrence = new OutLinkInfo(
                    Layer3Id.Create(),
                    Rt_Schematic.TObjectId.eCrossSheetConnector,
                    crossSheetConnector,
                    hierarchyPath
                );

                // Unlike net labels, this bus check reads the signals of the connector's pin, not
                // of the connector itself.
                OutLinkInfo updatedCrossSheetConnectorOccurrence =
                    crossSheetConnector.GetPin().Signals.Value.IsBusSignalsLabel()
                        ? new OutLinkInfo(
                            Layer3Id.Create(),
                            Rt_Schematic.TObjectId.eCrossSheetConnector,
                            crossSheetConnector,
                            hierarchyPath,
                            -2
                        )
                        : crossSheetConnectorOccurrence;

                if (
                    collector.IsCrossSheetOccurrenceCollected(
                        updatedCrossSheetConnectorOccurrence
                    )
                )
                {
                    return;
                }

                ProcessSignal(
                    signalsCreator.CreateSignal(
                        crossSheetConnectorOccurrence,
                        SignalType.Standalone
                    ),
                    compilationState
                );

                break;
            }

            case Port port:
            {
                if (schematicData.IsMasked(port))
                {
                    return;
                }

                // Ports follow the same mask, bus-label and collector steps as net labels, but
                // build PortInfo occurrences.
                var portOccurrence = new PortInfo(
                    Layer3Id.Create(),
                    port,
                    hierarchyPath
                );

                PortInfo updatedPortOccurrence =
                    port.Signals.Value.IsBusSignalsLabel()
                        ? new PortInfo(
                            Layer3Id.Create(),
                            port,
                            hierarchyPath,
                            -2
                        )
                        : portOccurrence;

                if (
                    collector.IsPortOccurrenceCollected(
                        updatedPortOccurrence
                    )
                )
                {
                    return;
                }

                ProcessSignal(
                    signalsCreator.CreateSignal(
                        portOccurrence,
                        SignalType.Standalone
                    ),
                    compilationState
                );

                break;
            }

            case PowerObject powerObject:
            {
                if (schematicData.IsMasked(powerObject))
                {
                    return;
                }

                // Power object occurrences also carry the schematic data, both in the plain form
                // and in the -2 form.
                var powerObjectOccurrence = new PowerObjectInfo(
                    Layer3Id.Create(),
                    powerObject,
                    schematicData,
                    hierarchyPath
                );

                // As with cross-sheet connectors, the bus check reads the signals of the power
                // object's pin.
                PowerObjectInfo updatedPowerObjectOccurrence =
                    powerObject.GetPin().Signals.Value.IsBusSignalsLabel()
                        ? new PowerObjectInfo(
                            Layer3Id.Create(),
                            powerObject,
                            schematicData,
                            hierarchyPath,
                            -2
                        )
                        : powerObjectOccurrence;

                if (
                    collector.IsPowerObjectOccurrenceCollected(
                        updatedPowerObjectOccurrence
                    )
                )
                {
                    return;
                }

                ProcessSignal(
                    signalsCreator.CreateSignal(
                        powerObjectOccurrence,
                        SignalType.Standalone
                    ),
                    compilationState
                );

                break;
            }

            case SheetEntry sheetEntry:
            {
                if (schematicData.IsMasked(sheetEntry))
                {
                    return;
                }

                // A repeated sheet entry expands into one occurrence per value parsed from its
                // owner's designator. If that designator is not a repeat, control drops to the
                // single-occurrence block below.
                if (sheetEntry.IsRepeat())
                {
                    var repeats = RepeatsNames.Create(
                        sheetEntry.OwnerObject.GetDesignator()
                    );

                    if (repeats.IsRepeat)
                    {
                        // Each repeat value gets its own lookup and signal. A value already
                        // collected is skipped with continue, so the remaining values are still
                        // processed.
                        foreach (int repeatNumber in repeats.GetValues())
                        {
                            var sheetEntryOccurrence = new SheetEntryInfo(
                                Layer3Id.Create(),
                                sheetEntry,
                                hierarchyPath,
                                repeatValue: repeatNumber
                            );

                            var updatedSheetEntryOccurrence = sheetEntry.Signals.Value.IsBusSignalsLabel()
                                ? new SheetEntryInfo(
                                    Layer3Id.Create(),
                                    sheetEntry,
                                    hierarchyPath,
                                    -2,
                                    repeatValue: repeatNumber
                                )
                                : sheetEntryOccurrence;

                            if (
                                collector.IsSheetEntryOccurrenceCollected(
                                    updatedSheetEntryOccurrence
                                )
                            )
                            {
                                continue;
                            }

                            ProcessSignal(
                                signalsCreator.CreateSignal(
                                    sheetEntryOccurrence,
                                    SignalType.Standalone
                                ),
                                compilationState
                            );
                        }

                        // Ends here so the single-occurrence block below does not add a further,
                        // unrepeated occurrence.
                        return;
                    }
                }

                {
                    // Reached for non-repeat entries and for repeat entries whose owner designator
                    // does not parse as a repeat.
                    var sheetEntryOccurrence = new SheetEntryInfo(
                        Layer3Id.Create(),
                        sheetEntry,
                        hierarchyPath
                    );

                    SheetEntryInfo updatedSheetEntryOccurrence = sheetEntry.Signals.Value.IsBusSignalsLabel()
                        ? new SheetEntryInfo(
                            Layer3Id.Create(),
                            sheetEntry,
                            hierarchyPath,
                            -2
                        )
                        : sheetEntryOccurrence;

                    if (
                        collector.IsSheetEntryOccurrenceCollected(
                            updatedSheetEntryOccurrence
                        )
                    )
                    {
                        return;
                    }

                    ProcessSignal(
                        signalsCreator.CreateSignal(
                            sheetEntryOccurrence,
                            SignalType.Standalone
                        ),
                        compilationState
                    );
                }

                break;
            }
        }
    }

    /// <summary>
    /// GetVisitedPins takes no argument, so the pins recorded for this signal are whatever the
    /// creator reports at this point, right after the CreateSignal call that built it. Calling
    /// another CreateSignal first would pair the signal with a different set of pins. Visited links
    /// and pins are recorded before the signal is added to compiled data.
    /// </summary>
    private void ProcessSignal(SignalInfo signal, CompilationState compilationState)
    {
        compilationState.AddVisitedConnectionLinks(signal);
        compilationState.AddVisitedPins(signalsCreator.GetVisitedPins(), signal);
        compiledData.AddSignal(signal);
    }
}
