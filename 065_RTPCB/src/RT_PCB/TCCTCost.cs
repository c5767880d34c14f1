/*
 * Defines a byte enum of six cost levels, numbered 0 to 5, with First and Last constants.
 */
namespace RT_PCB
{
    public enum TCCTCost : byte
    {
        eForbidden = 0,
        eHigh = 1,
        eMedium = 2,
        eLow = 3,
        eFree = 4,
        eDefaultCost = 5
    }

    public static class TCCTCostConsts
    {
        public const TCCTCost First = TCCTCost.eForbidden;
        public const TCCTCost Last = TCCTCost.eDefaultCost;
    }
}
