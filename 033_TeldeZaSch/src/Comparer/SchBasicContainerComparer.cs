/*
 * Compares two schematic containers by their own properties and by their first-level children.
 * Containers are matched across the two sides by handle, and their kind is the object id as text.
 * For children, CompareItems filters each side through AcceptContainedObjectToCompare, groups what
 * is left by object id, and pairs items within each group using the matching methods of the
 * comparer that SchComparer returns for that id. Each pair's result is folded into one collection
 * difference named Items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;
using Rt_Schematic;

namespace TeldeZa.Sch.Comparer;

internal abstract class SchBasicContainerComparer<TObj> : SchObjectComparer<TObj>
    where TObj : ISch_BasicContainer
{
    private const string ContainedObjectsPropertyName = "Items";

    public SchBasicContainerComparer(SchComparer schComparer, IComparisonContext context)
        : base(schComparer, context)
    {
    }

    protected override IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
    {
        return new MatchingMethodsProvider<TObj>.MatchingMethod[]
        {
            obj => obj.GetState_Handle()
        };
    }

    protected override string GetDisplayText(TObj obj)
    {
        return obj.GetState_DescriptionString();
    }

    protected override string GetName(TObj obj)
    {
        // Containers report no name, and the handle is their only matching method.
        return null;
    }

    protected override string GetHandle(TObj obj)
    {
        return obj.GetState_Handle();
    }

    protected override string GetKind(TObj obj)
    {
        return obj?.GetState_ObjectId().ToString();
    }

    protected virtual bool AcceptContainedObjectToCompare(ISch_BasicContainer obj)
    {
        // By default only components count as children; derived comparers can override this filter
        // to change the set.
        return CommonHelper.InSet(obj.GetState_ObjectId(), TObjectId.eSchComponent);
    }

    private IEnumerable<ISch_BasicContainer> GetContainedObjects(TObj obj)
    {
        return Helper.IterateFirstLevel(obj).Where(AcceptContainedObjectToCompare);
    }

    protected override CollectionPropertyDifference CompareItems(TObj obj1, TObj obj2)
    {
        // Starts null and is passed by reference to AddCollectionPropertyDifference, so that the
        // call can create and extend it across pairs.
        CollectionPropertyDifference diff = null;

        TObjectId getGroupKey(ISch_BasicContainer item) => item.GetState_ObjectId();

        IMatchingMethodsProvider getMatchingMethodsProvider(TObjectId groupKey) =>
            SchComparer.GetObjectComparer(groupKey)?.MatchingMethodsProvider;

        foreach (var pair in new ObjectGroupsMatcher<ISch_BasicContainer, TObjectId>(getGroupKey, getMatchingMethodsProvider).Match(GetContainedObjects(obj1), GetContainedObjects(obj2)))
        {
            AddCollectionPropertyDifference(ref diff, SchComparer.Compare(pair.Obj1, pair.Obj2), ContainedObjectsPropertyName);
        }

        return diff;
    }
}
