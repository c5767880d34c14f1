using System;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;


namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Service for providing information and manipulation with projects in server database
    /// </summary>
    public interface IProjectService : IApplicationSpecific
    {
        /// <summary>
        /// Event fired after project change
        /// </summary>
        event ProjectChangedHandler ProjectChanged;

        /// <summary>
        /// Currently used project
        /// </summary>
        ProjectData CurrentProject { get; }

        /// <summary>
        /// Inform the platform that user has changed the current document.
        /// </summary>
        /// <param name="documentName">document identification</param>
        void SetCurrentDocument(string documentName);
        /// <summary>
        /// Records the time of the last acknowledged revision.
        /// </summary>
        void UpdateLastAcknowledgement(DateTime lastRevisionTime);

        void CloseCurrentProject();

        /// <summary>
        /// Shows the creation UI for the connection.
        /// </summary>
        ProjectData ShowProjectCreationUi( ServerConnectionData connection );

        /// <summary>
        /// Creates a new project on server
        /// </summary>
        void CreateProject(ServerConnectionData connection, ProjectData project);

        /// <summary>
        /// Get list of available projects
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        ProjectData[] GetAvailableProjects( ServerConnectionData connection, UiProgressData progress = null  );

        /// <summary>
        /// Lets the user pick from availableProjects; allowCreateNewProject also allows a new
        /// project to be created.
        /// </summary>
        ProjectData SelectProjectUi( ServerConnectionData connection, ProjectData[] availableProjects, bool allowCreateNewProject, bool isMultiboard );

        /// <summary>
        /// Tries to resolve the local mapping of one project; the result reports whether it
        /// succeeded.
        /// </summary>
        bool ResolveOneProjectLocalMap(ProjectData project);
        void CheckoutProject(ProjectData project);
        #region external projects stuff

        /// <summary>
        /// Returns an untyped object for the guid.
        /// </summary>
        object GetProjectByGUID(ServerConnectionData connection, string guid);
        #endregion
    }
}
