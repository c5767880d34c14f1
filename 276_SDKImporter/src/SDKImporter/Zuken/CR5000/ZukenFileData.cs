/*
 * Defines the base for parsed file data, whose lookup methods return empty strings unless a
 * subclass overrides them. Alongside it is a name-keyed store where such data can be registered
 * once and fetched later.
 */
using System.Collections.Generic;

namespace SDKImporter.Zuken.CR5000
{
    abstract class ZukenFileData
    {
        public string FileName { get; set; }

        public ZukenFileData()
        {
        }

        public virtual string PropertyByName(string name)
        {
            return "";
        }

        public virtual string PartName()
        {
            return "";
        }

        public virtual string PinIO()
        {
            return "";
        }
    }
    
    class ZukenFileDataShare
    {
        readonly Dictionary<string, ZukenFileData> dataStore = new Dictionary<string, ZukenFileData>();

        /// <summary>
        /// Rejects an empty name, null data and a name already present, so the first registration
        /// under a name wins. Returns whether the data was stored.
        /// </summary>
        public bool Add(string name, ZukenFileData data)
        {
            if (string.IsNullOrEmpty(name) || data == null || dataStore.ContainsKey(name))
                return false;
            dataStore.Add(name, data);
            return true;
        }

        public ZukenFileData Get(string name)
        {
            ZukenFileData data;

            // Returns null for an empty or unregistered name.
            if (!string.IsNullOrEmpty(name) && dataStore.TryGetValue(name, out data))
                return data;
            return null;
        }
    }
}
