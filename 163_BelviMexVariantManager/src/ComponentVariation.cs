/*
 * Keeps the variant data for one component: its physical designator, unique id, variation kind, an
 * alternate library link and a list of parameter variations, with the alternate part text stored
 * as the "Comment" parameter variation. Changing the kind through DM_UpdateVariationKind only
 * raises the needsUpdate and needsResetParameterValues flags, and DM_UpdateIfRequired then clears
 * the parameter list and calls VariantsUtils to refresh from the alternate part. The public
 * setters, the edit dialog and import all go through this pair, so that order must be kept. State
 * moves in and out as a flat string dictionary through Import_FromParameters and
 * Export_ToParameters.
 */
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using BelviMex.VariantManager.Adapters;
using BelviMex.VariantManager.Interfaces;
using BelviMex.VariantManager.Utils;
using RT_Workspace;
using Rt_Schematic;
using RT_SafeInterfaceList;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviMex.VariantManager
{
    public class ComponentVariation : DMObjectAdapter, IComponentVariation, IDMObject
    {
        private readonly IProjectProvider projectProvider;
        private readonly IProjectVariant projectVariant;
        /// <summary>
        /// Names are matched case-insensitively by DM_FindParameterVariation, but Add paths other
        /// than DM_AddVariation do not check for duplicates, so lookups return the first match.
        /// </summary>
        private readonly List<IParameterVariation> parameterVariations = new List<IParameterVariation>();
        private readonly ILibraryUpdatePartOptions libraryUpdateOptions = new LibraryUpdatePartOptionsAdapter();
        private string physicalDesignator = string.Empty;
        private string uniqueId;
        /// <summary>
        /// Starts as a ComponentLibraryLink, and the two-argument constructor relies on that to
        /// attach the footprint hook.
        /// </summary>
        private IComponentLibraryLink alternateLibraryLink = new ComponentLibraryLink();
        private string referenceGroupOption;
        private TVariationKind variationKind;
        /// <summary>
        /// The fields from here to newIsSet hold a pending kind and link that are only stored and
        /// returned here.
        /// </summary>
        private TVariationKind newVariationKind;
        private IComponentLibraryLink newAlternateLibraryLink;
        private bool newIsSet;
        /// <summary>
        /// Set when the kind moves to or from AlternatePart and consumed by DM_UpdateIfRequired.
        /// </summary>
        private bool needsUpdate;
        /// <summary>
        /// Set when the kind leaves AlternatePart, so that the list built from the old alternate
        /// part is dropped.
        /// </summary>
        private bool needsResetParameterValues;

        /// <summary>
        /// Raised with the old value and then the new value, before the field changes.
        /// </summary>
        internal event Action<ComponentVariation, string, string> DesignatorChanged;
        internal event Action<ComponentVariation, string, string> UniqueIdChanged;
        public ComponentVariation(IProjectProvider projectProvider)
        {
            this.projectProvider = projectProvider;
            this.projectVariant = null;
            // A fresh GUID keeps each new variation distinct until a component or import sets the
            // real id.
            this.uniqueId = Guid.NewGuid().ToString();

            // Runs before any project variant is assigned, so the links it creates still lack the
            // footprint hook.
            this.SetState_Default();
        }
        /// <summary>
        /// Chains to the provider-only constructor, so both links already exist when the hook is
        /// attached below.
        /// </summary>
        public ComponentVariation(IProjectProvider projectProvider, IProjectVariant projectVariant)
            : this (projectProvider)
        { 
            this.projectVariant = projectVariant;

            if (projectVariant != null)
            {
                if (this.alternateLibraryLink is ComponentLibraryLink aLink)
                {
                    aLink.OverwritePcbFootprintFunc = projectVariant.DM_OverwritePCBFootprint;
                }

                if (this.newAlternateLibraryLink is ComponentLibraryLink nLink)
                {
                    nLink.OverwritePcbFootprintFunc = projectVariant.DM_OverwritePCBFootprint;
                }
            }
        }
        /// <summary>
        /// The provider is taken only from a ComponentVariation source and is null otherwise. The
        /// designator, id and kind are written to the fields directly, so no change events fire and
        /// no update flags are set.
        /// </summary>
        public ComponentVariation(IComponentVariation variation, IProjectVariant projectVariant)
            : this((variation as ComponentVariation)?.projectProvider, projectVariant)
        {
            this.physicalDesignator = variation.DM_PhysicalDesignator();
            this.uniqueId = variation.DM_UniqueId();
            this.variationKind = variation.DM_VariationKind();

            // Copy parameter variations from source variation:
            this.parameterVariations.Clear();
            var count = variation.DM_VariationCount();
            for (var i = 0; i < count; ++i)
            {
                this.parameterVariations.Add(new ParameterVariation(variation.DM_Variations(i)));
            }

            // Set properties:
            VariantsUtils.ComponentLibraryLinkCopyTo(variation.DM_AlternateLibraryLink(), alternateLibraryLink);
        }

        public override string DM_LongDescriptorString()
        {
            return this.physicalDesignator + " " + this.projectVariant.DM_Description();
        }
        public override int DM_ImageIndex()
        {
            return 2;
        }
        public override IDocument DM_OwnerDocument()
        {
            return null;
        }
        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.IDM_VARIANT_OBJECT;
        }
        public IProject DM_Project()
        {
            return this.projectProvider.Project;
        }
        /// <summary>
        /// Walks the list backwards so that RemoveAt does not shift an unvisited item into the
        /// index just checked.
        /// </summary>
        public void DM_RemoveRedundantParameterVariations()
        {
            for (var i = this.parameterVariations.Count - 1; i >= 0; i--)
            {
                if (this.DM_IsRedundantParameterVariation(this.parameterVariations[i]))
                {
                    this.parameterVariations.RemoveAt(i);
                }
            }
        }
        public IProjectVariant DM_ProjectVariant()
        {
            return this.projectVariant;
        }
        public TVariationKind DM_VariationKind()
        {
            return this.variationKind;
        }
        public string DM_PhysicalDesignator()
        {
            return this.physicalDesignator;
        }
        public string DM_UniqueId()
        {
            return this.uniqueId;
        }
        public string DM_AlternatePart()
        {
            // Yields empty when there is no "Comment" variation or when its value is null.
            return this.DM_FindParameterVariation("Comment")?.DM_VariedValue() ?? string.Empty;
        }
        public int DM_VariationCount()
        {
            return this.parameterVariations.Count;
        }
        public IParameterVariation DM_Variations(int index)
        {
            return this.parameterVariations[index];
        }

        /// <summary>
        /// Applies the pending update with both resets and then marks the project modified and
        /// stale. DM_SetVariationKindWithNoCompilation does the same steps without touching the
        /// project.
        /// </summary>
        public void DM_SetVariationKind(TVariationKind value)
        {
            this.DM_UpdateVariationKind(value);

            // A not-fitted part has no alternate, so the link is reset before the update runs.
            if (value == TVariationKind.eVariationKind_NotFitted)
            {
                this.alternateLibraryLink.DM_SetState_Default();
            }

            this.DM_UpdateIfRequired(true, true);

            if (this.projectVariant != null)
            {
                this.projectVariant.DM_Project().DM_SetModified();
                this.projectVariant.DM_Project().DM_ResetLastCompileTimeForAllDocuments();
            }
        }
        /// <summary>
        /// The comparison is ordinal, so a change of case alone still raises DesignatorChanged.
        /// </summary>
        public void DM_SetPhysicalDesignator(string value)
        {
            if (!string.Equals(this.physicalDesignator, value, StringComparison.Ordinal))
            {
                this.DesignatorChanged?.Invoke(this, this.physicalDesignator, value);
                this.physicalDesignator = value;
            }
        }
        public void DM_SetUniqueId(string value)
        {
            if (!string.Equals(this.uniqueId, value, StringComparison.Ordinal))
            {
                this.UniqueIdChanged?.Invoke(this, this.uniqueId, value);
                this.uniqueId = value;
            }
        }
        public void DM_SetAlternatePart(string value)
        {
            // Null or empty removes the alternate part entirely rather than storing an empty
            // value.
            if (string.IsNullOrEmpty(value))
            {
                this.DM_RemoveParameterVariationByName("Comment");
            }
            else
            {
                var paramVariation = this.DM_FindParameterVariation("Comment");

                if (paramVariation == null)
                {
                    paramVariation = new ParameterVariation();
                    paramVariation.DM_SetParameterName("Comment");

                    this.parameterVariations.Add(paramVariation);
                }

                paramVariation.DM_SetVariedValue(value);
            }
        }
        public IParameterVariation DM_AddParameterVariation()
        {
            var pVariation = new ParameterVariation();
            this.parameterVariations.Add(pVariation);

            this.projectVariant?.DM_Project().DM_SetModified();
            return pVariation;
        }
        /// <summary>
        /// Returns null without changing anything when a variation with that name already exists,
        /// matching names regardless of case. For example, "value" is refused if "Value" is
        /// present.
        /// </summary>
        public IParameterVariation DM_AddVariation(string paramName, string variantValue)
        {
            var parameterVariation = this.DM_FindParameterVariation(paramName);

            if (parameterVariation == null)
            {
                var pVariation = new ParameterVariation();
                pVariation.DM_SetParameterName(paramName);
                pVariation.DM_SetVariedValue(variantValue);

                this.parameterVariations.Add(pVariation);
                return pVariation;
            }

            return null;
        }
        public void DM_RemoveParameterVariation(int index)
        {
            this.parameterVariations.RemoveAt(index);
        }
        public void DM_RemoveParameterVariationByName(string name)
        {
            var parameterVariation = this.DM_FindParameterVariation(name);

            if (parameterVariation != null)
            {
                this.parameterVariations.Remove(parameterVariation);
            }
        }
        public IParameterVariation DM_FindParameterVariation(string name)
        {
            return this.parameterVariations.FirstOrDefault(p => string.Equals(p.DM_ParameterName(), name, StringComparison.OrdinalIgnoreCase));
        }
        public string DM_CalculatedAlternatePart(IComponent component)
        {
            return this.CalculateFormula(this.DM_AlternatePart(), component);
        }
        public IComponentLibraryLink DM_AlternateLibraryLink()
        {
            return this.alternateLibraryLink;
        }
        /// <summary>
        /// Stores the caller's object itself and not a copy, and attaches the footprint hook when a
        /// project variant exists.
        /// </summary>
        public void DM_SetAlternateLibraryLink(IComponentLibraryLink value)
        {
            this.alternateLibraryLink = value;

            if (this.projectVariant != null)
            {
                if (this.alternateLibraryLink is ComponentLibraryLink aLink)
                {
                    aLink.OverwritePcbFootprintFunc = this.projectVariant.DM_OverwritePCBFootprint;
                }
            }
        }
        /// <summary>
        /// The IComponent found from the schematic handle may be null, which only skips the
        /// footprint check in the overload below.
        /// </summary>
        public bool DM_EditAlternateLibraryLink(object schComponent)
        {
            var component = this.GetComponent(schComponent as ISch_Component);

            return this.DM_EditAlternateLibraryLink(schComponent, component);
        }
        public bool DM_EditAlternateLibraryLink(object schComponent, IComponent component)
        {
            // The dialog edits a copy, so a cancelled dialog leaves alternateLibraryLink
            // untouched.
            var component_link = new ComponentLibraryLink(alternateLibraryLink);

            // We need to update library data from the component when the dialog is opened:
            if (!component_link.DM_IsValid())
            {
                component_link.DM_SetState_SchComponent(schComponent);
            }

            // Open dialog:
            var dlg = EDP.GlobalVars.EDPWorkspace.DM_GetWorkspaceManagerUIFactory()?.CreateEditComponentVariantDialog();

            if (dlg == null)
                return false;

            // The dialog opens on AlternatePart and may return a different kind through the ref
            // argument.
            var variationKind = TVariationKind.eVariationKind_AlternatePart;

            if (!dlg.Run(component_link, ref variationKind, schComponent, true))
                return false;

            if (variationKind != TVariationKind.eVariationKind_AlternatePart)
            {
                // Any kind other than AlternatePart discards the link data chosen in the dialog.
                component_link.DM_SetState_Default();
            }

            if (component != null)
            {
                component_link.DM_SetIsSameFootprint(component_link.DM_IsCompatibleFootprint(component.DM_Footprint()));
            }

            // Copy properties:
            VariantsUtils.ComponentLibraryLinkCopyTo(component_link, alternateLibraryLink);
            // This may already refresh from the alternate part if the kind changed. The call below
            // then repeats the refresh with full resets whenever the result is AlternatePart,
            // including when the kind did not change.
            DM_SetVariationKind(variationKind);

            if (this.variationKind == TVariationKind.eVariationKind_AlternatePart)
            {
                VariantsUtils.UpdateComponentVariationFromAltPart(this, resetParameters: true, resetParameterValues: true);
            }

            return true;
        }
        /// <summary>
        /// Returns false without changes when the object is not an ISch_Component. Otherwise the
        /// kind is set directly and needsUpdate is forced, so the refresh runs even when the kind
        /// was already AlternatePart.
        /// </summary>
        public bool DM_TryApplyAlternateComponent(object component, bool resetParameters, bool resetParameterValues)
        {
            var c = component as ISch_Component;
            if (c == null)
                return false;

            this.alternateLibraryLink.DM_SetState_SchComponent(c);
            this.variationKind = TVariationKind.eVariationKind_AlternatePart;

            this.needsUpdate = true;
            // When this is true, DM_UpdateIfRequired first clears every parameter variation.
            this.needsResetParameterValues = resetParameterValues;
            this.DM_UpdateIfRequired(resetParameters, resetParameterValues);

            this.projectVariant.DM_Project().DM_SetModified();
            this.projectVariant.DM_Project().DM_ResetLastCompileTimeForAllDocuments();

            return true;
        }
        public string DM_ReferenceGroupOption()
        {
            return this.referenceGroupOption;
        }
        public void DM_SetReferenceGroupOption(string value)
        {
            this.referenceGroupOption = value;
        }

        public void DM_SetVariationKindWithNoCompilation(TVariationKind value)
        {
            this.DM_UpdateVariationKind(value);

            if (value == TVariationKind.eVariationKind_NotFitted)
            {
                this.alternateLibraryLink.DM_SetState_Default();
            }
            
            this.DM_UpdateIfRequired(true, true);
        }

        /// <summary>
        /// Replaces any flags still pending. For example, AlternatePart to NotFitted sets both
        /// flags, None to AlternatePart sets only needsUpdate, and None to NotFitted clears both.
        /// </summary>
        public void DM_UpdateVariationKind(TVariationKind value)
        {
            if (this.variationKind == value)
                return;

            this.needsUpdate = value == TVariationKind.eVariationKind_AlternatePart || this.variationKind == TVariationKind.eVariationKind_AlternatePart;
            this.needsResetParameterValues = this.variationKind == TVariationKind.eVariationKind_AlternatePart;
            this.variationKind = value;
        }

        /// <summary>
        /// The parameter arguments are passed on to VariantsUtils and play no part in the clearing
        /// step. This method does not clear needsUpdate.
        /// </summary>
        public void DM_UpdateIfRequired(bool resetParameters, bool resetParameterValues)
        {
            if (this.needsResetParameterValues)
            {
                this.parameterVariations.Clear();
                needsResetParameterValues = false;
            }

            if (this.needsUpdate)
            {
                VariantsUtils.UpdateComponentVariationFromAltPart(this, resetParameters, resetParameterValues);
            }
        }

        public TVariationKind DM_NewVariationKind()
        {
            return this.newVariationKind;
        }
        public IComponentLibraryLink DM_NewAlternateLibraryLink()
        {
            return this.newAlternateLibraryLink;
        }
        public bool DM_NewIsSet()
        {
            return this.newIsSet;
        }
        public bool DM_NeedsUpdate()
        {
            return this.needsUpdate;
        }
        public bool DM_NeedsResetParameterValues()
        {
            return this.needsResetParameterValues;
        } 
        public void DM_SetNewIsSet(bool value)
        {
            this.newIsSet = value;
        }
        public void DM_SetNeedsUpdate(bool value)
        {
            this.needsUpdate = value;
        }
        public void DM_SetNeedsResetParameterValues(bool value)
        {
            this.needsResetParameterValues = value;
        }
        /// <summary>
        /// Goes through the setters, so the change events fire for any value that differs.
        /// </summary>
        public void DM_SetComponentLink(IComponent component)
        {
            this.DM_SetPhysicalDesignator(component.DM_PhysicalDesignator());
            this.DM_SetUniqueId(component.DM_UniqueId());
        }

        public void DM_SetNewAlternateLibraryLink(IComponentLibraryLink value)
        {
            this.newAlternateLibraryLink = value;

            if (this.projectVariant != null)
            {
                if (this.newAlternateLibraryLink is ComponentLibraryLink aLink)
                {
                    aLink.OverwritePcbFootprintFunc = this.projectVariant.DM_OverwritePCBFootprint;
                }
            }
        }
        public void DM_SetNewVariationKind(TVariationKind value)
        {
            this.newVariationKind = value;
        }
        /// <summary>
        /// A variation counts as redundant only when its kind is None, no stored parameter name
        /// passes VariantsUtils.CanParameterBeVaried, and the alternate link is not valid.
        /// </summary>
        public bool DM_IsRedundant()
        {
            if (this.variationKind != TVariationKind.eVariationKind_None)
                return false;

            if (this.parameterVariations.Any(p => VariantsUtils.CanParameterBeVaried(p.DM_ParameterName())))
                return false;

            return !this.alternateLibraryLink.DM_IsValid();
        }
        /// <summary>
        /// Returns true only when the kind is None and the component with this unique id in the
        /// flattened document has a parameter of that name. Its value must also equal the
        /// variation's calculated value exactly. A missing document, component or parameter returns
        /// false.
        /// </summary>
        public bool DM_IsRedundantParameterVariation(IParameterVariation paramVariation)
        {
            if (this.variationKind != TVariationKind.eVariationKind_None)
                return false;

            var document = this.projectVariant.DM_Project().DM_DocumentFlattened();

            if (document == null)
                return false;

            // Check if parameters have different string representation:
            var component = FindComponentByUniqueId(document, this.uniqueId);
            var cParam = component?.DM_GetParameterByName(paramVariation.DM_ParameterName());

            return cParam != null && string.Equals(cParam.DM_Value(), paramVariation.DM_CalculatedValue(component, this));
        }
        public ILibraryUpdatePartOptions DM_LibUpdateOptions()
        {
            return this.libraryUpdateOptions;
        }
        /// <summary>
        /// Without a project the formula comes back as written. Otherwise it is evaluated against
        /// this variant and its parameter variations, so the variant's own values can take part.
        /// </summary>
        public string CalculateFormula(string formula, IPart component)
        {
            var project = this.projectProvider.Project;

            if (project != null)
            {
                var paramVariations  = SafeInterfaceList.FromEnumerable(parameterVariations);

                return project.DM_CalculateFormula(component, formula, true, this.projectVariant, paramVariations);
            }

            return formula;
        }
        public void Import_FromParameters(string parameters)
        {
            var paramValues = ParameterUtils.ParseParametersStateString(parameters);
        
            ParameterUtils.Process(paramValues, "Designator", this.DM_SetPhysicalDesignator);
            ParameterUtils.Process(paramValues, "UniqueId", this.DM_SetUniqueId);
            // The kind is written straight to the field, so no update flags are set here. It must
            // be processed before "AlternatePart", whose handler reads it.
            ParameterUtils.Process(paramValues, "Kind", (int v) => this.variationKind = (TVariationKind)v);
            ParameterUtils.Process(paramValues, "ReferenceGroupOption", this.DM_SetReferenceGroupOption);
            ParameterUtils.Process(paramValues, "AlternatePart", v =>
            {
                if (this.variationKind == TVariationKind.eVariationKind_AlternatePart)
                {
                    this.DM_SetAlternatePart(v);
                }
            });
        
            ((ComponentLibraryLink)this.alternateLibraryLink).Import_FromParameters(parameters);

            // An imported alternate part without a valid link falls back to None. That kind change
            // also sets both flags, so the parameter list, including the Comment entry, is
            // cleared.
            if (this.variationKind == TVariationKind.eVariationKind_AlternatePart && !this.alternateLibraryLink.DM_IsValid())
            {
                this.DM_SetVariationKind(TVariationKind.eVariationKind_None);
            }
        }

        public void Export_ToParameters(Dictionary<string, string> parameters)
        {
            parameters["Designator"] = this.DM_PhysicalDesignator();
            parameters["UniqueId"] = this.DM_UniqueId();
            // The kind is written as its numeric value, which matches the int handler used on
            // import.
            parameters["Kind"] = this.DM_VariationKind().ToString("D");
            parameters["AlternatePart"] = this.DM_AlternatePart();

            // The key is omitted when the option is empty, so an import leaves the field
            // unchanged.
            if (!string.IsNullOrEmpty(this.DM_ReferenceGroupOption()))
            {
                parameters["ReferenceGroupOption"] = this.DM_ReferenceGroupOption();
            }

            ((ComponentLibraryLink)this.alternateLibraryLink).Export_ToParameters(parameters);
        }
        public void AddParameterVariation(IParameterVariation parameterVariation)
        {
            this.parameterVariations.Add(parameterVariation);
        }
        internal bool UpdateVaultNameInLibraryLinks()
        {
            var result = false;

            if (this.alternateLibraryLink is ComponentLibraryLink link)
            {
                // The non-short-circuit |= makes both links update, and the result is true if
                // either reports a change.
                result |= link.DM_UpdateVaultNameInLibraryData();
            }

            if (this.newAlternateLibraryLink is ComponentLibraryLink newLink)
            {
                result |= newLink.DM_UpdateVaultNameInLibraryData();
            }

            return result;
        }

        /// <summary>
        /// A linear scan comparing ids case-insensitively. It returns the first match, or null when
        /// nothing matches.
        /// </summary>
        private static IComponent FindComponentByUniqueId(IDocument document, string componentId)
        {
            var count = document.DM_ComponentCount();
            for (var i = 0; i < count; ++i)
            {
                var component = document.DM_Components(i);
                if (string.Equals(component.DM_UniqueId(), componentId, StringComparison.OrdinalIgnoreCase))
                    return component;
            }
            return null;
        }

        private void SetState_Default()
        {
            this.alternateLibraryLink.DM_SetState_Default();

            // Always replaces the pending link with a fresh ComponentLibraryLink.
            this.newAlternateLibraryLink = new ComponentLibraryLink();
            this.newAlternateLibraryLink.DM_SetState_Default();

            this.libraryUpdateOptions.SetState_Default();
        }
        /// <summary>
        /// Returns null when the handle is empty or cannot be decoded, or when no document or
        /// sub-part matches. The handle is compared case-sensitively against each component's
        /// sub-parts, and the owning component is returned.
        /// </summary>
        private IComponent GetComponent(ISch_Component schComponent)
        {
            var handle = schComponent?.GetState_Handle();

            if (string.IsNullOrEmpty(handle))
                return null;

            var documentId = string.Empty;
            var physDesignator = string.Empty;
            if (!VariantsUtils.DecodeHandle(handle, out documentId, out physDesignator))
                return null;

            var document = this.projectVariant.DM_Project()?.DM_GetDocumentByDocumentId(documentId);

            if (document == null)
                return null;

            var count = document.DM_ComponentCount();
            for (var i = 0; i < count; i++)
            {
                var component = document.DM_Components(i);
                var subPartCount = component.DM_SubPartCount();

                for (var j = 0; j < subPartCount; j++)
                {
                    if (string.Equals(component.DM_SubParts(j).DM_SchHandle(), handle))
                        return component;
                }
            }

            return null;
        }
    }
}
