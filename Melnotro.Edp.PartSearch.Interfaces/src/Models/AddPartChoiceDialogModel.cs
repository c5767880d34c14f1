using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Interfaces.Models
{
    /// <summary>The outcome of the add-part-choice dialog: accepted or not, and the part chosen.</summary>
    public class AddPartChoiceDialogModel
    {
        public bool IsSuccess { get; set; }

        public ManufacturerPart SelectedPart { get; set; }
    }
}
