/*
 * Opens a modal dialog for a view model by picking the window type that matches the view model's
 * runtime type and binding the model as its DataContext. It returns whether the dialog ended with
 * a true result.
 */
using System;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.UI;

namespace Melnotro.Edp.PartSearch.Views.Dialogs
{
    public class DialogService : ServiceBase, IModalDialogService
    {
        bool IModalDialogService.Open(NotifyPropertyChangedBase viewModel)
        {
            // ShowDialog returns a nullable bool, and a null result counts as cancelled. Callers
            // therefore see true only when the window set DialogResult to true, as the OK handlers
            // of these dialogs do.
            return CreateDialog(viewModel).ShowDialog() ?? false;
        }

        private static Window CreateDialog(NotifyPropertyChangedBase viewModel)
        {
            switch (viewModel)
            {
                // Type patterns are checked from top to bottom, so a derived model must come
                // before its base. AddPartChoiceDialogViewModel derives from
                // PartSearchDialogViewModel and would otherwise open a PartSearchDialog.
                case ViewModels.AddPartChoiceDialogViewModel:
                    return new AddPartChoiceDialog {DataContext = viewModel};
                case ViewModels.PartSearchDialogViewModel:
                    return new PartSearchDialog {DataContext = viewModel};
                case ViewModels.EditSupplierLinksDialogViewModel:
                    return new EditSupplierLnksDialog {DataContext = viewModel};
                case ViewModels.AddSupplierLinkDialogViewModel:
                    return new AddSupplierLinkDialog {DataContext = viewModel};
                case ViewModels.EditPartChoiceListDialogViewModel:
                    return new EditPartChoiceListDialog {DataContext = viewModel};
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
