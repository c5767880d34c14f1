/*
 * Serializable part choice mapping: flags for supplier data and custom entries, and the names of
 * the fields that hold the part name and the part number.
 */
using System.Runtime.Serialization;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Using Directives
#endregion
#region Type Definitions
[DataContract]
public class PartChoiceMappingStoreData
{
    #region Properties
    [DataMember] public bool IsSupplierData { get; set; }
    [DataMember] public bool IsCustom { get; set; }
    [DataMember] public string NameFieldName { get; set; }
    [DataMember] public string PartNumberFieldName { get; set; }
    #endregion
}
#endregion
