/*
 * Compares what two groups contain rather than the groups alone. The primitives of each group are
 * bucketed by object kind, and a matcher pairs them using the matching methods of the comparer
 * registered for that kind. Each pair is then compared through the shared Comparer, and all
 * resulting differences are gathered under one "Items" collection difference. Subclasses can
 * narrow which contained objects take part by overriding AcceptContainedObjectToCompare.
 */
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Matching;
using TeldeZa.PcbObjectModel.Context;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel.Comparison
{
    // ReSharper disable once UnusedTypeParameter
    internal class GroupComparer<TObj> : BasePrimitiveComparer<TObj> where TObj : ICMP_Group
    {
        public GroupComparer(Comparer comparer, IPcbObjectModelContext context, bool registerProperties = true)
          : base(comparer, context, registerProperties)
        {
        }

        /// <summary>
        /// Filter hook applied to each contained object; the default keeps every one.
        /// </summary>
        protected virtual bool AcceptContainedObjectToCompare(ICMP_Primitive obj)
        {
            return true;
        }

        private IEnumerable<ICMP_Primitive> GetContainedObjects(TObj obj)
        {
            return Helper.GetGroupObjects(obj, null).Where(AcceptContainedObjectToCompare);
        }

        protected override CollectionPropertyDifference CompareItems(TObj obj1, TObj obj2)
        {
            const string ContainedObjectsPropertyName = "Items";

            CollectionPropertyDifference containedObjectsDifference = null;

            static string getGroupKey(ICMP_Primitive item) => item.GetObjectKind();

            // A kind with no registered comparer gives a null provider through the ?. operator,
            // and that null is handed to the matcher as is.
            var matcher = new ObjectGroupsMatcher<ICMP_Primitive, string>(getGroupKey, groupKey => Comparer.GetComparerByObjectKind(groupKey)?.MatchingMethodsProvider);

            var matchings = matcher.Match(GetContainedObjects(obj1), GetContainedObjects(obj2));

            foreach (var objMatch in matchings)
            {
                var itemDifferences = Comparer.Compare(objMatch.Obj1, objMatch.Obj2);

                // The difference is passed by ref so the helper can fill it across iterations; if
                // the matcher returns no pairs, the method returns null.
                AddCollectionPropertyDifference(ref containedObjectsDifference, itemDifferences, ContainedObjectsPropertyName);
            }

            return containedObjectsDifference;
        }
    }
}
