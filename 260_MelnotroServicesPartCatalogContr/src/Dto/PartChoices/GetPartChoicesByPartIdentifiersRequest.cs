/*
 * Asks by an array of PartIdentifier values instead of component GUIDs.
 */
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices
{
    public class GetPartChoicesByPartIdentifiersRequest
    {
        public PartIdentifier[] PartIdentifiers { get; set; }
    }
}
