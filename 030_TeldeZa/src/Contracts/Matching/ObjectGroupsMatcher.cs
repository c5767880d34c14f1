/*
 * Matches two collections by first grouping each by a group key and matching only within groups
 * present on both sides. Each shared group is matched by ObjectListsMatcher with the methods that
 * getMatchingMethodsProvider returns for its key. Items in groups found on one side only become
 * one-sided pairs. Results are yielded lazily: the first collection's groups come first, then the
 * second collection's leftover groups.
 */
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts.Matching
{
    public class ObjectGroupsMatcher<TItem, TGroup> :  CollectionMatcher<TItem> where TItem : class
    {
        /// <summary>
        /// Must not return null: GroupBy accepts null keys but ToDictionary then throws
        /// ArgumentNullException.
        /// </summary>
        private readonly System.Func<TItem, TGroup> getGroupKey;
        /// <summary>
        /// May return null, which leaves that group's items unmatched.
        /// </summary>
        private readonly System.Func<TGroup, IMatchingMethodsProvider> getMatchingMethodsProvider;

        public ObjectGroupsMatcher(System.Func<TItem, TGroup> getGroupKey, System.Func<TGroup, IMatchingMethodsProvider> getMatchingMethodsProvider)
        {
            this.getGroupKey = getGroupKey;
            this.getMatchingMethodsProvider = getMatchingMethodsProvider;
        }

        private IEnumerable<ObjectPair<TItem>> MatchGroups(IEnumerable<TItem> group1, IEnumerable<TItem> group2,
            IMatchingMethodsProvider methodsProvider)
        {
            // With no provider every item of both groups is unpaired, first group's items before
            // second's.
            if (methodsProvider == null)
            {
                return group1.Select(i1 => new ObjectPair<TItem>(i1, null)).Concat(group2.Select(i2 => new ObjectPair<TItem>(null, i2)));
            }
            var matcher = new ObjectListsMatcher<TItem>(methodsProvider);
            return matcher.Match(group1, group2);
        }

        private Dictionary<TGroup, TItem[]> GroupList(IEnumerable<TItem> list)
        {
            return list
                .GroupBy(i => getGroupKey(i))
                .ToDictionary(g => g.Key, g => g.ToArray());
        }

        /// <summary>
        /// Example: list1 has a(k1) and b(k2), list2 has c(k1) and d(k3). a and c are matched by
        /// k1's provider, then (b, null) and finally (null, d). Grouping runs on each new
        /// enumeration of the result.
        /// </summary>
        protected override IEnumerable<ObjectPair<TItem>> DoMatch(IEnumerable<TItem> list1, IEnumerable<TItem> list2)
        {
            var groups1 = GroupList(list1);
            var groups2 = GroupList(list2);
            foreach (var group in groups1)
            {
                if (groups2.TryGetValue(group.Key, out TItem[] items2))
                {
                    // Removing the shared key leaves groups2 holding only keys absent from list1,
                    // which the last loop emits as one-sided pairs.
                    groups2.Remove(group.Key);
                    var methodProvider = getMatchingMethodsProvider(group.Key);
                    foreach (var matchPair in MatchGroups(group.Value, items2, methodProvider))
                    {
                        yield return matchPair;
                    }
                }
                else
                {
                    foreach (var item in group.Value)
                    {
                        yield return new ObjectPair<TItem>(item, null);
                    }
                }
            }

            foreach (var group in groups2)
            {
                foreach (var item in group.Value)
                {
                    yield return new ObjectPair<TItem>(null, item);
                }
            }
        }
    }
}
