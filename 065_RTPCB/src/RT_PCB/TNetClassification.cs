/*
 * Five byte-sized net classes, from differential pair nets (0) through other board nets (4),
 * bounded by First and Last.
 */
namespace RT_PCB
{
    public enum TNetClassification : byte
    {
        eDiffPairNet,
        eSameLengthRule,
        eSameMatchedLengthRule,
        eSameNetClass,
        eOtherBoardNets
    }
    public static class TNetClassificationConsts
    {
        public const TNetClassification First = TNetClassification.eDiffPairNet;
        public const TNetClassification Last = TNetClassification.eOtherBoardNets;
    }
}
