namespace Melnotro.Infrastructure.Collections
{
    /// <summary>
    /// Names of indexer entries as property names: the entry "Name" of an object's string indexer
    /// is the property "Item[Name]" (the form bindings and change notices use).
    /// </summary>
    public static class CollectionHelper
    {
        private const string IndexerPrefix = "Item[";

        public static string GetIndexerPropertyName(string key) => IndexerPrefix + key + "]";

        /// <summary>
        /// True when the property name is an indexer entry ("Item[key]" or "[key]"); key is then
        /// the entry's key.
        /// </summary>
        public static bool PropertyIsIndexer(string propertyName, out string key)
        {
            key = null;
            if (string.IsNullOrEmpty(propertyName) || !propertyName.EndsWith("]"))
                return false;

            int start;
            if (propertyName.StartsWith(IndexerPrefix))
                start = IndexerPrefix.Length;
            else if (propertyName.StartsWith("["))
                start = 1;
            else
                return false;

            key = propertyName.Substring(start, propertyName.Length - start - 1);
            return true;
        }
    }
}
