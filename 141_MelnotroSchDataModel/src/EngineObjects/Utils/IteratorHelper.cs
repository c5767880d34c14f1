/*
 * Builds TObjectId sets by copying a base set, removing excluded ids and optionally adding others;
 * the base set passed in is never modified, and ids not in it are ignored on removal.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Utils;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static class IteratorHelper
    {
        public static HashSet<TObjectId> ObjectsExcept(HashSet<TObjectId> objectIdSet, IEnumerable<TObjectId> objectIds)
        {
            HashSet<TObjectId> set = new HashSet<TObjectId>(objectIdSet);
            foreach (var id in objectIds)
            {
                set.Remove(id);
            }

            return set;
        }

        /// <summary>
        /// Exclusions are applied before joinIds are added, so an id present in both arrays ends up
        /// in the result.
        /// </summary>
        public static HashSet<TObjectId> SpatialObjectsJoinExcept(TObjectId[] joinIds, TObjectId[] exceptIds)
        {
            var set = ObjectsExcept(RtSchematicExt.SpatialObjectsSet, exceptIds);
            set.AddRange(joinIds);
            return set;
        }

        public static HashSet<TObjectId> SpatialObjectsExcept(params TObjectId[] objectIds) => ObjectsExcept(RtSchematicExt.SpatialObjectsSet, objectIds);
    }
}
