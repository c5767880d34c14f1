namespace RT_SchConstraintsManager
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Byte-sized so it marshals as one byte.
    /// </summary>
    public enum TConstraintSetType : byte
    {
        ClearancesMatrixSet = 0,
        PhysicalSet = 1,
        ElectricalNetSet = 2,
        ElectricalDiffPairSet = 3,
        ElectricalPinPairSet = 4,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eConstraintSetType_ElectricalDiffPairs = ElectricalDiffPairSet,
        eConstraintSetType_ElectricalNets = ElectricalNetSet,
        eConstraintSetType_Net = 5,
        eConstraintSet_ElectricalNets = ElectricalNetSet,
        eConstraintSet_ElectricalNets_DifferentialPairs = ElectricalDiffPairSet,
        eConstraintSet_Physical = PhysicalSet,
        // Another version's source part of a constraint set, the kind 139 gives a new set.
        CSP_SourceConstraintSetPart = 6
    }
    /// <summary>
    /// First and Last bound the enum for range checks and loops; update Last when adding a member.
    /// </summary>
    public static class TConstraintSetTypeConsts
    {
        public const TConstraintSetType First = TConstraintSetType.ClearancesMatrixSet;
        public const TConstraintSetType Last = TConstraintSetType.CSP_SourceConstraintSetPart;
    }
    
    public enum TConstraintDomain : byte
    {
        None = 0,
        Electrical = 1,
        Physical = 2,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eConstraintDomain_PCB = 3,
        // Part 138's domain with no declared domain of the same meaning.
        eACDomain_Schematic = 4,
        // Part 138's domain of a net class made from directives' queries.
        CD_Query = 5
    }
    public static class TConstraintDomainConsts
    {
        public const TConstraintDomain First = TConstraintDomain.None;
        public const TConstraintDomain Last = TConstraintDomain.CD_Query;
    }
    
    public enum TConstraintFromToRole : byte
    {
        Discrete = 0,
        Source = 1,
        Destination = 2,

        // Values 182's files read under the names of another version.
        kFromToRole_Discrete,
        kFromToRole_Source,
        kFromToRole_Destination,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eConstraintFromToRole_None = Discrete,
        eConstraintFromToRole_From = Source,
        eConstraintFromToRole_To = Destination,
        eFromToRole_None = Discrete,
        eFromToRole_Head = Source,
        eFromToRole_Tail = Destination,
        eConstraintFromTo_From = Source,
        eConstraintFromTo_Between = 6
    }
    public static class TConstraintFromToRoleConsts
    {
        public const TConstraintFromToRole First = TConstraintFromToRole.Discrete;
        public const TConstraintFromToRole Last = TConstraintFromToRole.eConstraintFromTo_Between;
    }
    
    /// <summary>
    /// Pack = 1 leaves no padding, so the native struct must also be byte-packed with fields in
    /// this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TConstraintInfo
    {
        /// <summary>
        /// Each BSTR field is a pointer on the native side.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)] 
        public string Id;
        /// <summary>
        /// Kind stays a 4-byte int between the Id and Name pointers.
        /// </summary>
        public int Kind;
        [MarshalAs(UnmanagedType.BStr)]
        public string Name;
        [MarshalAs(UnmanagedType.BStr)]
        public string Description;
        [MarshalAs(UnmanagedType.BStr)]
        public string Scope1;
        [MarshalAs(UnmanagedType.BStr)]
        public string Scope2;
        [MarshalAs(UnmanagedType.BStr)]
        public string Comment;
        [MarshalAs(UnmanagedType.BStr)]
        public string Attributes;
    }
}
