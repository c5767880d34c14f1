/*
 * One cost line of a quote: a CostBreakdownType category paired with a double amount.
 */
using Melnotro.Altimade.Contracts.Enums;

namespace Melnotro.Altimade.Contracts.Model.ProjectDesignData
{
    public interface ICostBreakdownItem
    {
        CostBreakdownType CostType { get;}
        double Value { get; }
    }
}
