/*
 * Maps keys to values with a cap on entries; once the cap is reached, each Add first evicts the
 * oldest inserted key, regardless of lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelsaRix.UploaderStorage
{
    public class QueueDictionary<TKey, TValue>
    {
        private int _size;
        private Dictionary<TKey, TValue> _hash;
        private Queue<TKey> _queue;
        public QueueDictionary(int size)
        {
            _hash = new Dictionary<TKey, TValue>(size);
            _queue = new Queue<TKey>(size);
            _size = size;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return _hash.TryGetValue(key, out value);
        }

        public void Add(TKey key, TValue value)
        {
            // With size 10, the 11th Add drops the first key added.
            if (_size <= _hash.Count)
            {
                TKey k = _queue.Dequeue();
                _hash.Remove(k);
            }
            _queue.Enqueue(key);
            _hash.Add(key, value);
        }
    }
}
