using System;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices
{
    /// <summary>
    /// A part chosen for a component (revision): the part by source and id or by manufacturer and
    /// number, its kind and rank.
    /// </summary>
    public class PartChoice
    {
        public string Guid { get; set; }

        public string ComponentGuid { get; set; }

        public string ComponentRevisionGuid { get; set; }

        public DateTime CreateDate { get; set; }

        public string PartSourceGuid { get; set; }

        public string PartId { get; set; }

        public string Mpn { get; set; }

        public string ManufacturerName { get; set; }

        public string Description { get; set; }

        public PartChoiceType Type { get; set; }

        public int? Rank { get; set; }

        public string ManagedPartGuid { get; set; }

        /// <summary>The kind of the part's source (a search option names it: 078).</summary>
        public PartSources.PartSourceType PartSourceType { get; set; }
    }
}
