namespace Melnotro.Sch.Base.Collections
{
    /// <summary>
    /// A binary min-heap of nodes with a fixed capacity: Dequeue gives the node of the lowest
    /// priority. Each node keeps its own priority and place in the heap, so a node sits in one
    /// queue at a time.
    /// </summary>
    public sealed class PriorityQueue<T> where T : PriorityQueueNode
    {
        private readonly T[] nodes;

        public PriorityQueue(int maxNodes)
        {
            // Slot 0 stays empty: the children of slot i are 2i and 2i + 1.
            nodes = new T[maxNodes + 1];
        }

        public int Count { get; private set; }

        public void Clear()
        {
            System.Array.Clear(nodes, 1, Count);
            Count = 0;
        }

        /// <summary>
        /// Throws InvalidOperationException when the queue is full.
        /// </summary>
        public void Enqueue(T node, float priority)
        {
            if (Count + 1 >= nodes.Length)
                throw new InvalidOperationException("Queue is full");
            node.Priority = priority;
            Count++;
            nodes[Count] = node;
            node.QueueIndex = Count;
            CascadeUp(node);
        }

        /// <summary>
        /// Throws InvalidOperationException when the queue is empty.
        /// </summary>
        public T Dequeue()
        {
            if (Count == 0)
                throw new InvalidOperationException("Queue is empty");
            T first = nodes[1];
            T last = nodes[Count];
            nodes[Count] = null;
            Count--;
            if (Count > 0)
            {
                nodes[1] = last;
                last.QueueIndex = 1;
                CascadeDown(last);
            }
            return first;
        }

        private void CascadeUp(T node)
        {
            while (node.QueueIndex > 1)
            {
                T parent = nodes[node.QueueIndex / 2];
                if (parent.Priority <= node.Priority)
                    return;
                Swap(node, parent);
            }
        }

        private void CascadeDown(T node)
        {
            while (true)
            {
                int left = node.QueueIndex * 2;
                if (left > Count)
                    return;
                T smallest = nodes[left];
                if (left + 1 <= Count && nodes[left + 1].Priority < smallest.Priority)
                    smallest = nodes[left + 1];
                if (smallest.Priority >= node.Priority)
                    return;
                Swap(node, smallest);
            }
        }

        private void Swap(T a, T b)
        {
            int indexA = a.QueueIndex;
            nodes[indexA] = b;
            nodes[b.QueueIndex] = a;
            a.QueueIndex = b.QueueIndex;
            b.QueueIndex = indexA;
        }
    }
}
