/*
 * Sets up a part search in dialog mode and exposes what the user picked in it. The constructors
 * chain: the parameterless one means single selection without supply items. The options one adds a
 * search text and turns on AutoStartSearch only when that text is non-empty.
 */
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels
{
    /// <summary>
    /// The part search shown as a dialog: the parts selected in it are read after OK; with options,
    /// the dialog searches their text when it opens.
    /// </summary>
    public class PartSearchDialogViewModel : NotifyPropertyChangedBase
    {
        public PartSearchDialogViewModel()
            : this(false, false)
        {
        }

        public PartSearchDialogViewModel(bool allowMultiselect, bool canSelectSupplyItem)
        {
            AllowMultiselect = allowMultiselect;
            PartSearchViewModel = new PartSearchViewModel
            {
                DialogMode = true,
                CanSelectSupplyItem = canSelectSupplyItem
            };
        }

        public PartSearchDialogViewModel(bool allowMultiselect, bool canSelectSupplyItem, SelectPartOptions options)
            : this(allowMultiselect, canSelectSupplyItem)
        {
            // A null options object leaves the search text null, so no search starts
            // automatically.
            SearchString = options?.SearchString;
            AutoStartSearch = !string.IsNullOrEmpty(SearchString);
        }

        public PartSearchViewModel PartSearchViewModel { get; }

        public bool AllowMultiselect { get; }

        public string SearchString { get; set; }

        public bool AutoStartSearch { get; set; }

        /// <summary>
        /// Null when nothing is selected; when several parts are selected, the first one.
        /// </summary>
        public ManufacturerPart SelectedPart => PartSearchViewModel.SelectedParts.FirstOrDefault()?.Data;

        /// <summary>
        /// An empty array when nothing is selected.
        /// </summary>
        public ManufacturerPart[] SelectedParts => PartSearchViewModel.SelectedParts.Select(part => part.Data).ToArray();

        public void Search(string searchString)
        {
            PartSearchViewModel.Search(searchString);
        }
    }
}
