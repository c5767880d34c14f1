/*
 * Backs the supplier links editor. It holds a SupplierLinksViewModel built from manufacturer
 * parts, together with the search keywords. Add opens a modal dialog seeded with the keywords and
 * adds the selected parts when the dialog is accepted. Remove asks for confirmation and then
 * deletes the selected link. GetManufacturerParts maps the current items back to their DTOs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Views.Dialogs;
using Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts.Dto;


namespace Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels
{
    public class SupplierLinksEditorViewModel : NotifyPropertyChangedBase
    {
        private SupplierLinksViewModel supplierLinks;

        private static IModalDialogService DialogService => DevExpress.Mvvm.ServiceContainer.Default.GetService<IModalDialogService>();

        public SupplierLinksViewModel SupplierLinks
        {
            get { return supplierLinks; }
            set
            {
                Set(ref supplierLinks, value);
            }
        }

        public string Keywords { get; private set; }

        public ICommand AddCommand { get; }

        public ICommand RemoveCommand { get; }

        public SupplierLinksEditorViewModel()
        {
            // CanAdd and CanRemove dereference SupplierLinks, so it must be assigned before the
            // commands are queried, as Create does.
            AddCommand = new SimpleCommand(Add, CanAdd);
            RemoveCommand = new SimpleCommand(Remove, CanRemove);
        }

        public static SupplierLinksEditorViewModel Create(IEnumerable<ManufacturerPart> manufacturerParts, string keywords)
        {
            return new SupplierLinksEditorViewModel
            {
                SupplierLinks = SupplierLinksViewModel.Create(manufacturerParts),
                Keywords = keywords
            };
        }

        public IList<ManufacturerPart> GetManufacturerParts()
        {
            // Keeps the current item order, so reordering done in the editor shows in the returned
            // list.
            return SupplierLinks.Items.Select(item => item.Part.Data).ToList();
        }

        private void Add()
        {
            var dialog = new AddSupplierLinkDialogViewModel(Keywords);
            if (DialogService.Open(dialog))
            {
                SupplierLinks.AddParts(dialog.SelectedParts);
            }
        }

        private void Remove()
        {
            // The link is deleted only when the user chooses Yes.
            if (MessageBox.ConfirmNoYes("Delete selected supplier link?", "Confirm"))
            {
                SupplierLinks.DeleteSelectedItem();
            }
        }

        private bool CanAdd()
        {
            // Adding is allowed only while the link list is selectable.
            return SupplierLinks.IsSelectable;
        }

        private bool CanRemove()
        {
            // Removing requires a selected link.
            return SupplierLinks.SelectedItem != null;
        }
    }
}
