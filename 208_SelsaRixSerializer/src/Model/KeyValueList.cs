/*
 * A list of key-value pairs that keeps insertion order and allows repeated keys; Add(key, value)
 * wraps them in a pair and appends it.
 */
using System.Collections.Generic;

namespace SelsaRix.Serializer.Model
{
    public class KeyValueList<Tkey, TValue> : List<KeyValuePair<Tkey, TValue>>
    {
        public void Add(Tkey key, TValue value)
        {
            this.Add(new KeyValuePair<Tkey, TValue>(key, value));
        }
    }
}
