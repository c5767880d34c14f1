/*
 * Registers the Git UI's interface-to-implementation mappings in a DependencyContainer so later
 * resolves find concrete views, view models and dialogs. Initialize must run on a container before
 * anything resolves these interfaces from it; several of them, such as IVaultSettingsDialog,
 * IUserCredentialDialog, IMergeDialog and ICreateRepositoryViewModel, are resolved by UIFactory.
 */
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.InversionOfControl;
using Melnotro.Vcs.Git.UI.Dialogs;
using Melnotro.Vcs.Git.UI.ViewModels;
using Melnotro.Vcs.Git.UI.Views;

namespace Melnotro.Vcs.Git.UI
{
    public static class Bootstrapper
    {
        public static void Initialize(DependencyContainer container)
        {
            // UIFactory is the only singleton among the fourteen registrations, so one shared
            // instance serves every resolve.
            container.Register<IUIFactory, UIFactory>(Lifetime.Singleton);
            // The remaining thirteen are transient, giving a new instance per resolve, so dialogs
            // and view models keep no state between uses.
            container.Register<IConnectToView, ConnectToView>(Lifetime.Transient);
            container.Register<IUserCredentialView, UserCredentialView>(Lifetime.Transient);
            container.Register<IConnectToViewModel, ConnectToViewModel>(Lifetime.Transient);
            container.Register<IUserCredentialViewModel, UserCredentialViewModel>(Lifetime.Transient);
            container.Register<IVaultSettingsDialog, VaultSettingsDialog>(Lifetime.Transient);
            container.Register<IUserCredentialDialog, UserCredentialDialog>(Lifetime.Transient);
            container.Register<ISshAuthViewModel, SshAuthViewModel>(Lifetime.Transient);
            container.Register<IFileSystemDialog, FileSystemDialog>(Lifetime.Transient);
            container.Register<IBasicAuthViewModel, BasicAuthViewModel>(Lifetime.Transient);
            container.Register<IMergeViewModel, MergeViewModel>(Lifetime.Transient);
            container.Register<IMergeView, MergeView>(Lifetime.Transient);
            container.Register<IMergeDialog, MergeDialog>(Lifetime.Transient);
            container.Register<ICreateRepositoryViewModel, CreateRepositoryViewModel>(Lifetime.Transient);
        }
    }
}
