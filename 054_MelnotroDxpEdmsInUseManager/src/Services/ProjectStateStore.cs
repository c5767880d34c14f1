namespace Melnotro.Dxp.Edms.InUseManager.Services
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// This stores a set of objects, each identified by its project guid.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ProjectStateStore<T> : IEnumerable<T>
    {
        /// <summary>
        /// Selects the key of each stored item; keys are compared with ordinal string equality, so
        /// differently cased guids are distinct.
        /// </summary>
        readonly Func<T, string> getProjectGuid;
        /// <summary>
        /// A list rather than a dictionary, so lookups are linear and items keep insertion order;
        /// replacing an item keeps its position.
        /// </summary>
        readonly List<T> states = new List<T>();

        public ProjectStateStore(Func<T, string> getProjectGuid)
        {
            this.getProjectGuid = getProjectGuid;
        }

        /// <summary>
        /// If the store contains a key with specified projectGuid, returns the value belonging to that key.
        /// If the store does not contain such a key, this method returns <value>default</value> or null.
        /// </summary>
        /// <param name="projectGuid"></param>
        /// <returns>The stored object with the assigned project guid.</returns>
        public T this[string projectGuid] => states.FirstOrDefault(s => this.getProjectGuid(s) == projectGuid);

        public int Count => states.Count;

        /// <summary>
        /// Either set or adds a new key - value pair.
        /// Use this method when you are not sure that an element is already in the storage or not.
        /// </summary>
        /// <param name="projectState"></param>
        public void AddOrUpdate(T projectState)
        {
            // The key of the incoming item is recomputed for every stored item; at most one item
            // per key exists because Add is reached only when no match was found.
            var index = states.FindIndex(s => getProjectGuid(s) == getProjectGuid(projectState));
            if (index >= 0)
            {
                states[index] = projectState;
                return;
            }

            states.Add(projectState);
        }

        /// <summary>
        /// Remove an item by it's associated project guid.
        /// </summary>
        /// <param name="projectGuid"></param>
        /// <returns>True if an object was removed, false if object was not found.</returns>
        public bool Remove(string projectGuid)
        {
            // Removes only the first match, which is the only one while all additions go through
            // AddOrUpdate.
            var index = states.FindIndex(s => getProjectGuid(s) == projectGuid);
            if (index < 0)
                return false;

            states.RemoveAt(index);
            return true;
        }

        #region IEnumerable

        /// <summary>
        /// Enumerates the live list, so calling AddOrUpdate or Remove while iterating throws.
        /// </summary>
        public IEnumerator<T> GetEnumerator() => states.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => states.GetEnumerator();

        #endregion
    }
}
