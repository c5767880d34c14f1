/*
 * Pairs items of two lists by string keys, trying each key method of the provider in order. An
 * item matched in an earlier pass is nulled out of the working arrays, so later methods see only
 * leftovers. Whatever remains after every method becomes a one-sided pair, first-list items before
 * second-list items. Output is lazy, so matching runs as the result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts.Matching
{
    public class ObjectListsMatcher<TItem> :  CollectionMatcher<TItem>  where TItem : class
    {
        private readonly IMatchingMethodsProvider methodsProvider;

        public ObjectListsMatcher(IMatchingMethodsProvider methodsProvider)
        {
            this.methodsProvider = methodsProvider;
        }

        /// <summary>
        /// Maps each key to the position of the first non-null item producing it; null or empty
        /// keys are skipped, and later duplicates are ignored in this pass.
        /// </summary>
        private Dictionary<string, int> GetIndex(TItem[] list, GetMatchKeyDelegate getKey)
        {
            Dictionary<string, int> index = new Dictionary<string, int>();
            for (int i = 0; i < list.Length; i++)
            {
                var item = list[i];
                if (item == null)
                {
                    continue;
                }
                string key = getKey(item);
                if (!string.IsNullOrEmpty(key) && !index.ContainsKey(key))
                {
                    index.Add(key, i);
                }
            }

            return index;
        }

        /// <summary>
        /// Key from the provider's first method, or null when it has none.
        /// </summary>
        private string GetAnyKey(TItem item)
        {
            return methodsProvider.Methods.FirstOrDefault()?.Invoke(item);
        }

        protected override IEnumerable<ObjectPair<TItem>> DoMatch(IEnumerable<TItem> list1, IEnumerable<TItem> list2)
        {
            // Copies to arrays because matched slots are set to null; the caller's collections are
            // not changed.
            var array1 = list1.ToArray();
            var array2 = list2.ToArray();
            foreach (var getKey in methodsProvider.Methods)
            {
                // Rebuilt for every method from array2's current contents, so items matched
                // earlier are left out.
                var index2 = GetIndex(array2, getKey);
                for (int i1 = 0; i1 < array1.Length; i1++)
                {
                    var item1 = array1[i1];
                    if (item1 == null)
                    {
                        continue;
                    }
                    string key1 = getKey(item1);
                    if (!string.IsNullOrEmpty(key1) &&
                    index2.TryGetValue(key1, out int i2))
                    {
                        // Dropping the key stops a second list1 item with the same key from taking
                        // the same partner. For example, with x and y both keyed "R1" and a single
                        // z keyed "R1", x pairs with z and y waits for later methods.
                        index2.Remove(key1);
                        var item2 = array2[i2];
                        array1[i1] = null;
                        array2[i2] = null;
                        yield return new ObjectPair<TItem>(item1, item2);
                    }
                }
            }

            // Only items no method could pair reach these loops.
            foreach (var item1 in array1.Where(i => i != null))
            {
                yield return new ObjectPair<TItem>(item1, null);
            }
            foreach (var item2 in array2.Where(i => i != null))
            {
                yield return new ObjectPair<TItem>(null, item2);
            }
        }
    }
}
