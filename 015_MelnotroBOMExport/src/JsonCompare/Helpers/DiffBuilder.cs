/*
 * Merges two BOM tables (left as the old side, right as the new side) and a flat list of
 * comparison results into one diff table, in which each item is marked as added, removed, changed
 * or unchanged. The static BuildDiff creates a builder whose constructor indexes left instances by
 * designator, keeps only the requested variant and bucket differences by the %ID% parameter, then
 * Build fills columns and runs the added, removed and modified passes in that order. The passes
 * share the added/removed designator sets, the rename map and two counters that number the output
 * items and group related rows through CrossId. Building writes CrossId onto the input items and
 * narrows the DifferenceList of the input differences.
 */
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Melnotro.BOM.Export.JsonCompare.Models;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Export.JsonCompare.Helpers;

public class DiffBuilder
{
    /// <summary>
    /// Old side of the comparison; its items get CrossId written during building.
    /// </summary>
    private readonly BomTable left;
    /// <summary>
    /// New side of the comparison; its items get CrossId written during building.
    /// </summary>
    private readonly BomTable right;

    /// <summary>
    /// The three maps are keyed by the %ID% parameter of a difference's component, and look-ups use
    /// instance or alternate ids. Each key can hold several differences.
    /// </summary>
    private readonly Dictionary<long, List<OutputBomDifference>> addingDifferencesByItemId = [];
    private readonly Dictionary<long, List<OutputBomDifference>> removingDifferencesByItemId = [];
    private readonly Dictionary<long, List<OutputBomDifference>> updatingDifferencesByItemId = [];
    /// <summary>
    /// Maps each left designator to its owning item; when two left items share a designator, the
    /// one enumerated later wins. Renamed right designators are added to it as extra keys.
    /// </summary>
    private readonly Dictionary<string, Item> leftItemsByDesignator;
    /// <summary>
    /// Filled by the added and removed passes, then read by the modified pass so those instances
    /// are not repeated as unchanged rows.
    /// </summary>
    private readonly HashSet<string> addedDesignators = [];
    private readonly HashSet<string> removedDesignators = [];
    /// <summary>
    /// Key is the new (right) designator, value is the old (left) one, e.g. "R7" -&gt; "R5".
    /// </summary>
    private readonly Dictionary<string, string> renamedLeftDesignatorsByRightDesignators = [];

    /// <summary>
    /// Both counters start at 1 and only grow, so Ids and CrossIds are unique and ascending in pass
    /// order.
    /// </summary>
    private int currentCrossId = 1;
    private int currentId = 1;

    private const string DesignatorParameterName = "Designator";

    private DiffBuilder(BomTable left, BomTable right, IEnumerable<OutputBomDifference> differences, string variant)
    {
        this.left = left;
        this.right = right;

        leftItemsByDesignator = [];
        // Indexing runs before AddRenamedDesignators, which needs the plain left designators to
        // resolve renames.
        left.Items.SelectMany(item => item.Instances.Select(instance => new { instance.Designator, item })).ForEach(x => leftItemsByDesignator[x.Designator] = x.item);

        var variantDifferences = differences.Where(x => x.Variant == variant).ToList();
        // Column filtering runs before the rename scan and bucketing, so a difference whose
        // columns exist in neither table is never seen as a change.
        variantDifferences = FilterDifferenceByColumns(variantDifferences, left.Columns, right.Columns);
        AddRenamedDesignators(variantDifferences);

        foreach (var outputDifferences in variantDifferences)
        {
            // A difference without a %ID% parameter, or whose value is not a whole number that
            // fits a long, is dropped silently.
            if (outputDifferences.Component.Parameters.TryGet("%ID%", out var comp)
                && long.TryParse(comp.StrValue, out var id))
            {
                // Same results are skipped, and any state outside the four known values throws.
                var dictionaryToAdd = outputDifferences.State switch
                {
                    BomCompareState.Add => addingDifferencesByItemId,
                    BomCompareState.Remove => removingDifferencesByItemId,
                    BomCompareState.Change => updatingDifferencesByItemId,
                    BomCompareState.Same => null,
                    _ => throw new ArgumentOutOfRangeException()
                };
                if (dictionaryToAdd is not null)
                {
                    if (dictionaryToAdd.TryGetValue(id, out var differenceList))
                    {
                        differenceList.Add(outputDifferences);
                    }
                    else
                    {
                        dictionaryToAdd[id] = [outputDifferences];
                    }
                }
            }
        }
    }

    /// <summary>
    /// Entry point; each call uses a fresh builder, so counters and maps never carry over between
    /// diffs.
    /// </summary>
    public static BomTable BuildDiff(BomTable left, BomTable right, IEnumerable<OutputBomDifference> differences, string variant)
    {
        var diffBuilder = new DiffBuilder(left, right, differences, variant);
        return diffBuilder.Build();
    }

    /// <summary>
    /// Keeps a parameter pair when either side's name is a non-empty column name of either table.
    /// For example, a pair on "Comment" survives if only the right table has a "Comment" column. A
    /// Change left with no pairs is removed, but Add and Remove results stay even when their lists
    /// end up empty. The lists are replaced on the passed-in objects.
    /// </summary>
    private List<OutputBomDifference> FilterDifferenceByColumns(List<OutputBomDifference> variantDifferences, List<Column> leftColumns, List<Column> rightColumns)
    {
        var columnNames = leftColumns.Select(x => x.Name).ToList();
        columnNames.AddRange(rightColumns.Select(x => x.Name));
        var columnNamesHashSet = new HashSet<string>(columnNames.Where(x => !string.IsNullOrEmpty(x)));
        foreach (var difference in variantDifferences)
        {
            difference.DifferenceList = difference.DifferenceList
                .Where(x => columnNamesHashSet.Contains(x.Item1?.Name) || columnNamesHashSet.Contains(x.Item2?.Name))
                .ToList();
        }

        return variantDifferences
            .Where(x => x.State != BomCompareState.Change || x.DifferenceList.Any())
            .ToList();
    }

    /// <summary>
    /// Finds Change results whose pair is Designator on both sides; Item2 holds the old value and
    /// Item1 the new one. For left "R5" renamed to "R7", "R7" is mapped to R5's left item, so
    /// FindUpdatedLeftItems can match it.
    /// </summary>
    private void AddRenamedDesignators(List<OutputBomDifference> variantDifferences)
    {
        foreach (var difference in variantDifferences)
        {
            if (difference.State != BomCompareState.Change)
            {
                continue;
            }

            foreach (var changedParam in difference.DifferenceList)
            {
                if (changedParam?.Item1?.Name != DesignatorParameterName || changedParam.Item2?.Name != DesignatorParameterName)
                {
                    continue;
                }

                var leftDesignator = changedParam.Item2.StrValue;
                var rightDesignator = changedParam.Item1.StrValue;

                // A rename is ignored if the old designator is unknown on the left or the new one
                // already exists there, so real left designators are never overwritten.
                if (leftItemsByDesignator.TryGetValue(leftDesignator, out var leftItem)
                    && !leftItemsByDesignator.ContainsKey(rightDesignator))
                {
                    leftItemsByDesignator[rightDesignator] = leftItem;
                    renamedLeftDesignatorsByRightDesignators[rightDesignator] = leftDesignator;
                }
            }
        }
    }

    /// <summary>
    /// The order matters: AddModifiedComponents reads addedDesignators and removedDesignators,
    /// which only the two earlier passes fill.
    /// </summary>
    private BomTable Build()
    {
        var result = new BomTable();
        BuildColumns(result);
        AddAddedComponents(result);
        AddRemovedComponents(result);
        AddModifiedComponents(result);
        return result;
    }


    private void BuildColumns(BomTable result)
    {
        // Right columns are cloned; left-only columns are added by reference. Names found on both
        // sides keep the right column's definition.
        result.Columns.AddRange(right.Columns.Select(x => x.Clone()));
        var rightColumnNames = right.Columns.Select(x => x.Name).ToHashSet();
        var uniqueLeftColumns = left.Columns.Where(x => !rightColumnNames.Contains(x.Name));
        result.Columns.AddRange(uniqueLeftColumns);
        ColumnsSorter.SortColumns(result.Columns);
    }

    /// <summary>
    /// Produces at most one output item per right item, holding just the instances whose Id has an
    /// Add result.
    /// </summary>
    private void AddAddedComponents(BomTable result)
    {
        foreach (var rightItem in right.Items)
        {
            var addedRightInstances = new List<ItemInstance>();
            foreach (var instance in rightItem.Instances)
            {
                if (addingDifferencesByItemId.ContainsKey(instance.Id))
                {
                    addedRightInstances.Add(instance);
                    addedDesignators.Add(instance.Designator);
                }
            }
            if (addedRightInstances.Any())
            {
                var addedItem = GetAddedItem(rightItem, addedRightInstances);
                result.Items.Add(addedItem);
            }
        }
    }

    /// <summary>
    /// The clone and its source right item get the same CrossId to link them. AddModifiedComponents
    /// later assigns the right item a new CrossId.
    /// </summary>
    private Item GetAddedItem(Item rightItem, IEnumerable<ItemInstance> addedInstances)
    {
        var addedItem = rightItem.Clone();
        addedItem.ModificationType = ModificationType.AddComponent;
        SetInstancesAndDesignator(addedItem, addedInstances, addingDifferencesByItemId);
        addedItem.Id = currentId;
        currentId++;
        addedItem.CrossId = currentCrossId;
        rightItem.CrossId = currentCrossId;
        currentCrossId++;
        return addedItem;
    }

    /// <summary>
    /// Same as the added pass but for left items with Remove results; the removed designators are
    /// recorded for the modified pass.
    /// </summary>
    private void AddRemovedComponents(BomTable result)
    {
        foreach (var leftItem in left.Items)
        {
            var removedRightInstances = new List<ItemInstance>();
            foreach (var instance in leftItem.Instances)
            {
                if (removingDifferencesByItemId.ContainsKey(instance.Id))
                {
                    removedRightInstances.Add(instance);
                    removedDesignators.Add(instance.Designator);
                }
            }
            if (removedRightInstances.Any())
            {
                var removedItem = GetRemovedItem(leftItem, removedRightInstances);
                result.Items.Add(removedItem);
            }
        }
    }

    private Item GetRemovedItem(Item leftItem, IEnumerable<ItemInstance> removedInstances)
    {
        var removedItem = leftItem.Clone();
        removedItem.ModificationType = ModificationType.RemoveComponent;
        SetInstancesAndDesignator(removedItem, removedInstances, removingDifferencesByItemId);
        removedItem.Id = currentId;
        currentId++;
        removedItem.CrossId = currentCrossId;
        leftItem.CrossId = currentCrossId;
        currentCrossId++;
        
        return removedItem;
    }

    /// <summary>
    /// Keeps only the instances whose Id is in the given map, clones them, and lets
    /// DesignatorHelper recompute the item's designator and quantity from them.
    /// </summary>
    private void SetInstancesAndDesignator(Item item, IEnumerable<ItemInstance> sourceInstances,
        Dictionary<long, List<OutputBomDifference>> idFilterDictionary)
    {
        var instances = sourceInstances.Where(x => idFilterDictionary.ContainsKey(x.Id)).Select(x => x.Clone()).ToList();
        item.Instances = instances;
        DesignatorHelper.SetDesignatorsAndQuantityToItem(item, instances);
    }

    /// <summary>
    /// For each right item, finds the left items that share a designator with it, by name or
    /// through a rename. It emits one changed row per left item that has real changes, then one
    /// unchanged row for any designators not yet covered. For example, right {R1,R2,R3} against
    /// left {R1,R2} with a Value change on R1 gives a changed row with R1,R2 and an unchanged row
    /// with R3, unless R3 was added.
    /// </summary>
    private void AddModifiedComponents(BomTable result)
    {
        foreach (var rightItem in right.Items)
        {
            rightItem.CrossId = currentCrossId;
            var leftItems = FindUpdatedLeftItems(rightItem);
            var unmodifiedRightItemDesignators = rightItem.Instances.Select(x => x.Designator).ToHashSet();
            
            //If no items have changed in either direction we should not increase cross id. And in such case item group still can have same
            //cross id as long as previous one doesn't have any changes.
            //If item is change, but we did not find any modified items (e.g. only instance were moved from one item to another, we should increase id to avoid grouping items that actually didn't change)
            if (!leftItems.Any())
            {
                currentCrossId++; 
            }
            foreach (var leftItem in leftItems)
            {
                // Every matched left item gets its own CrossId, which the changed row copies, so a
                // changed row pairs with the left row it came from.
                leftItem.CrossId = currentCrossId;
                currentCrossId++;
                var addedAlternateIds = GetAddedAlternateIds(rightItem);
                var removedAlternates = GetRemovedAlternates(leftItem);
                var alternateModifications = GetAlternateModifications(rightItem);
                var rightInstances = GetRightInstancesIntersectLeftInstances(rightItem, leftItem);
                // Left items matched only through a rename still intersect here because
                // GetRightInstancesIntersectLeftInstances includes renamed instances.
                if (rightInstances.Any())
                {
                    var differences = FindDifferences(rightInstances);
                    var updates = DifferencesToUpdates(differences);
                    var modifiedInstances = DifferencesToModifiedInstances(differences, rightInstances);

                    // A matched pair with no updates and no alternate changes emits nothing, so
                    // its designators stay in the unchanged set.
                    if (addedAlternateIds.Any() || removedAlternates.Any() || alternateModifications.Any() || updates.Any())
                    {
                        var newItem = rightItem.Clone();
                        newItem.Id = currentId;
                        currentId++;
                        newItem.CrossId = leftItem.CrossId;
                        newItem.ModificationType = ModificationType.ChangeParameter;
                        // The changed row keeps the right instances as they are, without cloning.
                        newItem.Instances = rightInstances;
                        DesignatorHelper.SetDesignatorsAndQuantityToItem(newItem, newItem.Instances);
                        AddAddedAndRemovedAlternates(newItem, addedAlternateIds, removedAlternates);
                        AddAlternateModifications(newItem, alternateModifications);
                        newItem.Updates = updates;
                        newItem.ModifiedInstances = modifiedInstances;
                        result.Items.Add(newItem);
                        //Disregard designators we have already changed in modified instances
                        var changedInstanceDesignators = leftItem.Instances.Select(x => x.Designator).ToList();
                        changedInstanceDesignators.AddRange(differences.SelectMany(x => x.DifferenceList)
                            .Where(x => x.Item1?.Name == DesignatorParameterName).Select(x => x.Item1.StrValue));
                        changedInstanceDesignators.AddRange(differences.SelectMany(x => x.DifferenceList)
                            .Where(x => x.Item2?.Name == DesignatorParameterName).Select(x => x.Item2.StrValue));
                        // Removing both old and new designator values makes sure a renamed
                        // instance does not also appear as an unchanged row.
                        foreach (var modifiedInstance in changedInstanceDesignators)
                        {
                            if (unmodifiedRightItemDesignators.Contains(modifiedInstance))
                            {
                                unmodifiedRightItemDesignators.Remove(modifiedInstance);
                            }
                        }
                    }
                }
            }

            if (unmodifiedRightItemDesignators.Any())
            {
                var notModifiedItem = rightItem.Clone();
                // Added and removed designators are excluded here because their own passes already
                // emitted them.
                var notModifiedInstances = notModifiedItem.Instances
                    .Where(x => unmodifiedRightItemDesignators.Contains(x.Designator) && !addedDesignators.Contains(x.Designator) && !removedDesignators.Contains(x.Designator))
                    .ToList();

                if (notModifiedInstances.Any())
                {
                    notModifiedItem.Id = currentId;
                    currentId++;
                    notModifiedItem.ModificationType = ModificationType.None;
                    notModifiedItem.Instances = notModifiedInstances;
                    DesignatorHelper.SetDesignatorsAndQuantityToItem(notModifiedItem, notModifiedItem.Instances);
                    result.Items.Add(notModifiedItem);
                }
            }
        }
    }

    /// <summary>
    /// Starts from every stored difference of the first instance's Id. For each later instance it
    /// adds only the Designator pairs, wrapped as new Change results, so non-designator changes are
    /// taken from the first instance alone. When the first Id has an entry, that stored list is
    /// returned and extended in place. The list passed in must not be empty.
    /// </summary>
    private List<OutputBomDifference> FindDifferences(List<ItemInstance> newItemInstances)
    {
        if (!updatingDifferencesByItemId.TryGetValue(newItemInstances.First().Id, out var differences))
        {
            differences = new List<OutputBomDifference>();
        }

        //Find modified instances
        for (int i = 1; i < newItemInstances.Count; i++)
        {
            var instanceId = newItemInstances[i].Id;
            if (updatingDifferencesByItemId.TryGetValue(instanceId, out var instanceDifference))
            {
                var instanceDifferences = instanceDifference
                    .Where(x => x.DifferenceList.Any(difference => difference.Item1?.Name == DesignatorParameterName || difference.Item2?.Name == DesignatorParameterName))
                    .Select(x =>
                        //instance modifications must appear in modified instances, have to change it
                        new OutputBomDifference(x.Component, BomCompareState.Change,
                            x.DifferenceList.Where(difference =>
                                difference.Item1?.Name == DesignatorParameterName ||
                                difference.Item2?.Name == DesignatorParameterName).ToList(), x.Variant)
                    );
                differences.AddRange(instanceDifferences);
            }
        }

        return differences;
    }

    /// <summary>
    /// Intersect yields each matching right instance once, in right-side order, using
    /// ItemInstanceDesignatorComparer.
    /// </summary>
    private List<ItemInstance> GetRightInstancesIntersectLeftInstances(Item rightItem, Item leftItem)
    {
        var filteredInstances = rightItem.Instances
            .Intersect(leftItem.Instances, new ItemInstanceDesignatorComparer()).ToList();

        //Auto-renamed designators from ECO tool should be treated as the same instance
        var renamedRightInstances = rightItem.Instances
            .Where(rightInstance => renamedLeftDesignatorsByRightDesignators.TryGetValue(rightInstance.Designator, out var leftDesignator)
                                    && leftItem.Instances.Any(leftInstance => leftInstance.Designator == leftDesignator));
        filteredInstances.AddRange(renamedRightInstances);

        return filteredInstances;
    }

    /// <summary>
    /// Keys by left item Id, so a left item that shares several designators with the right item is
    /// returned once.
    /// </summary>
    private List<Item> FindUpdatedLeftItems(Item rightItem)
    {
        var matchedItems = new Dictionary<long, Item>();
        foreach (var instance in rightItem.Instances)
        {
            if (leftItemsByDesignator.TryGetValue(instance.Designator, out var matchedItem))
            {
                matchedItems[matchedItem.Id] = matchedItem;
            }
        }

        return matchedItems.Values.ToList();
    }

    /// <summary>
    /// Alternates are matched by their own Id against the same difference maps used for instances.
    /// </summary>
    private HashSet<long> GetAddedAlternateIds(Item rightItem)
    {
        var added = rightItem.Alternates
            .Where(alternate => addingDifferencesByItemId.ContainsKey(alternate.Id))
            .Select(alternate => alternate.Id)
            .ToHashSet();
        return added;
    }
    /// <summary>
    /// Removed alternates come from the left item and are cloned so that marking them does not
    /// change the left table.
    /// </summary>
    private List<Item> GetRemovedAlternates(Item leftItem)
    {
        var removed = leftItem.Alternates
            .Where(alternate => removingDifferencesByItemId.ContainsKey(alternate.Id))
            .Select(alternate => alternate.Clone())
            .ToList();
        return removed;
    }

    private Dictionary<long, List<OutputBomDifference>> GetAlternateModifications(Item rightItem)
    {
        var modifications = new Dictionary<long, List<OutputBomDifference>>();
        foreach (var alternate in rightItem.Alternates)
        {
            if (updatingDifferencesByItemId.TryGetValue(alternate.Id, out var differences))
            {
                modifications[alternate.Id] = differences;
            }
        }
        return modifications;
    }

    /// <summary>
    /// Removed alternates go to the front of the list. Every alternate's Quantity is set to the new
    /// item's instance count, e.g. "3" for three instances. Added ids are marked AddComponent; an
    /// alternate still without a type becomes None, so removed ones keep RemoveComponent.
    /// </summary>
    private void AddAddedAndRemovedAlternates(Item newItem, HashSet<long> addedAlternateIds, List<Item> removedAlternates)
    {
        foreach (var removed in removedAlternates)
        {
            removed.ModificationType = ModificationType.RemoveComponent;
        }

        newItem.Alternates.InsertRange(0, removedAlternates);
        foreach (var alternate in newItem.Alternates)
        {
            alternate.Parameters["Quantity"] = newItem.Instances.Count.ToString();
            
            if (addedAlternateIds.Contains(alternate.Id))
            {
                alternate.ModificationType = ModificationType.AddComponent;
            }
            else if (alternate.ModificationType is null)
            {
                alternate.ModificationType = ModificationType.None;
            }
        }
    }

    /// <summary>
    /// Runs after AddAddedAndRemovedAlternates, so a modified alternate ends up as ChangeParameter
    /// even if it was marked None before.
    /// </summary>
    private void AddAlternateModifications(Item newItem, Dictionary<long, List<OutputBomDifference>> modifications)
    {
        foreach (var alternate in newItem.Alternates)
        {
            if (modifications.TryGetValue(alternate.Id, out var differences))
            {
                AddModifications(alternate, differences);
            }
        }
    }

    private void AddModifications(Item item, List<OutputBomDifference> differences)
    {
        item.ModificationType = ModificationType.ChangeParameter;
        var updates = DifferencesToUpdates(differences);
        item.Updates = updates;
    }

    /// <summary>
    /// Keyed by parameter name, so when several differences change the same parameter, the last one
    /// wins.
    /// </summary>
    private Dictionary<string, UpdateValue> DifferencesToUpdates(List<OutputBomDifference> differences)
    {
        var updates = new Dictionary<string, UpdateValue>();
        foreach (var update in GetUpdatedValues(differences))
        {
            updates[update.Item1] = update.Item2;
        }

        return updates;
    }

    /// <summary>
    /// If any non-designator parameter changed, every shared instance is listed. Otherwise only
    /// instances whose designator equals a new designator value are listed. For example, R5-&gt;R7
    /// with instances R7,R8 lists just R7; if Value also changed, it lists R7 and R8. Only R7 gets
    /// a Reannotation in either case.
    /// </summary>
    private List<ModifiedItemInstance> DifferencesToModifiedInstances(List<OutputBomDifference> differences, List<ItemInstance> instances)
    {
        if (!differences.Any())
        {
            return new List<ModifiedItemInstance>();
        }
        var updates = GetUpdatedValues(differences).ToList();
        // Groups by the new designator and keeps the last update, so a repeated target designator
        // maps to one reannotation.
        var modifiedDesignatorsByNewValue = updates.Where(update => update.Item1 == DesignatorParameterName && !string.IsNullOrEmpty(update.Item2.NewValue))
            .GroupBy(x => x.Item2.NewValue)
            .ToDictionary(group => group.Key, group => group.Last());
        List<ModifiedItemInstance> modifiedItemInstances;
        if (updates.Any(update => update.Item1 != DesignatorParameterName))
        {
            modifiedItemInstances = instances.Select(x => new ModifiedItemInstance(x)).ToList();
        }
        else
        {
            modifiedItemInstances = instances.Where(x => modifiedDesignatorsByNewValue.ContainsKey(x.Designator)).Select(x => new ModifiedItemInstance(x)).ToList();
        }
        
        foreach (var modifiedItemInstance in modifiedItemInstances)
        {
            if (modifiedDesignatorsByNewValue.TryGetValue(modifiedItemInstance.Designator, out var designatorUpdate))
            {
                modifiedItemInstance.Reannotation = designatorUpdate.Item2;
            }
        }
        return modifiedItemInstances;
    }

    /// <summary>
    /// Only Change results contribute, and pairs that yield no name (both sides null or an empty
    /// name) are dropped.
    /// </summary>
    private IEnumerable<(string, UpdateValue)> GetUpdatedValues(List<OutputBomDifference> differences)
    {
        return differences.Where(difference => difference.State == BomCompareState.Change).SelectMany(difference =>
        {
            return difference.DifferenceList.Select(changedParam =>
                ChangedParamToUpdateValue(changedParam, difference)).Where(result => !string.IsNullOrEmpty(result.Item1));
        });
    }

    /// <summary>
    /// Item1 is the new (right) parameter and Item2 the old (left) one. The name comes from Item1,
    /// or from Item2 when the parameter exists only on the old side.
    /// </summary>
    private (string, UpdateValue) ChangedParamToUpdateValue(Tuple<IBomParameter, IBomParameter> changedParam, OutputBomDifference difference)
    {
        var name = changedParam.Item1?.Name ?? changedParam.Item2?.Name;
        var modificationType = DifferenceToModificationType(difference.State);
        var update = new UpdateValue
        {
            ModificationType = modificationType,
            OldValue = changedParam.Item2?.StrValue,
            NewValue = changedParam.Item1?.StrValue,
        };
        return (name, update);
    }
    
    /// <summary>
    /// Maps a comparison state to the matching modification type; any other state throws.
    /// </summary>
    private ModificationType DifferenceToModificationType(BomCompareState differenceState)
    {
        return differenceState switch
        {
            BomCompareState.Add => ModificationType.AddComponent,
            BomCompareState.Remove => ModificationType.RemoveComponent,
            BomCompareState.Change => ModificationType.ChangeParameter,
            BomCompareState.Same => ModificationType.None,
            _ => throw new ArgumentOutOfRangeException(nameof(differenceState), differenceState, null)
        };
    }
}
