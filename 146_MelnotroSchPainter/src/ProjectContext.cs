using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Painter;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.Painter
{
    /// <summary>
    /// Manages multi-variations of component and document's filtering in a project context. <br />
    /// The project has a list of variants, each with a set of components associated (1).
    /// Each document can contain multiple physical documents associated with subsheet symbols. <br />
    /// So, on one side (1) we have a list of variants associated with a list of components.
    /// On the other side (2), we have a list of variants associated with a list of physical documents.
    /// A document can have its own variants to add more levels of filtering. <br />
    /// Each (1) scenario is associated with a set of scenarios of (2),
    /// with no variants, only variants or with filtering by physical document.
    /// </summary>
    public class ProjectContext : IProjectContext
    {
        // The current variation in the class's internal context
        private int variationIndex = 0;
        /// <summary>
        /// Set by InitForMultiVariants; null means no variants are available and SetVariant only
        /// clears the project variant.
        /// </summary>
        private IProject project;
        private ISchDocument document;
        private bool checkChannelVariations = false;
        /// <summary>
        /// Index 0 is always the no-variant entry added by Clear, so variationIndex 0 means no
        /// variant is shown.
        /// </summary>
        private readonly List<DocumentVariation> documentVariations = new List<DocumentVariation>();
        /// <summary>
        /// Keyed by the last path segment of a component unique id, case-insensitive, mapping to
        /// the project variant indexes that vary it.
        /// </summary>
        private readonly Dictionary<string, HashSet<int>> componentVariations = new Dictionary<string, HashSet<int>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Same keys mapped to physical paths; a null entry means the component varies on every
        /// physical sheet.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> componentChannelVariations = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Indicates whether the document view has no variations
        /// </summary>
        public bool IsNoVariant => variationIndex == 0;

        /// <inheritdoc cref="IProjectContext"/>
        public bool ShowAlternateSymbols { get; private set; } = true;

        /// <inheritdoc cref="IProjectContext"/>
        public int VariationCount => documentVariations.Count;

        /// <inheritdoc cref="IProjectContext"/>
        public string CurrentVariationId => !checkChannelVariations ? CurrentVariation.VariantId : CurrentVariation.Id;

        /// <summary>
        /// Safe only while variationIndex stays within documentVariations; SetVariation rejects
        /// indexes outside it.
        /// </summary>
        private DocumentVariation CurrentVariation => documentVariations[variationIndex];


        /// <inheritdoc cref="IProjectContext"/>
        public ProjectContext()
        {
            project = null;
            document = null;
            variationIndex = 0;
            checkChannelVariations = false;
        }

        /// <inheritdoc cref="IProjectContext"/>
        public bool InitForMultiVariants(ISchDocument document)
        {
            // Clear runs first so a failed init still leaves the single no-variant entry and no
            // stale component data.
            Clear();
            project = EDP.GlobalVars.EDPWorkspace.DM_GetCurrentProject();
            if (project == null || project?.DM_ProjectVariantCount() == 0)
                return false;
            // Restores logical display and drops the project variant before the tables are
            // rebuilt.
            ResetVariation();
            // If the project is flattened (eg no multi-channels SubSheet Entry) and if there is one single document,
            // checkChannelVariations should be set to false, because there is no need to filter multichannels
            var isSingleChannel = project?.DM_DocumentFlattened() != null;
            // Project tables must be filled before document variations, because
            // BuildComponentVariation reads them.
            FillProjectVariations(isSingleChannel);
            this.document = document;
            // Channel checking stays on only for a flattened project whose document has more than
            // one physical sheet.
            checkChannelVariations = FillDocumentVariations(isSingleChannel);
            return true;
        }

        /// <inheritdoc cref="IProjectContext"/>
        public void SetVariation(int index)
        {
            // Out-of-range indexes are ignored, leaving the current variation as it is.
            if (index < 0 || index >= documentVariations.Count)
                return;
            // Do not reset a new variation
            if (index == variationIndex)
                return;
            var variation = documentVariations[index];
            // Variant is set before the physical sheet so the display update and
            // ShowAlternateSymbols read the new variant.
            SetVariant(variation.Variant);
            SetPhysicalName(variation.PhysicalName);
            variationIndex = index;
        }

        /// <inheritdoc cref="IProjectContext"/>
        public void ResetVariation()
        {
            ShowAlternateSymbols = true;
            variationIndex = 0;
            project?.DM_SetCurrentProjectVariantSilent(null);
            document?.UpdateDisplayForLogicalSheet();
        }

        /// <summary>
        /// Resets the class's internal context and initializes the NoVariation document context
        /// </summary>
        private void Clear()
        {
            ShowAlternateSymbols = true;
            variationIndex = 0;
            project = null;
            document = null;
            documentVariations.Clear();
            componentVariations.Clear();
            componentChannelVariations.Clear();
            // Always add a no variation
            documentVariations.Add(new DocumentVariation(-1, "No_Variant_Unique_Id", null, null));
        }

        /// <summary>
        /// Sets the project variant
        /// </summary>
        /// <param name="variantIndex"></param>
        private void SetVariant(int variantIndex)
        {
            // A negative index, as used by the no-variant entry, clears the project variant.
            if (project == null || variantIndex < 0 || variantIndex >= project.DM_ProjectVariantCount())
            {
                project?.DM_SetCurrentProjectVariantSilent(null);
                return;
            }
            var variant = project.DM_ProjectVariants(variantIndex);
            project.DM_SetCurrentProjectVariantSilent(variant);
        }

        /// <summary>
        /// Sets the document physical name
        /// </summary>
        /// <param name="physicalName"></param>
        private void SetPhysicalName(string physicalName)
        {
            if (document == null)
                return;
            // Reset to the logical name
            if (string.IsNullOrEmpty(physicalName))
                document.UpdateDisplayForLogicalSheet();
            else
                document.UpdateDisplayForChangedPhysicalSheet(physicalName);
            // Read after the display switch so the value matches the sheet now shown.
            ShowAlternateSymbols = document.ShowAlternateSymbols();
        }

        /// <inheritdoc cref="IProjectContext"/>
        public bool HasVariants(string uniqueId)
        {
            var schId = GetSchId(uniqueId);
            return !string.IsNullOrEmpty(schId) && componentVariations.ContainsKey(schId);
        }

        /// <inheritdoc cref="IProjectContext"/>
        public string GetDefaultVariations(string uniqueId)
        {
            return string.Join(" ", GetDefaultVariationsId(uniqueId));
        }

        private string[] GetDefaultVariationsId(string uniqueId)
        {
            var schId = GetSchId(uniqueId);
            // A component with no recorded variation only belongs to the no-variant view.
            if (!componentVariations.TryGetValue(schId, out var _))
                return new[] {"No_Variant_Unique_Id"};
            // Returns every view whose component set lacks this id, the no-variant entry included
            // since its set is always empty.
            return documentVariations
                .Where(v => !v.ComponentVariations.Contains(schId))
                .Select((v) => checkChannelVariations ? v.Id : v.VariantId).ToArray();
        }

        /// <inheritdoc cref="IProjectContext"/>
        public bool IsDefaultVariation(string uniqueId)
        {
            // Not variations available on this document, no need to check default variations
            if (string.IsNullOrEmpty(uniqueId) || IsNoVariant)
                return false;
            var defaultVariations = GetDefaultVariationsId(uniqueId);
            return defaultVariations.Contains(CurrentVariationId);
        }

        /// <summary>
        /// Fills the component variations, schId/variants for each component in each component variation.
        /// </summary>
        private void FillProjectVariations(bool checkChannels)
        {
            if (project == null)
                return;
            // Sheet symbol names are needed only for the flattened path, to resolve physical
            // paths.
            var sheetNames = checkChannels ? project.GetSheetSymbolNames() : null;
            for (int i = 0; i < project.DM_ProjectVariantCount(); i++)
            {
                FillComponentVariations(project.DM_ProjectVariants(i), i, sheetNames);
            }
        }

        /// <summary>
        /// Sets for each variant the schId of the associated components.<br />
        /// In the case of multichannels, logical blocks are added for components to be resolved into physical documents,
        /// so, SetComponentVariation is called with null parameter.<br />
        /// In the case the component won't belong to the current physical document, this will be filtered by FillDocumentVariations.
        /// </summary>
        /// <param name="variant">the project variant</param>
        /// <param name="index">the variant index</param>
        private void FillComponentVariations(IProjectVariant variant, int index, Dictionary<string, string> sheetNames)
        {
            // The project is flattened, ie, no sheets entries, the component variation on schId will be used
            if (sheetNames != null)
            {
                var document = project.DM_DocumentFlattened();
                for (int i = 0; i < document.DM_ComponentCount(); i++)
                {
                    var component = document.DM_Components(i);
                    if (FindComponentVariant(variant, component))
                    {
                        var schId = GetSchId(component.DM_UniqueId());
                        // Single-part components are recorded with their physical path so they can
                        // be filtered per sheet.
                        if (component.DM_SubPartCount() <= 1)
                        {
                            // Only one variant is necessary to apply filtering
                            AddVariation(componentVariations, schId, index);
                            AddVariation(componentChannelVariations, schId, component.GetPhysicalPath(sheetNames));
                        }
                        else
                        {
                            // Check all subparts, as some subparts could have variations, but not others
                            for (int k = 0; k < component.DM_SubPartCount(); k++)
                            {
                                // Each subpart is keyed by its own id; the null path keeps it in
                                // every physical sheet.
                                var part = component.DM_SubParts(k);
                                if (part == null)
                                    continue;
                                var subpartSchId = GetSchId(part.DM_UniqueId());
                                AddVariation(componentVariations, subpartSchId, index);
                                AddVariation(componentChannelVariations, subpartSchId, null);
                            }
                        }
                    }
                }
            }
            else
            {
                // Non-flattened project: ids come straight from the variant's variations, with no
                // channel data.
                for (int i = 0; i < variant.DM_VariationCount(); i++)
                {
                    // The component is within a subsheet Entry, so it can be resolved by physical documents
                    var variation = variant.DM_Variations(i);
                    var schId = GetSchId(variation.DM_UniqueId());
                    AddVariation(componentVariations, schId, index);
                }
            }
        }

        private bool FindComponentVariant(IProjectVariant variant, IComponent component)
        {
            if (variant == null || component == null)
                return false;
            // Inferred objects carry a build suffix after '@' that the variant lookup does not
            // use.
            var uniqueId = component.DM_IsInferredObject()
                ? CopyUniqueIDWithoutVariant(component.DM_UniqueId())
                : component.DM_UniqueId();
            var variation = variant.DM_FindComponentVariationByUniqueId(uniqueId);
            // A component in a subSheet with no ChannelOffset is added with the
            // structure {Id component} {\} {$$$ sheetsymbol channeloffset}
            if (variation == null && "$$$".Equals(component.DM_UniqueIdPath()))
                variation = variant.DM_FindComponentVariationByUniqueIdName(uniqueId);
            return variation != null;
        }

        /// <summary>
        /// Removes the build identifier
        /// </summary>
        /// <param name="uniqueId">the unique id according to Melnotro DM</param>
        /// <returns></returns>
        private string CopyUniqueIDWithoutVariant(string uniqueId)
        {
            // Cuts from '@' onwards; an id starting with '@' or lacking it is
            // returned unchanged.
            var aux = uniqueId.IndexOf('@');
            return aux > 0 ? uniqueId.Substring(0, aux) : uniqueId;
        }

        private void AddVariation<T>(Dictionary<string, HashSet<T>> variations, string key, T value)
        {
            // Creates the set on first use, so duplicate values for a key are stored once.
            if (!variations.TryGetValue(key, out var variant))
            {
                variant = new HashSet<T>();
                variations[key] = variant;
            }
            variant.Add(value);
        }

        /// <summary>
        /// Builds the document variation context, and sets the AlternateSymbols to default
        /// If there is one and only one physical document within the logical block, checkChannels
        /// should be sent as true, so the physical document path will be ignored.
        /// </summary>
        /// <param name="checkChannels"></param>
        /// <returns></returns>
        private bool FillDocumentVariations(bool checkChannels)
        {
            if (project == null)
                return false;
            var variationsCount = project.DM_ProjectVariantCount();
            if (document == null || variationsCount == 0)
                return false;
            // One variation is added per physical document and variant pair, after the no-variant
            // entry.
            var physicalDocuments = project.GetPhysicalDocumentNames(document.GetState_UniqueId());
            foreach (var physicalDocument in physicalDocuments)
            {
                for (int i = 0; i < variationsCount; i++)
                {
                    var variation = new DocumentVariation(i, project.DM_ProjectVariants(i).GetUniqueName(), physicalDocument.Item2, physicalDocument.Item3);
                    BuildComponentVariation(variation, physicalDocument.Item1, checkChannels);
                    documentVariations.Add(variation);
                }
            }
            // With one physical document there is nothing to filter by channel, so variant ids
            // alone identify views.
            return checkChannels && physicalDocuments.Count > 1;
        }

        private void BuildComponentVariation(DocumentVariation variation, string physicalPath, bool checkChannels)
        {
            // Collects every component varied in this variation's project variant.
            var compVariations = componentVariations
                .Where(v => v.Value.Contains(variation.Variant))
                .Select(v => v.Key).ToList();
            // With channel checking, a component stays only when recorded for every sheet (null)
            // or for this physical path.
            if (checkChannels)
                compVariations = compVariations.Where((id) =>
                    componentChannelVariations.TryGetValue(id, out var compChannels) &&
                    (compChannels.Contains(null) || compChannels.Contains(physicalPath))).ToList();
            compVariations.ForEach((schId) => variation.ComponentVariations.Add(schId));
        }

        /// <summary>
        /// Gets the symbol component unique identifier.
        /// </summary>
        /// <param name="uniqueId">the component symbol unique id</param>
        /// <returns></returns>
        private string GetSchId(string uniqueId)
        {
            // Example: "A\B\ C " gives "C"; an id with no backslash is only trimmed.
            if (uniqueId == null)
                return null;
            return uniqueId.Split('\\').Last().Trim();
        }

        /// <summary>
        /// Helper class that stores a document variation configuration.
        /// </summary>
        private class DocumentVariation
        {
            public string Id { get; }
            public int Variant { get; }
            public string VariantId { get; }
            public string PhysicalName { get; }
            public string SafeName { get; }
            public HashSet<string> ComponentVariations { get; }

            /// <summary>
            /// Creates a <see cref="DocumentVariation"/> to store the view configuration for a document
            /// </summary>
            /// <param name="variant">the project variant index</param>
            /// <param name="variantId">the variant unique name</param>
            /// <param name="physicalName">sheet physical path within the SubSheet/Port symbol</param>
            public DocumentVariation(int variant, string variantId, string physicalName, string safeName)
            {
                // Example: variant "V1" with safe name "_S2" gives "V1_S2"; a null safe name adds
                // nothing, so the no-variant id stays unchanged.
                this.Id = variantId + safeName;
                this.Variant = variant;
                this.VariantId = variantId;
                this.PhysicalName = physicalName;
                this.SafeName = safeName;
                this.ComponentVariations = new HashSet<string>();
            }
        }

    }
}
