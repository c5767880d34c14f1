/*
 * Produces BOM entries for the repository's document, one per BOM-allowed, non-inferred component,
 * numbered in order. Each entry gets a variation for every project variant that varies that
 * component. Components whose unique ID contains '@' are also indexed, so a variant-specific copy
 * can replace the base component in that variant. PCB counterparts are attached only when the
 * options ask for PCB parameters.
 */
using System.Collections.Generic;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;
using RT_Workspace;
using System;

namespace Melnotro.BOM.Repository
{
    internal sealed class MultiVariantComponentProvider : BaseComponentProvider
    {
        public MultiVariantComponentProvider(BomRepository repository) : base(repository)
        {
        }

        public override IEnumerable<IBomRepositoryComponent> GetComponents()
        {
            var document = Repository.Document;
            if (document == null)
                yield break;
            // AllowedForBom is an iterator and components is walked twice below, so the filter and
            // the host enumeration run twice.
            var components = document.Components().AllowedForBom();
            // Keyed by description ignoring case; on duplicate descriptions, the last variant
            // wins.
            var projectVariants = new Dictionary<string, IProjectVariant>(StringComparer.OrdinalIgnoreCase);
            foreach (var projectVariant in Repository.Project.ProjectVariants())
            {
                projectVariants[projectVariant.DM_Description()] = projectVariant;
            }

            var variedComponents = new Dictionary<string, IComponent>(StringComparer.OrdinalIgnoreCase);
            foreach (var component in components)
            {
                var designator = component.DM_UniqueId();
                // Unique IDs with '@', such as "R1@VarA", are stored under the full ID.
                if (designator.IndexOf('@') >= 0)
                {
                    variedComponents[designator] = component;
                }
            }

            var index = 0;
            foreach (var component in components)
            {
                if (component.DM_IsInferredObject())
                {
                    continue;
                }
                IComponent pcbComponent = null;
                if (Repository.Options.IncludePcbParameters)
                {
                    if (!IsSourcePcbDoc)
                    {
                        pcbComponent = GetMatchedPcbComponent(component);
                    }
                    // When the source is a PCB document, or no PCB match is found, the component
                    // itself supplies the PCB parameters.
                    pcbComponent = pcbComponent ?? component;
                }
                // The index grows only for emitted entries; variations reuse their base entry's
                // index.
                var v0 = Repository.CreateComponent(component, pcbComponent, ++index);

                foreach (var kvp in projectVariants)
                {
                    var variantName = kvp.Key;
                    var projectVariant = kvp.Value;

                    var variation = FindComponentVariation(projectVariant, component);
                    if (variation != null)
                    {
                        IComponent modifiedComponent = null;
                        var designator = component.DM_UniqueId();
                        // A variation is added when the component is itself a copy, when a copy
                        // named "designator@variant" exists, or when the kind is not a BOM
                        // replacement. Example: R1 with a replacement variation in VarA and no
                        // "R1@VarA" gets no variation.
                        if (designator.IndexOf('@') >= 0 || variedComponents.TryGetValue(designator + "@" + variantName, out modifiedComponent) || variation.DM_VariationKind() != TVariationKind.eTVK_BOM_Replacement)
                        {
                            // A copy gets its own PCB match only when it exists and PCB parameters
                            // are requested; otherwise the base component's PCB match is reused.
                            var pcbModifiedComponent = modifiedComponent != null && Repository.Options.IncludePcbParameters ? (IsSourcePcbDoc ? modifiedComponent : GetMatchedPcbComponent(modifiedComponent)) : null;
                            var v1 = Repository.CreateComponent(modifiedComponent ?? component, pcbModifiedComponent ?? pcbComponent, index, variation);
                            v0.AddVariation(variantName, v1);
                        }
                    }
                }
                yield return v0;
            }
        }
    }
}
