/*
 * Serializable pair of a component type and its designators text, one entry of a splitting rule's
 * designator mapping list.
 */
using System.Runtime.Serialization;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Using Directives
#endregion
#region Type Definitions
[DataContract]
public class CustomDesignatorMappingStoreData
{
    #region Properties
    [DataMember] public string ComponentType { get; set; }
    [DataMember] public string Designators { get; set; }
    #endregion Properties
}
#endregion
