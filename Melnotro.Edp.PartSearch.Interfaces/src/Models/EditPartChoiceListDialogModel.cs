using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Interfaces.Models
{
    /// <summary>The outcome of the part choice list dialog: accepted or not, and the part choices (the given ones when not accepted).</summary>
    public class EditPartChoiceListDialogModel
    {
        public bool IsSuccess { get; set; }

        public List<PartChoiceModel> PartChoices { get; set; }
    }
}
