/*
 * Compares groups by matching their contained primitives across the two sides and comparing each
 * matched pair. Children are deduplicated by their first matching key, grouped by viewable object
 * ID, and paired using each type's matching methods from the parent comparer. The pairs'
 * differences are gathered into one collection difference under "Items".
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace TeldeZa.Pcb.Comparison.Objects
{
    internal class PcbGroupComparer<TObj>
        : PcbPrimitiveComparer<TObj>
        where TObj : IPCB_Group
    {
        public PcbGroupComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        // Considers child objects of other types as well.
        protected virtual IEnumerable<IPCB_Primitive> GetContainedObjects(TObj obj)
        {
            // A null group yields an empty sequence instead of throwing.
            if (obj == null) yield break;

            var groupObjs = obj.GetGroupObjects();
            foreach (var item in groupObjs)
            {
                yield return item;
            }
        }
        /// <summary>
        /// Keeps only the first child for each matching key. For example, if two children both
        /// produce key "A", only the earlier one is returned. Children whose comparer or matching
        /// methods are missing are dropped entirely.
        /// </summary>
        protected IEnumerable<IPCB_Primitive> GetContainedObjectsSkipDuplicates(TObj obj)
        {
            if (obj == null) yield break;

            var usedKeys = new HashSet<string>();
            var containedObjs = GetContainedObjects(obj);
            foreach (var containedObj in containedObjs)
            {
                var matchKeyMethod = Parent.GetObjectComparer(containedObj)?.MatchingMethodsProvider?.Methods.FirstOrDefault();
                if (matchKeyMethod != null)
                {
                    var key = matchKeyMethod(containedObj);
                    if (!usedKeys.Contains(key))
                    {
                        usedKeys.Add(key);
                        yield return containedObj;
                    }
                }
            }
        }

        protected override CollectionPropertyDifference? CompareItems(TObj obj1, TObj obj2)
        {
            // Children are grouped by object type ID, so matching happens only between objects of
            // the same kind.
            TViewableObjectID getGroupKey(IPCB_Primitive item) => item.GetState_ViewableObjectID();

            CollectionPropertyDifference? difference = null;
            foreach (var objPair in new ObjectGroupsMatcher<IPCB_Primitive, TViewableObjectID>(getGroupKey, g => Parent.GetObjectComparer(g)?.MatchingMethodsProvider).Match(GetContainedObjectsSkipDuplicates(obj1), GetContainedObjectsSkipDuplicates(obj2)))
            {
                // Each matched pair is compared through the parent, and the result is added to the
                // shared difference under "Items"; the difference stays null unless that helper
                // creates it.
                AddCollectionPropertyDifference(ref difference, Parent.Compare(objPair.Obj1, objPair.Obj2), "Items");
            }
            return difference;
        }
    }
}
