/*
 * Answers the migration settings' questions about the server by delegating to the server data
 * provider. Null lists from the provider become empty lists. Server templates are wrapped as
 * use-existing template settings that carry their name, item GUID and revision GUID.
 * GetAssociatedComponentTemplate first asks the provider which revision a component type uses,
 * then resolves that revision through GetComponentTemplate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Engine.Interfaces;
using Rt_EDMS;

namespace LibraryMigrator.Engine.Services
{
    /// <summary>
    /// What the migration's settings may choose from on the server (through the server data
    /// provider): component types, component templates and the template a type is associated with,
    /// unique fields, life cycle definitions, revision naming schemes and folders' item naming.
    /// </summary>
    public class MigrationDirectoryService : IMigrationDirectoryService
    {
        private readonly IServerDataProvider serverDataProvider;

        public MigrationDirectoryService(IServerDataProvider serverDataProvider)
        {
            this.serverDataProvider = serverDataProvider;
        }

        public IEDMS_Vault Vault => serverDataProvider.Vault;

        public bool CheckLoginToServer() => serverDataProvider.CheckLoginToServer();

        public bool CheckLoginToServer(out string errorMessage) => serverDataProvider.CheckLoginToServer(out errorMessage);

        public FeatureAllowance GetFeatureAllowance() => serverDataProvider.GetFeatureAllowance();

        public List<ComponentTypeTreeItem> GetAvailableComponentTypeList(ILibraryConfiguration[] configurationList)
        {
            // A null type list becomes an empty list, so callers can enumerate the result without
            // a check.
            return serverDataProvider.GetComponentTypes()?.ToList() ?? new List<ComponentTypeTreeItem>();
        }

        public List<ValueSettingsComponentTemplate> GetAvailableComponentTemplateList()
        {
            return serverDataProvider.GetComponentTemplateInfoList()
                                     .Select(i => new ValueSettingsComponentTemplate(ComponentTemplateAction.ctaUseExisting, string.Empty, i.Name, i.ItemGuid, i.RevisionGuid))
                                     .ToList();
        }

        /// <summary>
        /// The server's template of that revision; one not among the templates listed is loaded and
        /// isAdded tells so; null when the server has none.
        /// </summary>
        public ValueSettingsComponentTemplate GetComponentTemplate(string revisionGuid, out bool isAdded)
        {
            isAdded = false;
            // An empty GUID returns null without calling the server, and isAdded stays false.
            if (string.IsNullOrEmpty(revisionGuid))
            {
                return null;
            }

            // A template already listed is returned directly, matched on revision GUID through
            // Utils.IsSameText; isAdded stays false.
            var info = serverDataProvider.GetComponentTemplateInfoList().FirstOrDefault(i => Utils.IsSameText(i.RevisionGuid, revisionGuid));
            if (info != null)
            {
                return new ValueSettingsComponentTemplate(ComponentTemplateAction.ctaUseExisting, string.Empty, info.Name, info.ItemGuid, info.RevisionGuid);
            }

            // Only a template that is not listed is looked up or loaded through the provider.
            var template = serverDataProvider.FindOrLoadComponentTemplate(revisionGuid);
            if (template == null)
            {
                return null;
            }

            // Named as the server lists its templates: by the revision's display name.
            var revisions = Vault.GetItemRevisionsByGUID(revisionGuid, new TEDMS_VaultFlags(), null, null);
            var revision = (revisions?.GetResult()?.GetSuccess() ?? false) ? revisions.GetFirstItemRevision() : null;
            // When the revision lookup fails, the revision GUID itself becomes the name.
            var name = revision != null ? DXP.Utils.GetRevisionDisplayName(revision, true) : revisionGuid;
            isAdded = true;
            return new ValueSettingsComponentTemplate(ComponentTemplateAction.ctaUseExisting, string.Empty, name, template.GetItemGUID(), template.GetRevisionGUID());
        }

        /// <summary>
        /// The server parameters an integrated library's components may be told apart by: those its
        /// mappings import, except ID, once each, in name order.
        /// </summary>
        public List<ValueSettingsString> GetAvailableComponentUniqueFieldList(ILibraryConfiguration[] configurationList)
        {
            // A null configuration list counts as empty; only integrated libraries' imported
            // mappings contribute.
            return (configurationList ?? new ILibraryConfiguration[0])
                .Where(i => i.Kind == TLibraryKind.IntegratedLibrary)
                .SelectMany(i => i.ParameterMappingList)
                .Where(i => i.IsImported && !string.IsNullOrEmpty(i.ServerParameter) && !Utils.IsSameText(i.ServerParameter, LibraryMigrator.Contracts.Consts.SystemParameterNameID))
                .Select(i => i.ServerParameter)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .OrderBy(i => i, StringComparer.OrdinalIgnoreCase)
                .Select(i => new ValueSettingsString(i))
                .ToList();
        }

        public bool GetAssociatedComponentTemplate(string componentTypeName, out ValueSettingsComponentTemplate componentTemplate, out bool isAddedToCache)
        {
            componentTemplate = null;
            isAddedToCache = false;
            // With no associated revision, the method returns false and the template stays null.
            var revisionGuid = serverDataProvider.GetAssociatedComponentTemplateRevisionGuid(componentTypeName);
            if (string.IsNullOrEmpty(revisionGuid))
            {
                return false;
            }

            // isAddedToCache is true only when the template had to be loaded rather than found
            // among those listed.
            componentTemplate = GetComponentTemplate(revisionGuid, out isAddedToCache);
            return componentTemplate != null;
        }

        public List<LifeCycleDefinition> GetAvailableLifeCycleDefinitionList(string contentTypeGuid)
        {
            // A provider without a life cycle manager yields an empty list.
            return serverDataProvider.GetLifeCycleDefinitionManager()?.FindLifeCycleDefinitionList(contentTypeGuid) ?? new List<LifeCycleDefinition>();
        }

        public List<RevisionNamingScheme> GetAvailableRevisionNamingSchemeList(string contentTypeGuid)
        {
            // A provider without a naming scheme manager likewise yields an empty list.
            return serverDataProvider.GetRevisionNamingSchemeManager()?.FindRevisionNamingSchemeList(contentTypeGuid) ?? new List<RevisionNamingScheme>();
        }

        public string GetItemNamingScheme(IULB_Folder folder, bool checkTemplate, out DataSource source)
        {
            return serverDataProvider.GetItemNamingScheme(folder, checkTemplate, out source);
        }
    }
}
