/*
 * Tracks which objects have been seen and reports whether each offered object is new. The first
 * two are held in fields, and any further ones go in a list that is created only when a third
 * distinct object arrives, so up to two objects need no allocation. Clear resets the count and
 * empties the list but keeps it for reuse.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Base.Collections
{
    /// <summary>
    /// Stores unique objects
    /// </summary>
    public sealed class ProcessedObjects<T> where T : IEquatable<T>
    {
        private int count;
        private T firstObject;
        private T secondObject;
        private List<T>? otherObjects;

        public void Clear()
        {
            count = 0;
            otherObjects?.Clear();
        }

        /// <returns>true if the object was not stored yet and is added</returns>
        public bool ProcessObject(T obj)
        {
            switch (count)
            {
                case 0:
                    firstObject = obj;
                    count = 1;
                    break;
                case 1:
                    if (firstObject.Equals(obj))
                    {
                        return false;
                    }
                    secondObject = obj;
                    count = 2;
                    break;
                default:
                    if (firstObject.Equals(obj) || secondObject.Equals(obj))
                    {
                        return false;
                    }
                    // The list holds entries only once count passes 2. After Clear it may exist
                    // but be empty, so count, not the list, decides whether it is searched.
                    if (count > 2 && otherObjects!.Contains(obj))
                    {
                        return false;
                    }
                    if (otherObjects == null)
                    {
                        otherObjects = new List<T>(capacity: 10);
                    }
                    otherObjects.Add(obj);
                    count++;
                    break;
            }
            return true;
        }
    }
}
