/*
 * Holds one variant change for a component designator: its kind, an alternate part and library
 * link, and a table of parameter overrides. Copies can keep or replace the unique id, and they get
 * their own library link and parameter table. IsSamePart and HasSameFootprint use the kind and the
 * library link to decide whether the original footprint is kept.
 */
using Melnotro.Sch.Data.Project;
using RT_Workspace;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Design
{
    public class Variation
    {
        public string Designator { get; }
        public string UniqueId { get; }
        public TVariationKind Kind { get; }
        public string AlternatePart { get; }

        public Data.Project.Project.AlternateLibraryLink AlternateLibraryLink { get; }

        /// <summary>
        /// Case-insensitive by default; the constructor that takes VariationData replaces this
        /// table with whatever dictionary that data supplies.
        /// </summary>
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ProjectVariantId ProjectVariantId { get; }

        public PartDefinition PartDefinition { get; set; }

        public Variation(string designator, string uniqueId, TVariationKind kind, string alternatePart,
            Data.Project.Project.AlternateLibraryLink alternateLibraryLink, ProjectVariantId projectVariantId)
        {
            // Null or whitespace designators become empty strings; AlternatePart below follows the
            // same rule.
            Designator = !string.IsNullOrWhiteSpace(designator) ? designator : string.Empty;
            UniqueId = uniqueId;
            Kind = kind;
            AlternatePart = !string.IsNullOrWhiteSpace(alternatePart) ? alternatePart : string.Empty;
            AlternateLibraryLink = alternateLibraryLink;

            ProjectVariantId = projectVariantId;
        }

        public Variation(Variation variation, ProjectVariantId projectVariantId) : this(variation, variation.UniqueId, projectVariantId) { }

        public Variation(Variation variation, string uniqueId, ProjectVariantId projectVariantId)
        {
            Designator = variation.Designator;
            UniqueId = uniqueId;
            Kind = variation.Kind;
            AlternatePart = variation.AlternatePart;
            // A new AlternateLibraryLink is built from the source's, so the copy does not hold the
            // source's link object; null stays null.
            AlternateLibraryLink = variation.AlternateLibraryLink != null
                ? new Data.Project.Project.AlternateLibraryLink(variation.AlternateLibraryLink)
                : null;

            ProjectVariantId = projectVariantId;

            // Copies the entries one by one into this instance's own case-insensitive dictionary.
            foreach (var pair in variation.parameters)
            {
                parameters.Add(pair.Key, pair.Value);
            }
        }

        public Variation(Data.Project.Project.VariationData variation, ProjectVariantId projectVariantId)
            : this(variation.Designator, variation.UniqueId, variation.Kind, variation.AlternatePart,
                variation.AlternateLibraryLink, projectVariantId)
        {
            // Runs after the field initializer, so the table created there is replaced by the one
            // from variation.Parameters, together with that dictionary's comparer.
            parameters = variation.Parameters;
        }

        public bool TryGetParameter(string parameterName, out string parameter)
        {
            return parameters.TryGetValue(parameterName, out parameter);
        }

        public IReadOnlyDictionary<string, string> GetParameters()
        {
            return parameters;
        }

        public void AddParameter(string parameterName, string parameter)
        {
            // A null name is stored under the empty string, and a null or whitespace value is
            // stored as an empty string; an existing name is overwritten.
            parameters[parameterName ?? string.Empty] = !string.IsNullOrWhiteSpace(parameter) ? parameter : string.Empty;
        }

        /// <summary>
        /// Without a library link, the part counts as the same. For an alternate part, either an
        /// invalid link or a compatible footprint counts as the same. For not fitted, the link must
        /// be invalid and the footprint compatible. Any other kind counts as the same.
        /// </summary>
        public bool IsSamePart(string originalFootprint)
        {
            if (AlternateLibraryLink == null) return true;

            switch (Kind)
            {
                case TVariationKind.eVariationKind_AlternatePart:
                    return !AlternateLibraryLink.IsValid() || AlternateLibraryLink.HasSameOrCompatibleFootprint(originalFootprint);

                case TVariationKind.eVariationKind_NotFitted:
                    return !AlternateLibraryLink.IsValid() && AlternateLibraryLink.HasSameOrCompatibleFootprint(originalFootprint);

                default:
                    return true;
            }
        }

        /// <summary>
        /// True only for a not fitted variation whose library link exists and has a compatible
        /// footprint; the link's validity is not checked here.
        /// </summary>
        public bool HasSameFootprint(string originalFootprint)
        {
            return Kind == TVariationKind.eVariationKind_NotFitted 
                   && AlternateLibraryLink != null && AlternateLibraryLink.HasSameOrCompatibleFootprint(originalFootprint);
        }
    }
}
