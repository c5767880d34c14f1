/*
 * Creates Git design vaults. Each vault shares the UI, file-name, dialog, credentials, settings
 * and identity services held by the factory, and gets its own Git service from a delegate.
 */
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.Services;

namespace Melnotro.Vcs.Git.Implementation
{
    public class GitDesignVaultFactory : IGitDesignVaultFactory
    {
        private readonly Func<IGitService> gitServiceFactory;
        private readonly IUIFactory uiFactory;
        private readonly IGitVcsFileNamesFactory vcsFileNamesFactory;
        private readonly IFileSystemDialog fileSystemDialog;
        private readonly ICredentialsService credentialsService;
        private readonly ISettingsService settingsService;
        private readonly UserIdentityService userIdentityService;

        public GitDesignVaultFactory(IUIFactory uiFactory, Func<IGitService> gitServiceFactory, IGitVcsFileNamesFactory vcsFileNamesFactory, IFileSystemDialog fileSystemDialog, ICredentialsService credentialsService, ISettingsService settingsService, UserIdentityService userIdentityService)
        {
            this.uiFactory = uiFactory;
            this.gitServiceFactory = gitServiceFactory;
            this.vcsFileNamesFactory = vcsFileNamesFactory;
            this.fileSystemDialog = fileSystemDialog;
            this.credentialsService = credentialsService;
            this.settingsService = settingsService;
            this.userIdentityService = userIdentityService;
        }

        public IGitDesignVault Create()
        {
            // The Git service delegate is called once per Create, so whatever it returns belongs
            // to that vault, while every other dependency is the same instance for all vaults.
            return new GitDesignVault(uiFactory, gitServiceFactory(), vcsFileNamesFactory, fileSystemDialog, credentialsService, settingsService, userIdentityService);
        }
    }
}
