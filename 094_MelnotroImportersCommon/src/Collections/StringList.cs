namespace Melnotro.Importers.Common.Collections;

public class StringList<T> : List<KeyValuePair<String, T>>
{
    /// <summary>
    /// Hides the base indexer, so an index through this type gives the key, while a List reference
    /// still gives the pair.
    /// </summary>
    public new String this[Int32 index] => base[index].Key;

    public void Add(String key, T value) => Add(new KeyValuePair<String, T>(key, value));

    public T GetObject(Int32 index) => base[index].Value;

    /// <summary>
    /// The index of the first entry with this key (case ignored), -1 if there is none.
    /// </summary>
    public Int32 IndexOfKey(String key) => FindIndex(p => String.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));
}
