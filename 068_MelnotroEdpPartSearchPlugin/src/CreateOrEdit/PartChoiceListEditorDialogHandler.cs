using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.Mvvm;
using Melnotro.Edp.PartSearch.Views.Dialogs;
using Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels;

namespace Melnotro.Edp.PartSearch.Plugin.CreateOrEdit
{
    /// <summary>
    /// Edits the part choice list of a component revision of a vault: the revision's part choices
    /// in the list dialog; accepted, the dialog's choices are saved to the vault.
    /// </summary>
    internal sealed class PartChoiceListEditorDialogHandler
    {
        private readonly PartChoiceListViewModel_VaultBased partChoices;

        public PartChoiceListEditorDialogHandler(string itemGuid, string vaultGuid, string revisionGuid)
        {
            partChoices = new PartChoiceListViewModel_VaultBased { VaultGuid = vaultGuid, ItemGuid = itemGuid, RevisionGuid = revisionGuid };
        }

        private static IModalDialogService DialogService => ServiceContainer.Default.GetService<IModalDialogService>();

        /// <summary>Whether the user may change the item's part choices.</summary>
        public bool CanChangePartChoices() => partChoices.CanChangePartChoices();

        /// <summary>True when the dialog was accepted and the part choices were saved.</summary>
        public async Task<bool> EditPartChoiceListAsync(IDictionary<string, string> componentParameters)
        {
            await partChoices.LoadDataAsync().ConfigureAwait(true);
            var dialog = EditPartChoiceListDialogViewModel.Create(partChoices, EditPartChoiceListDialogViewModel.Mode.EditPartChoiceList, componentParameters);
            if (!DialogService.Open(dialog))
            {
                return false;
            }

            partChoices.AssignItems(dialog.Items);
            await partChoices.UpdateDataAsync().ConfigureAwait(true);
            return true;
        }

        public bool EditPartChoiceList(IDictionary<string, string> componentParameters)
        {
            var task = EditPartChoiceListAsync(componentParameters);
            if (!task.IsCompleted)
            {
                var frame = new System.Windows.Threading.DispatcherFrame();
                task.ContinueWith(_ => frame.Continue = false, TaskScheduler.Default);
                System.Windows.Threading.Dispatcher.PushFrame(frame);
            }

            return task.Result;
        }
    }
}
