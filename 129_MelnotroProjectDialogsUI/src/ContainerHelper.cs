/*
 * Fills an Autofac ContainerBuilder with the services, dialogs and view models used by the project
 * dialogs. RegisterShareProject covers the share dialog, and Register covers the open, choose,
 * create, clone, server connection and confirmation dialogs, with isChoose deciding which
 * selection manager and command set back the open dialog. Registrations marked SingleInstance give
 * one shared object per container, so the dialog service, settings managers and most view models
 * keep their state between shows. The others are built anew on every resolve. Both methods
 * register the same four shared services, so either one alone lets the runners resolve
 * IMainDialogService.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.Services;
using Melnotro.ProjectDialogs.X2;
using Autofac;
using Melnotro.ProjectDialogs.UI.Services.CreateDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.ParameterEditor;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.ProjectSharing;
using Melnotro.ProjectDialogs.UI.ViewModels.ServerConnectionDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog.MainPane;
using Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.ProjectExternalFilesDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.DuplicatedProjectFilesDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.VcsMigrationConfirmDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.ChooseDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Projects;
using Melnotro.ProjectDialogs.UI.ViewModels.MakeAvailableOnServerDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.CloneDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities.ProjectParameters;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenSolutionDialog;

namespace Melnotro.ProjectDialogs.UI
{
    public static class ContainerHelper
    {
        /// <summary>
        /// Registers what the share dialog needs: the shared services, the share dialog and
        /// navigation pane view models, the four Share*ViewModel types, and the advanced sharing
        /// settings dialog with its view model. ShareManagerProvider and the navigation pane are
        /// singletons. ShareDialogViewModel, the four Share*ViewModel types and the settings types
        /// are transient, so each resolve gives a fresh one.
        /// </summary>
        public static void RegisterShareProject(ContainerBuilder containerBuilder)
        {
            containerBuilder.RegisterType<MessageBoxService>().As<IMessageBoxService>().SingleInstance();
            // AsSelf lets MainDialogService be resolved by its own type as well as by
            // IMainDialogService, and both resolve to the same single instance. The dialog runners
            // rely on that one instance when they set Dialog, call Show and read Result.
            containerBuilder.RegisterType<MainDialogService>().As<IMainDialogService>().AsSelf().SingleInstance();
            containerBuilder.RegisterType<DialogPreferenceService>().As<IPreferenceService>().SingleInstance();
            containerBuilder.RegisterType<UISettingsManager>().As<IUISettingsManager>().SingleInstance();

            containerBuilder.RegisterType<ShareDialogViewModel>();
            containerBuilder.RegisterType<ShareManagerProvider>().As<IShareManagerProvider>().SingleInstance();
            containerBuilder.RegisterType<ShareNavigationPaneViewModel>().SingleInstance();

            containerBuilder.RegisterType<ShareProjectViewModel>();
            containerBuilder.RegisterType<ShareSharedWithMeProjectViewModel>();
            containerBuilder.RegisterType<ShareSnapshotViewModel>();
            containerBuilder.RegisterType<ShareDesignReviewViewModel>();

            containerBuilder.RegisterType<AdvancedSharingSettingsViewModel>();
            containerBuilder.RegisterType<AdvancedSharingSettingsDialog>();
        }

        /// <summary>
        /// isChoose defaults to false, which registers the open-dialog selection manager and
        /// commands; true swaps in the choose-dialog ones under the same interfaces.
        /// </summary>
        public static void Register(ContainerBuilder containerBuilder, bool isChoose = false )
        {
            containerBuilder.RegisterType<MessageBoxService>().As<IMessageBoxService>().SingleInstance();
            containerBuilder.RegisterType<MainDialogService>().As<IMainDialogService>().AsSelf().SingleInstance();
            containerBuilder.RegisterType<UISettingsManager>().As<IUISettingsManager>().SingleInstance();      
            containerBuilder.RegisterType<DialogPreferenceService>().As<IPreferenceService>().SingleInstance();

            // These view models are singletons, so a server connection dialog resolved twice from
            // the same container sees the state left by the previous show.
            containerBuilder.RegisterType<Melnotro365ViewModel>().SingleInstance();
            containerBuilder.RegisterType<ServersViewModel>().SingleInstance();
            containerBuilder.RegisterType<ServerConnectionDialogViewModel>().SingleInstance();

            containerBuilder.RegisterType<ConfirmSaveDocumentsDialogViewModel>().SingleInstance();
            containerBuilder.RegisterType<ProjectExternalFilesDialogViewModel>().SingleInstance();            
            containerBuilder.RegisterType<DuplicatedProjectFilesDialogViewModel>().SingleInstance();
            containerBuilder.RegisterType<VcsMigrationConfirmDialogViewModel>().SingleInstance();
            containerBuilder.RegisterType<OpenSolutionDialogViewModel>().SingleInstance();

            // OpenProjectDialogViewModel is a singleton, so ChooseDialogRunner gets the same
            // instance on every run and its UI settings load and save act on one object. The
            // browse, search and pane view models below are transient and built fresh each time
            // they are resolved, while InfoPaneViewModel and the context menu are shared.
            containerBuilder.RegisterType<OpenProjectDialogViewModel>().SingleInstance();
            containerBuilder.RegisterType<ViewModels.OpenDialog.NavigationPaneViewModel>().SingleInstance();
            containerBuilder.RegisterType<RecentProjectsViewModel>();
            containerBuilder.RegisterType<ManagedFolderBrowseViewModel>();
            containerBuilder.RegisterType<ManagedSearchViewModel>();            
            containerBuilder.RegisterType<ManagedFlatBrowseViewModel>();
            containerBuilder.RegisterType<ManagedSearchOrBrowseViewModel>();
            containerBuilder.RegisterType<LocalProjectsViewModel>();
            containerBuilder.RegisterType<Melnotro365PaneViewModel>();
            containerBuilder.RegisterType<NexusServersPaneViewModel>();
            containerBuilder.RegisterType<SharedWithMePaneViewModel>();
            containerBuilder.RegisterType<SharedWithMeFlatBrowseViewModel>();
            
            containerBuilder.RegisterType<InfoPaneViewModel>().SingleInstance();

            containerBuilder.RegisterType<ManagedProjectContextMenuViewModel>().SingleInstance();
            
            // The factories, the parameter categorizer and its UI settings are shared singletons.
            // GroupedParameterViewModel is transient, so each grouped parameter that is resolved
            // gets its own instance.
            containerBuilder.RegisterType<ProjectViewModelFactory>().SingleInstance();
            containerBuilder.RegisterType<SharedProjectViewModelFactory>().SingleInstance();
            containerBuilder.RegisterType<LocalFolderViewModelFactory>().SingleInstance();
            containerBuilder.RegisterType<ProjectParametersCategorizer>().SingleInstance();
            containerBuilder.RegisterType<ProjectParametersUiSettings>().SingleInstance();
            containerBuilder.RegisterType<GroupedParameterViewModel>();
            containerBuilder.RegisterType<FilesParametersFactory>().SingleInstance();

            // Exactly one of these two blocks runs, so ISelectedItemManagerViewModel and
            // IDialogCommands each have a single registration chosen by isChoose. The OpenDialog
            // and ChooseDialog types share class names, hence the namespace-qualified names.
            if (!isChoose)
            {
                containerBuilder.RegisterType<ViewModels.OpenDialog.SelectedItemManagerViewModel>().As<ISelectedItemManagerViewModel>().SingleInstance();
                containerBuilder.RegisterType<ViewModels.OpenDialog.DialogCommands>().As<IDialogCommands>().SingleInstance();
            }

            if (isChoose)
            {
                containerBuilder.RegisterType<ViewModels.ChooseDialog.SelectedItemManagerViewModel>().As<ISelectedItemManagerViewModel>().SingleInstance();
                containerBuilder.RegisterType<ViewModels.ChooseDialog.DialogCommands>().As<IDialogCommands>().SingleInstance();
            } 

            // The create-dialog view models are singletons, so the create dialog's categories,
            // project details and CreateProjectModel keep their values between shows from one
            // container. ProjectSharingViewModel is the only transient type in this group.
            containerBuilder.RegisterType<CreateProjectDialogViewModel>().SingleInstance();
            containerBuilder.RegisterType<ViewModels.CreateDialog.NavigationPaneViewModel>().SingleInstance();            
            containerBuilder.RegisterType<CreateProjectCategoryCloudViewModel>().SingleInstance();
            containerBuilder.RegisterType<CreateProjectCategoryVcsViewModel>().SingleInstance();
            containerBuilder.RegisterType<CreateProjectCategoryLocalViewModel>().SingleInstance();
            containerBuilder.RegisterType<CreateProjectCategoryMelnotro365ViewModel>().SingleInstance();

            containerBuilder.RegisterType<ProjectDetailsViewModel>().SingleInstance();
            containerBuilder.RegisterType<ProjectDetailsVcsViewModel>().SingleInstance();
            containerBuilder.RegisterType<ProjectDetailsCloudViewModel>().SingleInstance();

            containerBuilder.RegisterType<CreateProjectModel>().SingleInstance();
            containerBuilder.RegisterType<ParameterEditorViewModel>().SingleInstance();
            containerBuilder.RegisterType<DefaultProjectAclViewModel>().SingleInstance();
            containerBuilder.RegisterType<CreateProjectCategoryNexusServersViewModel>().SingleInstance();
            containerBuilder.RegisterType<ProjectSharingViewModel>();

            containerBuilder.RegisterType<MakeAvailableOnServerDialogViewModel>().SingleInstance();

            // CloneDialogViewModel is a singleton, so every CloneDialogRunner built on the same
            // container shares it, and each run re-initializes it with Init.
            // ClonedProjectDetailsViewModel is transient.
            containerBuilder.RegisterType<CloneDialogViewModel>().SingleInstance();
            containerBuilder.RegisterType<ClonedProjectDetailsViewModel>();
            containerBuilder.RegisterType<TargetProjectBuilder>().SingleInstance();
        }
    }
}
