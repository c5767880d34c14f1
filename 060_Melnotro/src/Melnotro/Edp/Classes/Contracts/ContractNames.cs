/*
 * The MEF contract name under which the analytics scope string is imported.
 */
namespace Melnotro.Edp.Classes.Contracts
{
    public static class ContractNames
    {
        public const string AnalyticsScope = "AnalyticsScope";
    }
}
