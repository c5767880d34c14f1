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
        ElectricalPinPairSet = 4
    }
    /// <summary>
    /// First and Last bound the enum for range checks and loops; update Last when adding a member.
    /// </summary>
    public static class TConstraintSetTypeConsts
    {
        public const TConstraintSetType First = TConstraintSetType.ClearancesMatrixSet;
        public const TConstraintSetType Last = TConstraintSetType.ElectricalPinPairSet;
    }
    
    public enum TConstraintDomain : byte
    {
        None = 0,
        Electrical = 1,
        Physical = 2
    }
    public static class TConstraintDomainConsts
    {
        public const TConstraintDomain First = TConstraintDomain.None;
        public const TConstraintDomain Last = TConstraintDomain.Physical;
    }
    
    public enum TConstraintFromToRole : byte
    {
        Discrete = 0,
        Source = 1,
        Destination = 2,

        // Values 182's files read under the names of another version.
        kFromToRole_Discrete,
        kFromToRole_Source,
        kFromToRole_Destination
    }
    public static class TConstraintFromToRoleConsts
    {
        public const TConstraintFromToRole First = TConstraintFromToRole.Discrete;
        public const TConstraintFromToRole Last = TConstraintFromToRole.kFromToRole_Destination;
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
