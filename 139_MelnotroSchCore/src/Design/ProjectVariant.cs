/*
 * Holds one project variant: its identity, index, footprint flag, parameters and variations. Every
 * variation goes through AddVariation, which appends it to an ordered list and indexes it three
 * ways, all ignoring case: by full unique id, by the logical id after the last backslash, and by
 * designator. The lookup methods read only these indexes. A variation added with a unique id or
 * designator already present therefore replaces the earlier entry in that index, but stays in the
 * list. Both the data-based and the copying constructors feed variations through the same
 * AddVariation path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Data.Project.Project;

namespace Melnotro.Sch.Core.Design
{
    public class ProjectVariant
    {
        /// <summary>
        /// Keeps every added variation in order, including ones whose unique id was later reused,
        /// so it can hold more entries than uniqueIdToVariation.
        /// </summary>
        private readonly List<Variation> variations = new List<Variation>();
        private readonly Dictionary<string, Variation> uniqueIdToVariation = new Dictionary<string, Variation>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Maps a logical id to the set of full unique ids that end with it; the set ignores case,
        /// so adding the same unique id twice counts once.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> logicalUniqueIdToUniqueIds = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Variation> designatorToVariation = new Dictionary<string, Variation>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ProjectVariantId Id { get; }
        public string UniqueId => Id.UniqueId;
        public string Description => Id.Description;
        public int Index { get; }
        public bool OverwritePcbFootprint { get; }
        public IReadOnlyDictionary<string, string> Parameters => parameters;

        public ProjectVariant(string uniqueId, string description, int index, bool overwritePcbFootprint)
        {
            // Null or whitespace-only id and description become empty strings, so Id never carries
            // null parts.
            uniqueId = !string.IsNullOrWhiteSpace(uniqueId) ? uniqueId : string.Empty;
            description = !string.IsNullOrWhiteSpace(description) ? description : string.Empty;
            Id = new ProjectVariantId(uniqueId, description);
            Index = index;
            OverwritePcbFootprint = overwritePcbFootprint;
        }

        public ProjectVariant(ProjectVariantData projectVariant) : this(projectVariant.UniqueId, projectVariant.Description, projectVariant.Index, projectVariant.OverwritePcbFootprint)
        {
            // Replaces the case-insensitive dictionary from the field initializer with the data
            // object's own dictionary, so later AddParameter calls write into that same instance
            // and keys compare by its comparer.
            parameters = projectVariant.Parameters;
            foreach (VariationData variation in projectVariant.Variations)
            {
                AddVariation(new Variation(variation, Id));
            }
        }

        public ProjectVariant(ProjectVariant projectVariant, IEnumerable<Variation> variations)
        {
            // Copies Id as is instead of chaining to the normalizing constructor; every
            // construction path has already normalized it.
            Id = projectVariant.Id;
            Index = projectVariant.Index;
            OverwritePcbFootprint = projectVariant.OverwritePcbFootprint;
            foreach (Variation variation in variations)
            {
                AddVariation(new Variation(variation, Id));
            }
            // Parameters go into this instance's own case-insensitive dictionary, so later
            // AddParameter calls leave the source variant untouched.
            foreach (KeyValuePair<string, string> p in projectVariant.parameters)
            {
                parameters.Add(p.Key, p.Value);
            }
        }

        /// <summary>
        /// Returns the live list, so variations added later show through it.
        /// </summary>
        public IReadOnlyList<Variation> GetVariations()
        {
            return variations;
        }

        public bool TryGetVariationByUniqueId(string variationUniqueId, out Variation variation)
        {
            return uniqueIdToVariation.TryGetValue(variationUniqueId, out variation);
        }
        public int GetVariationsCountByLogicalUniqueId(string variationLogicalUniqueId)
        {
            if (logicalUniqueIdToUniqueIds.TryGetValue(variationLogicalUniqueId, out HashSet<string> uniquesIds))
            {
                return uniquesIds.Count;
            }
            return 0;
        }

        /// <summary>
        /// Runs lazily when the caller enumerates; ids with no entry in uniqueIdToVariation are
        /// skipped.
        /// </summary>
        public IEnumerable<Variation> GetVariationsByLogicalUniqueId(string variationLogicalUniqueId)
        {
            if (logicalUniqueIdToUniqueIds.TryGetValue(variationLogicalUniqueId, out HashSet<string> uniquesIds))
            {
                foreach (string uniqueId in uniquesIds)
                {
                    if (uniqueIdToVariation.TryGetValue(uniqueId, out Variation variation))
                    {
                        yield return variation;
                    }
                }
            }
        }

        public bool TryGetVariationByDesignator(string variationDesignator, out Variation variation)
        {
            return designatorToVariation.TryGetValue(variationDesignator, out variation);
        }

        /// <summary>
        /// Reads the unique-id index, so a variation replaced by a later one with the same unique
        /// id is left out, unlike in GetVariations.
        /// </summary>
        public IEnumerable<Variation> GetVariationsByKind(RT_Workspace.TVariationKind variationKind)
        {
            return uniqueIdToVariation.Values.Where(variation => variation.Kind == variationKind);
        }

        public void AddVariation(Variation variation)
        {
            variations.Add(variation);
            string variationUniqueId = variation.UniqueId;
            uniqueIdToVariation[variationUniqueId] = variation;
            // Example: "Sheet1\U5" gives separator index 6 and logical id "U5"; an id with no
            // backslash or ending in one gets no logical-id entry.
            int separatorIndex = variationUniqueId.LastIndexOf('\\');
            if(separatorIndex != -1 && separatorIndex != variationUniqueId.Length - 1)
            {
                string variationLogicalUniqueId = variationUniqueId.Substring(separatorIndex + 1);
                if(!logicalUniqueIdToUniqueIds.TryGetValue(variationLogicalUniqueId, out HashSet<string> uniqueIds))
                {
                    logicalUniqueIdToUniqueIds.Add(variationLogicalUniqueId, uniqueIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase));
                }
                uniqueIds.Add(variationUniqueId);
                
            }
            designatorToVariation[variation.Designator] = variation;
        }
        public void AddParameter(string parameterName, string parameter)
        {
            // A null name is stored under the empty key and a null or whitespace value as empty;
            // an existing name is overwritten.
            parameters[parameterName ?? string.Empty] = !string.IsNullOrWhiteSpace(parameter) ? parameter : string.Empty;
        }
    }
}
