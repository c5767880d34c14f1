/*
 * Wraps an error message as a suggestion-list entry that cannot be selected; the search box shows
 * it when loading suggestions fails.
 */
using Melnotro.Edp.PartSearch.Views.Common.Controls;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.SearchBox.ViewModels
{
    public class ErrorViewModel : ISuggestionItem
    {
        public bool CanSelect => false;

        public string ErrorMessage { get; set; }

        public ErrorViewModel(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }
    }
}
