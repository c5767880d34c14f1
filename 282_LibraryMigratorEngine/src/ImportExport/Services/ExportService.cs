/*
 * Converts an in-memory LibrarySettings object into the LibrarySettingsStoreData graph, whose
 * types carry DataContract attributes for serialization. ExportLibrarySettings is the single
 * public entry point. It copies scalar flags directly and passes each nested settings object or
 * list element to a private Export* helper. Each helper builds a fresh store object from the
 * fields it reads and does not modify the source. Lists are rebuilt with LINQ Select, so the
 * stored order follows the source order and an empty source list gives an empty, non-null list.
 * GUID-valued entity settings are flattened into the same string-value store shape used for plain
 * strings.
 */
using System.Linq;
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.ImportExport.StoreData;

namespace LibraryMigrator.Engine.ImportExport.Services;

#region Type Definitions
public static class ExportService
{
    #region Public methods
    /// <summary>
    /// value and every nested settings object it reads (Splitting, ComponentType,
    /// ComponentTemplate, ComponentUniqueField and all five lists) are dereferenced without null
    /// checks, so all of them must be non-null.
    /// </summary>
    public static LibrarySettingsStoreData ExportLibrarySettings(LibrarySettings value)
    {
        LibrarySettingsStoreData result = new()
        {
            IsSplitted = value.IsSplitted,
            IsSkipped = value.IsSkipped,
            IncludeDatasheets = value.IncludeDatasheets.Value,
            Splitting = ExportSplitting(value.Splitting),
            ComponentType = ExportValueSettingsString(value.ComponentType),
            ComponentTemplate = ExportValueSettingsComponentTemplate(value.ComponentTemplate),
            ComponentUniqueField = ExportValueSettingsString(value.ComponentUniqueField),
            ParameterMappingList = new()
        };

        // Each source list is projected element by element. For example, three parameter mappings
        // produce three ParameterMappingStoreData entries in the same order.
        result.ParameterMappingList.AddRange(value.ParameterMappingList.Select(map => ExportParameterMapping(map)));

        result.DatasheetMappingList = new();
        result.DatasheetMappingList.AddRange(value.DatasheetMappingList.Select(map => ExportDatasheetMapping(map)));

        result.PartChoiceFieldMapList = new();
        result.PartChoiceFieldMapList.AddRange(value.PartChoiceMappingList.Select(map => ExportPartChoiceMapping(map)));

        result.EntityTypeSettingList = new();
        result.EntityTypeSettingList.AddRange(value.EntityTypeSettingList.Select(entity => ExportEntityTypeSetting(entity)));

        result.ViolationList = new();
        result.ViolationList.AddRange(value.ViolationList.Select(violation => ExportViolationSettings(violation)));

        return result;
    }
    #endregion

    #region Private methods
    private static ValueSettingsStringStoreData ExportValueSettingsString(ValueSettingsString value)
    {
        return new ValueSettingsStringStoreData
        {
            Source = value.Source,
            ReadOnly = value.IsReadOnly,
            Value = value.Value
        };
    }

    private static ComponentTemplateSettingsStoreData ExportValueSettingsComponentTemplate(ValueSettingsComponentTemplate value)
    {
        return new ComponentTemplateSettingsStoreData
        {
            Action = value.Action,
            LibraryName = value.LibraryName,
            ItemGuid = value.ItemGuid,
            RevisionGuid = value.RevisionGuid
        };
    }

    /// <summary>
    /// The stored Value is the Guid of the selected scheme, or null when no scheme is set, because
    /// of the null-conditional access.
    /// </summary>
    private static ValueSettingsStringStoreData ExportValueSettingsRevisionNamingScheme(ValueSettingsRevisionNamingScheme value)
    {
        return new ValueSettingsStringStoreData
        {
            Source = value.Source,
            ReadOnly = value.IsReadOnly,
            Value = value.Value?.Guid
        };
    }

    private static ValueSettingsStringStoreData ExportValueSettingsLifeCycleDefinition(ValueSettingsLifeCycleDefinition value)
    {
        return new ValueSettingsStringStoreData
        {
            Source = value.Source,
            ReadOnly = value.IsReadOnly,
            Value = value.Value?.Guid
        };
    }

    private static ParameterMappingStoreData ExportParameterMapping(ParameterMapping value)
    {
        return new ParameterMappingStoreData
        {
            Source = value.Source,
            IsRequired = value.IsRequired,
            ServerParameter = value.ServerParameter,
            SourceParameter = value.SourceParameter,
            TypeGuid = Utils.GetParameterTypeGuidByName(value.Type)
        };
    }

    private static DatasheetMappingStoreData ExportDatasheetMapping(DatasheetMapping value)
    {
        return new DatasheetMappingStoreData
        {
            DescriptionParameter = value.DescriptionParameter,
            URLParameter = value.URLParameter
        };
    }

    private static EntityTypeSettingStoreData ExportEntityTypeSetting(EntityTypeSetting value)
    {
        return new EntityTypeSettingStoreData
        {
            EntityType = value.EntityType,
            IsExcluded = !value.IsIncluded.Value,
            NamingScheme = ExportValueSettingsString(value.NamingScheme),
            FolderPath = ExportValueSettingsString(value.FolderPath),
            LifeCycleDefinition = ExportValueSettingsLifeCycleDefinition(value.LifeCycleDefinition),
            RevisionNamingScheme = ExportValueSettingsRevisionNamingScheme(value.RevisionNamingScheme)
        };
    }

    private static PartChoiceMappingStoreData ExportPartChoiceMapping(PartChoiceMapping value)
    {
        return new PartChoiceMappingStoreData
        {
            IsSupplierData = value.IsSupplierData,
            IsCustom = value.IsCustom,
            NameFieldName = value.NameFieldName,
            PartNumberFieldName = value.PartNumberFieldName
        };
    }

    /// <summary>
    /// Only Kind and Level are written, whatever concrete ViolationSettingsBase subtype is passed
    /// in.
    /// </summary>
    private static ViolationSettingsStoreData ExportViolationSettings(ViolationSettingsBase value)
    {
        return new ViolationSettingsStoreData
        {
            Kind = value.Kind,
            Level = value.Level
        };
    }

    private static SplittingStoreData ExportSplitting(Splitting value)
    {
        return new SplittingStoreData
        {
            IsDesignatorMapping = value.IsDesignatorMapping,
            DesignatorMappingList = new(value.MapDesignatorsList.Select(map => ExportCustomDesignatorMapping(map))),
            IsParameterGrouping = value.IsParameterGrouping,
            GroupParameterName = value.GroupParameterName
        };
    }

    private static CustomDesignatorMappingStoreData ExportCustomDesignatorMapping(CustomDesignatorMapping value)
    {
        return new CustomDesignatorMappingStoreData
        {
            ComponentType = value.ComponentType,
            Designators = value.Designators
        };
    }
    #endregion
}
#endregion
