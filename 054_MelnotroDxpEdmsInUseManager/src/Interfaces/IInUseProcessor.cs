using Melnotro.Sdk.DxpAppServer.Contracts.InUseService;
using Melnotro.Dxp.Edms.InUseManager.Model;
using Melnotro.Dxp.Edms.InUseManager.PopupNotifications;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Dxp.Edms.InUseManager.Interfaces
{
    public interface IInUseProcessor : IDisposable
    {
        /// <returns> Document status from the point of view of the current user and other users. </returns>
        Tuple<LocalDocumentState, RemoteDocumentState> GetLocalAndRemoteDocumentState(string projectGuid, string documentRelativePath);
        /// <summary>
        /// Overload taking a full path; the project is resolved from the path instead of a guid.
        /// </summary>
        Tuple<LocalDocumentState, RemoteDocumentState> GetLocalAndRemoteDocumentState(string projectDocumentFullPath);

        /// <returns> Project status </returns>
        Tuple<LocalProjectState, RemoteProjectState> GetLocalAndRemoteProjectStates(string projectGuid);

        /// <returns> Local project states</returns>
        List<LocalProjectState> GetLocalProjectStates();

        /// <summary>
        /// Compared with current states, this is where LocalProjectAdded and LocalProjectRemoved
        /// are expected to originate.
        /// </summary>
        void UpdateLocalProjectStates(IEnumerable<LocalProjectState> localProjectStates);

        /// <summary>
        /// By default closing may run in the background; pass true when the caller needs it
        /// finished before continuing.
        /// </summary>
        void CloseProjects(IEnumerable<string> closedProjectGuids, bool runSynchronously = false);

        /// <summary>
        /// One message may raise several events, according to the ChangeType flags it yields.
        /// </summary>
        void HandleProjectPushNotification(ProjectWsMessage projectWsMessage);

        /// <summary>
        /// Loads information about projects that are opened or being edited by someone.
        /// Connects WebSocket
        /// </summary>
        void LoadStates();

        /// <summary>
        /// In terms of 1 user -  event will be raised only for remote projects
        /// </summary>
        event EventHandler<DocumentEventArgs> DocumentUsersChanged;

        /// <summary>
        /// In terms of 1 user -  event will be raised only for remote projects
        /// </summary>
        event EventHandler<DocumentEventArgs> ConflictEditorAppeared;

        /// <summary>
        /// In terms of 1 user -  event will be raised only for remote projects
        /// </summary>
        event EventHandler<ProjectEventArgs> ProjectVcsRevisionChanged;

        /// <summary>
        /// Covers only projects of the current user, unlike the remote-only events above.
        /// </summary>
        event EventHandler<ProjectEventArgs> LocalProjectAdded;
        event EventHandler<ProjectEventArgs> LocalProjectRemoved;
    }
}
