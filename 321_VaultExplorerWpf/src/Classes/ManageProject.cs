/*
 * Clones a managed project in two steps: it looks up the project by GUID through the projects
 * service, which is reached via a lazily created DXP server manager. It then passes the project to
 * the clone dialog of the EDesignData server module and copies the dialog's outputs into an
 * OpeningManagedProject. A lookup error or a declined dialog gives null, and any unavailable
 * service raises an exception.
 */
using System;
using DXP;
using DXPServerSDK;
using EDMS_Client;
using EDMS_Server;
using EDP;
using VaultExplorer.Common;
using Logger = VaultExplorer.Common.Managers.Logger;

namespace VaultExplorer.Wpf.Classes
{
    public class ManageProject
    {
        /// <summary>
        /// Resolved once, on first use, then reused; a null manager is turned into an exception
        /// instead of being cached as null.
        /// </summary>
        private readonly Lazy<IEDMS_DXPServerManager> dxpServerManager = new(() =>
        {
            var result = EDP.Utils.GetDXPServerManager();
            if (result == null)
                throw new Exception("EDMS_DXPServerManager is not available.");

            return result;
        });

        public OpeningManagedProject? CloneProject(string projectGUID)
        {
            OpeningManagedProject? openingProject = null;

            var project = IEDMS_ManagedProjectsServiceHelper.GetProjectByGUID(ProjectsService, projectGUID,
                out var errorMessage);

            // Failure is detected by a non-empty error message rather than by a null project, and
            // is logged and answered with null.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                Logger.Info("Error during get project by GUID:" + projectGUID + ", Message:" + errorMessage);
                return null;
            }

            // The result is built only when the dialog returns true; otherwise null is returned.
            if (VcsBasedProjectActions.CloneDialog(project, out var vault, out var nameAsResult, out var workingCopyDir,
                out var repositoryPath, out var guid, out var type, out var parameters))
            {
                openingProject = new OpeningManagedProject
                {
                    Guid = guid,
                    Name = nameAsResult,
                    Parameters = parameters,
                    RepositoryPath = repositoryPath,
                    Type = type,
                    VcsDesignVault = vault,
                    WorkingCopyDir = workingCopyDir
                };
            }

            return openingProject;
        }

        private IEDesignData_VcsBasedProjectActions VcsBasedProjectActions
        {
            get
            {
                // Looked up again on every access; if the module exists but has another type, the
                // cast throws before the null check.
                var service = (IEDesignData_VcsBasedProjectActions)IClientHelper.GetServerModuleByName(GlobalVars.Client, "EDesignData");
                if (service == null)
                {
                    throw new Exception("EDesignData_VcsBasedProjectActions is not available.");
                }

                return service;
            }
        }

        private IEDMS_DXPServerManager DXPServerManager => dxpServerManager.Value;

        private IEDMS_ManagedProjectsService ProjectsService
        {
            get
            {
                var service = IEDMS_DXPServerManagerHelper.GetProjectsService(DXPServerManager);
                if (service == null)
                {
                    throw new Exception("ManagedProjectsService is not available.");
                }

                return service;
            }
        }
    }
}
