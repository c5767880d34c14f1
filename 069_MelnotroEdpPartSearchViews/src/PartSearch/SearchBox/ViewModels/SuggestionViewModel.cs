/*
 * Wraps a service Suggestion as a selectable suggestion entry that exposes its manufacturer and
 * part number. ToString returns the part number, and Create is the factory used when converting
 * service results.
 */
using Melnotro.Edp.PartSearch.Views.Common.Controls;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Suggestions;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.SearchBox.ViewModels
{
    public class SuggestionViewModel : ISuggestionItem
    {
        public bool CanSelect => true;
        public Suggestion Data { get; private set; }

        public string Manufacturer => Data.Manufacturer;
        public string PartNumber => Data.PartNumber;

        public static SuggestionViewModel Create(Suggestion data)
        {
            return new SuggestionViewModel {Data = data};
        }

        public override string ToString()
        {
            return PartNumber;
        }
    }
}
