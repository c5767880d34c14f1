/*
 * Serializable violation setting that keeps only the kind of violation and the level assigned to
 * it.
 */
using System.Runtime.Serialization;
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Using Directives
#endregion
#region Type Definitions
[DataContract]
public class ViolationSettingsStoreData
{
    #region Properties
    [DataMember] public ViolationKind Kind { get; set; }
    [DataMember] public ViolationLevel Level { get; set; }
    #endregion
}
#endregion
