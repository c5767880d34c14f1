/*
 * Serializable string setting: a value, the DataSource it came from and whether it is read-only;
 * it is also reused for GUID-valued settings.
 */
using System.Runtime.Serialization;
using LibraryMigrator.Contracts;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Using Directives
#endregion
#region Type Definitions
[DataContract]
public class ValueSettingsStringStoreData
{
    #region Properties
    /// <summary>
    /// Null when a GUID-valued source setting has no selection.
    /// </summary>
    [DataMember] public string Value { get; set; }
    [DataMember] public DataSource Source { get; set; }
    [DataMember] public bool ReadOnly { get; set; }
    #endregion

    #region Constructors
    #endregion
}
#endregion
