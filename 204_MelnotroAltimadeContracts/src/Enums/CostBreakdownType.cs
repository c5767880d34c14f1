/*
 * Gives the category of each ICostBreakdownItem in a quote; Unknown comes first, so it is the zero
 * default.
 */
namespace Melnotro.Altimade.Contracts.Enums
{
    public enum CostBreakdownType
    {
        Unknown,
        NRE,
        PCB,
        Labor,
        PreOrderFees,
        Components
    }
}
