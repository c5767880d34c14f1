/*
 * Compares two snapshots of schematic object occurrences, grouped by Layer2Id, and records added,
 * updated and removed Layer3Id values in a shared ComparisonResult. The public Compare runs one
 * generic pass per object kind, giving each pass its own per-pair comparer. In each pass,
 * unclaimed second-side occurrences (those with an empty id) are matched to first-side ones, and
 * each match takes the first side's id. Anything left unclaimed is then handed to
 * BaseObjectComparator.AssignIdsWhereTheyAreMissing. The single CompareVisitor is reused for every
 * pair, and each comparison resets its schematics.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.ModelUtils;

public static class ObjectsComparator
{
    public static bool Compare(ObjectsOccurrencesCollector objectsOccurrencesCollector1, ObjectsOccurrencesCollector objectsOccurrencesCollector2,
        ISchematicsCollection schematics1, ISchematicsCollection schematics2, ComparisonResult comparisonResult,
        CompareVisitor layer2CompareVisitor)
    {
        // Every kind's result goes into its own variable before the final &&. This way all nine
        // passes run and report into comparisonResult even after one finds a difference. Chaining
        // the calls with && would skip the later kinds.
        bool areConnectionLinksEqual = Compare(objectsOccurrencesCollector1.GetConnectionLinkIdToOccurrences(), objectsOccurrencesCollector2.GetConnectionLinkIdToOccurrences(),
            schematics1, schematics2, comparisonResult, layer2CompareVisitor, CompareObjects);

        bool areNetLabelsEqual = Compare(objectsOccurrencesCollector1.GetNetLabelIdToOccurrences(), objectsOccurrencesCollector2.GetNetLabelIdToOccurrences(), schematics1,
            schematics2, comparisonResult, layer2CompareVisitor, CompareObjects);

        bool areCrossSheetsEqual = Compare(objectsOccurrencesCollector1.GetCrossSheetIdToOccurrences(), objectsOccurrencesCollector2.GetCrossSheetIdToOccurrences(),
            schematics1, schematics2, comparisonResult, layer2CompareVisitor, CompareObjects);

        // Ports run before sheet entries. When ComparePorts checks a linked sheet entry, the
        // second-side entry may still have an empty id. By the time CompareSheetEntries runs, the
        // matched ports already carry copied ids.
        bool arePortsEqual = Compare(objectsOccurrencesCollector1.GetPortIdToOccurrences(), objectsOccurrencesCollector2.GetPortIdToOccurrences(),
            schematics1, schematics2, comparisonResult, layer2CompareVisitor, ComparePorts);

        bool arePowerObjectsEqual = Compare(objectsOccurrencesCollector1.GetPowerObjectIdToOccurrences(), objectsOccurrencesCollector2.GetPowerObjectIdToOccurrences(),
            schematics1, schematics2, comparisonResult, layer2CompareVisitor, CompareObjects);

        bool areSheetEntriesEqual = Compare(objectsOccurrencesCollector1.GetSheetEntryIdToOccurrences(), objectsOccurrencesCollector2.GetSheetEntryIdToOccurrences(),
            schematics1, schematics2, comparisonResult, layer2CompareVisitor, CompareSheetEntries);

        bool areDirectivesEqual = Compare(objectsOccurrencesCollector1.GetDirectiveObjectIdToOccurrences(), objectsOccurrencesCollector2.GetDirectiveObjectIdToOccurrences(),
            schematics1, schematics2, comparisonResult, layer2CompareVisitor, CompareObjects);

        bool areBusEntriesEqual = Compare(objectsOccurrencesCollector1.GetBusEntryIdToOccurrences(), objectsOccurrencesCollector2.GetBusEntryIdToOccurrences(),
            schematics1, schematics2, comparisonResult, layer2CompareVisitor, CompareObjects);
        
        bool areHarnessEntriesEqual = Compare(objectsOccurrencesCollector1.GetHarnessEntryIdToOccurrences(), objectsOccurrencesCollector2.GetHarnessEntryIdToOccurrences(),
            schematics1, schematics2, comparisonResult, layer2CompareVisitor, CompareObjects);

        return areConnectionLinksEqual && areNetLabelsEqual && areCrossSheetsEqual && arePortsEqual
               && arePowerObjectsEqual && areSheetEntriesEqual && areDirectivesEqual && areBusEntriesEqual
               && areHarnessEntriesEqual;
    }

    /// <summary>
    /// Generic pass for one object kind. The result is true only if this kind produced no added,
    /// updated or removed occurrences. All three lists are appended to comparisonResult in either
    /// case.
    /// </summary>
    private static bool Compare<T>(IReadOnlyDictionary<Layer2Id, List<T>> objectIdToOccurrences1, IReadOnlyDictionary<Layer2Id, List<T>> objectIdToOccurrences2,
        ISchematicsCollection schematics1, ISchematicsCollection schematics2, ComparisonResult comparisonResult, CompareVisitor layer2CompareVisitor,
        Func<T, T, ISchematicsCollection, ISchematicsCollection, CompareVisitor, bool> compareProvider)
        where T : ObjectInfo
    {
        var addedOccurrences = new List<Layer3Id>();
        var updatedOccurrences = new List<Layer3Id>();
        var removedOccurrences = new List<Layer3Id>();
        
        foreach (var occurrencesGroup1 in objectIdToOccurrences1)
        {
            // If a Layer2Id group is missing from the second snapshot, every occurrence in it
            // counts as removed.
            if (objectIdToOccurrences2.TryGetValue(occurrencesGroup1.Key, out List<T>? occurrencesGroup2))
            {
                foreach (var objectInfo1 in occurrencesGroup1.Value)
                {
                    bool occurrenceFound = false;

                    foreach (var objectInfo2 in occurrencesGroup2.Where(obj => obj.Id.Equals(Layer3Id.Empty)))
                    {
                        // ObjectInfo.Equals decides which occurrence corresponds. compareProvider
                        // then decides whether its content changed.
                        if (objectInfo1.Equals(objectInfo2))
                        {
                            occurrenceFound = true;
                            objectInfo2.Id = objectInfo1.Id;
                            
                            // A match whose content is equal is neither added nor updated. A match
                            // whose content differs keeps the copied id and is listed as updated.
                            if (compareProvider(objectInfo1, objectInfo2, schematics1, schematics2, layer2CompareVisitor))
                            {
                                break;
                            }
                            
                            updatedOccurrences.Add(objectInfo1.Id);
                            break;
                        }
                    }
                    
                    // No unclaimed second-side occurrence matched, so the first-side occurrence is
                    // reported as removed.
                    if (!occurrenceFound)
                    {
                        removedOccurrences.Add(objectInfo1.Id);
                    }
                }
            }
            else
            {
                removedOccurrences.AddRange(occurrencesGroup1.Value.Select(occurrence => occurrence.Id));
            }
        }
        
        // This runs after every group has been matched, so only the truly unclaimed second-side
        // occurrences still have empty ids. This call is the only place addedOccurrences is
        // filled.
        BaseObjectComparator.AssignIdsWhereTheyAreMissing(objectIdToOccurrences2, addedOccurrences);

        comparisonResult.AddedObjectsOccurrencesIds.AddRange(addedOccurrences);
        comparisonResult.UpdatedObjectsOccurrencesIds.AddRange(updatedOccurrences);
        comparisonResult.RemovedObjectsOccurrencesIds.AddRange(removedOccurrences);

        return addedOccurrences.Count == 0 && updatedOccurrences.Count == 0 && removedOccurrences.Count == 0;
    }

    /// <summary>
    /// Content comparison for one matched pair, dispatched on the first object's Type. If the two
    /// values are not the expected runtime types, or the visitor reports a difference, it returns
    /// false and the pair counts as updated.
    /// </summary>
    private static bool CompareObjects(ObjectInfo objectInfo1, ObjectInfo objectInfo2, ISchematicsCollection schematics1,
        ISchematicsCollection schematics2, CompareVisitor layer2CompareVisitor)
    {
        // Each side's schematic comes from its own collection, so the visitor compares each object
        // in its own context.
        layer2CompareVisitor.SetSchematics(objectInfo1.Value.GetSchematic(schematics1), objectInfo2.Value.GetSchematic(schematics2));
        switch (objectInfo1.Type)
        {
            // Wires, net labels and cross-sheet connectors are compared as ConnectionLink values
            // through the visitor's dedicated overload.
            case Rt_Schematic.TObjectId.eWire or Rt_Schematic.TObjectId.eNetLabel or Rt_Schematic.TObjectId.eCrossSheetConnector:
                {
                    if (objectInfo1.Value is ConnectionLink connectionLink1 && objectInfo2.Value is ConnectionLink connectionLink2 &&
                        layer2CompareVisitor.Compare(connectionLink1, connectionLink2))
                    {
                        return true;
                    }
                    
                    break;
                }
            case Rt_Schematic.TObjectId.eSheetEntry:
                {
                    if (objectInfo1.Value is SheetEntry sheetEntry1 && objectInfo2.Value is SheetEntry sheetEntry2 &&
                        layer2CompareVisitor.GetSheetEntriesComparer().Equals(sheetEntry1, sheetEntry2))
                    {
                        return true;
                    }
                    
                    break;
                }
            case Rt_Schematic.TObjectId.eHarnessEntry:
            {
                if (objectInfo1.Value is HarnessEntry harnessEntry1 && objectInfo2.Value is HarnessEntry harnessEntry2 &&
                    layer2CompareVisitor.GetHarnessEntriesComparer().Equals(harnessEntry1, harnessEntry2))
                {
                    return true;
                }

                break;
            }
            // Uses the visitor protocol: SetObject stores the first object, Accept on the second
            // fills in EqualsObjects. Calling them in the other order would compare against a
            // stale object.
            default:
                {
                    if (objectInfo1.Value is SchematicObject designatorObject1 && objectInfo2.Value is SchematicObject designatorObject2)
                    {
                        layer2CompareVisitor.SetObject(designatorObject1);
                        designatorObject2.Accept(layer2CompareVisitor);
                        
                        if (layer2CompareVisitor.EqualsObjects)
                        {
                            return true;
                        }
                    }

                    break;
                }
        }

        return false;
    }

    /// <summary>
    /// A port pair matches only if both ports have a linked sheet entry or both have none. When
    /// both have one, the second link's id must be either still empty or equal to the first link's
    /// id. For example, first link id X and second link id Y (non-empty) returns false before any
    /// content check.
    /// </summary>
    private static bool ComparePorts(PortInfo portInfo1, PortInfo portInfo2, ISchematicsCollection schematics1,
        ISchematicsCollection schematics2, CompareVisitor layer2CompareVisitor)
    {
        if (portInfo1.LinkSheetEntry is not null)
        {
            if (portInfo2.LinkSheetEntry is null ||
                (portInfo2.LinkSheetEntry.Id.Equals(Layer3Id.Empty) is false && portInfo1.LinkSheetEntry.Id.Equals(portInfo2.LinkSheetEntry.Id) is false))
            {
                return false;
            }
        }
        else if (portInfo2.LinkSheetEntry is not null)
        {
            return false;
        }

        return CompareObjects(portInfo1, portInfo2, schematics1, schematics2, layer2CompareVisitor);
    }
    
    /// <summary>
    /// Mirror of ComparePorts for sheet entries and their linked ports. Because ports were already
    /// compared, linked port ids on the second side are usually set here. A mismatch in them
    /// therefore reports the entry as changed.
    /// </summary>
    private static bool CompareSheetEntries(SheetEntryInfo sheetEntryInfo1, SheetEntryInfo sheetEntryInfo2, ISchematicsCollection schematics1,
        ISchematicsCollection schematics2, CompareVisitor layer2CompareVisitor)
    {
        if (sheetEntryInfo1.LinkPort is not null)
        {
            if (sheetEntryInfo2.LinkPort is null ||
                (sheetEntryInfo2.LinkPort.Id.Equals(Layer3Id.Empty) is false && sheetEntryInfo1.LinkPort.Id.Equals(sheetEntryInfo2.LinkPort.Id) is false))
            {
                return false;
            }
        }
        else if (sheetEntryInfo2.LinkPort is not null)
        {
            return false;
        }

        return CompareObjects(sheetEntryInfo1, sheetEntryInfo2, schematics1, schematics2, layer2CompareVisitor);
    }
}
