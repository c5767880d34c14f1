using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels
{
    /// <summary>
    /// The supplier links of a component edited in a dialog; the edited parts are read from the editor after OK.
    /// </summary>
    public class EditSupplierLinksDialogViewModel : NotifyPropertyChangedBase
    {
        public EditSupplierLinksDialogViewModel(IEnumerable<ManufacturerPart> manufacturerParts, string keywords)
        {
            Editor = SupplierLinksEditorViewModel.Create(manufacturerParts, keywords);
        }

        public SupplierLinksEditorViewModel Editor { get; }

        public string Caption { get; set; }
    }
}
