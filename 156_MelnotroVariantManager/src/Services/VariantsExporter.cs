/*
 * Writes an in-memory variant document back into a project's variant manager inside one update
 * bracket. Groups go first: saving them fills optionMap, which links each document option to the
 * project group option it was written to, and variants later use that map to reference group
 * options by unique id. Removed groups and variants are deleted before the rest is written. Saved
 * flags choose between updating an existing project entry and adding a new one, and component
 * dirty flags are cleared only after both passes finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.DataModel.Objects;
using Melnotro.VariantManager.Repositories;
using RT_Workspace;

namespace Melnotro.VariantManager.Services;

internal class VariantsExporter : IVariantsExporter
{
    /// <summary>
    /// Does nothing when projectObj is not an IProject or has no variant manager; options is saved
    /// only when it is an IVariantOption.
    /// </summary>
    public void ExportToProject(IVariantManagerDocument document, object projectObj, object options)
    {
        IProject project = projectObj as IProject;
        if (project?.DM_VariantManager() == null)
        {
            return;
        }

        project.DM_BeginUpdate();
        try
        {
            IVariantManager variantManager = project.DM_VariantManager();
            Dictionary<IOption, IVariantGroupOption> optionMap = new Dictionary<IOption, IVariantGroupOption>();

            SaveGroups(document, variantManager, optionMap);

            SaveVariants(project, document, variantManager, optionMap);

            MarkComponentStateAsSaved(document);

            if (options is IVariantOption projectOptions)
            {
                projectOptions.DM_SaveOptions();
            }
        }
        finally
        {
            // The finally block ends the update and marks the project modified even when a save
            // step throws, so a partly written export is still flagged as a change.
            project.DM_EndUpdate();
            project.DM_SetModified();
            project.DM_ResetLastCompileTimeForAllDocuments();
        }
    }

    private void MarkComponentStateAsSaved(IVariantManagerDocument document)
    {
        // Only components of the concrete VariantComponent type have their dirty flag cleared; any
        // other IVariantComponent keeps its state.
        VariantComponent[] variantComponents = document.Components.OfType<VariantComponent>().ToArray();
        foreach (VariantComponent component in variantComponents)
        {
            component.IsDirty = false;
        }
    }

    private void SaveGroups(IVariantManagerDocument document, IVariantManager variantManager,
        IDictionary<IOption, IVariantGroupOption> optionMap)
    {
        // Removal runs first because it matches project groups by name; running it after saving
        // would also delete a newly written group that reuses a removed group's name.
        RemoveVariantGroups(document, variantManager);

        foreach (IGroup group in document.Groups)
        {
            SaveGroup(variantManager, optionMap, group);
        }
    }

    /// <summary>
    /// Matches on reference id (case-insensitive, against group.Identity) plus reference type, not
    /// on the group name; when nothing matches it adds and returns a new empty group, so the caller
    /// always gets a group to write into.
    /// </summary>
    private IVariantGroup TryFindGroupByName(IVariantManager variantManager, IGroup group)
    {
        for (int i = variantManager.DM_GroupCount(), j = 0; j < i; j++)
        {
            IVariantGroup variantGroup = variantManager.DM_Group(j);
            if (string.Equals(variantGroup.DM_ReferenceId(), group.Identity, StringComparison.OrdinalIgnoreCase) &&
                GetReferenceType(group.Kind) == variantGroup.DM_ReferenceType())
            {
                return variantGroup;
            }
        }

        return variantManager.DM_AddGroup();
    }

    private void SaveGroup(IVariantManager variantManager, IDictionary<IOption, IVariantGroupOption> optionMap,
        IGroup group)
    {
        // Only groups already written once are looked up; an unsaved group always gets a new
        // project group.
        IVariantGroup projectGroup = group.Saved ? TryFindGroupByName(variantManager, group) : variantManager.DM_AddGroup();

        // Id, type and name are rewritten every time, so a group found by id picks up any rename.
        projectGroup.DM_SetReferenceId(group.Identity);
        projectGroup.DM_SetReferenceType(GetReferenceType(group.Kind));
        projectGroup.DM_SetName(group.Name);
        group.Saved = true;

        foreach (IOption option in group.Options)
        {
            // Saved options are looked up by OriginalName, the name from the last export, because
            // ApplyRename below replaces it; if that lookup finds nothing, a new option is added
            // under the current name.
            IVariantGroupOption variantOption = option.Saved
                ? projectGroup.DM_FindOptionByName(option.OriginalName)
                : projectGroup.DM_AddOption(option.Name);

            if (variantOption == null)
            {
                variantOption = projectGroup.DM_AddOption(option.Name);
            }

            option.Saved = true;
            option.ApplyRename();
            variantOption.DM_SetName(option.Name);

            // If the same option object comes up again, the first project option stays in the map.
            if (!optionMap.ContainsKey(option))
            {
                optionMap.Add(option, variantOption);
            }

            // All existing component variations are removed, always at index 0, and rebuilt from
            // the document, so variations dropped in the document disappear from the project.
            while (variantOption.DM_VariationCount() > 0)
            {
                variantOption.DM_RemoveComponentVariation(0);
            }

            foreach (IGroupComponent groupComponent in group.Components)
            {
                if (groupComponent.OptionToVariantPartMapping.ContainsKey(option))
                {
                    IVariantValue variationValue = groupComponent.OptionToVariantPartMapping[option];
                    // Normal and Fitted values get no entry in a group option; only components the
                    // option changes are written.
                    if (variationValue != null && variationValue.VariationKind != VariationKind.Normal &&
                        variationValue.VariationKind != VariationKind.Fitted)
                    {
                        IComponentVariation componentVariation = variantOption.DM_AddComponentVariation();
                        componentVariation.DM_SetUniqueId(groupComponent.Identity);
                        componentVariation.DM_SetPhysicalDesignator(groupComponent.Designator);

                        // Alternates also get the replacement part's parameters and library link,
                        // with no component passed; continue acts like break here because nothing
                        // follows the switch in the loop body.
                        switch (variationValue.VariationKind)
                        {
                            case VariationKind.Unfitted:
                                componentVariation.DM_SetVariationKindWithNoCompilation(TVariationKind.eVariation_NotFitted);
                                continue;
                            case VariationKind.Alternate:
                                componentVariation.DM_SetVariationKindWithNoCompilation(TVariationKind.eVariation_AlternateFitted);
                                SetAlternatePartVariation(componentVariation, variationValue, null, fittedAlternate: false);
                                continue;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps the document's group kind to the project's source enum; any GroupKind value not listed
    /// falls back to component class, the same result as ComponentClass.
    /// </summary>
    private TVaraintGroupSource GetReferenceType(GroupKind variantGroupKind)
    {
        switch (variantGroupKind)
        {
            case GroupKind.ComponentClass:
                return TVaraintGroupSource.eVarGroupSourceCompClass;
            case GroupKind.Channel:
                return TVaraintGroupSource.eVarGroupSourceChannel;
            case GroupKind.Parameter:
                return TVaraintGroupSource.eVarGroupSourceParameter;
            default:
                return TVaraintGroupSource.eVarGroupSourceCompClass;
        }
    }

    private void RemoveVariantGroups(IVariantManagerDocument document, IVariantManager variantManager)
    {
        if (!document.RemovedGroups.Any())
        {
            return;
        }

        // Walks from the last index down: removing entry i only shifts entries above it, which
        // were already visited, so no group is skipped. Names are compared ordinally and
        // case-sensitively.
        for (int i = variantManager.DM_GroupCount() - 1; i >= 0; i--)
        {
            IVariantGroup projectGroup = variantManager.DM_Group(i);
            IGroup group = document.RemovedGroups.FirstOrDefault(group => group.Name.Equals(projectGroup.DM_Name()));
            if (group != null)
            {
                variantManager.DM_RemoveGroup(i);
                // Clearing Saved means that if this group object is saved again, it gets a fresh
                // project group instead of being looked up.
                group.Saved = false;
            }
        }

        // The removal list is emptied so the next export does not try to remove these groups
        // again.
        document.ClearRemovedGroups();
    }

    private void SaveVariants(IProject project, IVariantManagerDocument document, IVariantManager variantManager,
        Dictionary<IOption, IVariantGroupOption> optionMap)
    {
        // The current variant is cleared before variants are removed and rewritten, then
        // reselected at the end by the description it had before the export; SaveVariant sets each
        // description to the variant's current Name, so a renamed current variant is looked up by
        // its old description.
        string currentProjectVariantDescription = string.Empty;

        if (variantManager.DM_CurrentProjectVariant() != null)
        {
            currentProjectVariantDescription = variantManager.DM_CurrentProjectVariant().DM_Description();
            project.DM_SetCurrentProjectVariant(null);
        }

        RemoveVariants(document, variantManager);

        foreach (IVariant variant in document.Variants)
        {
            SaveVariant(variantManager, document, variant, optionMap);
        }

        project.DM_SetCurrentProjectVariantSilent(variantManager.DM_FindVariantByDescription(currentProjectVariantDescription));
    }

    private void RemoveVariants(IVariantManagerDocument document, IVariantManager variantManager)
    {
        if (!document.RemovedVariants.Any())
        {
            return;
        }

        // Walks backwards for the same index-stability reason as group removal; variants are
        // matched by description against the removed variant's OriginalName.
        for (int i = variantManager.DM_VariantCount() - 1; i >= 0; i--)
        {
            IProjectVariant projectVariant = variantManager.DM_Variant(i);
            IVariant variant =
                document.RemovedVariants.FirstOrDefault(variant => variant.OriginalName.Equals(projectVariant.DM_Description()));
            if (variant != null)
            {
                variantManager.DM_RemoveVariant(i);
                variant.Saved = false;
            }
        }

        // Emptied so these variants are not searched for again on the next export.
        document.ClearRemovedVariants();
    }

    private void SaveVariant(IVariantManager variantManager, IVariantManagerDocument document, IVariant variant,
        Dictionary<IOption, IVariantGroupOption> optionMap)
    {
        IProjectVariant projectVariant;
        // An unsaved variant gets a new project entry; a saved one is found by OriginalName,
        // matched against the description written at its last export.
        if (!variant.Saved)
        {
            projectVariant = variantManager.DM_AddVariant();
        }
        else
        {
            projectVariant = variantManager.DM_FindVariantByDescription(variant.OriginalName);

            // Each count is read once and index 0 is removed that many times, so every variation
            // and parameter is stripped while the remaining items shift down.
            int variantComponentCount = projectVariant.DM_VariationCount();
            for (int i = 0; i < variantComponentCount; i++)
            {
                projectVariant.DM_RemoveComponentVariation(0);
            }

            int projectVariantParameterCount = projectVariant.DM_ParameterCount();
            for (int i = 0; i < projectVariantParameterCount; i++)
            {
                RT_Workspace.IParameter parameter = projectVariant.DM_Parameters(0);
                projectVariant.DM_RemoveParameter(parameter);
            }
        }

        // Document parameters are then added back in document order.
        if (variant.Parameters.Count > 0)
        {
            foreach (Contracts.DataModel.Objects.IParameter parameter in variant.Parameters)
            {
                projectVariant.DM_AddParameter(parameter.Name, parameter.Value);
            }
        }

        // Only the concrete Variant type gets its identity, names, flags and Saved state written;
        // any other IVariant gets parameters and variations but stays unsaved, so it is added anew
        // on every export.
        if (variant is Variant projectVariant2)
        {
            projectVariant2.Identity = projectVariant.DM_UniqueId();
            // The next export finds this variant by OriginalName against its description, and the
            // description is set to Name just below.
            variant.UpdateOriginalName();
            projectVariant.DM_SetName(variant.Name);
            projectVariant.DM_SetDescription(variant.Name);
            projectVariant.DM_SetOverwriteSchematicSymbol(variant.OverwriteSchematicSymbol);
            projectVariant.DM_SetOverwritePCBFootprint(variant.OverwritePcbFootprint);
            projectVariant.DM_SetAllowFabricationOutputs(variant.AllowForFabricationOutputs);
            projectVariant.DM_SetAllowVariationPastMask(variant.AllowForPasteMask);
            projectVariant2.Saved = true;
        }

        CreateComponentsVariations(document, variant, optionMap, projectVariant);
    }

    private void CreateComponentsVariations(IVariantManagerDocument document, IVariant variant,
        Dictionary<IOption, IVariantGroupOption> optionMap, IProjectVariant projectVariant)
    {
        // Cleared again so the variant holds only the variations this pass writes.
        while (projectVariant.DM_VariationCount() != 0)
        {
            projectVariant.DM_RemoveComponentVariation(0);
        }

        foreach (IVariantComponent component in document.Components)
        {
            // Components with no entry, or a null entry, for this variant get no variation at all.
            if (component.VariantToPartMapping.ContainsKey(variant) && component.VariantToPartMapping[variant] != null)
            {
                IComponentVariation projectVariation = projectVariant.DM_AddComponentVariation();
                projectVariation.DM_SetUniqueId(component.Identity);
                projectVariation.DM_SetPhysicalDesignator(component.Designator);

                // A component with no option entry has its group option reference set to null; one
                // whose entry is null or points to an option missing from optionMap gets no
                // reference set.
                if (component.VariantToOptionMapping.ContainsKey(variant))
                {
                    IOption option = component.VariantToOptionMapping[variant];
                    if (option != null && optionMap.ContainsKey(option))
                    {
                        projectVariation.DM_SetReferenceGroupOption(optionMap[option].DM_UniqueId());
                    }
                }
                else
                {
                    projectVariation.DM_SetReferenceGroupOption(null);
                }

                IVariantValue value = component.VariantToPartMapping[variant];
                // Switches on OriginalVariationKind. Normal and Fitted become no variation but
                // still get parameter variations, without an alternate library link because
                // fittedAlternate is true.
                switch (value.OriginalVariationKind)
                {
                    case VariationKind.Normal:
                    case VariationKind.Fitted:
                        projectVariation.DM_SetVariationKindWithNoCompilation(TVariationKind.eVariation_NoVariation);
                        SetAlternatePartVariation(projectVariation, value, component, fittedAlternate: true);
                        continue;
                    case VariationKind.Unfitted:
                        projectVariation.DM_SetVariationKindWithNoCompilation(TVariationKind.eVariation_NotFitted);
                        continue;
                    case VariationKind.Alternate:
                        projectVariation.DM_SetVariationKindWithNoCompilation(TVariationKind.eVariation_AlternateFitted);
                        SetAlternatePartVariation(projectVariation, value, component, fittedAlternate: false);
                        continue;
                }
            }
        }
    }

    private void SetAlternatePartVariation(IComponentVariation variation, IVariantValue valueVariation, IVariantComponent component, bool fittedAlternate)
    {
        // A null value leaves the variation untouched.
        if (valueVariation == null)
        {
            return;
        }

        // Existing parameter variations are removed first so repeated exports do not pile them up.
        while (variation.DM_VariationCount() > 0)
        {
            variation.DM_RemoveParameterVariation(0);
        }

        // The alternate part's comment defaults to the design item id and is replaced by the value
        // of a parameter named Comment in any letter case; for example, DesignItemId "R-100" with
        // parameters Value=10k and Comment="10k 1%" yields "10k 1%", and without a Comment
        // parameter it stays "R-100".
        string comment = valueVariation.DesignItemId;
        // Parameters are visited sorted by name, so if several are named Comment in different
        // cases, the last one in that order supplies the comment.
        IOrderedEnumerable<Contracts.DataModel.Objects.IParameter> orderedParameters = valueVariation.Parameters.OrderBy(param => param.Name);
        foreach (Contracts.DataModel.Objects.IParameter parameter in orderedParameters)
        {
            if (string.Equals(parameter.Name, "Comment", StringComparison.OrdinalIgnoreCase))
            {
                comment = parameter.Value;
            }

            IParameterVariation parameterVariation = variation.DM_AddParameterVariation();
            parameterVariation.DM_SetParameterName(parameter.Name);
            parameterVariation.DM_SetVariedValue(parameter.Value);
        }

        // Only true alternates get the library link fields and the alternate part name; fitted
        // values keep just the parameter variations.
        if (!fittedAlternate)
        {
            IComponentLibraryLink alternateLibraryLink = variation.DM_AlternateLibraryLink();
            alternateLibraryLink.DM_SetDesignItemID(valueVariation.DesignItemId);
            alternateLibraryLink.DM_SetVaultGUID(valueVariation.VaultGuid);
            alternateLibraryLink.DM_SetItemGUID(valueVariation.ItemGuid);
            alternateLibraryLink.DM_SetRevisionGUID(valueVariation.RevisionGuid);
            alternateLibraryLink.DM_SetSymbolReference(valueVariation.SymbolReference);
            alternateLibraryLink.DM_SetLibIdentifierKind(VariantManagerRepository.GetIdentifierKindByInternalKind(valueVariation.LibraryIdentifierKind));
            alternateLibraryLink.DM_SetIsSameFootprint(valueVariation.IsSameFootprint);
            alternateLibraryLink.DM_SetLibraryIdentifier(valueVariation.LibraryIdentifier);
            alternateLibraryLink.DM_SetSourceLibraryName(valueVariation.SourceLibraryName);
            alternateLibraryLink.DM_SetUseLibraryName(valueVariation.UseLibraryName);
            alternateLibraryLink.DM_SetDatabaseTableName(valueVariation.DatabaseTableName);
            alternateLibraryLink.DM_SetUseDBTableName(valueVariation.UseDBTableName);
            alternateLibraryLink.DM_SetFootprint(valueVariation.FootprintName);
            variation.DM_SetAlternatePart(comment);
        }
    }
}
