using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.InUseService;
using Melnotro.Dxp.Edms.InUseManager.Model;

namespace Melnotro.Dxp.Edms.InUseManager.Interfaces
{
    internal interface IDxpHelper
    {
        /// <summary>
        /// Get project by document file name. Async method
        /// It resets focused project as well
        /// </summary>
        Task<LocalProjectState> GetProjectStateByDocumentAsync(string documentFileName);

        /// <summary>
        /// Get project state by project file. Async. Doesn't affects focus project
        /// </summary>
        Task<LocalProjectState> GetProjectStateByProjectFileAsync(string projectFileName, bool projectDocumentChanged = false);

        /// <summary>
        /// Get states of opened projects only.
        /// </summary>
        Task<LocalProjectState[]> GetOpenedProjectStatesAsync();

        /// <summary>
        /// Returns information about managed projects: determines whether 
        /// the project has been modified relative to the latest version on the server.
        /// </summary>
        /// <param name="projectGuids">Projects guids</param>
        /// <returns>Information about managed projects: determines whether 
        /// the project has been modified relative to the latest version on the server.</returns>
        Task<LocalProjectState[]> GetProjectStatesAsync(IEnumerable<string> projectGuids);

        /// <summary>
        /// Refresh information about VCS revision of the project
        /// </summary>
        void RefreshProjectVcsStatus(string projectGuid);

        /// <summary>
        /// Async and separate from RefreshProjectVcsStatus, so a refresh just issued may not be
        /// reflected yet.
        /// </summary>
        Task<string> GetLatestKnownVcsRevisionAsync(string projectGuid);

        /// <param name="projectFileName">Full path to the project file</param>
        string GetManagedProjectGuidByProjectFileName(string projectFileName);

        /// <param name="documentFileName">Full path to the document</param>
        string GetManagedProjectGuidByDocumentFileName(string documentFileName);

        /// <summary>
        /// silentMode defaults to false, so callers must pass true explicitly to suppress any
        /// prompting.
        /// </summary>
        void RevertChangesInDocument(string documentFullPath, bool silentMode = false);

        void UpdateFocusedProjectFromServer();

        /// <summary>
        /// Unlike RefreshProjectVcsStatus, this clears cached data rather than updating it.
        /// </summary>
        void ResetProjectVcsCache(string projectGuid);
    }
}
