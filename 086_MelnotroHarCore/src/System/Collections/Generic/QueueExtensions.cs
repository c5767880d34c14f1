/*
 * Adds TryDequeue to Queue<T>: on an empty queue it returns false with result set to default,
 * instead of throwing as Dequeue does.
 */
namespace System.Collections.Generic
{
    /// <summary>
    /// Queue.TryDequeue, which net48's queue lacks.
    /// </summary>
    internal static class QueueExtensions
    {
        public static bool TryDequeue<T>(this Queue<T> queue, out T result)
        {
            if (queue.Count == 0)
            {
                result = default;
                return false;
            }

            result = queue.Dequeue();
            return true;
        }
    }
}
