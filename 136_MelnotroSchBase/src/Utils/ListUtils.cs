using System;
using System.Collections.Generic;
using Melnotro.Edp.Classes.Utils;

namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// The host's lists handed out as a count and an item getter, read as sequences; the shared
    /// empty string list.
    /// </summary>
    public static class ListUtils
    {
        public static readonly IReadOnlyList<string> EmptyStringList = new string[0];

        public static IEnumerable<T> GetObjects<T>(this int count, Func<int, T> getObject)
        {
            for (int i = 0; i < count; i++)
            {
                yield return getObject(i);
            }
        }

        /// <summary>
        /// Each item is released once the caller moves past it, when the owner is a COM object.
        /// </summary>
        public static IEnumerable<T> GetObjectsRelease<T>(int count, Func<int, T> getObject, object owner)
        {
            for (int i = 0; i < count; i++)
            {
                T item = getObject(i);
                using (new ComObjectReleaser(item, owner))
                {
                    yield return item;
                }
            }
        }
    }
}
