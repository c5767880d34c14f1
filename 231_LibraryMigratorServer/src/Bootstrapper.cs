using LibraryMigrator.Infrastructure.InversionOfControl;
using LibraryMigrator.Server.Dialogs;
using LibraryMigrator.Server.Services;
using LibraryMigrator.Server.Services.Interfaces;
using LibraryMigrator.Server.ViewModels;
using LibraryMigrator.Server.ViewModels.AdvancedMigration;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Common;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Hierarchy;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Sources;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Sources.LibrarySplittingDialog;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;
using LibraryMigrator.Server.ViewModels.SimpleMigration;
using LibraryMigrator.Server.Views;
using LibraryMigrator.Server.Views.AdvancedMigrationTemplates;
using LibraryMigrator.Server.Views.SimpleMigration;

namespace LibraryMigrator.Server
{
    /// <summary>
    /// The plug-in's registrations: the module and its services, the simple migration dialog, the
    /// progress and report dialogs, the migrator document, the container manager (which gives each
    /// document and dialog a container of the same registrations), the engine's services (282),
    /// then the views.
    /// </summary>
    public static class Bootstrapper
    {
        public static void Initialize(DependencyContainer container)
        {
            container
                .Register<IUIFactory, UIFactory>(Lifetime.Singleton)
                .Register<ITaskDialog, TaskDialog>(Lifetime.Singleton)
                .Register<IInteractionService, InteractionService>(Lifetime.Singleton)
                .Register<IMessagePanelAdapter, MessagePanelAdapter>(Lifetime.Singleton)
                .Register<IModuleCommandSender, ModuleCommandSender>(Lifetime.Singleton)
                // The simple migration dialog (MigrateCurrentLibrary, MigrateLibraryList of one library).
                .Register<ISimpleMigrationDialog, SimpleMigrationDialog>()
                .Register<SimpleMigrationViewModel>()
                .Register<SimpleMigrationDescriptionViewModel>()
                // A migration's progress, its report and log.
                .Register<IMigrationProgressDialogRunner, MigrationProgressDialogRunner>()
                .Register<IMigrationProgressDialog, MigrationProgressDialog>()
                .Register<MigrationProgressViewModel>()
                .Register<IMigrationReportDialog, MigrationReportDialog>()
                .Register<MigrationReportViewModel>()
                .Register<IMigrationLogReporter, MigrationLogReporter>()
                .Register<IMigrationLogFormatter, MigrationLogFormatter>()
                // The migrator document (ShowAdvancedMigrator, MigrateLibraryList, the configuration's export and import).
                .Register<AdvancedMigrationViewModel>()
                .Register<IMigrationStage_BrowseViewModel, BrowseSourceLibrariesViewModel>()
                .Register<ILibrarySplittingDialogViewModel, LibrarySplittingDialogViewModel>()
                .Register<AvailableComponentTypesProvider>()
                .Register<IMigrationPreviewViewModel, MigrationPreviewViewModel>()
                .Register<IComponentTypeBrowserViewModel, ComponentTypeBrowserViewModel>()
                .Register<ViewModels.AdvancedMigration.Preview.IFolderStructureBrowserViewModel, FolderStructureBrowserViewModel>()
                .Register<IEntityBrowserViewModel, EntityBrowserViewModel>()
                .Register<LibraryMigratorServerModule>(Lifetime.Singleton)
                .RegisterInstanceFactoryMethodFor(new ContainerManager(Initialize), Lifetime.Singleton);
            // The engine's registration asks the host's native vault library for its parameter value
            // convertor, which stops it where that library cannot be loaded (Mono).
            Engine.Bootstrapper.Initialize(container);
            RegisterViews(container);
        }

        /// <summary>
        /// The views (WPF) and the document's form: apart from the rest, as naming them loads WPF.
        /// </summary>
        private static void RegisterViews(DependencyContainer container)
        {
            container
                .Register<ISimpleMigrationView, SimpleMigrationView>()
                .Register<IAdvancedMigrationView, AdvancedMigrationView>()
                .Register<ILibrarySplittingDialogView, LibrarySplittingDialogView>()
                .Register<LibraryMigratorServerEditForm>();
        }
    }
}
