/*
 * Reports login and server connection, workspace connections, feature availability, user,
 * organization and session IDs, and service URLs. It also computes a ConnectionState for a
 * project. AvailableWorkspaceConnectionsLoaded is an event paired with the IsWorkspacesLoaded
 * flag.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Comments.Contracts
{
    public interface IUserConnectionsProvider
    {
        IEnumerable<IWorkspaceConnectionInfo> GetAvailableWorkspaceConnectionsInfo();

        event EventHandler AvailableWorkspaceConnectionsLoaded;

        string GetConnectedWorkspaceGuid();
        bool GetIsWorkspace(string projectVaultGuid);
        string GetWorkspaceHRID(string projectVaultGuid);
        string GetFocusedProjectVaultHRID();

        bool IsWorkspacesLoaded { get; }

        bool IsCurrentConnectionWorkspace { get; }

        bool IsCommentsFeatureSupported { get; }

        bool IsCommentImagesFeatureSupported { get; }

        bool IsInvitationFeatureSupported { get; }

        bool IsLightWeightTasksFeatureAvailable { get; }
        bool IsGeneralTasksFeatureAvailable { get; }

        bool IsCommentsExportFeatureAvailable { get; }

        bool IsDesignReviewFeatureAvailable { get; }

        /// <summary>
        /// Returns availability as a bool plus a featureState string through the out parameter,
        /// which an implementation must assign on every return path.
        /// </summary>
        bool IsCommentsFeatureAvailableForDocument(string documentKind, out string featureState);

        bool IsLoggedIn { get; }

        bool IsConnectedToServer { get; }

        bool IsAnnotationsFeatureSupported { get; }

        bool IsRequirementsOptionEnabled { get; }

        bool IsWorkspaceGuestsSupported { get; }

        string GetFreeDocumentsProjectID();
        string GetGlobalIDsServiceUrl();
        string GetSharingServiceUrl();
        string GetGlobalSessionID();
        string GetLoggedInUserOrganizationID();
        /// <summary>
        /// Unlike the other ID getters, returns an array of IDs rather than a single string.
        /// </summary>
        string[] GetLoggedInUserIDs();
        string GetPortalUserID();

        string GetServerUserID();
        string GetServerOrganizationGuid();
        /// <summary>
        /// Yields one of the ConnectionState values for the given project.
        /// </summary>
        ConnectionState GetState(IProjectInfo projectInfo);
    }
}
