/*
 * A placeholder entry that cannot be selected, shown as the whole list while suggestions load.
 */
using Melnotro.Edp.PartSearch.Views.Common.Controls;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.SearchBox.ViewModels
{
    public class WaitViewModel : ISuggestionItem
    {
        public bool CanSelect => false;
    }
}
