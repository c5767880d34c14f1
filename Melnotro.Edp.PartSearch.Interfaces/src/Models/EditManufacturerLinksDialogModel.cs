using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Interfaces.Models
{
    /// <summary>The outcome of the manufacturer links dialog: accepted or not, and the links (the given ones when not accepted).</summary>
    public class EditManufacturerLinksDialogModel
    {
        public bool IsSuccess { get; set; }

        public List<PartChoiceModel> ManufacturerLinks { get; set; }
    }
}
