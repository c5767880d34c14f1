using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Interfaces.Models
{
    /// <summary>The outcome of the part search dialog: accepted or not, and the part chosen.</summary>
    public class PartSearchDialogModel
    {
        public bool IsSuccess { get; set; }

        public ManufacturerPart SelectedPart { get; set; }

        // The chosen part's number and content vault item as the simulation model editor (311) reads them.
        public string PartNumber => SelectedPart?.PartNumber;

        public string ContentVaultItemGuid => SelectedPart?.GetContentVaultItemGiud();
    }
}
