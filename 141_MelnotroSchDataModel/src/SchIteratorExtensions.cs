/*
 * Extension methods that let a tree lookup be written on the container itself. Each one forwards
 * its arguments unchanged to the matching SchIterator.GetObjects overload, so the filtering by
 * depth and object ids or sets happens there. Engine containers get the single-id, set,
 * params-array and hash-set forms. Data objects get a parameterless form plus the single-id and
 * set forms.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel
{
    /// <summary>
    /// The objects of an engine or data object's tree, by depth and object kinds, called on the
    /// container itself.
    /// </summary>
    public static class SchIteratorExtensions
    {
        public static IEnumerable<T> GetObjects<T>(this IBasicContainer container, TLookupDepth depth, TObjectId objectId)
            => SchIterator.GetObjects<T>(container, depth, objectId);

        public static IEnumerable<T> GetObjects<T>(this IBasicContainer container, TLookupDepth depth, TObjectSet objectSet)
            => SchIterator.GetObjects<T>(container, depth, objectSet);

        /// <summary>
        /// Called with no ids, the params form passes an empty array on to SchIterator.
        /// </summary>
        public static IEnumerable<T> GetObjects<T>(this IBasicContainer container, TLookupDepth depth, params TObjectId[] objectIds)
            => SchIterator.GetObjects<T>(container, depth, objectIds);

        public static IEnumerable<T> GetObjects<T>(this IBasicContainer container, TLookupDepth depth, HashSet<TObjectId> objectIds)
            => SchIterator.GetObjects<T>(container, depth, objectIds);

        public static IEnumerable<T> GetObjects<T>(this ISchDataObject container)
            => SchIterator.GetObjects<T>(container);

        public static IEnumerable<T> GetObjects<T>(this ISchDataObject container, TLookupDepth depth, TObjectId objectId)
            => SchIterator.GetObjects<T>(container, depth, objectId);

        public static IEnumerable<T> GetObjects<T>(this ISchDataObject container, TLookupDepth depth, TObjectSet objectSet)
            => SchIterator.GetObjects<T>(container, depth, objectSet);
    }
}
