/*
 * Root of a stored configuration, pairing a version number with the list of stored libraries, each
 * carrying its own file, table and settings data.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Using Directives
#endregion
#region Type Definitions
[DataContract]
public class ConfigurationStoreData
{
    #region Properties
    [DataMember] public VersionStoreData Version { get; set; }
    [DataMember] public List<LibraryStoreData> LibraryList { get; set; }
    #endregion
    #region Constructors

    #endregion Constructors
}
#endregion
