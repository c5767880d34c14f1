/*
 * Serializable two-part version number made of integer Major and Minor fields.
 */
using System.Runtime.Serialization;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Type Definitions
[DataContract]
public class VersionStoreData
{
    #region Properties
    [DataMember] public int Major { get; set; }
    [DataMember] public int Minor { get; set; }
    #endregion Properties
}
#endregion Type Definitions
