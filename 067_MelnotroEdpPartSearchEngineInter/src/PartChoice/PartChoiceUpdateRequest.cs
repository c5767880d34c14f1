/*
 * Describes a part-choice update for one vault item revision, carrying the initial choices
 * alongside the new ones so both sets reach the manager together.
 */
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice
{
    public class PartChoiceUpdateRequest
    {
        public string VaultGuid { get; set; }

        public string ItemGuid { get; set; }

        public string RevisionGuid { get; set; }

        public IEnumerable<PartChoice> InitialPartChoices { get; set; }

        public IEnumerable<PartChoice> PartChoices { get; set; }
    }
}
