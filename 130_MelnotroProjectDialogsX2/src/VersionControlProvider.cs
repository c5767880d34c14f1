/*
 * Resolves version control design vaults through the client's VersionControl server module. When a
 * vault for a repository GUID is missing, it is registered as an auto-project vault from the EDMS
 * VCS manager's server repository list. GetRepositories walks every active provider's registered
 * vaults and filters them by project category through IsActiveRepository and its helpers.
 * GetDefaultWorkingCopyDir joins a vault's working copy location with a project's repository path
 * for external Git repositories. The other public methods forward to the same command interface,
 * which is looked up again on every access, while the server manager is fetched once per instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rt_EDMS;
using RT_CommonInterfaces;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using Melnotro.ProjectDialogs.Interfaces;
using Rt_EDesignData;
using DXP;

namespace Melnotro.ProjectDialogs.X2
{
    public class VersionControlProvider : IVersionControlProvider
    {
        private const string PropertyNameWorkingCopyPath = "WorkingCopyPath";
        private const string ModeUI = "ui";
        private const string ModeViaUI = "viaUI";

        /// <summary>
        /// The factory result is cached without a null check, so a null manager stays null for the
        /// life of this instance.
        /// </summary>
        private readonly Lazy<IEDMS_DXPServerManager> dxpServerManager =
            new Lazy<IEDMS_DXPServerManager>(() => EDP.Utils.GetDXPServerManager());

        /// <summary>
        /// Permits one refresh of the server repository list in AddAutoProjectVCSRepository; that
        /// method clears it after the refresh, so callers must set it again to allow another.
        /// </summary>
        public bool CanUpdateRepositoryList { get; set; }

        public string GetDesignVaultName(IManagedProject project)
        {
            // May trigger auto-registration through GetDesignVault, and returns null when no vault
            // is found.
            return GetDesignVault(project.RepositoryGuid)?.GetName();
        }

        public string GetDefaultWorkingCopyDir(IManagedProject project, bool askUserForExternal, string defaultWorkingCopyPath, out bool isExternal)
        {
            IVcsDesignVault vcsDesignVault = this.GetDesignVault(project.RepositoryGuid);
            // The vault's own default working copy is preferred; the caller's path is used only
            // when the vault is missing or reports an empty one.
            string defaultWorkingCopyDir = vcsDesignVault?.GetDefaultWorkingCopy();
            if (string.IsNullOrEmpty(defaultWorkingCopyDir))
            {
                defaultWorkingCopyDir = defaultWorkingCopyPath;
            }

            // isExternal is assigned on every path: it is false when the vault is missing and true
            // only for Git vaults of the External repository type.
            isExternal = vcsDesignVault != null
                         && vcsDesignVault.GetProviderType() == TProviderType.ptGIT
                         && vcsDesignVault.GetRepositoryType() == TRepositoryType.External;

            if (isExternal)
            {
                // For external repositories the earlier result is replaced, so the vault's default
                // working copy from above does not carry over here.
                defaultWorkingCopyDir = GetDefaultWorkingCopyPathByExternalRepo(vcsDesignVault, askUserForExternal);
                if (string.IsNullOrEmpty(defaultWorkingCopyDir))
                {
                    defaultWorkingCopyDir = defaultWorkingCopyPath;
                }

                if (!string.IsNullOrEmpty(defaultWorkingCopyDir) && !string.IsNullOrEmpty(project.RepositoryPath))
                {
                    // Forward slashes become backslashes before combining. With working copy
                    // C:\Work and RepositoryPath a/b the result is C:\Work\a\b, and GetFullPath
                    // collapses a/../b to C:\Work\b.
                    var relProjectPath = project.RepositoryPath.Replace('/', '\\');
                    defaultWorkingCopyDir = Path.Combine(defaultWorkingCopyDir, relProjectPath);
                    defaultWorkingCopyDir = Path.GetFullPath(defaultWorkingCopyDir);
                }
            }

            return defaultWorkingCopyDir;
        }

        public IVcsDesignVault GetDesignVault(string repositoryGuid)
        {
            // A second lookup happens only when registration reports success, so a missing vault
            // costs at most one registration attempt per call.
            IVcsDesignVault designVault = VcsBasedProjectCommands.GetDesignVaultByGUID(repositoryGuid);

            if (designVault == null && AddAutoProjectVCSRepository(repositoryGuid))
            {
                designVault = VcsBasedProjectCommands.GetDesignVaultByGUID(repositoryGuid);
            }

            return designVault;
        }

        private bool AddAutoProjectVCSRepository(string repositoryGuid)
        {
            // Returns false quietly at each failed step below, except that a throwing refresh
            // still propagates after the flag is cleared.
            IEDMS_VCSManager vcsManager = DXPServerManager.GetVCSManager();

            if (vcsManager == null)
            {
                return false;
            }

            IVCSRepository vcsServerRepository = vcsManager.GetVCSRepositoryByGUID(repositoryGuid);

            if (vcsServerRepository == null)
            {
                if (!CanUpdateRepositoryList)
                {
                    return false;
                }

                try
                {
                    // Only reached when the repository is unknown and CanUpdateRepositoryList is
                    // set.
                    vcsManager.RefreshVCSRepositoryList();
                }
                finally
                {
                    CanUpdateRepositoryList = false; //To guarantee the flag will be dropped (should only be evaluated once)
                }

                vcsServerRepository = vcsManager.GetVCSRepositoryByGUID(repositoryGuid);

                if (vcsServerRepository == null)
                {
                    return false;
                }
            }

            // The preference path has its trailing separator trimmed, and the all-users documents
            // folder is used when that preference is null or empty.
            string dxpAppDocumentDefaultPath = GlobalVars.DXPWorkspacePreferences.GetDefaultDocumentPath()
                ?.TrimEnd(Path.DirectorySeparatorChar);

            if (string.IsNullOrEmpty(dxpAppDocumentDefaultPath))
            {
                dxpAppDocumentDefaultPath = GlobalVars.Client.GetClientAPI().SpecialFolder_MelnotroAllUserDocuments();
            }

            string workingDir = dxpAppDocumentDefaultPath;

            // The vault is registered as ckAutoProject, which IsActiveRepository excludes, so
            // these vaults never appear in GetRepositories listings. Success is reported without
            // checking the registration; the caller's second lookup does that.
            VcsBasedProjectCommands.AddVCSRepository(
                vcsServerRepository.GetName(),
                vcsServerRepository.GetPath(),
                vcsServerRepository.GetGUID(),
                workingDir,
                vcsServerRepository.GetProvider(),
                TCreateKind.ckAutoProject,
                vcsServerRepository.GetKind());

            return true;
        }

        public bool IsVcsEnabled()
        {
            // True only when the module exists and implements IVcsManager, so a missing module
            // gives false rather than an exception.
            return GlobalVars.Client.GetServerModuleByName("VersionControl") is IVcsManager;
        }
        
        public Repository[] GetRepositories(ProjectCategoryType categoryType)
        {
            // Local projects get null, not an empty array. The null check covers a module that
            // exists but does not implement IVcsBasedProjectCommands, since a missing module
            // throws in VcsServerModule first.
            if (categoryType == ProjectCategoryType.Local || VcsBasedProjectCommands == null)
            {
                return null;
            }

            List<Repository> result = new List<Repository>();

            for (int i = 0; i < VcsBasedProjectCommands.GetVcsProvidersCount(); i++)
            {
                bool isActive;
                // Inactive or null providers are skipped, and each remaining provider's vaults are
                // indexed from zero.
                IVcsProvider vcsProvider = VcsBasedProjectCommands.GetVcsProvider(i, out isActive);

                if (!isActive || vcsProvider == null)
                {
                    continue;
                }

                for (int j = 0; j < vcsProvider.RegisteredDesignVaultCount(); j++)
                {
                    IVcsDesignVault vcsDesignVault = vcsProvider.GetRegisteredDesignVault(j);
                    if (IsActiveRepository(vcsDesignVault, categoryType))
                    {
                        result.Add(new Repository(vcsDesignVault.GetName(), vcsDesignVault));
                    }
                }
            }

            return result.ToArray();
        }

        public Repository GetDefaultServerRepository()
        {
            Repository[] repositories = GetRepositories(ProjectCategoryType.Server);
            // Returns null when GetRepositories returns null; otherwise returns the first
            // server-category repository of internal type, or null if none qualifies.
            return repositories?.FirstOrDefault(r => r.Provider.GetRepositoryType() == TRepositoryType.TRepositoryType_Internal);
        }

        public bool TryCheckoutProjectNoUI(
            IVcsDesignVault designVault,
            string localPath,
            string vcsPath,
            string relPath,
            int revisionId)
        {
            return VcsBasedProjectCommands.TryCheckoutProjectNoUI(
                designVault,
                string.Empty,
                string.Empty,
                localPath,
                vcsPath,
                relPath,
                revisionId);
        }

        public void AddProjectFolderToVCSNoUI(
            IVcsProject vcsProject,
            IVcsDesignVault designVault,
            string projectFileName,
            string projectVCSPath,
            string comment)
        {
            VcsBasedProjectCommands.AddProjectFolderToVCSNoUI(
                vcsProject,
                designVault,
                projectFileName,
                projectVCSPath,
                comment);
        }

        public Repository GetRepositoryByAddress(string repositoryAddress)
        {
            var vcsDesignVault = VcsBasedProjectCommands.GetDesignVaultByPath(repositoryAddress);

            if (vcsDesignVault == null)
            { 
                // Throws rather than returning null, unlike GetDesignVault.
                throw new Exception($"Repository can not be found on the path \"{repositoryAddress}\".");
            }

            return new Repository(vcsDesignVault.GetName(), vcsDesignVault);
        }

        public bool SelectRepositoryPath(IVcsDesignVault vcsDesign, ref string path, bool createNewFolder)
        {
            // createNewFolder picks which selection command runs, and either may rewrite path
            // through the ref argument.
            return createNewFolder
                ? VcsBasedProjectCommands.SelectNewRepositoryPath(vcsDesign, ref path)
                : VcsBasedProjectCommands.SelectRepositoryPath(vcsDesign, ref path);
        }

        public bool CanAddProjectToVCS(IVcsDesignVault designVault, string projectName, string projectVcsPath, out string message)
        {
            // The EDesignData module is looked up by name on each call.
            return (GlobalVars.Client.GetServerModuleByName("EDesignData") as IEDesignData_VcsBasedProjectActions)
                .CanAddProjectToVCS(designVault, projectName, projectVcsPath, out message);
        }

        public IVcsDesignVault AddVCSRepository(
            string repositoryName,
            string repositoryPath,
            string repositoryGUID,
            string workingCopyDir,
            TProviderType providerType,
            TCreateKind argCreateKind,
            TRepositoryType repositoryType)
        {
            VcsBasedProjectCommands.AddVCSRepository(
                repositoryName,
                repositoryPath,
                repositoryGUID,
                workingCopyDir,
                providerType,
                argCreateKind,
                repositoryType);
            // The returned vault comes from a fresh lookup by the same GUID.
            return VcsBasedProjectCommands.GetDesignVaultByGUID(repositoryGUID);
        }

        private bool IsActiveRepository(IVcsDesignVault vcsDesignVault, ProjectCategoryType categoryType)
        {
            if (vcsDesignVault == null)
            {
                return false;
            }

            if (!vcsDesignVault.GetActivated())
            {
                return false;
            }

            TCreateKind createKind = vcsDesignVault.GetCreateKindKind();

            if (createKind == TCreateKind.ckAutoProject)
            {
                return false;
            }

            if (!IsRepositorySupported(vcsDesignVault))
            {
                return false;
            }

            // Server listings accept only ckAuto vaults, and while connected to a workspace only
            // internal ones; for example, a ckAuto external vault is rejected here while
            // connected.
            if (categoryType == ProjectCategoryType.Server)
            {
                if (createKind != TCreateKind.ckAuto || !IsAutoRepositoryAvailableForCurrentServer(vcsDesignVault))
                {
                    return false;
                }
            }
            else
            {
                // Outside the Server category, internal Git vaults are always excluded, and the
                // VersionControl category also drops ckAuto vaults that
                // IsAutoRepositoryAvailableForCurrentServer rejects.
                if (vcsDesignVault.GetProviderType() == TProviderType.ptGIT && vcsDesignVault.GetRepositoryType() == TRepositoryType.TRepositoryType_Internal)
                {
                    return false;
                }

                if (categoryType == ProjectCategoryType.VersionControl && createKind == TCreateKind.ckAuto && !IsAutoRepositoryAvailableForCurrentServer(vcsDesignVault))
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsAutoRepositoryAvailableForCurrentServer(IVcsDesignVault vcsDesignVault)
        {
            // Without a workspace connection every auto vault counts as available, whatever its
            // repository type.
            if (!Edms.IsConnectedToWorkspace())
            {
                return true;
            }

            return vcsDesignVault.GetRepositoryType() == TRepositoryType.TRepositoryType_Internal;
        }

        private bool IsRepositorySupported(IVcsDesignVault vcsDesignVault)
        {
            // A vault with no managed GUID, or one the server does not know, is treated as
            // supported; the null-conditional chain also covers a missing manager.
            if (!string.IsNullOrEmpty(vcsDesignVault.GetManagedRepositoryGUID()))
            {
                IVCSRepository vcsRepository = DXPServerManager?.GetVCSManager()?.GetVCSRepositoryByGUID(vcsDesignVault.GetManagedRepositoryGUID());
                if (vcsRepository != null)
                {
                    if (!vcsRepository.GetAccessable() || vcsRepository.GetIsAutogenerated())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private IServerModule VcsServerModule
        {
            // Looked up by name on every access, and throws when the module is absent.
            get => GlobalVars.Client.GetServerModuleByName("VersionControl")
                   ?? throw new Exception("VersionControl is not available");
        }

        private IVcsBasedProjectCommands VcsBasedProjectCommands
            => VcsServerModule as IVcsBasedProjectCommands;

        private IEDMS_DXPServerManager DXPServerManager => dxpServerManager.Value;

        private string GetDefaultWorkingCopyPathByExternalRepo(IVcsDesignVault designVault, bool askUser)
        {
            if (designVault == null)
            { 
                throw new ArgumentNullException(nameof(designVault));
            }
            
            // Vaults that advertise the VcsDesignVault2 service are asked for the WorkingCopyPath
            // property, with askUser choosing the viaUI mode over ui. Other vaults fall back to
            // their default working copy.
            if (designVault is ISupportService supportService
                && supportService.SupportsService("VcsDesignVault2"))
            {
                var vcsDesignVault2 = DxpSdkLibrary.GetHardInterfaceByDispatch<IVcsDesignVault2>(designVault);
                return vcsDesignVault2.GetPropertyValue(PropertyNameWorkingCopyPath, askUser ? ModeViaUI : ModeUI);
            }
            
            return designVault?.GetDefaultWorkingCopy();
        }
    }
}
