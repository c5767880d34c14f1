/*
 * Maps text keys, compared ignoring case, to the ids of the objects that carry them within the
 * schematic given by SchematicId. Derived collectors update the map through TryAdd and TryRemove,
 * whose results tell when a key appears or vanishes.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Collectors
{
    public abstract class BaseCollector
    {
        private readonly Dictionary<string, List<Layer2Id>> occurrences = new(StringComparer.OrdinalIgnoreCase);

        protected BaseCollector(Layer2Id schematicId)
        {
            SchematicId = schematicId;
        }

        /// <summary>
        /// Each id list is copied, so changes made to the copy leave the source collector alone.
        /// </summary>
        protected BaseCollector(BaseCollector collector)
        {
            SchematicId = collector.SchematicId;

            foreach (KeyValuePair<string, List<Layer2Id>> keyValue in collector.occurrences)
            {
                occurrences.Add(keyValue.Key, new List<Layer2Id>(keyValue.Value));
            }
        }

        public Layer2Id SchematicId { get; }

        public IReadOnlyDictionary<string, List<Layer2Id>> Occurrences => occurrences;

        private static readonly IReadOnlyList<Layer2Id> EmptyIds = Array.Empty<Layer2Id>();
        /// <summary>
        /// A miss returns a shared empty list, never null; a hit returns the stored list itself.
        /// </summary>
        public IReadOnlyList<Layer2Id> GetOccurrences(string name)
        {
            if (occurrences.TryGetValue(name, out List<Layer2Id> ids))
            {
                return ids;
            }

            return EmptyIds;
        }


        /// <summary>
        /// Duplicates are kept in the list; returns true only when the key is new.
        /// </summary>
        protected bool TryAdd(string text, Layer2Id id)
        {
            bool keyAdded = false;

            if (!occurrences.TryGetValue(text, out List<Layer2Id> ids))
            {
                occurrences.Add(text, ids = new List<Layer2Id>());
                keyAdded = true;
            }

            ids.Add(id);

            return keyAdded;
        }


        /// <summary>
        /// Drops the key when its list becomes empty and returns true only then.
        /// </summary>
        protected bool TryRemove(string text, Layer2Id id)
        {
            if (occurrences.TryGetValue(text, out List<Layer2Id> ids))
            {
                ids.Remove(id);

                if (ids.Count == 0)
                {
                    occurrences.Remove(text);
                    return true;
                }
            }

            return false;
        }
    }
}
