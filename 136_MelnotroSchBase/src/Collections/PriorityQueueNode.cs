namespace Melnotro.Sch.Base.Collections
{
    /// <summary>
    /// Setters are restricted so that only this assembly's queue changes QueueIndex, and only it or
    /// derived nodes change Priority.
    /// </summary>
    public class PriorityQueueNode
    {
        /// <summary>
        /// The Priority to insert this node at.  Must be set BEFORE adding a node to the queue (ideally in the node's constructor).
        /// Should not be manually edited once the node has been enqueued - use queue.UpdatePriority() instead.
        /// </summary>
        public float Priority { get; protected internal set; }

        /// <summary>
        /// Represents the current position in the queue
        /// </summary>
        public int QueueIndex { get; internal set; }
    }
}
