#region (using, namespace)

using System;

#endregion

// ReSharper disable once CheckNamespace
namespace PDNAnalyzer.Contracts.Helpers;

public static class SchHelper
{
    /// <summary>
    /// Executes a method for all the objects of a sch container and which have a specific Id
    /// </summary>
    /// <param name="container">The current container</param>
    /// <param name="objectIdList">A list of ObjectIds to be considered as filter, or all of them if empty</param>
    /// <param name="action">The method of type Action{T} to be executed for all the objects, where T is of type ISch_</param>
    public static void ItemsAction<T>(this Rt_Schematic.ISch_BasicContainer container, SCH.TObjectSet objectIdList,
        Action<T> action)
        where T : class, Rt_Schematic.ISch_BasicContainer
    {
        // The check is made here because the lambda below would otherwise fail only when the first
        // matching item is found.
        if (action is null)
        {
            throw new ArgumentNullException("action");
        }

        // The wrapper always returns false, so the action runs on every matching item and
        // iteration never stops early.
        container.ItemsAction<T>(objectIdList, m =>
        {
            action(m);
            return false;
        });
    }

    private static void ItemsAction<T>(this Rt_Schematic.ISch_BasicContainer container, SCH.TObjectSet objectIdList,
        Func<T, bool> func)
        where T : class, Rt_Schematic.ISch_BasicContainer
    {
        var schIterator = SCH.ISch_BasicContainerHelper.SchIterator_Create(container);
        try
        {
            // Depth 2 also visits the children of the container's direct items, not just the top
            // level.
            schIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateAllLevels);
            if (objectIdList is null)
            {
                objectIdList = new SCH.TObjectSet();
            }

            // An empty or null set is filled with every object id, so all objects are visited. A
            // set passed in by the caller is changed in place.
            if (objectIdList!.Count == 0)
            {
                foreach (Rt_Schematic.TObjectId id in Enum.GetValues(typeof(Rt_Schematic.TObjectId)))
                {
                    objectIdList.Add(id);
                }
            }

            SCH.ISch_IteratorHelper.AddFilter_ObjectSet(schIterator, objectIdList);
            // Objects that are not of type T are passed over, and iteration goes on to the next
            // object.
            var item = SCH.ISch_IteratorHelper.FirstSchObject(schIterator);
            while (item is not null)
            {
                if (item is T o && func(o))
                {
                    return;
                }

                item = SCH.ISch_IteratorHelper.NextSchObject(schIterator);
            }
        }
        finally
        {
            SCH.ISch_BasicContainerHelper.SchIterator_Destroy(container, ref schIterator);
        }
    }
}
