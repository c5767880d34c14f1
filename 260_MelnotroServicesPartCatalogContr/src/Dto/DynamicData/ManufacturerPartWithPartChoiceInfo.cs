using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    /// <summary>
    /// A manufacturer part as chosen for a component: with the part choice it comes from.
    /// </summary>
    public class ManufacturerPartWithPartChoiceInfo : ManufacturerPart
    {
        public string PartChoiceGuid { get; set; }

        public PartChoiceType Type { get; set; }

        public string ManagedPartGuid { get; set; }
    }
}
