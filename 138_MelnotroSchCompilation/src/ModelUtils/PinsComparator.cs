/*
 * Pairs pin occurrences of a stored model with those of a recent model in the same way as parts
 * are paired. A recent pin still holding Layer3Id.Empty takes the stored id when the hierarchy
 * path and the project variant description (ignoring case) both match. Paired pins are then
 * compared in depth. Stored pins left unpaired are recorded as removed, and leftover recent pins
 * get fresh ids from BaseObjectComparator and are recorded as added. Returns true only when the
 * three pin lists of the result are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.ModelUtils;

public static class PinsComparator
{
    public static bool Compare(IReadOnlyDictionary<Layer2Id, List<PinInfo>> pinIdToOccurrences1, IReadOnlyDictionary<Layer2Id, List<PinInfo>> pinIdToOccurrences2,
                               ISchematicsCollection schematics1, ISchematicsCollection schematics2, 
                               ComparisonResult comparisonResult, CompareVisitor layer2CompareVisitor)
    {
        foreach (KeyValuePair<Layer2Id, List<PinInfo>> keyValuePair  in pinIdToOccurrences1)
        {
            if (pinIdToOccurrences2.TryGetValue(keyValuePair.Key, out List<PinInfo> recentPins))
            {
                foreach (PinInfo occurrence in keyValuePair.Value)
                {
                    bool occurrenceMatched = false;
                    // Filtering on the empty id means a recent pin already claimed by an earlier
                    // stored pin cannot pair again.
                    foreach (PinInfo recentOccurrence in recentPins.Where(pin => pin.Id.Equals(Layer3Id.Empty)))
                    {
                        if (occurrence.HierarchyPath.Equals(recentOccurrence.HierarchyPath) && occurrence.GetProjectVariantDescription().Equals(recentOccurrence.GetProjectVariantDescription(), StringComparison.OrdinalIgnoreCase))
                        {
                            occurrenceMatched = true;
                            // The id is copied before the compare, so a changed pin is reported as
                            // updated under its stored id.
                            recentOccurrence.Id = occurrence.Id;
                            if (!Compare(occurrence, recentOccurrence, schematics1, schematics2, layer2CompareVisitor))
                            {
                                comparisonResult.UpdatedPinsOccurrencesIds.Add(occurrence.Id);
                            }
                            
                            break;
                        }
                    }

                    if (!occurrenceMatched)
                    {
                        comparisonResult.RemovedPinsOccurrencesIds.Add(occurrence.Id);
                    }
                }
            }
            else
            {
                comparisonResult.RemovedPinsOccurrencesIds.AddRange(keyValuePair.Value.Select(occurrence => occurrence.Id));
            }
        }

        BaseObjectComparator.AssignIdsWhereTheyAreMissing(pinIdToOccurrences2, comparisonResult.AddedPinsOccurrencesIds);
        return comparisonResult.AddedPinsOccurrencesIds.Count == 0 && comparisonResult.UpdatedPinsOccurrencesIds.Count == 0 && comparisonResult.RemovedPinsOccurrencesIds.Count == 0;
    }

    /// <summary>
    /// Uses PinInfo.Equals as a first gate. Only when it passes are the schematics of both sides
    /// set and the visitor's pin comparer (built with false) run on the underlying pin values.
    /// Unlike the part path, no SetObject call comes first.
    /// </summary>
    private static bool Compare(PinInfo pinInfo1, PinInfo pinInfo2, ISchematicsCollection schematics1, ISchematicsCollection schematics2, CompareVisitor layer2CompareVisitor)
    {
        if (pinInfo1.Equals(pinInfo2))
        {
            layer2CompareVisitor.SetSchematics(pinInfo1.Value.GetSchematic(schematics1), pinInfo2.Value.GetSchematic(schematics2));
            return layer2CompareVisitor.GetPinsComparer(false).Equals(pinInfo1.Value, pinInfo2.Value);
        }

        return false;
    }
}
