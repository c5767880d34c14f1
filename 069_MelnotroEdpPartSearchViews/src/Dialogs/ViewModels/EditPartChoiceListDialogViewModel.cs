/*
 * Wraps a part choice list editor for a dialog. Either factory builds the editor, from a
 * vault-based list or from plain part choice models, and stores the mode beside it. After the
 * dialog closes, the caller reads the edited items through Items or GetPartChoiceModels. Both read
 * the editor's current list, so they reflect every edit made up to that call.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Interfaces.Models;
using Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels;

namespace Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels
{
    /// <summary>
    /// A part choice list edited in a dialog (a component's part choices, or the part choices or
    /// manufacturer links a caller hands in); the edited items are read after OK.
    /// </summary>
    public class EditPartChoiceListDialogViewModel : NotifyPropertyChangedBase
    {
        public enum Mode
        {
            EditPartChoiceList,
            PartChoices,
            ManufacturerLinks
        }

        /// <summary>
        /// Private, so instances come only from the Create factories; the mode is kept as given and
        /// this class does nothing else with it.
        /// </summary>
        private EditPartChoiceListDialogViewModel(PartChoiceListEditorViewModel editor, Mode mode)
        {
            Editor = editor;
            EditMode = mode;
        }

        public static EditPartChoiceListDialogViewModel Create(PartChoiceListViewModel_VaultBased partChoices, Mode mode,
            IDictionary<string, string> componentParameters = null)
        {
            return new EditPartChoiceListDialogViewModel(PartChoiceListEditorViewModel.Create(partChoices, componentParameters), mode);
        }

        public static EditPartChoiceListDialogViewModel Create(IEnumerable<PartChoiceModel> partChoices, Mode mode,
            IDictionary<string, string> componentParameters = null)
        {
            // Each model becomes a vault-based part choice that carries only its manufacturer,
            // part number and part source id; the other two arguments are passed as null.
            var items = partChoices.Select(model => PartChoiceViewModel_VaultBased.Create(new Engine.Interfaces.PartChoice.PartChoice
            {
                Manufacturer = model.Manufacturer,
                PartNumber = model.PartNumber,
                PartSourceGuid = model.PartSourceGuid
            }, null, null));
            return new EditPartChoiceListDialogViewModel(PartChoiceListEditorViewModel.Create(items, componentParameters), mode);
        }

        public PartChoiceListEditorViewModel Editor { get; }

        public Mode EditMode { get; }

        public IEnumerable<PartChoiceViewModel_VaultBased> Items => Editor.PartChoices.Items;

        public void StartLoadingDynamicData()
        {
            Editor.StartLoadingDynamicData();
        }

        public List<PartChoiceModel> GetPartChoiceModels()
        {
            return Items.Select(item => item.ToModel()).ToList();
        }
    }
}
