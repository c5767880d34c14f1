/*
 * Part search dialog model for adding a part choice. It extends PartSearchDialogViewModel with
 * optional component parameters and a command that derives a search keyword from those parameters
 * and searches with it.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Views.Common;

namespace Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels
{
    public class AddPartChoiceDialogViewModel : PartSearchDialogViewModel
    {
        public AddPartChoiceDialogViewModel()
            : this(false, false)
        {
        }

        public AddPartChoiceDialogViewModel(bool allowMultiselect, bool canSelectSupplyItem)
            : base(allowMultiselect, canSelectSupplyItem)
        {
            // The parameterless and dictionary constructors both chain here, so the command exists
            // whichever constructor is used. ComponentParameters stays null unless it is passed in
            // or set.
            PerformInitialSearchCommand = new SimpleCommand(PerformInitialSearch);
        }

        public AddPartChoiceDialogViewModel(IDictionary<string, string> componentParameters, bool allowMultiselect, bool canSelectSupplyItem)
            : this(allowMultiselect, canSelectSupplyItem)
        {
            ComponentParameters = componentParameters;
        }

        public ICommand PerformInitialSearchCommand { get; }

        public IDictionary<string, string> ComponentParameters { get; set; }

        private void PerformInitialSearch()
        {
            // No search is started when the keyword derived from the parameters is null or empty.
            var searchString = Utils.GetSearchKeywordFromComponentParameters(ComponentParameters);
            if (!string.IsNullOrEmpty(searchString))
                Search(searchString);
        }
    }
}
