/*
 * Serializable datasheet mapping that names the parameter holding the description and the
 * parameter holding the URL.
 */
using System.Runtime.Serialization;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Using Directives
#endregion
#region Type Definitions
[DataContract]
public class DatasheetMappingStoreData
{
    #region Properties
    [DataMember] public string DescriptionParameter { get; set; }
    [DataMember] public string URLParameter { get; set; }
    #endregion
}
#endregion
