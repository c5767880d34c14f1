using Melnotro.Sch.Base.Collections;
using System.Collections.Concurrent;
using System.Text;

namespace Melnotro.Sch.Base.ObjectPooling
{
    /// <summary>
    /// Process-wide pools of the temporary collections that schematic queries fill. An object taken
    /// with Get* is empty; Return clears it and keeps it for the next Get of the same type.
    /// </summary>
    public static class SchematicObjectPool
    {
        private static class Pool<T> where T : class
        {
            public static readonly ConcurrentBag<T> Items = new ConcurrentBag<T>();
        }

        private static T Take<T>() where T : class, new()
        {
            return Pool<T>.Items.TryTake(out T item) ? item : new T();
        }

        public static List<T> GetList<T>() => Take<List<T>>();

        public static HashSet<T> GetHashSet<T>() => Take<HashSet<T>>();

        public static ProcessedObjects<T> GetProcessedObjects<T>() where T : IEquatable<T> => Take<ProcessedObjects<T>>();

        public static StringBuilder GetStringBuilder() => Take<StringBuilder>();

        public static void Return<T>(List<T> list)
        {
            list.Clear();
            Pool<List<T>>.Items.Add(list);
        }

        public static void Return<T>(HashSet<T> set)
        {
            set.Clear();
            Pool<HashSet<T>>.Items.Add(set);
        }

        public static void Return<T>(ProcessedObjects<T> processedObjects) where T : IEquatable<T>
        {
            processedObjects.Clear();
            Pool<ProcessedObjects<T>>.Items.Add(processedObjects);
        }

        public static void Return(StringBuilder builder)
        {
            builder.Clear();
            Pool<StringBuilder>.Items.Add(builder);
        }

        /// <summary>
        /// The builder's text; the builder goes back to the pool.
        /// </summary>
        public static string ToStringAndReturnToPool(this StringBuilder builder)
        {
            string text = builder.ToString();
            Return(builder);
            return text;
        }

        /// <summary>
        /// The list goes back to the pool when the scope is disposed.
        /// </summary>
        public static List<T> WithinScope<T>(this List<T> list, in PooledObjectsReturnScope scope)
        {
            scope.Add(() => Return(list));
            return list;
        }
    }
}
