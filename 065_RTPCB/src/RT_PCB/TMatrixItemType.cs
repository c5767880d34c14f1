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
        DifferentialPair,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eMatrixItemType_Undefined = mtNone,
        eMatrixItemType_Net = mtNet,
        eMatrixItemType_NetClass = mtNetClass,
        eMatrixItemType_DiffPairNet = mtDiffPair,
        eMatrixItemType_DiffPairClass = mtDiffPairClass,
        eMatrixItemType_xNet = mXNet,
        eMatrixItemType_xNetClass = mXNetClass,
        eMatrixItem_Object_Net = 14,
        eMatrixItem_Object_NetClass = 15,
        eMatrixItem_Class_NetClass = 16,
        eMatrixItem_Object_Component = 17,
        eMatrixItem_Class_Component = 18,
        eMatrixItem_Object_Pad = 19,
        eMatrixItem_Class_Pad = 20,
        // Another version's clearance matrix scope types (139's rule adapter sorts by them).
        Solder,
        MultiLayer,
        TopPhysLayer,
        BottomPhysLayer,
        InternalLayer,
        Pad,
        AllObjects
    }
    public static class TMatrixItemTypeConsts
    {
        public const TMatrixItemType First = TMatrixItemType.mtNone;
        public const TMatrixItemType Last = TMatrixItemType.AllObjects;
    }
}
