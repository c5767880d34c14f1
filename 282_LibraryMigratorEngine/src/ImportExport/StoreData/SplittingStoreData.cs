/*
 * Serializable splitting rules: whether components are split by designator mappings, the mapping
 * list itself, and whether and by which parameter they are grouped.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Using Directives
#endregion
#region Type Definitions
[DataContract]
public class SplittingStoreData
{
    #region Properties
    [DataMember] public bool IsDesignatorMapping { get; set; }
    /// <summary>
    /// Copied from the model's MapDesignatorsList into a new list.
    /// </summary>
    [DataMember] public List<CustomDesignatorMappingStoreData> DesignatorMappingList { get; set; }
    [DataMember] public bool IsParameterGrouping { get; set; }
    [DataMember] public string GroupParameterName { get; set; }
    #endregion
}
#endregion
