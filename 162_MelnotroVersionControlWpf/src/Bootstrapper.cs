/*
 * Wires the WPF layer into the dependency container by mapping each contract interface for
 * preferences pages, dialogs, history and storage explorer panes to its concrete class in this
 * assembly. Every mapping is registered with Lifetime.Singleton, so whatever that lifetime means
 * in the container applies to all of them alike; nothing here creates instances itself. Dialogs
 * are mapped as sets of view, view model and dialog wrapper interfaces, so each part can be
 * resolved on its own. The storage explorer panes map only their view models, while
 * AddressBarView, FilesView, FoldersView and CombinedHistoryView get no registration here.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Dialogs;
using Melnotro.VersionControl.Contracts.Interfaces.ViewModels;
using Melnotro.VersionControl.Contracts.Interfaces.Views;
using Melnotro.VersionControl.InversionOfControl;
using Melnotro.VersionControl.Wpf.Dialogs;
using Melnotro.VersionControl.Wpf.Dialogs.MultipleChoiceDialog;
using Melnotro.VersionControl.Wpf.ViewModels;
using Melnotro.VersionControl.Wpf.ViewModels.StorageManagerHistory;
using Melnotro.VersionControl.Wpf.Views;

namespace Melnotro.VersionControl.Wpf
{
    /// <summary>
    /// Holds no state; its whole effect is the set of registrations Initialize leaves in the
    /// container it is given, so calling it twice on one container makes every Register call a
    /// second time.
    /// </summary>
    public static class Bootstrapper
    {
        /// <summary>
        /// Must run before any of these interfaces is resolved from the container, because only
        /// these calls tell the container which class stands behind each interface. A null
        /// container throws NullReferenceException at the first Register call, before any mapping
        /// is made.
        /// </summary>
        public static void Initialize(DependencyContainer container)
        {
            // Each Register call is made on the value the previous one returned, so the list is a
            // single expression that works only while Register keeps returning something with the
            // same Register method. An exception in any call stops all the registrations after it.
            // The blank lines and comment split the list into preferences view models, preferences
            // views, then dialog and explorer parts.
            container.Register<IPreferencesVersionControlViewModel, PreferencesVersionControlViewModel>(Lifetime.Singleton)
                     .Register<IPreferencesDesignRepositoriesViewModel, PreferencesDesignRepositoriesViewModel>(Lifetime.Singleton)
                     .Register<IPreferencesLocalHistoryViewModel, PreferencesLocalHistoryViewModel>(Lifetime.Singleton)
                     .Register<IPreferencesSvnLibrariesViewModel, PreferencesSvnLibrariesViewModel>(Lifetime.Singleton)

                     // View
                     .Register<IPreferencesVersionControlView, PreferencesVersionControlView>(Lifetime.Singleton)
                     .Register<IPreferencesDesignRepositoriesView, PreferencesDesignRepositoriesView>(Lifetime.Singleton)
                     .Register<IPreferencesLocalHistoryView, PreferencesLocalHistoryView>(Lifetime.Singleton)
                     .Register<IPreferencesSvnLibrariesView, PreferencesSvnLibrariesView>(Lifetime.Singleton)

                     .Register<IStorageManagerViewModel, StorageManagerViewModel>(Lifetime.Singleton)
                     .Register<IEditCommentView, EditCommentView>(Lifetime.Singleton)
                     .Register<IEditCommentViewModel, EditCommentViewModel>(Lifetime.Singleton)
                     .Register<IEditCommentDialog, EditComment>(Lifetime.Singleton)
                     .Register<IAddProjectToVcsView, AddProjectToVcsView>(Lifetime.Singleton)
                     .Register<IAddProjectToVcsViewModel, AddProjectToVcsViewModel>(Lifetime.Singleton)
                     .Register<IAddProjectToVcsDialog, AddProjectToVcs>(Lifetime.Singleton)
                     .Register<IImportToVcsView, ImportToVcsView>(Lifetime.Singleton)
                     .Register<IImportToVcsViewModel, ImportToVcsViewModel>(Lifetime.Singleton)
                     .Register<IImportToVcsDialog, ImportToVcs>(Lifetime.Singleton)
                     .Register<IYesAllNoDialogView, YesAllNoDialogView>(Lifetime.Singleton)
                     .Register<IYesAllNoDialogViewModel, YesAllNoDialogViewModel>(Lifetime.Singleton)
                     .Register<IYesAllNoDialog, YesAllNo>(Lifetime.Singleton)
                     .Register<IYesNoDialog, YesNo>(Lifetime.Singleton)
                     .Register<IYesNoDialogView, YesNoDialogView>(Lifetime.Singleton)
                     .Register<IYesNoDialogViewModel, YesNoDialogViewModel>(Lifetime.Singleton)
                     .Register<ICheckoutView, CheckoutView>(Lifetime.Singleton)
                     .Register<ICheckoutViewModel, CheckoutViewModel>(Lifetime.Singleton)
                     .Register<ICheckoutDialog, Checkout>(Lifetime.Singleton)
                     .Register<IQueryLabelView, QueryLabelView>(Lifetime.Singleton)
                     .Register<IQueryLabelViewModel, QueryLabelViewModel>(Lifetime.Singleton)
                     .Register<IQueryLabelDialog, QueryLabel>(Lifetime.Singleton)
                     .Register<IInputNameView, InputNameView>(Lifetime.Singleton)
                     .Register<IInputNameViewModel, InputNameViewModel>(Lifetime.Singleton)
                     .Register<IInputNameDialog, InputName>(Lifetime.Singleton)
                     .Register<ILocalHistoryDialogViewModel, LocalHistoryDialogViewModel>(Lifetime.Singleton)
                     .Register<ILocalHistoryDialog, LocalHistoryDialog>(Lifetime.Singleton)
                     .Register<ILocalHistoryViewModel, LocalHistoryViewModel>(Lifetime.Singleton)
                     .Register<ILocalHistoryView, LocalHistoryView>(Lifetime.Singleton)
                     .Register<IRevisionsHistoryViewModel, RevisionsHistoryViewModel>(Lifetime.Singleton)
                     .Register<ICombinedHistoryViewModel, CombinedHistoryViewModel>(Lifetime.Singleton)
                     .Register<IFoldersViewModel, FoldersViewModel>(Lifetime.Singleton)
                     .Register<IAddressBarViewModel, AddressBarViewModel>(Lifetime.Singleton)
                     .Register<IFilesViewModel, FilesViewModel>(Lifetime.Singleton)
                     .Register<IPurgeHistoryConfirmationView, PurgeHistoryConfirmationView>(Lifetime.Singleton)
                     .Register<IPurgeHistoryConfirmationViewModel, PurgeHistoryConfirmationViewModel>(Lifetime.Singleton)
                     .Register<IPurgeHistoryConfirmationDialog, PurgeHistoryConfirmation>(Lifetime.Singleton)
                     .Register<IConflictsDetectedView, ConflictsDetectedView>(Lifetime.Singleton)
                     .Register<IConflictsDetectedViewModel, ConflictsDetectedViewModel>(Lifetime.Singleton)
                     .Register<IConflictsDetectedDialog, ConflictsDetectedDialog>(Lifetime.Singleton)
                     .Register<ISVNRetiredView, SVNRetiredView>(Lifetime.Singleton)
                     .Register<ISVNRetiredViewModel, SVNRetiredViewModel>(Lifetime.Singleton)
                     .Register<ISVNRetiredDialog, SVNRetiredDialog>(Lifetime.Singleton);
        }
    }
}
