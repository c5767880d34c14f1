/*
 * Result of a quick quote request: its id, a price range, a range of days, a BOM violation flag
 * and link, and the lists of violations and cost breakdowns.
 */
using System.Collections.Generic;
using Melnotro.Altimade.Contracts.Model.Validations;

namespace Melnotro.Altimade.Contracts.Model
{
    public interface IRapidQuoteResponse
    {
        string RapidQuoteRequestId { get; }
        double MinPrice { get; }
        double MaxPrice { get; }
        int MinDays { get; }
        int MaxDays { get; }
        bool HasBomViolations { get; }
        string BomViolationsUrl { get; }
        IEnumerable<IViolationInfo> Violations { get; }
        /// <summary>
        /// The namespace is written out in full because only Validations is imported above.
        /// </summary>
        IEnumerable<ProjectDesignData.ICostBreakdownItem> CostBreakdowns { get; }
    }
}
