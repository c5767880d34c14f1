/*
 * Declares the commands the component search asks its host to run. Most are synchronous and answer
 * with a CommandResult; only the batch revision edit is awaited.
 */
namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// Sends the component search's commands to the host: library management, vault item history,
/// editing, moving and downloading revisions, creating components and models, navigation.
/// </summary>
public interface ICommandSender
{
    CommandResult AddRemoveLibraries();

    CommandResult OpenReport(string libraryGuid);

    CommandResult ShowItemHistory(string serverGuid, string itemGuid);

    CommandResult EditRevision(string serverGuid, string itemGuid, string revisionGuid);

    Task<CommandResult> BatchEditRevision(string serverGuid, ICollection<KeyValuePair<string, string>> itemsRevisions);

    CommandResult EditLibraryComponent(string libraryGuid, string libraryPath, string name);

    CommandResult ShowInVaultExplorer(string serverGuid, string itemGuid, string revisionGuid);

    /// <summary>
    /// Besides the result, the caller gets an error message through the out parameter, which an
    /// implementation has to assign before it returns.
    /// </summary>
    CommandResult BatchItemComponentTypeChange(string serverGuid, IEnumerable<string> itemGuids, string componentTypeToFocus, out string errorMessage);

    CommandResult DownloadComponents(string serverGuid, IEnumerable<string> revisionGuids);

    CommandResult SaveComponentToConnectedWorkspace(string vaultGUID, string itemGUID, string revisionGUID);

    CommandResult CreateComponent();

    CommandResult ConfigureInstalledVaults();

    CommandResult ShowLoginDialog();

    CommandResult CloneItemRevision(string serverGuid, string itemGuid, string revisionGuid);

    /// <summary>
    /// Paired with ShowMigrateLibraryDialog for the same library path, this answers with a plain
    /// bool rather than a CommandResult.
    /// </summary>
    bool CanShowMigrateLibraryDialog(string libraryPath);

    CommandResult ShowMigrateLibraryDialog(string libraryPath);

    CommandResult CreateModel(string vaultGuid, string folderGuid, string modelContentType);

    CommandResult NavigateToRevision(string vaultGuid, string revisionHrid);
}
