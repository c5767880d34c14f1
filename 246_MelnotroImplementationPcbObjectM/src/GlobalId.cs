using System.Threading;

namespace Melnotro.Implementation.PcbObjectModel
{
    /// <summary>
    /// A process-wide counter for IDs that can be safely read from several threads at once.
    /// </summary>
    static class GlobalId
    {
        static long currentId;

        // Note: Unsigned value rollback is assumed to be implemented
        // in a way is acceptable for global ID implementation
        public static ulong GetNext()
        {
            // The signed counter is reinterpreted as unsigned. After the counter passes
            // long.MaxValue the IDs continue without an exception.
            return unchecked((ulong)Interlocked.Increment(ref currentId));
        }

        /// <summary>
        /// Resets the generator so that the next returned value becomes the first.
        /// There will not be identical IDs, however this method may be used to trim the generated id value for easier visualization.
        /// </summary>
        public static void Reset()
        {
            // This write is not interlocked, so it can race with a GetNext call running at the
            // same time.
            currentId = 0;
        }
    }
}
