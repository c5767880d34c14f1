namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// A product change notice for a part, with its dates.
    /// </summary>
    public class Pcn
    {
        public string PcnNumber { get; set; }

        public string PcnType { get; set; }

        public string PcnChangeDetail { get; set; }

        public string PcnLink { get; set; }

        public bool IsLatest { get; set; }

        public WeakDateValue PcnIssueDate { get; set; }

        public WeakDateValue PcnEffectiveDate { get; set; }

        public WeakDateValue PcnLastTimeBuyDate { get; set; }

        public WeakDateValue PcnLastShipDate { get; set; }
    }
}
