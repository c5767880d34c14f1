/*
 * Models one BOM item row. Its parameters, URLs and risks sit in case-insensitive dictionaries,
 * and it also holds its placed instances and its alternate items. For comparisons it adds modified
 * instances, per-field updates and a modification type, which are left out of the JSON when null.
 * The explicit IItem members convert between interface and concrete types, and Clone deep-copies
 * the collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Melnotro.BOM.Export.JsonCompare.Models
{
    public class Item : IItem
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("crossId")]
        public int CrossId { get; set; }

        [JsonProperty("parameters")]
        public Dictionary<string, string> Parameters { get; private set; } = new(StringComparer.OrdinalIgnoreCase);

        [JsonProperty("urls")]
        public Dictionary<string, string> Urls { get; private set; } = new(StringComparer.OrdinalIgnoreCase);

        [JsonProperty("risks")]
        public Dictionary<string, RiskValue> Risks { get; private set; } = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// No initializer, so this can be null; the interface getter and Clone both handle null
        /// with ?.
        /// </summary>
        [JsonProperty("instances")]
        public List<ItemInstance> Instances { get; set; }

        /// <summary>
        /// Builds a new list per access; changes to it do not reach Alternates.
        /// </summary>
        List<IItem> IItem.Alternates => Alternates.OfType<IItem>().ToList();

        [JsonProperty("alternates")]
        public List<Item> Alternates { get; private set; } = new();

        /// <summary>
        /// With NullValueHandling.Ignore, an item without modified instances has no
        /// "modifiedInstances" key in the output.
        /// </summary>
        [JsonProperty("modifiedInstances", NullValueHandling = NullValueHandling.Ignore)]
        public List<ModifiedItemInstance> ModifiedInstances { get; set; }

        [JsonProperty("updates", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, UpdateValue> Updates { get; set; }

        [JsonProperty("modificationType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter), typeof(CamelCaseNamingStrategy))]
        public ModificationType? ModificationType { get; set; }

        List<IItemInstance> IItem.Instances
        {
            get => Instances?.OfType<IItemInstance>().ToList();
            // Only ItemInstance entries are kept; for example, a list of three where one is
            // another IItemInstance type becomes a list of two.
            set => Instances = value?.OfType<ItemInstance>().ToList();
        }

        List<IModifiedItemInstance> IItem.ModifiedInstances
        {
            get => ModifiedInstances?.OfType<IModifiedItemInstance>().ToList();
            // Same filtering: only ModifiedItemInstance entries survive, and null input sets
            // ModifiedInstances to null.
            set => ModifiedInstances = value?.OfType<ModifiedItemInstance>().ToList();
        }

        Dictionary<string, IRiskValue> IItem.Risks
        {
            get
            {
                // Returns a fresh dictionary on each access, never null, and built with the
                // default comparer, so lookups on this view are case-sensitive unlike Risks
                // itself.
                var risks = new Dictionary<string, IRiskValue>();
                if (Risks is not null && Risks.Any())
                {
                    risks.AddRange(Risks.Select(kvp => new KeyValuePair<string, IRiskValue>(kvp.Key, kvp.Value)));
                }

                return risks;
            }
        }

        Dictionary<string, IUpdateValue> IItem.Updates
        {
            get
            {
                // A null Updates yields an empty dictionary here rather than null.
                var updates = new Dictionary<string, IUpdateValue>();
                if (Updates is not null && Updates.Any())
                {
                    updates.AddRange(Updates.Select(kvp => new KeyValuePair<string, IUpdateValue>(kvp.Key, kvp.Value)));
                }

                return updates;
            }
            set
            {
                // Updates is replaced even when value is null, which leaves an empty dictionary,
                // so "updates" is then written as {} instead of being omitted.
                Updates = new Dictionary<string, UpdateValue>();
                if (value is not null)
                {
                    Updates.AddRange(
                        value.Where(kvp => kvp.Value is UpdateValue).Select(kvp => new KeyValuePair<string, UpdateValue>(kvp.Key, (UpdateValue)kvp.Value)));
                }
            }
        }

        IItem IItem.Clone()
        {
            return Clone();
        }

        public Item Clone()
        {
            // MemberwiseClone copies Id, CrossId and ModificationType; the lines below replace the
            // collections so edits to the clone's dictionaries and lists do not reach the
            // original.
            var clone = (Item)MemberwiseClone();

            // The copied dictionaries keep the original's key comparer, so lookups behave the same
            // on the clone.
            clone.Parameters = Parameters.ToDictionary(x => x.Key, x => x.Value, Parameters.Comparer);
            clone.Urls = Urls.ToDictionary(x => x.Key, x => x.Value, Urls.Comparer);
            // The RiskValue objects themselves are shared between clone and original; only the
            // dictionary is new.
            clone.Risks = Risks.ToDictionary(x => x.Key, x => x.Value, Risks.Comparer);
            // The virtual ItemInstance.Clone keeps the runtime type, so ModifiedItemInstance
            // entries stay ModifiedItemInstance in the copy.
            clone.Instances = Instances?.Select(x => x.Clone()).ToList();
            // Each alternate is cloned through this same method, so alternates of alternates are
            // copied too.
            clone.Alternates = Alternates.Select(x => x.Clone()).ToList();

            if (Updates is not null)
            {
                // The UpdateValue objects are shared with the original.
                clone.Updates = Updates.ToDictionary(x => x.Key, x => x.Value);
            }

            return clone;
        }
    }
}
