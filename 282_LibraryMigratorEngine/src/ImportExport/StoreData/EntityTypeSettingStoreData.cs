/*
 * Serializable per-entity-type settings for symbols, footprints or simulation models: an exclusion
 * flag plus naming scheme, folder path, life cycle and revision naming values stored as string
 * settings.
 */
using System.Runtime.Serialization;
using LibraryMigrator.Contracts;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Type Definitions
[DataContract]
public class EntityTypeSettingStoreData
{
    #region Properties
    [DataMember] public EntityType EntityType { get; set; }
    /// <summary>
    /// Stored in the opposite sense of the model's IsIncluded value, which ExportService inverts.
    /// </summary>
    [DataMember] public bool IsExcluded { get; set; }
    [DataMember] public ValueSettingsStringStoreData NamingScheme { get; set; }
    [DataMember] public ValueSettingsStringStoreData FolderPath { get; set; }
    /// <summary>
    /// Holds the life cycle definition's Guid in Value, not a name.
    /// </summary>
    [DataMember] public ValueSettingsStringStoreData LifeCycleDefinition { get; set; }
    [DataMember] public ValueSettingsStringStoreData RevisionNamingScheme { get; set; }
    #endregion Properties
}
#endregion Type Definitions
