/*
 * Wires every domain service, options-form data manager and command handler into the
 * DependencyContainer in one fluent chain. Each Register maps an interface to its concrete class
 * and returns something Register can be called on again. All but one registration pass
 * Lifetime.Container. Adding a service means adding one link to the chain, and removing a link
 * leaves any class that takes that interface in its constructor without it.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.Contracts.Interfaces.Cache;
using Melnotro.VersionControl.Contracts.Interfaces.CopyPaste;
using Melnotro.VersionControl.Contracts.Interfaces.History;
using Melnotro.VersionControl.Contracts.Interfaces.Notification;
using Melnotro.VersionControl.Contracts.Interfaces.Tree;
using Melnotro.VersionControl.Contracts.Models.Tree;
using Melnotro.VersionControl.DomainServices.Background;
using Melnotro.VersionControl.DomainServices.Cache;
using Melnotro.VersionControl.DomainServices.CommandHandlers;
using Melnotro.VersionControl.DomainServices.CopyPaste;
using Melnotro.VersionControl.DomainServices.History;
using Melnotro.VersionControl.DomainServices.Notification;
using Melnotro.VersionControl.DomainServices.Tree;
using Melnotro.VersionControl.InversionOfControl;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// Wires the extension's domain services into the container; the host's services (client,
    /// workspace, dialog manager) are registered before. The services that keep state (providers,
    /// the status cache, the background queue, copy and paste) are one per container.
    /// </summary>
    public static class Bootstrapper
    {
        /// <summary>
        /// Adds 34 registrations to a container that already holds the host's services.
        /// </summary>
        public static void Initialize(DependencyContainer container)
        {
            // The constructors shown elsewhere show the dependencies at work. ProviderLoader takes
            // IProviderDefinitions; SvnDbLibService takes IVcsPreferences and IDXPWorkSpace; each
            // options-form data manager takes IClient, IFileSystemService and its own preferences
            // service. All of these except IClient and IDXPWorkSpace come from this chain. With
            // one instance per container, ProviderLoader's table of loaded libraries persists
            // across callers, so its checkExisting test works between them. IRegistryService alone
            // is registered without a lifetime argument and gets the container's default.
            container.Register<IFileSystemService, FileSystemService>(Lifetime.Container)
                     .Register<IVcsFileNamesFactory, VcsFileNamesFactory>(Lifetime.Container)
                     .Register<IProviderDefinitions, ProviderDefinitions>(Lifetime.Container)
                     .Register<IProviderLoader, ProviderLoader>(Lifetime.Container)
                     .Register<IVcsProviderManager, VcsProviderManager>(Lifetime.Container)
                     .Register<IVcsPreferences, VcsPreferences>(Lifetime.Container)
                     .Register<IVcsProjectMetadataCacheStorage, VcsProjectMetadataCache>(Lifetime.Container)
                     .Register<INotificationService, NotificationService>(Lifetime.Container)
                     .Register<IVcsBackgroundService, VcsBackgroundService>(Lifetime.Container)
                     .Register<IVcsStatusService, VcsStatusService>(Lifetime.Container)
                     .Register<ISvnDbLibService, SvnDbLibService>(Lifetime.Container)
                     .Register<IVcsFileService, VcsFileService>(Lifetime.Container)
                     .Register<IHistoryComparerService, HistoryComparerService>(Lifetime.Container)
                     .Register<IRevisionsHistoryService, RevisionsHistoryService>(Lifetime.Container)
                     .Register<ILocalHistoryService, LocalHistoryService>(Lifetime.Container)
                     .Register<ICombinedHistoryService, CombinedHistoryService>(Lifetime.Container)
                     .Register<IIconFileImageExtractorService, IconFileImageExtractorService>(Lifetime.Container)
                     .Register<IVcsProjectService, VcsProjectService>(Lifetime.Container)
                     .Register<IUIService, UIService>(Lifetime.Container)
                     .Register<ICopyPasteService, CopyPasteService>(Lifetime.Container)
                     .Register<ITreeBuilderService<TreeItem>, TreeBuilderService>(Lifetime.Container)
                     .Register<IRegistryService, RegistryService>()
                     .Register<ICommentHistoryService, CommentHistoryService>(Lifetime.Container)
                     .Register<IPreferencesRepositoryService, PreferencesRepositoryService>(Lifetime.Container)
                     .Register<IPreferencesLocalHistoryService, PreferencesLocalHistoryService>(Lifetime.Container)
                     .Register<IPreferencesSvnLibrariesService, PreferencesSvnLibrariesService>(Lifetime.Container)
                     .Register<IVersionControlOptionsFormDataManager, VersionControlOptionsFormDataManager>(Lifetime.Container)
                     .Register<ILocalHistoryOptionsFormDataManager, LocalHistoryOptionsFormDataManager>(Lifetime.Container)
                     .Register<ISvnLibrariesOptionsFormDataManager, SvnLibrariesOptionsFormDataManager>(Lifetime.Container)
                     .Register<IDesignRepositoriesOptionsFormDataManager, DesignRepositoriesOptionsFormDataManager>(Lifetime.Container)
                     .Register<IVcsProjectCommandHandler, VcsProjectCommandHandler>(Lifetime.Container)
                     .Register<IVcsDocumentCommandHandler, VcsDocumentCommandHandler>(Lifetime.Container)
                     .Register<IVcsDirectoryCommandHandler, VcsDirectoryCommandHandler>(Lifetime.Container)
                     .Register<IVcsSvnDbLibCommandHandler, VcsSvnDbLibCommandHandler>(Lifetime.Container);
        }
    }
}
