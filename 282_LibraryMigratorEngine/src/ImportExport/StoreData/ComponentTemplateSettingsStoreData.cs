/*
 * Serializable form of a component template choice: the action plus the library name, item GUID
 * and revision GUID strings, copied one to one by ExportService.
 */
using System.Runtime.Serialization;
using LibraryMigrator.Contracts;

namespace LibraryMigrator.Engine.ImportExport.StoreData;

#region Using Directives
#endregion
#region Type Definitions
[DataContract]
public class ComponentTemplateSettingsStoreData
{
    #region Properties
    [DataMember] public ComponentTemplateAction Action { get; set; }
    [DataMember] public string LibraryName { get; set; }
    [DataMember] public string ItemGuid { get; set; }
    [DataMember] public string RevisionGuid { get; set; }
    #endregion
}
#endregion
