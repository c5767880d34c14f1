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
        mXNetClass,

        // Values 182's files read under the names of another version.
        None,
        Net,
        Class,
        ClassAndNet,
        PinPair,
        ClassAndPinPair,
        DifferentialPair
    }
    public static class TMatrixItemTypeConsts
    {
        public const TMatrixItemType First = TMatrixItemType.mtNone;
        public const TMatrixItemType Last = TMatrixItemType.DifferentialPair;
    }
}
