/*
 * Server repository contract for collaboration. It covers reading a project's revisions, pushing
 * and pulling designs and plain files, syncing 3D body models, and handling change applications,
 * issues and child projects. Every server call takes a ServerConnectionData first, so the caller
 * needs a connection, such as IServerConnectionService.Connection, before using this service. Read
 * calls take a nullable RepositoryDomain and may pass none, while PushDesign requires a domain.
 */
using System.IO;
using System.Net;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Contracts.Repository;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;

namespace Melnotro.Designer.Mechatronic.Contracts;

public interface IRepositoryService
{
    /// <summary>
    /// The HTTP status comes back through statusCode alongside the revision, so the caller can
    /// inspect the server's response code as well as the result.
    /// </summary>
    DesignRevisionData GetLastRevision(ServerConnectionData serverConnection, string projectId, RepositoryDomain? domain, out HttpStatusCode statusCode);

    IEnumerable<DesignRevisionData> GetRevisions(ServerConnectionData serverConnection, ProjectData project, RepositoryDomain? domain, bool latestOnly, int? limitCount = null);

    /// <summary>
    /// Two overloads count revisions: one takes a ProjectData, the other a bare project id.
    /// </summary>
    int GetRevisionCount(ServerConnectionData serverConnection, ProjectData project, RepositoryDomain? domain);

    int GetRevisionCount(ServerConnectionData serverConnection, string projectID, RepositoryDomain? domain);

    /// <summary>
    /// Paging overload: offset and count select a window. For pages of 20, pass offsets 0, 20 and
    /// 40 with count 20, and use GetRevisionCount for the total to stop at.
    /// </summary>
    IEnumerable<DesignRevisionData> GetRevisions(ServerConnectionData serverConnection, ProjectData project, RepositoryDomain? domain, int offset, int count);

    void Push3dBodyModels(ServerConnectionData serverConnection, List<Board3dBodyModelData> models);

    void PushMissing3dBodies(ServerConnectionData serverConnection, List<Board3dBodyModelData> models);

    /// <summary>
    /// Takes two target folders, one for component models and one for the project.
    /// </summary>
    void DownloadMissing3dBodyModels(ServerConnectionData serverConnection, List<Board3dBodyModelData> models, string targetComponentsProjectFolder, string targetProjectFolder);

    IEnumerable<NotificationMessage> PushDesign(ServerConnectionData serverConnection, string managedProjectId, RepositoryDomain domain, string comment, Stream design);

    string Ensure3dModelsVaultFolderIsCreated(ServerConnectionData serverConnection);

    IEnumerable<BoardComponentType> ReplaceByLocalComponents(IEnumerable<BoardComponentType> sourceComponentTypes, ServerSettingsLazyCache serverSettingsCache);

    /// <summary>
    /// Component types whose CCIDs cannot be resolved come back through unresolvedComponentTypes.
    /// The same settings cache is also passed to ReplaceByLocalComponents.
    /// </summary>
    void ValidateComponentTypeCCIDs(ServerConnectionData serverConnection, IEnumerable<BoardComponentType> componentTypes, ServerSettingsLazyCache serverSettingsCache, out List<BoardComponentType> unresolvedComponentTypes);

    IWebProxy? GetWebProxy(string url);

    /// <summary>
    /// The result is nullable, so callers must handle a missing preview.
    /// </summary>
    byte[]? GetPreview(ServerConnectionData connection, string projectId, string revision);

    #region ChangeApplication
    /// <summary>
    /// Change applications are handled in sequence. This call lists the applications for a
    /// collaboration, GetChangeApplicationItems lists one application's items, and PutApplyChanges
    /// sends an application with the chosen items and returns a string.
    /// </summary>
    List<ChangeApplication> GetChangesApplications(ServerConnectionData serverConnection, string projectId, string collaborationID);

    List<ChangeApplicationItem> GetChangeApplicationItems(ServerConnectionData serverConnection, string projectId, ChangeApplication application);

    string PutApplyChanges(ServerConnectionData serverConnection, ProjectData project, ChangeApplication application, IEnumerable<ChangeApplicationItem> items);
    #endregion

    #region Issues
    List<IssueDescriptor> GetIssues(ServerConnectionData serverConnection, string projectId, string collaborationID);
    #endregion

    #region Child projects
    List<ProjectData> GetChildProjects(ServerConnectionData serverConnection, string projectId);
    #endregion

    #region Good Revision

    /// <summary>
    /// Besides the last good revision, this returns the latest revision, an issue list and the HTTP
    /// status. Either revision may be null, so callers can compare the two only after checking
    /// both.
    /// </summary>
    DesignRevisionData? GetLastGoodRevision(ServerConnectionData serverConnection, string projectid, RepositoryDomain? domain, out List<IssueDescriptor> issues,
   out DesignRevisionData? lastRevision, out HttpStatusCode statusCode);
    #endregion

    /// <summary>
    /// Uploads files with a comment and reports through progressData. DownloadData below is the
    /// counterpart and returns local files.
    /// </summary>
    IEnumerable<NotificationMessage> UploadData(IEnumerable<FileInfo> filesToUpload, UiProgressData progressData, ServerConnectionData serverEnvironmentConnection, ProjectData projectData,
                                                string commentText);

    IEnumerable<FileInfo> DownloadData(ServerConnectionData serverConnection, string projectId);
}
