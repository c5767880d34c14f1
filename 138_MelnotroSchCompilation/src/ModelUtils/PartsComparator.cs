/*
 * Matches the part occurrences of a stored model (first dictionary) against those of a recent
 * model (second dictionary), both grouped by Layer2Id, and fills a ComparisonResult with removed,
 * updated and added occurrence ids. When a recent occurrence pairs with a stored one it takes over
 * the stored Layer3Id. Only recent occurrences that still hold Layer3Id.Empty can pair, so each
 * pairs at most once. Paired occurrences are compared in depth by the private Compare overloads,
 * which use the shared CompareVisitor and then compare designators, footprints, parameters and
 * variations. Recent occurrences left unpaired get fresh ids last and count as added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.ModelUtils;

public static class PartsComparator
{
    /// <summary>
    /// Recent occurrences must arrive holding Layer3Id.Empty to be matched. Pairing writes ids into
    /// them, so the recent model is changed. Returns true only when all three part lists of the
    /// result are empty afterwards, including any entries they already held on entry.
    /// </summary>
    public static bool Compare(IReadOnlyDictionary<Layer2Id, List<IPartInfo>> partIdToOccurrences1, IReadOnlyDictionary<Layer2Id, List<IPartInfo>> partIdToOccurrences2,
        ISchematicsCollection schematics1, ISchematicsCollection schematics2,
        ComparisonResult comparisonResult, CompareVisitor layer2CompareVisitor)
    {
        foreach (KeyValuePair<Layer2Id, List<IPartInfo>> keyValuePair  in partIdToOccurrences1)
        {
            // A Layer2Id missing from the recent side means every stored occurrence of that part
            // is reported as removed.
            if (partIdToOccurrences2.TryGetValue(keyValuePair.Key, out List<IPartInfo> recentParts))
            {
                foreach (IPartInfo occurrence in keyValuePair.Value)
                {
                    bool occurrenceMatched = false;
                    // A pairing overwrites the recent occurrence's empty id, so this filter skips
                    // recent occurrences already claimed. Example: stored A and B and recent X and
                    // Y all share one path; A claims X, so B can only see Y.
                    foreach (IPartInfo recentOccurrence in recentParts
                                 .Where(part => part.Id.Equals(Layer3Id.Empty)))
                    {
                        if (occurrence.HierarchyPath.Equals(recentOccurrence.HierarchyPath))
                        {
                            // AlternatePartInfo derives from PartInfo (see the cast below), so the
                            // alternate case must come first. Its case has no guard, so a stored
                            // alternate never pairs with a plain recent part. A pair that fits no
                            // case, such as a multi-part against a single part, stays unmatched,
                            // and the search goes on.
                            switch (occurrence)
                            {
                                case AlternatePartInfo alternatePartInfo:
                                    // If the project variant ids differ, occurrenceMatched stays
                                    // false and later recent occurrences on the same path are
                                    // still tried.
                                    if (recentOccurrence is AlternatePartInfo recentAlternatePartInfo && alternatePartInfo.ProjectVariant.Id == recentAlternatePartInfo.ProjectVariant.Id)
                                    {
                                        occurrenceMatched = true;
                                        // The id is copied before the deep compare, so a changed
                                        // occurrence keeps its stored id and is reported as
                                        // updated under it.
                                        recentOccurrence.Id = alternatePartInfo.Id;
                                        if (!Compare(alternatePartInfo, recentAlternatePartInfo, schematics1, schematics2, layer2CompareVisitor))
                                        {
                                            comparisonResult.UpdatedPartsOccurrencesIds.Add(alternatePartInfo.Id);
                                        }
                                    }

                                    break;
                                // The "and not AlternatePartInfo" pattern stops a plain stored
                                // part from pairing with a recent alternate.
                                case PartInfo partInfo when recentOccurrence is PartInfo recentPartInfo and not AlternatePartInfo:
                                    occurrenceMatched = true;
                                    recentOccurrence.Id = partInfo.Id;
                                    if (!Compare(partInfo, recentPartInfo, schematics1, schematics2, layer2CompareVisitor))
                                    {
                                        comparisonResult.UpdatedPartsOccurrencesIds.Add(partInfo.Id);
                                    }

                                    break;
                                // Only the first sub-part decides whether a multi-part counts as
                                // alternate. First() throws InvalidOperationException if a
                                // multi-part has no sub-parts.
                                case MultiPartInfo multiPartInfo when recentOccurrence is MultiPartInfo recentMultiPartInfo && multiPartInfo.GetSubParts().First() is AlternatePartInfo alternatePartInfo1 && recentMultiPartInfo.GetSubParts().First() is AlternatePartInfo alternatePartInfo2:
                                    if (alternatePartInfo1.ProjectVariant.Id == alternatePartInfo2.ProjectVariant.Id)
                                    {
                                        occurrenceMatched = true;
                                        recentOccurrence.Id = multiPartInfo.Id;
                                    }

                                    // The occurrenceMatched check skips the deep compare when the
                                    // variants differed and no pairing was made.
                                    if (occurrenceMatched && !Compare(multiPartInfo, recentMultiPartInfo, schematics1, schematics2, layer2CompareVisitor))
                                    {
                                        comparisonResult.UpdatedPartsOccurrencesIds.Add(multiPartInfo.Id);
                                    }

                                    break;
                                // A multi-part whose first sub-part is an alternate on one side
                                // but not on the other fits neither multi-part case, so it never
                                // pairs.
                                case MultiPartInfo multiPartInfo when recentOccurrence is MultiPartInfo recentMultiPartInfo && !(multiPartInfo.GetSubParts().First() is AlternatePartInfo) && !(recentMultiPartInfo.GetSubParts().First() is AlternatePartInfo):
                                    occurrenceMatched = true;
                                    recentOccurrence.Id = multiPartInfo.Id;
                                    if (occurrenceMatched && !Compare(multiPartInfo, recentMultiPartInfo, schematics1, schematics2, layer2CompareVisitor))
                                    {
                                        comparisonResult.UpdatedPartsOccurrencesIds.Add(multiPartInfo.Id);
                                    }

                                    break;
                            }

                            // Stops at the first pairing, so a stored occurrence claims at most
                            // one recent occurrence.
                            if (occurrenceMatched)
                            {
                                break;
                            }
                        }
                    }

                    // The recent counterpart of an unmatched occurrence keeps its empty id and is
                    // later reported as added. A part whose variant changed therefore shows up as
                    // one removal plus one addition.
                    if (!occurrenceMatched)
                    {
                        comparisonResult.RemovedPartsOccurrencesIds.Add(occurrence.Id);
                    }
                }
            }
            else
            {
                comparisonResult.RemovedPartsOccurrencesIds.AddRange(keyValuePair.Value.Select(occurrence => occurrence.Id));
            }
        }

        // Runs only after every stored occurrence has been tried, so fresh ids go only to recent
        // occurrences nothing claimed.
        AssignIdsWhereTheyAreMissing(partIdToOccurrences2, comparisonResult.AddedPartsOccurrencesIds);
        return comparisonResult.AddedPartsOccurrencesIds.Count == 0 && comparisonResult.UpdatedPartsOccurrencesIds.Count == 0 && comparisonResult.RemovedPartsOccurrencesIds.Count == 0;
    }

    /// <summary>
    /// The visitor gets the stored part as its object and the schematics of both sides. The recent
    /// part then accepts the visitor, which leaves its verdict in EqualsObjects. After that come
    /// designator equivalence, case-insensitive footprint, hierarchy path, then parameters and
    /// variations compared as unordered collections. ToList builds new lists, so the removing
    /// comparers below never touch the part's own collections.
    /// </summary>
    private static bool Compare(PartInfo partInfo1, PartInfo partInfo2, ISchematicsCollection schematics1, ISchematicsCollection schematics2, CompareVisitor layer2CompareVisitor)
    {
        layer2CompareVisitor.SetObject(partInfo1.Part);
        layer2CompareVisitor.SetSchematics(partInfo1.Part.GetSchematic(schematics1), partInfo2.Part.GetSchematic(schematics2));
        partInfo2.Part.Accept(layer2CompareVisitor);
        if (!layer2CompareVisitor.EqualsObjects)
        {
            return false;
        }

        // Evaluation stops at the first failing condition, so later collections are not built once
        // an earlier check fails.
        return partInfo1.FullDesignatorInfo.IsEquivalentTo(partInfo2.FullDesignatorInfo)
               && partInfo1.Footprint.Equals(partInfo2.Footprint, StringComparison.OrdinalIgnoreCase) && partInfo1.HierarchyPath.Equals(partInfo2.HierarchyPath)
               && Compare(partInfo1.GetParameters().Values.ToList(), partInfo2.GetParameters().Values.ToList()) && Compare(partInfo1.GetVariations().ToList(), partInfo2.GetVariations().ToList());
    }

    private static bool Compare(AlternatePartInfo alternatePartInfo1, AlternatePartInfo alternatePartInfo2,
        ISchematicsCollection schematics1, ISchematicsCollection schematics2, CompareVisitor layer2CompareVisitor)
    {
        // The cast sends the call to the PartInfo overload. Without it, overload resolution would
        // pick this same method and recurse without end.
        return Compare(alternatePartInfo1, (PartInfo)alternatePartInfo2, schematics1, schematics2, layer2CompareVisitor)
               && alternatePartInfo1.ProjectVariant.Id == alternatePartInfo2.ProjectVariant.Id;
    }

    /// <summary>
    /// Compares the multi-part's designator, footprint and parameters, but not its variations or
    /// hierarchy path. It then pairs sub-parts by CurrentPartId. It records a mismatch in a flag
    /// instead of returning early, so every sub-part that can pair still receives its stored id.
    /// </summary>
    private static bool Compare(MultiPartInfo multiPartInfo1, MultiPartInfo multiPartInfo2,
        ISchematicsCollection schematics1, ISchematicsCollection schematics2, CompareVisitor layer2CompareVisitor)
    {
        var equalSubParts = true;

        List<PartInfo> subParts1 = multiPartInfo1.GetSubParts().ToList();
        List<PartInfo> subParts2 = multiPartInfo2.GetSubParts().ToList();

        if (!multiPartInfo1.FullDesignatorInfo.IsEquivalentTo(multiPartInfo2.FullDesignatorInfo)
            || !multiPartInfo1.Footprint.Equals(multiPartInfo2.Footprint, StringComparison.OrdinalIgnoreCase)
            || !Compare(multiPartInfo1.GetParameters().Values.ToList(), multiPartInfo2.GetParameters().Values.ToList()))
        {
            equalSubParts = false;
        }

        // A count mismatch already fails the result, but the loop still runs so that matching
        // sub-parts get their ids copied.
        if (subParts1.Count != subParts2.Count)
        {
            equalSubParts = false;
        }

        foreach (PartInfo subPart1 in subParts1)
        {
            int currentPartId1 = subPart1.Part.CurrentPartId;
            // Find returns the first recent sub-part with the same CurrentPartId, and that
            // sub-part must also have the same Layer2 part id. Recent sub-parts nobody pairs with
            // keep the empty id until AssignIdsWhereTheyAreMissing.
            PartInfo subPart2 = subParts2.Find(subPart => subPart.Part.CurrentPartId == currentPartId1);
            if (subPart2 is not null && subPart1.Part.Id.Equals(subPart2.Part.Id))
            {
                subPart2.Id = subPart1.Id;
                // The variant-aware compare runs only when both sub-parts are alternates.
                // Otherwise the PartInfo overload runs, which ignores project variants.
                if (subPart1 is AlternatePartInfo alternatePartInfo1 && subPart2 is AlternatePartInfo alternatePartInfo2)
                {
                    if (Compare(alternatePartInfo1, alternatePartInfo2, schematics1, schematics2, layer2CompareVisitor))
                    {
                        continue;
                    }
                    equalSubParts = false;
                }
                else
                {
                    if (Compare(subPart1, subPart2, schematics1, schematics2, layer2CompareVisitor))
                    {
                        continue;
                    }
                    equalSubParts = false;
                }
            }
            else
            {
                equalSubParts = false;
            }
        }
        return equalSubParts;
    }

    /// <summary>
    /// Compares two parameter lists as unordered collections in which duplicates count. Every field
    /// listed must match, with strings compared case-insensitively. Each matched pair is removed
    /// from both lists, so a recent parameter can pair only once. Example: stored [p, p] against
    /// recent [p, q]: p pairs with p, then the remaining p meets only q, so the result is false.
    /// Both argument lists are changed by this call.
    /// </summary>
    private static bool Compare(List<ParameterInfo> parameters1, List<ParameterInfo> parameters2)
    {
        if (parameters1.Count != parameters2.Count)
        {
            return false;
        }

        // Walking backwards means RemoveAt(i) never shifts the indices still to be visited. The
        // inner loop breaks right after its own RemoveAt(j), so j never reads a shifted index.
        for (int i = parameters1.Count - 1; i >= 0; i--)
        {
            var comparationSucceded = false;
            for (int j = parameters2.Count - 1; j >= 0; j--)
            {
                ParameterInfo currStoredParam = parameters1[i];
                ParameterInfo recentParam = parameters2[j];
                if (currStoredParam.Name.Equals(recentParam.Name, StringComparison.OrdinalIgnoreCase) &&
                    currStoredParam.ConfigurationName.Equals(recentParam.ConfigurationName, StringComparison.OrdinalIgnoreCase) &&
                    currStoredParam.Value.Equals(recentParam.Value, StringComparison.OrdinalIgnoreCase) &&
                    currStoredParam.RawValue.Equals(recentParam.RawValue, StringComparison.OrdinalIgnoreCase) &&
                    currStoredParam.UniqueId.Equals(recentParam.UniqueId, StringComparison.OrdinalIgnoreCase) &&
                    currStoredParam.Description.Equals(recentParam.Description, StringComparison.OrdinalIgnoreCase) &&
                    currStoredParam.IsVisible == recentParam.IsVisible &&
                    currStoredParam.IsVirtual == recentParam.IsVirtual)
                {
                    comparationSucceded = true;
                    parameters1.RemoveAt(i);
                    parameters2.RemoveAt(j);
                    break;
                }
            }

            if (!comparationSucceded)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Uses the same remove-on-match scheme as the parameter comparer, with the single-variation
    /// comparer below as the equality test. Both lists are changed by this call.
    /// </summary>
    private static bool Compare(List<Variation> variations1, List<Variation> variations2)
    {
        if (variations1.Count != variations2.Count)
        {
            return false;
        }

        for (int i = variations1.Count - 1; i >= 0; i--)
        {
            var comparationSucceded = false;
            for (int j = variations2.Count - 1; j >= 0; j--)
            {
                Variation currStoredVariation = variations1[i];
                Variation recentVariation = variations2[j];
                if (Compare(currStoredVariation, recentVariation))
                {
                    comparationSucceded = true;
                    variations1.RemoveAt(i);
                    variations2.RemoveAt(j);
                    break;
                }
            }

            if (!comparationSucceded)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Two variations are equal when designator, unique id, kind and alternate part match, their
    /// alternate library links match field by field or are both null, and their parameter
    /// dictionaries hold the same keys with values that are equal ignoring case.
    /// </summary>
    private static bool Compare(Variation variation1, Variation variation2)
    {
        if (!variation1.Designator.Equals(variation2.Designator, StringComparison.OrdinalIgnoreCase) ||
            !variation1.UniqueId.Equals(variation2.UniqueId, StringComparison.OrdinalIgnoreCase) ||
            variation1.Kind != variation2.Kind ||
            !variation1.AlternatePart.Equals(variation2.AlternatePart, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        if (variation1.AlternateLibraryLink is not null && variation2.AlternateLibraryLink is not null)
        {
            Melnotro.Sch.Data.Project.Project.AlternateLibraryLink link1 = variation1.AlternateLibraryLink;
            Melnotro.Sch.Data.Project.Project.AlternateLibraryLink link2 = variation2.AlternateLibraryLink;
            if (link1.LibIdentifierKind != link2.LibIdentifierKind ||
                !link1.LibraryIdentifier.Equals(link2.LibraryIdentifier, StringComparison.OrdinalIgnoreCase) ||
                !link1.SymbolReference.Equals(link2.SymbolReference, StringComparison.OrdinalIgnoreCase) ||
                !link1.DesignItemId.Equals(link2.DesignItemId, StringComparison.OrdinalIgnoreCase) ||
                link1.UseLibraryName != link2.UseLibraryName ||
                !link1.SourceLibraryName.Equals(link2.SourceLibraryName, StringComparison.OrdinalIgnoreCase) ||
                link1.UseDbTableName != link2.UseDbTableName ||
                !link1.DatabaseTableName.Equals(link2.DatabaseTableName, StringComparison.OrdinalIgnoreCase) ||
                !link1.VaultGuid.Equals(link2.VaultGuid, StringComparison.OrdinalIgnoreCase) ||
                !link1.ItemGuid.Equals(link2.ItemGuid, StringComparison.OrdinalIgnoreCase) ||
                !link1.RevisionGuid.Equals(link2.RevisionGuid, StringComparison.OrdinalIgnoreCase) ||
                !link1.Footprint.Equals(link2.Footprint, StringComparison.OrdinalIgnoreCase) ||
                link1.IsSameFootprint != link2.IsSameFootprint)
            {
                return false;
            }
        }
        else if ((variation1.AlternateLibraryLink is null) != (variation2.AlternateLibraryLink is null))
        {
            // Reached only when at most one link is non-null, so differing nullness fails and two
            // null links pass.
            return false;
        }

        IReadOnlyDictionary<string, string> parameters1 = variation1.GetParameters();
        IReadOnlyDictionary<string, string> parameters2 = variation2.GetParameters();
        // With equal counts and distinct keys, finding every key of the first dictionary in the
        // second proves the two key sets are the same. The key lookup uses the second dictionary's
        // own comparer.
        if (parameters1.Count != parameters2.Count)
        {
            return false;
        }

        foreach (KeyValuePair<string,string> parameter1 in parameters1)
        {
            if (!parameters2.TryGetValue(parameter1.Key, out string value) || !parameter1.Value.Equals(value, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Gives a new id to every occurrence still holding the empty id and records it as added.
    /// Sub-parts still holding the empty id get ids too, in a new multi-part or in a matched one
    /// (a sub-part no earlier sub-part paired with), but are not listed separately.
    /// </summary>
    private static void AssignIdsWhereTheyAreMissing(IReadOnlyDictionary<Layer2Id, List<IPartInfo>> partIdToOccurrences, List<Layer3Id> addedPartsOccurrencesIds)
    {
        foreach (List<IPartInfo> occurrences in partIdToOccurrences.Values)
        {
            foreach (IPartInfo occurrence in occurrences)
            {
                if (occurrence.Id.Equals(Layer3Id.Empty))
                {
                    occurrence.Id = Layer3Id.Create();
                    addedPartsOccurrencesIds.Add(occurrence.Id);
                }

                // Sub-parts are checked even when the multi-part itself was paired, because the
                // multi-part comparer copies ids only onto sub-parts it pairs.
                if (occurrence is MultiPartInfo multiPartInfo)
                {
                    foreach (PartInfo subPart in multiPartInfo.GetSubParts())
                    {
                        if (subPart.Id.Equals(Layer3Id.Empty))
                        {
                            subPart.Id = Layer3Id.Create();
                        }
                    }
                }
            }
        }
    }
}
