/*
 * Declares the producer side of a queue of struct events, with a handle that can be used in
 * multi-handle waits.
 */
using System.Threading;

namespace Melnotro.Performance.Communication;

public interface IClientPerformanceQueue<T> where T : struct {
    bool Enqueue (ref T performanceEvent);

    // Use this handle with WaitHandle.WaitAny()/WaitHandle.WaitAll()
    WaitHandle Handle { get; }
}
