/*
 * Declares, as an interface only, the server reads and writes the migrator relies on, grouped by
 * kind of data: vault and login checks, managers and feature allowance, component templates,
 * component type tags, folders, template associations and manufacturers. Most groups pair a Reload
 * method, some with an async form, with lookups over the same data. The interface itself fixes no
 * order of calls, so any ordering rule lives in implementers and callers.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LibraryMigrator.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace LibraryMigrator.Engine.Interfaces
{
    /// <summary>
    /// What the migrator reads from the server: the vault and the login, the feature allowance, life
    /// cycle definitions and revision naming schemes, component templates and their associations to
    /// component types, component type tags, folders and manufacturers.
    /// </summary>
    public interface IServerDataProvider
    {
        Rt_EDMS.IEDMS_Vault Vault { get; }

        void Initialize(IEnumerable<IPartProvider> partProviders);
        bool CheckLoginToServer();
        /// <summary>
        /// Overload of the login check that also hands back error text through its out parameter.
        /// </summary>
        bool CheckLoginToServer(out string errorMessage);
        FeatureAllowance GetFeatureAllowance();
        LifeCycleDefinitionManager GetLifeCycleDefinitionManager();
        RevisionNamingSchemeManager GetRevisionNamingSchemeManager();

        void ReloadComponentTemplateInfoList();
        List<ComponentTemplateInfo> GetComponentTemplateInfoList();
        /// <summary>
        /// Returns a second, boolean result through isActualRevision alongside the template.
        /// </summary>
        ComponentTemplateInfo GetComponentTemplateInfoByRevisionGuid(string revisionGuid, out bool isActualRevision);

        void ReloadComponentTypeTagList();
        Task ReloadComponentTypeTagListAsync();
        IEnumerable<ComponentTypeTreeItem> GetComponentTypes();
        IEnumerable<(string Hrid, string FullPath)> GetComponentTypesFlat();
        Rt_EDMS.IULB_Tag AddComponentTypeTag(string componentTypeTagName, string parentComponentTypeTagGuid);
        Rt_EDMS.IULB_Tag FindComponentTypeTag(string componentTypeTagName, string parentTagGuid);
        /// <summary>
        /// Takes a name alone and so has a name of its own, because the one-string
        /// FindComponentTypeTag overload takes a GUID; a call with one string argument always binds
        /// to the GUID form.
        /// </summary>
        Rt_EDMS.IULB_Tag FindComponentTypeTagByName(string componentTypeName);
        Rt_EDMS.IULB_Tag FindComponentTypeTag(string componentTypeTagGuid);
        string FindFullComponentTypeByTagGuid(string componentTypeTagGuid);
        string FindFullComponentTypeStrict(string componentType);
        string FindFullComponentTypeStartsWith(string componentType);

        Task ReloadFolderListAsync();
        Rt_EDMS.IULB_Folder FindFolderByName(string parentFolderGuid, string name);
        Rt_EDMS.IULB_Folder FindFolderByNamePattern(string parentFolderGuid, string pattern);
        string GetFolderFullPath(string folderGuid);

        void ReloadAssociatedComponentTemplateList();
        Task ReloadAssociatedComponentTemplateListAsync();
        string GetAssociatedComponentTemplateRevisionGuid(string fullComponentTypeName);
        Rt_ComponentLibrary.IComponentTemplate FindOrLoadComponentTemplate(string revisionGuid);
        string GetItemNamingScheme(Rt_EDMS.IULB_Folder folder, bool checkTemplate, out DataSource source);

        void ReloadManufacturerInfoList();
        IReadOnlyList<string> GetManufacturerAliasNameList(string manufacturerName);
    }
}
