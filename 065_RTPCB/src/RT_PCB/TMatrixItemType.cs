namespace RT_PCB
{
    /// <summary>
    /// The two X entries use a different prefix; use them by their exact names.
    /// </summary>
    public enum TMatrixItemType : byte
    {
        mtNone,
        mtNet,
        mtNetClass,
        mtDiffPair,
        mtDiffPairClass,
        mXNet,
        mXNetClass
    }
    public static class TMatrixItemTypeConsts
    {
        public const TMatrixItemType First = TMatrixItemType.mtNone;
        public const TMatrixItemType Last = TMatrixItemType.mXNetClass;
    }
}
