/*
 * Copies a stored settings snapshot onto a live LibrarySettings object, section by section. Plain
 * values are copied directly. The component template, life cycle definitions and revision naming
 * schemes are resolved through the directory service and the two managers passed in, so references
 * that no longer resolve are dropped or replaced. Sections absent from the snapshot leave the live
 * values untouched, except the skipped flag and datasheet inclusion, which are always overwritten.
 * The call ends by marking the settings as configured.
 */
using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Engine.ImportExport.StoreData;

namespace LibraryMigrator.Engine.ImportExport.Services;

/// <summary>
/// Applies stored library settings (what ExportService wrote) to a library's live settings: the
/// template named by a server revision is looked up on the server, life cycle definitions and
/// revision naming schemes by their GUIDs, and parameter mappings are kept only for the library's
/// own parameters (or those no source parameter names).
/// </summary>
public class ImportService
{
    private readonly IMigrationDirectoryService directoryService;

    public ImportService(IMigrationDirectoryService directoryService)
    {
        this.directoryService = directoryService;
    }

    public void ImportLibrarySettings(LibrarySettingsStoreData value, LibrarySettings settings, List<string> parameterNameList,
                                      RevisionNamingSchemeManager revisionNamingSchemeManager, LifeCycleDefinitionManager lifeCycleDefinitionManager)
    {
        // With either side missing nothing changes, and ConfigurationUsed is not set.
        if (value == null || settings == null)
        {
            return;
        }

        settings.IsSkipped = value.IsSkipped;
        settings.IncludeDatasheets = new ValueSettingsBool(value.IncludeDatasheets);
        if (value.Splitting != null)
        {
            settings.Splitting = ImportSplitting(value.Splitting);
        }
        if (value.ComponentType != null)
        {
            settings.ComponentType = ImportValueSettingsString(value.ComponentType);
        }
        if (value.ComponentTemplate != null)
        {
            settings.ComponentTemplate = ImportComponentTemplate(value.ComponentTemplate);
        }
        if (value.ComponentUniqueField != null)
        {
            settings.ComponentUniqueField = ImportValueSettingsString(value.ComponentUniqueField);
        }

        if (value.ParameterMappingList != null)
        {
            // The stored list replaces the live one, and mappings whose source parameter the
            // library does not have are dropped on the way.
            settings.ParameterMappingList.Clear();
            foreach (var map in value.ParameterMappingList.Where(i => IsKnownSourceParameter(i.SourceParameter, parameterNameList)))
            {
                settings.AddParameterMapping(map.Source, map.IsRequired, map.ServerParameter, map.SourceParameter, map.TypeGuid);
            }
        }

        if (value.DatasheetMappingList != null)
        {
            settings.DatasheetMappingList.Clear();
            value.DatasheetMappingList.ForEach(i => settings.AddDatasheetMapping(i.DescriptionParameter, i.URLParameter));
        }

        if (value.PartChoiceFieldMapList != null)
        {
            settings.PartChoiceMappingList = value.PartChoiceFieldMapList.Select(i => new PartChoiceMapping(i.IsSupplierData, i.IsCustom, i.NameFieldName, i.PartNumberFieldName)).ToList();
        }

        // Entity settings are matched by type: a stored type the live settings lack is skipped,
        // and a missing list counts as empty.
        foreach (var stored in value.EntityTypeSettingList ?? new List<EntityTypeSettingStoreData>())
        {
            var entity = settings.GetEntityTypeSetting(stored.EntityType);
            if (entity == null)
            {
                continue;
            }

            // The store keeps an exclusion flag and the live settings an inclusion flag, so the
            // value is inverted.
            entity.IsIncluded = new ValueSettingsBool(!stored.IsExcluded);
            if (stored.NamingScheme != null)
            {
                entity.NamingScheme = ImportValueSettingsString(stored.NamingScheme);
            }
            if (stored.FolderPath != null)
            {
                entity.FolderPath = ImportValueSettingsString(stored.FolderPath);
            }
            // The definition is looked up by the entity's content type GUID and the stored value;
            // if the manager is null or finds nothing, the live definition stays.
            var lifeCycleDefinition = lifeCycleDefinitionManager?.FindLifeCycleDefinition(entity.EntityContentTypeGuid, stored.LifeCycleDefinition?.Value);
            if (lifeCycleDefinition != null)
            {
                entity.LifeCycleDefinition = new ValueSettingsLifeCycleDefinition { Value = lifeCycleDefinition, Source = stored.LifeCycleDefinition.Source, IsReadOnly = stored.LifeCycleDefinition.ReadOnly };
            }
            // The same rule applies to the revision naming scheme.
            var revisionNamingScheme = revisionNamingSchemeManager?.FindRevisionNamingScheme(entity.EntityContentTypeGuid, stored.RevisionNamingScheme?.Value);
            if (revisionNamingScheme != null)
            {
                entity.RevisionNamingScheme = new ValueSettingsRevisionNamingScheme { Value = revisionNamingScheme, Source = stored.RevisionNamingScheme.Source, IsReadOnly = stored.RevisionNamingScheme.ReadOnly };
            }
        }

        foreach (var stored in value.ViolationList ?? new List<ViolationSettingsStoreData>())
        {
            // Levels are copied only for violation kinds the live list already has.
            var violation = settings.ViolationList.FirstOrDefault(i => i.Kind == stored.Kind);
            if (violation != null)
            {
                violation.Level = stored.Level;
            }
        }

        settings.ConfigurationUsed = true;
    }

    private static bool IsKnownSourceParameter(string sourceParameter, List<string> parameterNameList)
    {
        // A mapping is kept when it names no source parameter, when no parameter list is known, or
        // when the list has that name; e.g. with Value and Tolerance known, a mapping from Power
        // is dropped and one from an empty name is kept.
        return string.IsNullOrEmpty(sourceParameter) || parameterNameList == null || !parameterNameList.Any()
            || parameterNameList.Exists(i => Utils.IsSameText(i, sourceParameter));
    }

    private static ValueSettingsString ImportValueSettingsString(ValueSettingsStringStoreData value)
    {
        return new ValueSettingsString(value.Value) { Source = value.Source, IsReadOnly = value.ReadOnly };
    }

    /// <summary>
    /// A template taken from the server is named as the server names it now; one the server does
    /// not give any more leaves the library creating its templates.
    /// </summary>
    private ValueSettingsComponentTemplate ImportComponentTemplate(ComponentTemplateSettingsStoreData value)
    {
        if (value.Action == ComponentTemplateAction.ctaUseExisting)
        {
            // The lookup uses only the revision GUID; the stored library name plays no part for
            // this action.
            var template = directoryService?.GetComponentTemplate(value.RevisionGuid, out _);
            return template ?? new ValueSettingsComponentTemplate(ComponentTemplateAction.ctaCreateNew);
        }

        // Null stored names and GUIDs become empty strings, and the third argument is always
        // empty.
        return new ValueSettingsComponentTemplate(value.Action, value.LibraryName ?? string.Empty, string.Empty, value.ItemGuid ?? string.Empty, value.RevisionGuid ?? string.Empty);
    }

    private static Splitting ImportSplitting(SplittingStoreData value)
    {
        var result = new Splitting
        {
            IsDesignatorMapping = value.IsDesignatorMapping,
            IsParameterGrouping = value.IsParameterGrouping,
            GroupParameterName = value.GroupParameterName
        };
        // Designator mappings are appended only when the stored list exists.
        value.DesignatorMappingList?.ForEach(i => result.MapDesignatorsList.Add(new CustomDesignatorMapping { ComponentType = i.ComponentType, Designators = i.Designators }));
        return result;
    }
}
