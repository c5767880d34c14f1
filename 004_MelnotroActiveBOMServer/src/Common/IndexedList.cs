/*
 * Keeps a list of unique items in insertion order, with a HashSet beside it for fast membership
 * tests. Every change goes through the set first, so duplicates are rejected before the list is
 * touched, and OnAddItem or OnRemoveItem fires after both collections are updated. Set, AddRange
 * and the bulk Remove overloads are built on the single-item Add, Remove and Clear, so they raise
 * one event per item.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Melnotro.BOM;

namespace Melnotro.ActiveBOM.Server.Common
{
    public class IndexedList<T>
    {
        private readonly List<T> orderedList = new List<T>();
        private readonly HashSet<T> index = new HashSet<T>();
        
        public IndexedList()
        {
        }
        
        public event IndexedListEventHandler<T> OnAddItem;
        public event IndexedListEventHandler<T> OnRemoveItem;

        public bool Add(T item)
        {
            // HashSet.Add returning false marks a duplicate, which is refused without an event.
            if (!index.Add(item))
                return false;
            
            orderedList.Add(item);
            OnAddItem?.Invoke(this, new IndexedListEventArgs<T>(item));
            return true;
        }
        
        public bool Remove(T item)
        {
            if (!index.Remove(item))
                return false;
            
            orderedList.Remove(item);
            
            OnRemoveItem?.Invoke(this, new IndexedListEventArgs<T>(item));
            
            return true;
        }

        public bool Remove(IEnumerable<T> items)
        {
            var anyFound = false;
            
            // Remove runs before the OR, so every item is removed even after anyFound becomes
            // true.
            items.ForEach(i => anyFound = Remove(i) || anyFound);

            return anyFound;
        }

        public bool Remove(Func<T, bool> predicate)
        {
            // Matches are copied to an array first, because removing while Where still enumerates
            // the list would fail.
            var itemsToRemove = orderedList.Where(predicate).ToArray();
            if (itemsToRemove.Length == 0)
                return false;
            
            return Remove(itemsToRemove);
        }
        
        public bool Insert(int index, T item)
        {
            // The set is checked first, so the position is honoured only for new items; a
            // duplicate stays where it is.
            if (!this.index.Add(item))
                return false;
            
            orderedList.Insert(index, item);
            OnAddItem?.Invoke(this, new IndexedListEventArgs<T>(item));
            return true;
        }

        public void Clear()
        {
            // A remove event is raised for each item in order before the collections are emptied.
            orderedList.ForEach(i => OnRemoveItem?.Invoke(this, new IndexedListEventArgs<T>(i)));
            orderedList.Clear();
            index.Clear();
        }
        
        public void Set(IEnumerable<T> items)
        {
            Clear();
            AddRange(items);
        }
        
        public void AddRange(IEnumerable<T> items)
        {
            if (items != null)
                items.ForEach(i => Add(i));
        }

        public bool Contains(T item) => index.Contains(item);
        
        public void ForEach(Action<T> action)
        {
            orderedList.ForEach(action);
        }

        /// <summary>
        /// Returns the internal list itself, so callers see later changes and should not cast it
        /// back and modify it.
        /// </summary>
        public IEnumerable<T> AsEnumerable()
        {
            return orderedList;
        }

        /// <summary>
        /// Hands the internal list to the caller's function, e.g. l =&gt; l.IndexOf(x), so
        /// positions can be read without exposing the list as a property.
        /// </summary>
        public int GetIndexIn(Func<IList<T>, int> method)
        {
            return method(orderedList);
        }
    }
    
    public class IndexedListEventArgs<T> 
    {
        /// <summary>
        ///     Create a new <code>IndexedListEventArgs</code> object to store item info of added or deleted
        /// </summary>
        /// <param name="item">An item to be added to or removed from an IndexedList object</param>
        public IndexedListEventArgs(T item)
        {
            Item = item;
        }

        public T Item { get; }
    }
}
