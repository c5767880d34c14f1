/*
 * Asks the user whether to save a set of documents, showing the confirmation dialog only when at
 * least one document yields a view model from ConfirmSaveHelper. The work runs on the current
 * thread's dispatcher, and the dialog service carries the outcome. Run returns the Show result,
 * while the no-dialog paths set Result to false and return true.
 */
using Autofac;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog;
using Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog.Helpers;

namespace Melnotro.ProjectDialogs.UI
{
    public class ConfirmSaveDocumentsDialogRunner
    {
        private readonly IContainer container;
        private readonly IMainDialogService dialogService;

        public ConfirmSaveDocumentsDialogRunner(IContainer container)
        {
            this.container = container;
            this.dialogService = container.Resolve<IMainDialogService>();
        }

        public bool Run(IEnumerable<RT_ProjectDialogs.ISaveDocumentInfo> documentInfoList, bool proposeSaveToServer)
        {
            return Dispatcher.CurrentDispatcher.Invoke(() =>
            {
                return DoRun(documentInfoList, proposeSaveToServer);
            });
        }

        private bool DoRun(IEnumerable<RT_ProjectDialogs.ISaveDocumentInfo> documentInfoList, bool proposeSaveToServer)
        {
            // A null or empty list skips the dialog. Result is set to false so it holds no value
            // left by an earlier dialog on the same service, and true is returned.
            if (documentInfoList == null || !documentInfoList.Any())
            {
                dialogService.Result = false;
                return true;
            }

            // Documents the helper maps to null are dropped; for example, three documents with two
            // nulls leave one entry. ToList fixes the set so the emptiness check and Initialize
            // see the same items.
            var saveToFlatFilesProposeDocumentInfoViewModels = documentInfoList
                .Select(i => ConfirmSaveHelper.GetSaveDocumentInfoViewModel(i, proposeSaveToServer))
                .Where(q => q != null)
                .ToList();


            if (!saveToFlatFilesProposeDocumentInfoViewModels.Any())
            {
                dialogService.Result = false;
                return true;
            }

            var dialogViewModel = container.Resolve<ConfirmSaveDocumentsDialogViewModel>();
            dialogViewModel.Initialize(saveToFlatFilesProposeDocumentInfoViewModels);

            var dialog = new ConfirmSaveDocumentsDialog
            {
                DataContext = dialogViewModel,

            };

            dialogViewModel.LoadUISettings();
            dialogService.Dialog = dialog;
            var result = dialogService.Show();
            dialogViewModel.SaveUISettings();
            return result;
        }
    }
}
