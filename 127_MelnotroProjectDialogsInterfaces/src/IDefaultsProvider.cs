/*
 * Besides product names and paths, the provider hands out a reader and a writer for server
 * preferences.
 */
namespace Melnotro.ProjectDialogs.Interfaces
{
	/// <summary>
	/// Контракт провайдера значений, поставляемых с сервера
	/// </summary>
	public interface IDefaultsProvider
	{	
		string CurrentProductFullBuild();
		string GetProductName();
		string GetRootFolderPath();
		string GetDesignExplorerRegistryPath();
		/// <summary>
		/// The working copy directory depends on both the user GUID and the managed project GUID.
		/// </summary>
		string GetProjectWorkingCopyDir(string userGuid, string managedProjectGUID);
		/// <summary>
		/// Takes a proposed directory for the given project and returns the directory to use.
		/// </summary>
		string CoerceProjectWorkingCopyDir(IManagedProject project, string workingCopyDir);
		bool GetInTestMode();
		IServerPreferencesReader GetOptionsReader();
		IServerPreferencesWriter GetOptionsWriter();
		string GetDefaultDocumentPath();
		string GetMelnotroViewerUrl();
		string GetMelnotroViewerApiUrl();
	}
}
