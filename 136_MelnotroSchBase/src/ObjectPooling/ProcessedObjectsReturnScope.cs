/*
 * Ties the return of one ProcessedObjects instance to a using block: For captures the instance in
 * a closure, and Dispose hands it to SchematicObjectPool.Return.
 */
using Melnotro.Sch.Base.Collections;

namespace Melnotro.Sch.Base.ObjectPooling
{
    /// <summary>
    /// Returns one <see cref="ProcessedObjects{T}"/> to the pool when disposed.
    /// </summary>
    public readonly struct ProcessedObjectsReturnScope : IDisposable
    {
        private readonly Action returnAction;

        private ProcessedObjectsReturnScope(Action returnAction)
        {
            this.returnAction = returnAction;
        }

        public static ProcessedObjectsReturnScope For<T>(ProcessedObjects<T> processedObjects) where T : IEquatable<T>
        {
            return new ProcessedObjectsReturnScope(() => SchematicObjectPool.Return(processedObjects));
        }

        public void Dispose()
        {
            // A default-constructed scope holds no action, so disposing it returns nothing.
            returnAction?.Invoke();
        }
    }
}
