namespace Melnotro.Importers.Common.Collections;

public class StringList<T> : List<KeyValuePair<String, T>>
{
    /// <summary>
    /// Hides the base indexer, so an index through this type gives the key, while a List reference
    /// still gives the pair.
    /// </summary>
    public new String this[Int32 index] => base[index].Key;
}
