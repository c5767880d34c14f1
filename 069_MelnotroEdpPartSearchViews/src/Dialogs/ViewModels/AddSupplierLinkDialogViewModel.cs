/*
 * Model for the add-supplier-link dialog. It hosts a PartSearchViewModel in dialog mode with
 * supply item selection enabled, and can start an initial search from a fixed search string. On OK
 * it turns the chosen supplier links into ManufacturerPart entries collected in SelectedParts.
 * OkCommand's availability is re-evaluated whenever the search's working state changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels;
using Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels
{
    public class AddSupplierLinkDialogViewModel : NotifyPropertyChangedBase
    {
        public SimpleCommand OkCommand { get; }

        public PartSearchViewModel PartSearchViewModel { get; }
        public IList<ManufacturerPart> SelectedParts { get; }

        public string SearchString { get; }

        public AddSupplierLinkDialogViewModel()
        {
            OkCommand = new SimpleCommand(Ok, CanOk);
            PartSearchViewModel = new PartSearchViewModel
            {
                DialogMode = true,
                CanSelectSupplyItem = true
            };
            PartSearchViewModel.WorkingStateChanged += PartSearchWorkingStateChanged;
            SelectedParts = new List<ManufacturerPart>();
        }

        public AddSupplierLinkDialogViewModel(string searchString) : this()
        {
            SearchString = searchString;
        }

        public void StartInitialSearch()
        {
            if (!string.IsNullOrEmpty(SearchString)) 
                PartSearchViewModel.Search(SearchString, false);
        }

        private static ManufacturerPart ConvertSupplierLink(SupplyItemViewModel link)
        {
            // Each link becomes a ManufacturerPart holding the link's part and a one-element array
            // containing its supplier part.
            return new ManufacturerPart(link.Part, new []{link.Presentation.SupplierPart});
        }

        private bool CanOk()
        {
            // OK is enabled when supply items are selected directly, or when the selected parts
            // yield at least one first supplier link to fall back on.
            return PartSearchViewModel.SelectedSupplierLinks.Any() || PartSearchViewModel.GetFirstSupplierLinksOfSelectedParts().Any();
        }


        private void Ok()
        {
            var links = PartSearchViewModel.SelectedSupplierLinks;
            SelectedParts.AddRange(links.Select(ConvertSupplierLink));

            // Directly selected supplier links take precedence. Only when they add nothing are the
            // first supplier links of the selected parts used instead.
            if (SelectedParts.Count == 0)
            {
                var manufacturerLinks = PartSearchViewModel.GetFirstSupplierLinksOfSelectedParts();
                SelectedParts.AddRange(manufacturerLinks.Select(ConvertSupplierLink));
            }
        }

        private void PartSearchWorkingStateChanged(object sender, WorkingStateChangedEventArgs e)
        {
            // Invoke runs the raise on the application dispatcher's thread and waits for it. The
            // event therefore reaches command-bound controls on the UI thread, whatever thread
            // raised the working-state change.
            Application.Current.Dispatcher.Invoke(() =>
            {
                OkCommand.RaiseCanExecuteChanged();
            });
        }
    }
}
