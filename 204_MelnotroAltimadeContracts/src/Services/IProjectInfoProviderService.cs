/*
 * Produces IProjectInfo for the current project, a project file path, an IProject or a server
 * document.
 */
using Melnotro.Altimade.Contracts.Model;
using DXP;
using EDP;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Altimade.Contracts.Services
{
    public interface IProjectInfoProviderService
    {
        IProjectInfo GetCurrentProjectInfo();
        IProjectInfo GetProjectInfo(string projectFilePath);
        IProjectInfo GetProjectInfo(IProject project);
        IProjectInfo GetProjectInfo(IServerDocument document);
        /// <summary>
        /// Takes an existing IProjectInfo together with its IProject to fill document paths; force
        /// is optional and defaults to false.
        /// </summary>
        void FillProjectDocumentsPath(IProject project, IProjectInfo projectInfo, bool force = false);
    }
}
