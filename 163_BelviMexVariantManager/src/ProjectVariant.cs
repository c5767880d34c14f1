/*
 * Holds one project variant: its name, description and output flags, its parameters, and an
 * ordered list of component variations with three lookup indexes kept in step with that list. Each
 * variation is added through AddVariation, which indexes it by full unique ID, by the text after
 * the ID's last backslash, and by physical designator, and subscribes to its change events so
 * renames re-key the indexes. RemoveFromCache undoes both the indexing and the subscriptions. The
 * finder methods read only these indexes, falling back from the full ID to a backslash-prefixed ID
 * or to the name part. Only DM_AddComponentVariation and DM_RemoveComponentVariation mark the
 * project as modified.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.Sch.Base.Collections;
using BelviMex.VariantManager.Adapters;
using BelviMex.VariantManager.Interfaces;
using BelviMex.VariantManager.Utils;
using EDP;
using RT_SafeInterfaceList;
using RT_Workspace;

namespace BelviMex.VariantManager
{
    public class ProjectVariant : DMObjectAdapter, IProjectVariant
    {
        /// <summary>
        /// Supplies the project on demand; its Project can be null, so every use here goes through
        /// a null-conditional call.
        /// </summary>
        private readonly IProjectProvider projectProvider;
        private readonly TWorkspaceObjectId objectKind;
        private string uniqueId;
        private string name;
        private string description;
        private bool overwriteSchematicSymbol;
        private bool overwritePcbFootprint;
        private bool allowFabricationOutput;
        private bool allowVariationPastMask;
        private bool wasSelected;
        /// <summary>
        /// Starts at -1 in a new variant; it is only stored and returned here.
        /// </summary>
        private int originalIndex;
        /// <summary>
        /// Maps each full unique ID to one variation; entries are added with AddIgnoreDuplicate,
        /// and removal checks ownership so a duplicate never drops another variation's entry.
        /// </summary>
        private readonly Dictionary<string, ComponentVariation> variationsByUniqueId = new Dictionary<string, ComponentVariation>();
        private readonly Dictionary<string, ComponentVariation> variationsByDesignator = new Dictionary<string, ComponentVariation>();
        /// <summary>
        /// Keyed by the segment after the last backslash of each unique ID; several variations can
        /// share one key.
        /// </summary>
        private readonly MultiMapFast<string, IComponentVariation> variationsByUniqueIdName = new MultiMapFast<string, IComponentVariation>();
        /// <summary>
        /// The authoritative order of variations; the index arguments of DM_Variations and the
        /// remove methods refer to this list.
        /// </summary>
        private readonly List<ComponentVariation> variations = new List<ComponentVariation>();

        public ProjectVariant(IProjectProvider projectProvider)
        {
            this.projectProvider = projectProvider;
            objectKind = TWorkspaceObjectId.IDM_VARIANT_OBJECT;
            uniqueId = Guid.NewGuid().ToString();
            // If there is no project, the file name comes back null and the description is just
            // "Variant of ".
            description = "Variant of " + Path.GetFileNameWithoutExtension(projectProvider.Project?.DM_ProjectFileName());
            overwriteSchematicSymbol = true;
            overwritePcbFootprint = true;
            allowFabricationOutput = false;
            name = "Variant";
            originalIndex = -1;
            allowVariationPastMask = false;
        }

        /// <summary>
        /// Deep copy: each source variation is wrapped in a new ComponentVariation owned by this
        /// instance, so the indexes and event handlers point at the copies; wasSelected and
        /// originalIndex are not copied.
        /// </summary>
        public ProjectVariant(ProjectVariant variant)
        {
            projectProvider = variant.projectProvider;
            objectKind = variant.DM_ObjectKind();
            uniqueId = variant.DM_UniqueId();
            name = variant.DM_Name();
            description = variant.DM_Description();
            overwriteSchematicSymbol = variant.DM_OverwriteSchematicSymbol();
            overwritePcbFootprint = variant.DM_OverwritePCBFootprint();
            allowFabricationOutput = variant.DM_AllowFabricationOutputs();
            allowVariationPastMask = variant.DM_AllowVariationPastMask();
            var variationsCount = variant.DM_VariationCount();
            for (var i = 0; i < variationsCount; i++)
            {
                AddVariation(new ComponentVariation(variant.DM_Variations(i), this));
            }
            // Starts from an empty parameter set so that only the source's parameters end up on
            // the copy.
            ClearParameters();
            var parameterCount = variant.DM_ParameterCount();
            for (var i = 0; i < parameterCount; i++)
            {
                var parameter = variant.DM_Parameters(i);
                DM_AddParameter(parameter.DM_Name(), parameter.DM_Value());
            }
        }

        public override string DM_LongDescriptorString()
        {
            // Built from the project file name and the primary document kind, e.g. a project
            // Board.PrjPcb gives "Variant Board (" followed by the kind and ")".
            return $"Variant {DM_DocumentName()} ({DM_DocumentKind()})";
        }

        public override IDocument DM_OwnerDocument()
        {
            return null;
        }

        public override int DM_ImageIndex()
        {
            return 53;
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return objectKind;
        }

        public IProject DM_Project()
        {
            return projectProvider.Project;
        }

        public string DM_Name()
        {
            return name;
        }

        public string DM_DocumentName()
        {
            // Derived from the project path, not from the variant's own name.
            return VariantsUtils.GetFileNameWithoutExtension(projectProvider.Project?.DM_ProjectFullPath());
        }

        public string DM_Description()
        {
            return description;
        }

        public int DM_VariationCount()
        {
            return variations.Count;
        }

        public IComponentVariation DM_Variations(int index)
        {
            // The List indexer throws ArgumentOutOfRangeException for an index outside 0 to count
            // minus one.
            return variations[index];
        }

        public void DM_SetName(string value)
        {
            // A null name is stored as an empty string, so DM_Name never returns null after this
            // call.
            name = value ?? string.Empty;
        }

        public void DM_SetDescription(string value)
        {
            description = value ?? string.Empty;
        }

        public IComponentVariation DM_AddComponentVariation()
        {
            // Unlike DM_AddVariant, this path also flags the project as modified.
            var componentVariation = new ComponentVariation(projectProvider, this);
            AddVariation(componentVariation);
            projectProvider.Project?.DM_SetModified();
            return componentVariation;
        }

        public void DM_RemoveComponentVariation(int index)
        {
            DM_RemoveComponentVariationSilently(index);
            projectProvider.Project?.DM_SetModified();
        }

        public void DM_RemoveComponentVariationSilently(int index)
        {
            // The cache removal must come first, because it reads the variation at this index
            // before RemoveAt discards it.
            RemoveFromCache(variations[index]);
            variations.RemoveAt(index);
        }

        public IComponentVariation DM_FindComponentVariationByUniqueId(string searchedUniqueId)
        {
            return FindComponentVariationByUniqueId(searchedUniqueId);
        }

        /// <summary>
        /// Tries the exact ID, then the same ID with one leading backslash, so "ABC" also finds a
        /// variation stored as "\ABC"; null or empty input returns null.
        /// </summary>
        private ComponentVariation FindComponentVariationByUniqueId(string searchedUniqueId)
        {
            if(string.IsNullOrEmpty(searchedUniqueId))
            {
                return null;
            }

            if(variationsByUniqueId.TryGetValue(searchedUniqueId, out var variation))
            {
                return variation;
            }

            if(!searchedUniqueId.StartsWith("\\") && variationsByUniqueId.TryGetValue("\\" + searchedUniqueId, out var value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Tries the exact ID, then the name segment: "\A1\B2" is looked up as "B2", and when
        /// several variations share that name the first one the multimap yields is returned.
        /// </summary>
        public IComponentVariation DM_FindComponentVariationByUniqueIdName(string searchedUniqueId)
        {
            if(string.IsNullOrEmpty(searchedUniqueId))
            {
                return null;
            }

            if(variationsByUniqueId.TryGetValue(searchedUniqueId, out var variation))
            {
                return variation;
            }

            var searchedUniqueIdName = GetNameFromUniqueId(searchedUniqueId);
            if(variationsByUniqueIdName.TryGetValue(searchedUniqueIdName, out var values))
            {
                return values.First();
            }

            return null;
        }

        /// <summary>
        /// Exact match only, using the dictionary's default ordinal, case-sensitive string
        /// comparison.
        /// </summary>
        public IComponentVariation DM_FindComponentVariationByDesignator(string searchedDesignator)
        {
            if(string.IsNullOrEmpty(searchedDesignator))
            {
                return null;
            }

            if(variationsByDesignator.TryGetValue(searchedDesignator, out var variation))
            {
                return variation;
            }

            return null;
        }

        public IComponentVariation DM_FindComponentVariationByPart(IPart component)
        {
            if (component == null)
                return null;

            // For inferred parts the variant portion is stripped from the ID before lookup.
            var uniqueId = component.DM_IsInferredObject()
                ? VariantsUtils.CopyUniqueIdWithoutVariant(component.DM_UniqueId())
                : component.DM_UniqueId();
            var result = this.DM_FindComponentVariationByUniqueId(uniqueId);

            // The name fallback is used only when the part's unique-ID path equals "$$$", compared
            // ignoring case.
            if (result == null && string.Equals(component.DM_UniqueIdPath(), "$$$", StringComparison.OrdinalIgnoreCase))
            {
                result = this.DM_FindComponentVariationByUniqueIdName(uniqueId);
            }

            return result;
        }

        /// <summary>
        /// Appends matches to the caller's list; a full-ID match adds that one variation and
        /// returns at once, otherwise parts with a "$$$" path are matched by unique-ID name.
        /// </summary>
        public bool DM_FindComponentVariations(IPart component, ISafeInterfaceList variationsList)
        {
            if (component == null)
                return false;

            var uniqueId = component.DM_UniqueId();
            if (component.DM_IsInferredObject())
            {
                uniqueId = VariantsUtils.CopyUniqueIdWithoutVariant(uniqueId);
            }

            var variation = this.DM_FindComponentVariationByUniqueId(uniqueId);
            if (variation != null)
            {
                variationsList.Add_ISafeInterfaceList(variation);
                return true;
            }

            // This comparison is ordinal and case-sensitive.
            if (!string.Equals(component.DM_UniqueIdPath(), "$$$"))
            {
                return false;
            }

            uniqueId = component.DM_UniqueIdName();
            if (component.DM_IsInferredObject())
            {
                uniqueId = VariantsUtils.CopyUniqueIdWithoutVariant(uniqueId);
            }

            // Removes all leading backslashes, so "\\ABC" becomes "ABC"; a name made only of
            // backslashes becomes empty and returns false.
            uniqueId = uniqueId.TrimStart('\\');
            if (string.IsNullOrEmpty(uniqueId))
            {
                return false;
            }

            if (variationsByUniqueId.TryGetValue(uniqueId, out var variationById))
            {
                variationsList.Add_ISafeInterfaceList(variationById);
            }

            if (variationsByUniqueIdName.TryGetValue(uniqueId, out var variations))
            {
                variations.ForEach(v =>
                {
                    // Skips the variation already added from the ID index; when there was no ID
                    // match, variationById is null and every name match is added.
                    if (variationById != v)
                    {
                        variationsList.Add_ISafeInterfaceList(v);
                    }
                });
            }

            // Counts the whole list, so items the caller put in before the call also make this
            // true.
            return variationsList.GetCount_ISafeInterfaceList() > 0;
        }

        public string DM_UniqueId()
        {
            return uniqueId;
        }

        public bool DM_AllowVariationPastMask()
        {
            return allowVariationPastMask;
        }

        public void DM_RemoveParameter(IParameter parameter)
        {
            RemoveParameter(parameter);
        }

        public void DM_RemoveAllParameters()
        {
            ClearParameters();
        }

        public void DM_RemoveParameterByName(string parameterName)
        {
            var parameter = DM_GetParameterByName(parameterName);
            if(parameter != null)
            {
                RemoveParameter(parameter);
            }
        }

        public bool DM_AllowFabricationOutputs()
        {
            return allowFabricationOutput;
        }

        public void DM_SetAllowVariationPastMask(bool value)
        {
            allowVariationPastMask = value;
        }

        public void DM_SetAllowFabricationOutputs(bool value)
        {
            allowFabricationOutput = value;
        }

        /// <summary>
        /// Rebuilds the variation found by the old ID under the new ID when the designator is empty
        /// or matches ignoring case; it returns false if no variation is found or the designator
        /// differs.
        /// </summary>
        public bool DM_FixVariationAfterUniqueIdChange(string oldUniqueId, string newUniqueId, string physicalDesignator, bool removeOriginal)
        {
            var variation = FindComponentVariationByUniqueId(oldUniqueId);
            if(variation == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(physicalDesignator) || string.Equals(physicalDesignator, variation.DM_PhysicalDesignator(), StringComparison.OrdinalIgnoreCase))
            {
                var newVariation = new ComponentVariation(variation, this);
                // The new ID is set before AddVariation, so the copy is indexed directly under it
                // and no change event is involved.
                newVariation.DM_SetUniqueId(newUniqueId);
                // When the original is kept, both variations remain in the list; either way the
                // new one is appended at the end, so its position changes.
                if (removeOriginal)
                {
                    variations.Remove(variation);
                    RemoveFromCache(variation);
                }
                AddVariation(newVariation);

                return true;
            }

            return false;
        }

        public bool DM_WasSelected()
        {
            return wasSelected;
        }

        public IComponentVariation DM_AddVariant(IPart component)
        {
            var componentVariation = new ComponentVariation(projectProvider, this);
            // A part that is not an IComponent is passed as null; the link is set before
            // AddVariation, so the indexes use the variation's state after linking. The project is
            // not marked modified.
            componentVariation.DM_SetComponentLink(component as IComponent);
            AddVariation(componentVariation);
            return componentVariation;
        }

        public IProjectVariant DM_Replicate()
        {
            // Delegates to the copy constructor, so the replica owns independent variation
            // objects.
            return new ProjectVariant(this);
        }

        public int DM_OriginalIndex()
        {
            return originalIndex;
        }

        public void DM_SetOriginalIndex(int value)
        {
            originalIndex = value;
        }

        public void DM_SetUniqueId(string value)
        {
            // Null is stored as an empty string.
            uniqueId = value ?? string.Empty;
        }

        public void DM_SetWasSelected(bool value)
        {
            wasSelected = value;
        }

        public TWorkspaceObjectId DM_DocumentObjectKind()
        {
            return VariantsUtils.GetObjectIdFromDocumentKind(DM_DocumentKind());
        }

        public string DM_DocumentKind()
        {
            // Null when there is no project or no primary implementation document; otherwise the
            // workspace maps the document's full path to a kind.
            return projectProvider.Project?.DM_PrimaryImplementationDocument() is { } document
                ? GlobalVars.EDPWorkspace.DM_GetDocumentKindFromFullPath(document.DM_FullPath(), true)
                : null;
        }

        public string DM_DocumentPath()
        {
            // Null under the same conditions as DM_DocumentKind.
            return projectProvider.Project?.DM_PrimaryImplementationDocument()?.DM_FullPath();
        }

        public bool DM_OverwriteSchematicSymbol()
        {
            return overwriteSchematicSymbol;
        }

        public bool DM_OverwritePCBFootprint()
        {
            return overwritePcbFootprint;
        }

        public void DM_SetOverwriteSchematicSymbol(bool overwriteSchematicSymbol)
        {
            this.overwriteSchematicSymbol = overwriteSchematicSymbol;
        }

        public void DM_SetOverwritePCBFootprint(bool overwritePcbFootprint)
        {
            this.overwritePcbFootprint = overwritePcbFootprint;
        }

        /// <summary>
        /// Iterates over all the variations and asks each of them to update vault based lib links
        /// </summary>
        /// <returns>True if any variation was modified by this call, otherwise false</returns>
        public bool DM_UpdateVaultNameInLibraryLinks()
        {
            var modified = false;

            foreach (var variation in variations)
            {
                // Uses |= rather than ||, so every variation is updated even after one has already
                // reported a change.
                modified |= variation.UpdateVaultNameInLibraryLinks();
            }

            return modified;
        }

        /// <summary>
        /// The single entry point for adding; indexing happens before the list append, and every
        /// constructor and add method routes through here.
        /// </summary>
        internal void AddVariation(ComponentVariation componentVariation)
        {
            AddToCache(componentVariation);
            variations.Add(componentVariation);
        }

        private string GetNameFromUniqueId(string uniqueId)
        {
            // For "\A1\B2" the last backslash is at position 3; the increment skips it, giving
            // "B2". Without a backslash the whole ID is returned, and a trailing backslash yields
            // an empty string.
            var lasSlashIndex = uniqueId.LastIndexOf("\\", StringComparison.Ordinal);
            if(lasSlashIndex >= 0)
            {
                return uniqueId.Substring(++lasSlashIndex);
            }
            return uniqueId;
        }

        /// <summary>
        /// Moves the ID entry only if this sender owned the old key, so a variation that lost a
        /// duplicate does not claim the new ID.
        /// </summary>
        private void OnUniqueIdChanged(ComponentVariation sender, string oldValue, string newValue)
        {
            if(variationsByUniqueId.TryGetValue(oldValue, out var variation) && variation == sender)
            {
                variationsByUniqueId.Remove(oldValue);
                variationsByUniqueId.AddIgnoreDuplicate(newValue, sender);
            }

            oldValue = GetNameFromUniqueId(oldValue);
            // The name multimap is re-keyed only when it actually held this sender under the old
            // name.
            if (variationsByUniqueIdName.ContainsValue(oldValue, sender))
            {
                variationsByUniqueIdName.Remove(oldValue, sender);
                variationsByUniqueIdName.Add(GetNameFromUniqueId(newValue), sender);
            }
        }

        /// <summary>
        /// Same ownership rule as for IDs: a non-owning duplicate is not re-keyed.
        /// </summary>
        private void OnDesignatorChanged(ComponentVariation sender, string oldValue, string newValue)
        {
            if (variationsByDesignator.TryGetValue(oldValue, out var variation) && variation == sender)
            {
                variationsByDesignator.Remove(oldValue);
                variationsByDesignator.AddIgnoreDuplicate(newValue, sender);
            }
        }

        private void AddToCache(ComponentVariation componentVariation)
        {
            var uniqueId = componentVariation.DM_UniqueId();
            variationsByUniqueId.AddIgnoreDuplicate(uniqueId, componentVariation);

            uniqueId = GetNameFromUniqueId(componentVariation.DM_UniqueId());
            // Guards against the same variation being listed twice under one name.
            if (!variationsByUniqueIdName.ContainsValue(uniqueId, componentVariation))
            {
                variationsByUniqueIdName.Add(uniqueId, componentVariation);
            }

            var designator = componentVariation.DM_PhysicalDesignator();
            variationsByDesignator.AddIgnoreDuplicate(designator, componentVariation);
            // These subscriptions keep the indexes current after the variation is renamed;
            // RemoveFromCache detaches both.
            componentVariation.DesignatorChanged += OnDesignatorChanged;
            componentVariation.UniqueIdChanged += OnUniqueIdChanged;
        }

        private void RemoveFromCache(ComponentVariation componentVariation)
        {
            // Removes an ID or designator entry only when this variation owns it, so the owner of
            // a duplicate keeps its entry.
            if (variationsByUniqueId.TryGetValue(componentVariation.DM_UniqueId(), out var byId) && byId == componentVariation)
            {
                variationsByUniqueId.Remove(componentVariation.DM_UniqueId());
            }
            // Removes only this variation's pair, leaving other variations that share the name.
            variationsByUniqueIdName.Remove(GetNameFromUniqueId(componentVariation.DM_UniqueId()), componentVariation);
            if (variationsByDesignator.TryGetValue(componentVariation.DM_PhysicalDesignator(), out var byDesignator) && byDesignator == componentVariation)
            {
                variationsByDesignator.Remove(componentVariation.DM_PhysicalDesignator());
            }
            componentVariation.DesignatorChanged -= OnDesignatorChanged;
            componentVariation.UniqueIdChanged -= OnUniqueIdChanged;
        }

        /// <summary>
        /// Walks backwards so that removing at i does not shift indexes still to be visited;
        /// removal is silent, so the project is not marked modified.
        /// </summary>
        public void RemoveComponentVariations(Predicate<IComponentVariation> removeComponentVariationPredicate, bool removeParameterVariations = false)
        {
            for(var i = DM_VariationCount() - 1; i >= 0; --i)
            {
                var variation = DM_Variations(i);
                if(removeComponentVariationPredicate(variation))
                {
                    if(removeParameterVariations)
                    {
                        // Parameter variations are pruned before the variation leaves the list,
                        // while it is still reachable through this variant.
                        variation.DM_RemoveRedundantParameterVariations();
                    }

                    DM_RemoveComponentVariationSilently(i);
                }
            }
        }

    }
}
