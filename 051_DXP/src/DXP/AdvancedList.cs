using System;
using System.Collections.Generic;
using static DXP.Types;

namespace DXP
{
    /// <summary>
    /// A list of objects. Made with a compare function it is kept sorted: Add puts each item at
    /// its place (after equal items) and the duplicates rule says what happens to an item equal to
    /// one already held. Without one, Add appends. Capacity grows by the delta given.
    /// </summary>
    public class AdvancedList
    {
        private readonly List<object> items;
        private readonly int delta;
        private readonly CompareFunction compareFunction;
        private readonly TDuplicates duplicates;

        public AdvancedList() : this(null, TDuplicates.dupAccept, 0, 0)
        {
        }

        public AdvancedList(int aCapacity, int aDelta) : this(null, TDuplicates.dupAccept, aCapacity, aDelta)
        {
        }

        public AdvancedList(CompareFunction aCompareFunction, TDuplicates aDuplicates, int aCapacity, int aDelta)
        {
            items = new List<object>(Math.Max(aCapacity, 0));
            delta = aDelta;
            compareFunction = aCompareFunction;
            duplicates = aDuplicates;
        }

        public bool Sorted => compareFunction != null;

        public int Count => items.Count;

        public object this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        /// <summary>
        /// The index the item was put at; on a sorted list with dupIgnore, the index of the equal
        /// item already held (nothing is added).
        /// </summary>
        public virtual int Add(object item)
        {
            if (!Sorted)
            {
                Grow();
                items.Add(item);
                return items.Count - 1;
            }

            int index = FindInsertIndex(item, out bool found);
            if (found)
            {
                if (duplicates == TDuplicates.dupIgnore)
                    return index - 1;
                if (duplicates == TDuplicates.dupError)
                    throw new InvalidOperationException("List does not allow duplicates");
            }
            Grow();
            items.Insert(index, item);
            return index;
        }

        public void Insert(int index, object item)
        {
            if (Sorted)
                throw new InvalidOperationException("Operation not allowed on sorted list");
            Grow();
            items.Insert(index, item);
        }

        public int IndexOf(object item)
        {
            if (Sorted)
            {
                int index = FindInsertIndex(item, out bool found);
                // Equal is not the same object: look back through the run of equal items.
                for (int i = index - 1; found && i >= 0 && compareFunction(items[i], item) == 0; i--)
                {
                    if (Equals(items[i], item))
                        return i;
                }
            }
            return items.IndexOf(item);
        }

        /// <summary>
        /// True when an item equal to item is held (the compare function decides on a sorted list,
        /// else the item itself is looked for); index is then its index, else (sorted) where it
        /// would go.
        /// </summary>
        public bool Find(object item, ref int index)
        {
            if (!Sorted)
            {
                index = items.IndexOf(item);
                return index >= 0;
            }
            int insertIndex = FindInsertIndex(item, out bool found);
            index = found ? insertIndex - 1 : insertIndex;
            return found;
        }

        public void Sort(Comparison<object> compare)
        {
            items.Sort(compare);
        }

        /// <summary>
        /// Appends the other list's items in their order (the objects themselves), as a list made
        /// with the same compare function keeps its order.
        /// </summary>
        public void AddRange(AdvancedList aOtherList)
        {
            items.AddRange(aOtherList.items);
        }

        /// <summary>
        /// Adds the other list's items (the objects themselves, not copies) as Add does.
        /// </summary>
        public void ImportContentsFromAnotherList(AdvancedList aOtherList)
        {
            foreach (object item in aOtherList.items.ToArray())
                Add(item);
        }

        public bool Remove(object item)
        {
            int index = IndexOf(item);
            if (index < 0)
                return false;
            items.RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// Drops the null items.
        /// </summary>
        public void Pack()
        {
            items.RemoveAll(i => i == null);
        }

        /// <summary>
        /// The first item the predicate holds for, or null.
        /// </summary>
        public object FirstThat(Predicate<object> predicate)
        {
            foreach (object item in items)
            {
                if (predicate(item))
                    return item;
            }
            return null;
        }

        public void ForEach(Action<object> action)
        {
            foreach (object item in items.ToArray())
                action(item);
        }

        /// <summary>
        /// After the last item equal to item (found = true) or where it belongs.
        /// </summary>
        private int FindInsertIndex(object item, out bool found)
        {
            found = false;
            int l = 0;
            int r = items.Count - 1;
            while (l <= r)
            {
                int i = (l + r) >> 1;
                int c = compareFunction(items[i], item);
                if (c <= 0)
                {
                    if (c == 0)
                        found = true;
                    l = i + 1;
                }
                else
                    r = i - 1;
            }
            return l;
        }

        private void Grow()
        {
            if (items.Count == items.Capacity && delta > 0)
                items.Capacity = items.Capacity + delta;
        }
    }
}
