/*
 * Serializable entry for one source library: its file path, table name and sub-library name,
 * together with its stored settings.
 */
using System.Runtime.Serialization;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Type Definitions
[DataContract]
public class LibraryStoreData
{
    #region Properties
    [DataMember] public string FilePath { get; set; }
    [DataMember] public string TableName { get; set; }
    [DataMember] public string SubLibraryName { get; set; }
    [DataMember] public LibrarySettingsStoreData Settings { get; set; }
    #endregion Properties
}
#endregion Type Definitions
