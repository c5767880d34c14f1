namespace Melnotro.Sch.Base.ObjectPooling
{
    /// <summary>
    /// The objects a traversal has already visited; taken from and returned to
    /// <see cref="SchematicObjectPool"/>.
    /// </summary>
    public sealed class ProcessedObjects<T> where T : IEquatable<T>
    {
        private readonly HashSet<T> processed = new HashSet<T>();

        /// <summary>
        /// True the first time an object is seen, false when it was processed before.
        /// </summary>
        public bool ProcessObject(T obj) => processed.Add(obj);

        public void Clear() => processed.Clear();
    }
}
