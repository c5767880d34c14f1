/*
 * Stores string attributes in named groups, as a map from group name to a map from attribute name
 * to value. It converts the whole structure to and from JSON with Newtonsoft.Json.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class AttributeCollection
    {
        /// <summary>
        /// Null or empty input gives an empty collection; any other text is deserialized as an
        /// object whose values are objects of string values.
        /// </summary>
        public static AttributeCollection FromJsonString(string json)
        {
            return string.IsNullOrEmpty(json) ? new AttributeCollection() : new AttributeCollection {
                Collections = JsonConvert.DeserializeObject<IDictionary<string, IDictionary<string, string>>>(json)
            };
        }

        public AttributeCollection()
        {
            Collections = new Dictionary<string, IDictionary<string, string>>();
        }

        public IDictionary<string, IDictionary<string, string>> Collections { get; private set; }

        /// <summary>
        /// Creates the group on first use, so adding ("g","a","1") and then ("g","a","2") leaves
        /// one group holding a=2.
        /// </summary>
        public void AddOrUpdateAttribute(string groupName, string name, string value)
        {
            if (!Collections.TryGetValue(groupName, out var group))
            {
                group = new Dictionary<string, string>();
                Collections[groupName] = group;
            }

            group[name] = value;
        }

        /// <summary>
        /// Returns null when either the group or the name is missing.
        /// </summary>
        public string GetAttributeValue(string groupName, string name)
        {
            return Collections.TryGetValue(groupName, out var group) && group.TryGetValue(name, out var value)
                ? value
                : default;
        }

        /// <summary>
        /// True when there are no groups, or when every group is null or has no entries.
        /// </summary>
        private bool IsEmpty => Collections == null || Collections.All(pair => pair.Value == null || !pair.Value.Any());

        /// <summary>
        /// A collection holding only empty groups gives null rather than JSON text.
        /// </summary>
        public string ConvertToJson()
        {
            return IsEmpty ? null : JsonConvert.SerializeObject(Collections);
        }
    }
}
