namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    /// <summary>
    /// Dates are stored as WeakDateValue, so source text that cannot be parsed is still kept in
    /// DisplayValue rather than lost.
    /// </summary>
    public class Pcn
    {
        /// <summary>
        /// PCN Number
        /// </summary>
        public string PcnNumber { get; set; }

        /// <summary>
        /// PCN Type
        /// </summary>
        public string PcnType { get; set; }

        /// <summary>
        /// PCN issue date, might be not parsed to date if initial value of the field was not parseable as date.
        /// </summary>
        public WeakDateValue PcnIssueDate { get; set; }
     
        /// <summary>
        /// PCN effective date, might be not parsed to date if initial value of the field was not parseable as date.
        /// </summary>
        public WeakDateValue PcnEffectiveDate { get; set; }

        /// <summary>
        /// PCN change detail, unlimited length.
        /// </summary>
        public string PcnChangeDetail { get; set; }

        public string PcnLink { get; set; }
    
        /// <summary>
        /// PCN Last Time Buy Date, might be not parsed to date if initial value of the field was not parseable as date.
        /// </summary>
        public WeakDateValue PcnLastTimeBuyDate { get; set; }

        /// <summary>
        /// PCN Last Ship Date, might be not parsed to date if initial value of the field was not parseable as date.
        /// </summary>
        public WeakDateValue PcnLastShipDate { get; set; }

        /// <summary>
        /// If <c>true</c>, more PCNs are available by link.
        /// </summary>
        public bool IsLatest { get; set; }
    }
}
