/*
 * Wraps access to an IEDMS_Vault and answers the queries a library configuration needs: server
 * login state, feature allowance, component types, templates, unique fields, life cycle
 * definitions and revision naming schemes. The type and unique-field lists take an array of
 * configurations, while the life cycle and revision lists are keyed by a content type GUID string.
 */
using Rt_EDMS;
using System.Collections.Generic;

namespace LibraryMigrator.Contracts.Interfaces;

public interface IMigrationDirectoryService
{
	IEDMS_Vault Vault { get; }

	bool CheckLoginToServer();
	/// <summary>
	/// This overload returns the same boolean and also reports an error message through an out
	/// parameter.
	/// </summary>
	bool CheckLoginToServer(out string errorMessage);
	FeatureAllowance GetFeatureAllowance();
	List<ComponentTypeTreeItem> GetAvailableComponentTypeList(ILibraryConfiguration[] configurationList);
	List<ValueSettingsComponentTemplate> GetAvailableComponentTemplateList();
	ValueSettingsComponentTemplate GetComponentTemplate(string revisionGuid, out bool isAdded);

	List<ValueSettingsString> GetAvailableComponentUniqueFieldList(ILibraryConfiguration[] configurationList);
	bool GetAssociatedComponentTemplate(string componentTypeName, out ValueSettingsComponentTemplate componentTemplate, out bool isAddedToCache);
	List<LifeCycleDefinition> GetAvailableLifeCycleDefinitionList(string contentTypeGuid);
	List<RevisionNamingScheme> GetAvailableRevisionNamingSchemeList(string contentTypeGuid);
	string GetItemNamingScheme(IULB_Folder folder, bool checkTemplate, out DataSource source);
}
