/*
 * Serializable snapshot of one library's migration settings, built by
 * ExportService.ExportLibrarySettings. It holds skip and split flags, component type, template and
 * unique-field choices, the datasheet switch, splitting rules and five lists of mappings,
 * entity-type settings and violation levels.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Using Directives
#endregion
#region Type Definitions
[DataContract]
public class LibrarySettingsStoreData
{
    #region Properties
    [DataMember] public bool IsSplitted { get; set; }
    [DataMember] public bool IsSkipped { get; set; }
    [DataMember] public ValueSettingsStringStoreData ComponentType { get; set; }
    [DataMember] public ComponentTemplateSettingsStoreData ComponentTemplate { get; set; }
    [DataMember] public ValueSettingsStringStoreData ComponentUniqueField { get; set; }
    /// <summary>
    /// Plain bool taken from the Value of the model's IncludeDatasheets setting.
    /// </summary>
    [DataMember] public bool IncludeDatasheets { get; set; }
    [DataMember] public SplittingStoreData Splitting { get; set; }
    [DataMember] public List<ParameterMappingStoreData> ParameterMappingList { get; set; }
    [DataMember] public List<DatasheetMappingStoreData> DatasheetMappingList { get; set; }
    /// <summary>
    /// Filled from the model's PartChoiceMappingList, which is stored under this different name.
    /// </summary>
    [DataMember] public List<PartChoiceMappingStoreData> PartChoiceFieldMapList { get; set; }
    [DataMember] public List<EntityTypeSettingStoreData> EntityTypeSettingList { get; set; }
    [DataMember] public List<ViolationSettingsStoreData> ViolationList { get; set; }
    #endregion
}
#endregion
