/*
 * Backs the merge-conflict dialog: each conflict is wrapped in a per-file view model, the user
 * picks a resolution per file or for all files at once, and OK is allowed only when every file has
 * one. SetFiles fills the list and decides which pre-merge comparisons (schematic, PCB, BOM) are
 * offered, from the file paths and CompareHelper support checks. A compare command asks the
 * workspace helper module to compare the focused project with the latest pushed revision. It keeps
 * the returned handle so Cancel can terminate it and shows a busy state until the completion
 * callback clears it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using DevExpress.Mvvm.Native;
using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Models;
using Melnotro.Vcs.Git.UI.Common;
using Window = Melnotro.Controls.Wpf.Window;

namespace Melnotro.Vcs.Git.UI.ViewModels
{
    internal class MergeViewModel : NotifyPropertyChangedBase, IMergeViewModel
    {
        private readonly IIconService iconService;
        private UserAction userActionForAll;
        private bool isBusyPrepareCompare;
        /// <summary>
        /// Handle of the running comparison, kept so cancel can terminate it; null when nothing is
        /// pending.
        /// </summary>
        private DXP.IDXPLocalComparisonResult pendingComparisonResult;

        public MergeViewModel(IIconService iconService)
        {
            this.iconService = iconService;
            Files = new ObservableCollectionEx<ConflictFileViewModel>();
            InitializeCommands();

            // Icons are looked up by file extension, so a placeholder name with each document
            // extension yields that type's icon.
            SchDocIcon = iconService.GetImageFromFileName("dummy." + CompareHelper.SchDocExtension, false);
            PcbDocIcon = iconService.GetImageFromFileName("dummy." + CompareHelper.PcbDocExtension, false);
            BomDocIcon = iconService.GetImageFromFileName("dummy." + CompareHelper.BomDocExtension, false);
        }

        private void InitializeCommands()
        {
            OKCommand = new RelayCommand<object>(OKCommandExecute, CanOKCommand);
            CancelCommand = new RelayCommand<object>(CancelCommandExecute);
            CancelCompareCommand = new SimpleCommand(CancelCompareCommandExecute);
            CompareSchLatestCommitCommand = new SimpleCommand(CompareSchLatestCommit, () => IsSchCompareEnabled);
            ComparePcbLatestCommitCommand = new SimpleCommand(ComparePcbLatestCommit, () => IsPcbCompareEnabled);
            CompareBomLatestCommitCommand = new SimpleCommand(CompareBomLatestCommit, () => IsBomCompareEnabled);
        }

        public UserAction UserActionForAll
        {
            get => userActionForAll;
            set
            {
                // Overwrites every file's action, then re-evaluates OK, whose state depends on the
                // per-file actions.
                Set(ref userActionForAll, value);
                UpdateUserActionForAllFiles(userActionForAll);
                OKCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsBusyPrepareCompare
        {
            get => isBusyPrepareCompare;
            set => Set(ref isBusyPrepareCompare, value);
        }

        public BitmapImage SchDocIcon { get; }
        public BitmapImage PcbDocIcon { get; }
        public BitmapImage BomDocIcon { get; }
        public bool IsSchCompareEnabled { get; private set; }
        public bool IsPcbCompareEnabled { get; private set; }
        public bool IsBomCompareEnabled { get; private set; }
        /// <summary>
        /// True only when local comparison is switched on and at least one current file is of a
        /// comparable, supported type.
        /// </summary>
        public bool IsPremergeCompareAvailable => CompareHelper.IsCompareLocalChangesEnabled() && (IsSchCompareEnabled || IsPcbCompareEnabled || IsBomCompareEnabled);

        private void CancelCompareCommandExecute()
        {
            // Resets the busy flag even when no handle is pending, so the view leaves its busy
            // state either way.
            IsBusyPrepareCompare = false;
            TerminatePendingComparison();
        }

        private void TerminatePendingComparison()
        {
            if (pendingComparisonResult != null)
            {
                pendingComparisonResult.Terminate();
                // Dropping the handle makes a second cancel only reset the flag.
                pendingComparisonResult = null;
            }
        }

        public void SetFiles(IEnumerable<ConflictData> files)
        {
            Files.Clear();
            if (files != null)
            {
                Files.AddRange(files.Select(f => new ConflictFileViewModel(f, iconService)));
            }
            // The flags are computed after the list is refilled, so they reflect the new files; a
            // null or empty input leaves all three false.
            IsSchCompareEnabled = CompareHelper.IsSchCompareLocalChangesSupported() && Files.Any(f => CompareHelper.IsSch(f.FilePath));
            IsPcbCompareEnabled = CompareHelper.IsPcbCompareLocalChangesSupported() && Files.Any(f => CompareHelper.IsPcb(f.FilePath));
            IsBomCompareEnabled = CompareHelper.IsBomCompareLocalChangesSupported() && Files.Any(f => CompareHelper.IsBom(f.FilePath));
        }

        public IEnumerable<ConflictData> GetFiles() => Files.Select(f => f.File);

        public ObservableCollectionEx<ConflictFileViewModel> Files { get; }
        public RelayCommand<object> OKCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public ICommand CancelCompareCommand { get; private set; }
        public ICommand CompareSchLatestCommitCommand { get; private set; }
        public ICommand ComparePcbLatestCommitCommand { get; private set; }
        public ICommand CompareBomLatestCommitCommand { get; private set; }

        private void UpdateUserActionForAllFiles(UserAction action)
        {
            Files.ForEach(f => f.UserAction = action);
        }

        private void CancelCommandExecute(object obj)
        {
            // The command parameter must be the dialog window itself; any other object makes the
            // cast throw.
            var window = (Window)obj;
            window.DialogResult = false;
            window.Close();
        }

        private bool CanOKCommand(object obj)
        {
            // Each file needs an action other than None; with an empty list All returns true, so
            // OK is enabled.
            return Files.All(f => f.UserAction != UserAction.None);
        }

        private void OKCommandExecute(object obj)
        {
            var dialog = (Window)obj;
            dialog.DialogResult = true;
            dialog.Close();
        }

        private void CompareSchLatestCommit()
        {
            BeginPrepareCompare(DXP.TLocalComparisonDocumentType.ND_SCH, DXP.TLocalComparisonRevisionType.ND_LATEST_PUSHED);
        }
        
        private void ComparePcbLatestCommit()
        {
            BeginPrepareCompare(DXP.TLocalComparisonDocumentType.ND_PCB, DXP.TLocalComparisonRevisionType.ND_LATEST_PUSHED);
        }
        
        private void CompareBomLatestCommit()
        {
            // The BOM comparison is requested with the ND_OUTJOB document type.
            BeginPrepareCompare(DXP.TLocalComparisonDocumentType.ND_OUTJOB, DXP.TLocalComparisonRevisionType.ND_LATEST_PUSHED);
        }

        private void BeginPrepareCompare(DXP.TLocalComparisonDocumentType documentType, DXP.TLocalComparisonRevisionType revisionType)
        {
            var client = DXP.GlobalVars.Client;
            var workspaceHelper = client.GetServerModuleByName("WorkspaceManager") as DXP.IDXPWorkspaceHelper;
            // If the module is not found as this interface, no comparison starts and the busy flag
            // stays false.
            if (workspaceHelper != null)
            {
                // The null-conditional chain yields a null path when there is no workspace or
                // focused project, and that value is passed on as it is.
                var projectPath = DXP.GlobalVars.DXPWorkSpace?.DM_FocusedProject()?.DM_ProjectFullPath();
                pendingComparisonResult = workspaceHelper.CompareLocalProjectWithLastRevision(
                    projectPath, 
                    revisionType, 
                    documentType, 
                    false, 
                    new DXPLocalComparisonCallback(() =>
                {
                    // The completion callback clears the busy state; cancelling clears it directly
                    // as well.
                    IsBusyPrepareCompare = false;
                }));
                IsBusyPrepareCompare = true;
            }
        }
    }
}
