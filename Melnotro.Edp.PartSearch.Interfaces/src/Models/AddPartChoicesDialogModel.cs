using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Interfaces.Models
{
    /// <summary>The outcome of the add-part-choices dialog: accepted or not, and the parts chosen.</summary>
    public class AddPartChoicesDialogModel
    {
        public bool IsSuccess { get; set; }

        public ManufacturerPart[] SelectedParts { get; set; }
    }
}
