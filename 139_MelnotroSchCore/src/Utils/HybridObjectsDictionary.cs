using System.Collections;
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using System.Linq;

namespace Melnotro.Sch.Core.Utils
{
    /// <summary>
    /// Handle dynamically a collection of #T items, using a List if the item count is smaller that #CutoverPoint
    /// and a standard dictionary if the count is bigger (or equal) than #CutoverPoint.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class HybridObjectsDictionary<T> : IEnumerable<T> where T : CoreObject
    {
        private Dictionary<string, T> dictionary;
        private List<T> list;

        /// <summary>
        /// The cutover point that the underlying collection will convert from a list to a dictionary.
        /// </summary>
        private const int CutoverPoint = 09;

        /// <summary>
        /// Create a new <see cref="HybridObjectsDictionary{T}"/> with default initialization parameters.
        /// </summary>
        public HybridObjectsDictionary()
        {
            // A collection always holds exactly one of list or dictionary, and the other is null;
            // every member branches on which one is set.
            this.list = new List<T>();
        }

        /// <summary>
        /// Create a new <see cref="HybridObjectsDictionary{T}"/> with <paramref name="initialSize"/> initial size.
        /// </summary>
        public HybridObjectsDictionary(int initialSize)
        {
            // A size above 9 starts directly in dictionary mode; 9 or fewer starts as a list.
            if (initialSize > CutoverPoint)
            {
                this.dictionary = new Dictionary<string, T>(initialSize);
            }
            else
            {
                this.list = new List<T>(initialSize);
            }
        }

        /// <summary>
        /// Gets the number of elements contained in the collection.
        /// </summary>
        public int Count => this.list?.Count ?? this.dictionary.Count;

        /// <summary>
        /// Adds <paramref name="obj"/> to the collection.
        /// </summary>
        public void Add(T obj)
        {
            if (this.list != null)
            {
                // The list holds up to 9 items. The 10th Add moves everything into a dictionary
                // and the list is never used again, even after Remove or Clear.
                if (this.list.Count < HybridObjectsDictionary<T>.CutoverPoint)
                {
                    this.list.Add(obj);
                    return;
                }

                // Cutover to the dictionary:
                this.dictionary = new Dictionary<string, T>(HybridObjectsDictionary<T>.CutoverPoint + 1);
                foreach (T item in this.list)
                {
                    // Keys are Id.ToString(), so the dictionary overwrites an equal Id silently,
                    // while the list keeps duplicates. The count can drop at cutover.
                    this.dictionary[item.Id.ToString()] = item;
                }

                this.list = null;
            }

            // Add to the dictionary:
            this.dictionary[obj.Id.ToString()] = obj;
        }

        /// <summary>
        /// Removes all objects from the collection.
        /// </summary>
        public void Clear()
        {
            if (this.list != null)
            {
                this.list.Clear();
                return;
            }

            this.dictionary.Clear();
        }

        /// <summary>
        /// Determines whether collection contains an element with the specified id.
        /// </summary>
        /// <param name="id">The id to locate.</param>
        /// <returns><c>true</c> if collection contains an element with the key; otherwise, <c>false</c>.</returns>
        public bool Contains(Layer2Id id)
        {
            // List mode searches linearly with Id.Equals, while dictionary mode matches the string
            // form of the Id.
            return this.list != null ? this.FindInList(id) != null : this.dictionary.ContainsKey(id.ToString());
        }

        /// <summary>
        /// Removes the element with the specified id from the collection.
        /// </summary>
        /// <param name="id">The id of the element to remove.</param>
        /// <returns><c>true</c> if the element is successfully found and removed; otherwise, <c>false</c>.  This method returns <c>false</c> if id is not found in the collection.</returns>
        public bool Remove(Layer2Id id)
        {
            if (this.list != null)
            {
                for (int i = 0; i < this.list.Count; i++)
                {
                    if (this.list[i].Id.Equals(id))
                    {
                        this.list.RemoveAt(i);
                        return true;
                    }
                }

                return false;
            }

            // Only the first list entry with that Id is removed; duplicates stay.
            return this.dictionary.Remove(id.ToString());
        }

        private T FindInList(Layer2Id id)
        {
            foreach (T item in this.list)
            {
                if (!item.Id.Equals(id))
                    continue;

                return item;
            }

            return null;
        }

        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        /// <param name="id">The id whose value to get.</param>
        /// <param name="value">When this method returns, the value associated with the specified key, if the id is found; otherwise, the default value for the type of the value parameter. This parameter is passed uninitialized.</param>
        /// <returns><c>true</c> if the collection contains an element with the id; otherwise, <c>false</c>.</returns>
        public bool TryGetValue(Layer2Id id, out T value)
        {
            if (this.list != null)
            {
                value = this.FindInList(id);
                return value != null;
            }

            return this.dictionary.TryGetValue(id.ToString(), out value);
        }

        #region IEnumerable

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            // Dictionary mode yields items in dictionary order, not insertion order.
            return this.list != null ? this.list.GetEnumerator() : this.dictionary.Values.GetEnumerator();
        }

        public IEnumerator GetEnumerator()
        {
            return this.list != null ? this.list.GetEnumerator() : this.dictionary.Values.GetEnumerator();
        }

        public IReadOnlyList<T> GetList()
        {
            // List mode returns the live list, which changes with later edits. Dictionary mode
            // returns a snapshot copy.
            return this.list ?? this.dictionary.Values.ToList();
        }

        #endregion
    }
}
