/*
 * Declares the consumer side of the struct event queue, which returns each event with its send
 * time and can turn enqueuing on or off.
 */
using System.Threading;

namespace Melnotro.Performance.Communication;

public interface IServerPerformanceQueue<T>
    where T : struct {
    bool TryDequeue(out T performanceEvent, out int timeSendMs);

    // Use this handle with WaitHandle.WaitAny()/WaitHandle.WaitAll()
    WaitHandle Handle { get; }

    void EnableEnqueue ();
    void DisableEnqueue ();
}
