/*
 * Declares the event record passed from a monitor client to a monitor server, the callback the
 * server invokes for each event, and both endpoint contracts. Events are readonly structs passed
 * by ref, so no copy of the value is made on each call.
 */
namespace Melnotro.Performance.Communication {
    /// <summary>
    /// The timeSendMs value travels with each event, matching the out value of
    /// IServerPerformanceQueue.TryDequeue.
    /// </summary>
    public delegate void PerformanceEventCallback<T> (ref T performanceEvent, int timeSendMs) where T : struct;

    public enum PerformanceEventType {
        BeginDispatch,
        EndDispatch,
        BeginCheckSynchronize,
        EndCheckSynchronize
    }

    public readonly struct PerformanceEvent {
        public readonly PerformanceEventType EventType;
        public readonly uint Message;

        public PerformanceEvent (PerformanceEventType eventType, uint message) {
            EventType = eventType;
            Message = message;
        }

        /// <summary>
        /// Message is set to 0 when the event type carries none.
        /// </summary>
        public PerformanceEvent (PerformanceEventType eventType) {
            EventType = eventType;
            Message = 0;
        }
    }

    public interface IPerformanceMonitorClient {
        bool SendPerformanceEvent (ref PerformanceEvent performanceEvent);

        bool WaitForSendEvents (int timeoutMs);
    }

    public interface IPerformanceMonitorServer {
        PerformanceEventCallback<PerformanceEvent>? OnPerformanceEvent { get; set; }

        void StartListening ();
        void StopListening ();
        bool IsListening (int timeoutMs);
    }
}
