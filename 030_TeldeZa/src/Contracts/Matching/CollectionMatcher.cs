/*
 * Pairs items from two collections, with null on the side an item has no partner. Match settles
 * the cases where either side is null or empty and hands only two non-empty collections to a
 * subclass's DoMatch.
 */
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts.Matching
{
    public abstract class CollectionMatcher<TItem> where TItem : class
    {
        protected abstract IEnumerable<ObjectPair<TItem>> DoMatch(IEnumerable<TItem> collection1, IEnumerable<TItem> collection2);

        /// <summary>
        /// Both empty gives no pairs, and one empty side pairs every item of the other with null.
        /// These results are deferred Selects over the caller's collection.
        /// </summary>
        public IEnumerable<ObjectPair<TItem>> Match(IEnumerable<TItem> collection1, IEnumerable<TItem> collection2)
        {
            bool isEmpty1 = CommonHelper.IsNullOrEmpty(collection1);
            bool isEmpty2 = CommonHelper.IsNullOrEmpty(collection2);
            if (isEmpty1 && isEmpty2)
            {
                return Enumerable.Empty<ObjectPair<TItem>>();
            }
            if (isEmpty1)
            {
                return collection2.Select(i => new ObjectPair<TItem>(null, i));
            }
            if (isEmpty2)
            {
                return collection1.Select(i => new ObjectPair<TItem>(i, null));
            }
            return DoMatch(collection1, collection2);
        }
    }
}
