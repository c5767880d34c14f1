/*
 * Pick-and-place totals, split into SMD and through-hole counts, together with the per-component
 * placement records.
 */
using System.Collections.Generic;

namespace Melnotro.Altimade.Contracts.Model.ProjectDesignData
{
    public interface IPNPSpecsData
    {
        int TotalPlacements { get; }
        int TotalSMDPlacements { get; }
        int TotalThroughHolePlacements { get; }
        IEnumerable<IPNPComponentData> PnpCompoments { get; }
    }
}
