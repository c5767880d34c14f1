/*
 * Rewrites project variants whose variations refer to unique ID paths that the base consistency
 * strategy reports must be replaced. FixVariations makes a one-shot instance, walks each variant
 * and each of its variations, and asks DoesUniqueIdPathHaveToBeReplaced for the replacement paths,
 * so one variation may become several. The designator of the variation being processed is kept in
 * a field that the overridden hooks read. A per-variant callback goes along with each check and
 * forwards to DM_FixVariationAfterUniqueIdChange on the original project when one exists. Null
 * comes back unless some variant changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;

namespace Melnotro.Sch.Compilation.Compiler.PluginsUtils
{
    public class VariationsConsistencyStrategy : ProjectExtensionsConsistencyStrategy
    {
        /// <summary>
        /// Set before each variation is checked and read by GetUniqueIdPathExtension and
        /// MatchesCurrentPartDesignator.
        /// </summary>
        private string _currentPartPhysicalDesignator;

        private VariationsConsistencyStrategy(ProjectData project, ProjectStructure structure,
            ProjectHierarchies hierarchies,
            IReadOnlyDictionary<string, IReadOnlyList<UniqueIdMappingInfo>> uniqueIdMappingsMap,
            ProjectContainer container) : base(project, structure, hierarchies, uniqueIdMappingsMap, container)
        {
        }

        /// <summary>
        /// Each call uses a fresh instance, so no designator carries over between calls.
        /// </summary>
        public static IReadOnlyList<ProjectVariant> FixVariations(ProjectData project, ProjectStructure structure,
            ProjectHierarchies hierarchies,
            IReadOnlyList<ProjectVariant> projectVariants,
            IReadOnlyDictionary<string, IReadOnlyList<UniqueIdMappingInfo>> uniqueIdMappingsMap,
            ProjectContainer container)
        {
            return new VariationsConsistencyStrategy(project, structure, hierarchies, uniqueIdMappingsMap, container)
                .FixVariations(projectVariants);
        }

        private IReadOnlyList<ProjectVariant> FixVariations(IReadOnlyList<ProjectVariant> projectVariants)
        {
            // Null means no change, and it is returned for empty input as well.
            if (projectVariants.Count == 0)
            {
                return null;
            }

            var fixedProjectVariants = new List<ProjectVariant>();
            var hasAnyProjectVariantChange = false;
            foreach (var projectVariant in projectVariants)
            {
                var fixAction = GetFixActionForProjectVariantVariations(projectVariant);
                // Unchanged variants are added as the same instances, so a changed result still
                // lists every variant in input order.
                fixedProjectVariants.Add(GetProjectVariantWithFixedVariations(projectVariant, fixAction, out var hasProjectVariantChanged));
                hasAnyProjectVariantChange |= hasProjectVariantChanged;
            }

            return hasAnyProjectVariantChange ? fixedProjectVariants : null;
        }

        private Action<string, string, string, bool> GetFixActionForProjectVariantVariations(ProjectVariant projectVariant)
        {
            // The variant's unique ID and description are captured per variant. The ?. skips the
            // call when there is no original project.
            return (oldUniqueId, newUniqueId, physicalDesignator, removeOriginal) =>
                Container.OriginalProject?.DM_FixVariationAfterUniqueIdChange(oldUniqueId, newUniqueId,
                    physicalDesignator,
                    projectVariant.UniqueId, projectVariant.Description, removeOriginal);
        }

        private ProjectVariant GetProjectVariantWithFixedVariations(ProjectVariant projectVariant, Action<string, string, string, bool> fixAction, out bool hasProjectVariantChanged)
        {
            // Starts from a copy of the variant with no variations and refills it. The copy is
            // discarded when nothing changed.
            var fixedProjectVariant = new ProjectVariant(projectVariant, Enumerable.Empty<Variation>());
            var variationsHaveChanged = false;

            foreach (var variation in projectVariant.GetVariations())
            {
                _currentPartPhysicalDesignator = variation.Designator;
                bool variationHasChanged;
                foreach (var fixedVariation in GetFixedVariations(variation, fixedProjectVariant, fixAction,
                    out variationHasChanged))
                {
                    fixedProjectVariant.AddVariation(fixedVariation);
                }

                variationsHaveChanged |= variationHasChanged;
            }

            if (variationsHaveChanged)
            {
                hasProjectVariantChanged = true;
                return fixedProjectVariant;
            }

            hasProjectVariantChanged = false;
            return projectVariant;
        }

        private IEnumerable<Variation> GetFixedVariations(Variation variation, ProjectVariant fixedProjectVariant,
            Action<string, string, string, bool> fixAction,
            out bool hasVariationChanged)
        {
            var originalUniqueIdPath = variation.UniqueId;
            // The replacement paths may include the original path, and in that case the original
            // Variation object is kept for it.
            if (DoesUniqueIdPathHaveToBeReplaced(originalUniqueIdPath, true, fixAction,
                out var fixedUniqueIdPaths))
            {
                var fixedVariations = new List<Variation>(); 
                foreach (var fixedUniqueIdPath in fixedUniqueIdPaths)
                {
                    // The comparison ignores case, so a path that differs only in case counts as
                    // the original.
                    if (fixedUniqueIdPath.Equals(originalUniqueIdPath, StringComparison.OrdinalIgnoreCase))
                    {
                        fixedVariations.Add(variation);
                    }
                    else
                    {
                        // New variations are bound to the fixed variant's Id, not the input
                        // variant's.
                        var fixedVariation = new Variation(variation, fixedUniqueIdPath, fixedProjectVariant.Id);
                        if (variation.PartDefinition != null)
                        {
                            // The part definition is replicated for the new variation, and the
                            // cast requires it to be a Part.
                            fixedVariation.PartDefinition =
                                PartDefinitionUtils.ReplicateUsingVariation((Part)variation.PartDefinition, fixedVariation,
                                    fixedProjectVariant);
                        }
                        fixedVariations.Add(fixedVariation);
                    }
                }

                // The variation is marked changed even when the only returned path equals the
                // original, because a replacement was reported.
                hasVariationChanged = true;
                return fixedVariations;
            }

            hasVariationChanged = false;
            return variation.ToSingleItemSequence();
        }

        /// <summary>
        /// The path extension is the designator of the variation being fixed.
        /// </summary>
        protected override string GetUniqueIdPathExtension()
        {
            return _currentPartPhysicalDesignator;
        }

        /// <summary>
        /// Returning false means a part unique ID is never used directly here.
        /// </summary>
        protected override bool CanPartUniqueIdBeUsedDirectly(string partUniqueId)
        {
            return false;
        }

        protected override bool MatchesCurrentPartDesignator(Part part, HierarchyPath hierarchyPath,
            ProjectHierarchies hierarchies, ProjectData projectData)
        {
            // An empty designator matches every part. Otherwise the part's computed physical
            // designator must equal it ignoring case, so "R1" matches "r1".
            if (_currentPartPhysicalDesignator.Length == 0)
            {
                return true;
            }

            var physicalDesignator =
                ConnectionSignalUtils.GetComponentPhysicalDesignator(part, hierarchyPath, hierarchies,
                    Container.ProjectOptions, projectData, Container.Annotations, Container);
            return physicalDesignator.Equals(_currentPartPhysicalDesignator, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Sheet symbols never match by schematic file name in this strategy.
        /// </summary>
        protected override bool MatchesCurrentSchematicFileName(SheetSymbol sheetSymbol)
        {
            return false;
        }
    }
}
