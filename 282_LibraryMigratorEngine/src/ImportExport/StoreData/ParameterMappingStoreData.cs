/*
 * Serializable parameter mapping between a source parameter and a server parameter, with its data
 * source, a required flag and the parameter type kept as a GUID string.
 */
using System.Runtime.Serialization;
using LibraryMigrator.Contracts;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Type Definitions
[DataContract]
public class ParameterMappingStoreData
{
    #region Properties
    [DataMember] public DataSource Source { get; set; }
    [DataMember] public bool IsRequired { get; set; }
    [DataMember] public string ServerParameter { get; set; }
    [DataMember] public string SourceParameter { get; set; }
    /// <summary>
    /// Filled by ExportService from Utils.GetParameterTypeGuidByName applied to the mapping's type
    /// name.
    /// </summary>
    [DataMember] public string TypeGuid { get; set; }
    #endregion Properties
}
#endregion Type Definitions
