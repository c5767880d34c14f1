/*
 * Adapts a git service to the host's version-control provider contract by overriding the
 * AbstractVcsProvider hooks. Repository work such as check, commit, create, export, import and
 * pull goes to the IGitService obtained once in the constructor, mostly together with the identity
 * from UserIdentityService. Design-vault registry calls go to IGitPreferences. Operations the
 * provider does not support return fixed values (-14, false or an empty file list).
 * String-returning operations signal success with an empty string and failure with a message,
 * while CreateProjectImpl builds each project around a git service from a new factory call.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Melnotro.Vcs.Common.Classes;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Contracts.Models;
using Melnotro.Vcs.Git.Services;

using DXP;

namespace Melnotro.Vcs.Git
{
    public class GitProvider : AbstractVcsProvider, IGitProvider
    {
        private readonly IGitService gitService;
        private readonly Func<IGitService> gitServiceFactory;
        private readonly IFileSystemService fileSystemService;
        private readonly IUIFactory uiFactory;
        private readonly IGitDesignVaultFactory vaultFactory;
        private readonly IGitPreferences gitPreferences;
        private readonly IGitVcsFileNamesFactory vcsFileNamesFactory;
        private readonly ICredentialsService credentialsService;
        private readonly UserIdentityService userIdentityService;

        /// <summary>
        /// The factory is invoked once here, and the resulting service backs every provider-level
        /// operation for this instance's lifetime.
        /// </summary>
        public GitProvider(IGitPreferences gitPreferences, IUIFactory uiFactory, IGitDesignVaultFactory vaultFactory,
            Func<IGitService> gitServiceFactory, IFileSystemService fileSystemService,
            IGitVcsFileNamesFactory vcsFileNamesFactory, ICredentialsService credentialsService,
            UserIdentityService userIdentityService)
        {
            this.uiFactory = uiFactory;
            this.vaultFactory = vaultFactory;
            this.gitPreferences = gitPreferences;
            gitService = gitServiceFactory();
            this.gitServiceFactory = gitServiceFactory;
            this.fileSystemService = fileSystemService;
            this.vcsFileNamesFactory = vcsFileNamesFactory;
            this.credentialsService = credentialsService;
            this.userIdentityService = userIdentityService;
        }

        protected override bool BrowseRepositoryImpl(ref string repositoryAddress)
        {
            return false;
        }

        protected override bool CanCreateDesignVaultImpl()
        {
            return true;
        }

        protected override bool CheckRepositoryImpl(ref string repositoryAddress)
        {
            // The ref address is handed to the service and returned to the caller unchanged.
            return gitService.CheckRepository(repositoryAddress);
        }

        /// <summary>
        /// Empty string means success; a failure result turns into its message text for the host.
        /// </summary>
        protected override string CommitImpl(string repositoryAddress, string localDirectory, string comment,
            IVcsFileNames fileNames)
        {
            var userIdentity = userIdentityService.GetMelnotroIdentity();
            var result = gitService.Commit(localDirectory, fileNames, comment, userIdentity);

            return result.IsSuccess ? string.Empty : result.Message;
        }

        protected override IVcsProject CreateProjectImpl()
        {
            return new GitVcsProject(gitPreferences, gitServiceFactory(), fileSystemService,
                vcsFileNamesFactory, uiFactory, credentialsService, userIdentityService);
        }

        /// <summary>
        /// Returns a DialogResult cast to int: DialogResult.OK (1) when creation succeeds,
        /// otherwise DialogResult.No (7). The repository address serves as both the repository
        /// location and the default working copy.
        /// </summary>
        protected override int CreateRepositoryImpl(ref string repositoryAddress)
        {
            var result = DialogResult.No;
            var repositorySettings = new RepositorySettings
            {
                RepositoryLocation = repositoryAddress,
                DefaultWorkingCopy = repositoryAddress
            };

            var userIdentity = userIdentityService.GetMelnotroIdentity();

            var gitOperationResult = gitService.Create(repositorySettings, userIdentity);
            if (gitOperationResult.IsSuccess)
            {
                result = DialogResult.OK;
            }

            return (int)result;
        }

        protected override bool CreateRepositorySilentlyImpl(ref string repositoryAddress, bool data)
        {
            // Uses the same settings shape as CreateRepositoryImpl, but reports plain success as a
            // bool instead of a dialog code.
            var repositorySettings = new RepositorySettings
            {
                RepositoryLocation = repositoryAddress,
                DefaultWorkingCopy = repositoryAddress
            };

            var userIdentity = userIdentityService.GetMelnotroIdentity();
            var gitOperationResult = gitService.CreateSilently(repositorySettings, userIdentity);

            return gitOperationResult.IsSuccess;
        }

        protected override int DownloadImpl(string repositoryAddress, string fileName, string localDirectory)
        {
            // Returns the same -14 code as ResolveImpl and ShallowCheckOutImpl, none of which
            // perform any work.
            return -14;
        }

        protected override string ExportImpl(string repositoryAddress, string path, string localDirectory)
        {
            // Unlike CommitImpl and ImportImpl, this method catches exceptions from the export and
            // returns their message, so the host always receives a string.
            try
            {
                var result = gitService.Export(path, localDirectory);
                return result.IsSuccess ? string.Empty : result.Message;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        protected override bool GetAutoConnectImpl()
        {
            return false;
        }

        protected override string GetNameImpl()
        {
            return "Git";
        }

        protected override IOptionsPage GetOptionPageImpl()
        {
            // Each call creates a new options form and wraps it in an OptionsPage.
            return new OptionsPage(uiFactory.CreateOptionsForm());
        }

        protected override bool GetValidImpl()
        {
            return true;
        }

        protected override string ImportImpl(string repositoryAddress, string path, string localDirectory,
            string comment)
        {
            // The file list comes from fileSystemService.GetFiles for localDirectory and is
            // materialised with ToList before the import call.
            var result = gitService.ImportFiles(repositoryAddress, localDirectory,
                fileSystemService.GetFiles(localDirectory, true).ToList());
            return result.IsSuccess ? string.Empty : result.Message;
        }

        protected override bool IsUnderVersionControlImpl(string directory)
        {
            return gitService.IsUnderVersionControlImpl(directory);
        }

        protected override IVcsFileNames ListRepositoryImpl(string repositoryAddress, string path, bool recursive)
        {
            // Always returns an empty list because the repository contents are never queried.
            return new VcsFileNames();
        }

        protected override int ResolveImpl(string localDirectory, IVcsFileNames fileNames)
        {
            return -14;
        }

        protected override bool SelectModuleImpl(string auxProject, ref string module)
        {
            return false;
        }

        protected override int ShallowCheckOutImpl(string repositoryAddress, string path, string localDirectory)
        {
            return -14;
        }

        protected override int UpdateImpl(string repositoryAddress, string localDirectory)
        {
            var userIdentity = userIdentityService.GetMelnotroIdentity();
            // The pull result's ErrorCode is passed back unchanged as the host's integer status.
            return gitService.Pull(localDirectory, userIdentity).ErrorCode;
        }

        protected override IVcsDesignVault CreateDesignVaultImpl()
        {
            return vaultFactory.Create();
        }

        protected override IVcsDesignVault AddRegisteredDesignVaultImpl()
        {
            // This method and the other design-vault registry hooks below delegate directly to
            // IGitPreferences, which holds the registered vaults.
            return gitPreferences.AddDesignVault();
        }

        protected override void SaveOptionsImpl()
        {
            // Persists the preferences through their INI storage.
            gitPreferences.SaveToIni();
        }

        protected override IVcsDesignVault GetRegisteredDesignVaultImpl(int i)
        {
            // The index is passed straight through, so range checking is left to GetDesignVault.
            return gitPreferences.GetDesignVault(i);
        }

        protected override int RegisteredDesignVaultCountImpl()
        {
            return gitPreferences.DesignVaultCount();
        }

        protected override void ClearRegisteredDesignVaultsImpl()
        {
            gitPreferences.ClearDesignVaults();
        }

        protected override string GetMetadataPathImpl()
        {
            // Reports the folder name the host should treat as git metadata inside a working copy.
            return ".git";
        }

        protected override IVcsFileNames GetServiceFilenamesImpl()
        {
            // Only .gitignore is reported as a service file.
            var filenames = new VcsFileNames();
            filenames.Add(".gitignore");
            return filenames;
        }
    }
}
