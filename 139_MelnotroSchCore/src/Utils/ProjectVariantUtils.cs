/*
 * Gives each alternate-part variation of every project variant its own part definition. The
 * definition is replicated from the library component its alternate link resolves to in the cache,
 * and that link's library file and footprint data are then refreshed.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Utils
{
    public static class ProjectVariantUtils
    {
        public static void CreatePartDefinitionsForVariations(IReadOnlyList<ProjectVariant> variants, LibraryCache libraryCache)
        {
            foreach (var variant in variants)
            {
                foreach (var variation in variant.GetVariationsByKind(TVariationKind.eVariationKind_AlternatePart))
                {
                    var link = variation.AlternateLibraryLink;
                    // Variations with no link, or whose component the cache cannot find, are
                    // skipped and keep their current PartDefinition.
                    if (link != null && libraryCache.TryGetComponent(link, out var part))
                    {
                        var partDefinition = PartDefinitionUtils.ReplicateUsingVariation(part, variation, variant);

                        variation.PartDefinition = partDefinition;

                        if (libraryCache.GetCorrectLibraryFilePath(link.SourceLibraryName, link.VaultGuid, out string libraryFile))
                            link.UpdateLibraryData(libraryFile);

                        // The link's footprint is only rewritten when the variation carries a
                        // Footprint parameter that differs from it.
                        if (variation.TryGetParameter("Footprint", out string footprint) && !footprint.Equals(link.Footprint))
                            link.UpdateFootprintData(footprint);
                    }
                }
            }
        }
    }
}
