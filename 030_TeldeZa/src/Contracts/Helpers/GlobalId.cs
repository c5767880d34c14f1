/*
 * Process-wide id counter; Interlocked.Increment gives concurrent GetNext calls distinct values,
 * and the first call after Reset returns 1.
 */
using System.Threading;

namespace TeldeZa.Contracts.Helpers
{
    public static class GlobalId
    {
        public static uint GetNext()
        {
            long nextId = Interlocked.Increment(ref currentId);

            return (uint)nextId;
        }

        public static void Reset()
        {
            currentId = 0;
        }

        private static long currentId;
    }
}
