/*
 * Serializable wrapper that carries only a VersionStoreData, separate from any library data.
 */
using System.Runtime.Serialization;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Using Directives
#endregion
#region Type Definitions
[DataContract]
public class ConfigurationVersionStoreData
{
    #region Properties
    [DataMember] public VersionStoreData Version { get; set; }
    #endregion
}
#endregion
