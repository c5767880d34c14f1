/*
 * Declares the COM-visible contract through which unmanaged callers reach one constraint holder
 * and its constraints, string-identified constraint sets, directive constraints, constraint nodes,
 * constraint nets and pin pairs. Each collection is read through an index getter paired with a
 * count, and several also take add, remove or update calls whose success comes back as a one-byte
 * bool.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// With an IUnknown-based layout, COM clients call members by vtable slot in declaration order,
    /// so reordering members or changing the fixed Guid breaks already-built clients.
    /// </summary>
    [ComVisible(true)]
    [Guid("99BFDFCB-3DD1-4759-95F2-0A01957D8496")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintxNet : ISchConstraintNodesContainer, ISchConstraintObject
    {
        /// <summary>
        /// Strings cross the boundary as BSTRs, which COM callers must free.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint GetConstraint(int argIndex);
        int GetConstraintCount();
        /// <summary>
        /// Returns the resulting constraint as a COM interface pointer; the trailing bool is
        /// marshalled as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint AddOrUpdateConstraint([In, MarshalAs(UnmanagedType.BStr)] string argId, int argKind, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argDescription, [In, MarshalAs(UnmanagedType.BStr)] string argScope1, [In, MarshalAs(UnmanagedType.BStr)] string argScope2, [In, MarshalAs(UnmanagedType.BStr)] string argComment, [In, MarshalAs(UnmanagedType.BStr)] string argttributes, [MarshalAs(UnmanagedType.I1)] bool argPreserveRule);
        /// <summary>
        /// I1 makes the returned bool one byte (nonzero means true) rather than the four-byte
        /// default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraint([In, MarshalAs(UnmanagedType.Interface)] ISchConstraint argConstraint);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddConstraintSet([In, MarshalAs(UnmanagedType.BStr)] string argId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintSet([In, MarshalAs(UnmanagedType.BStr)] string argId);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConstraintSet(int argIndex);
        int GetConstraintSetCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClearConstraintSets();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint GetDirectiveConstraint(int argIndex);
        int GetDirectiveConstraintCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintNode GetConstraintNode(int argIndex);
        int GetConstraintNodeCount();
        /// <summary>
        /// The role enum passes by its underlying integer value, while the node travels as an
        /// interface pointer.
        /// </summary>
        void UpdateConstraintNode([In, MarshalAs(UnmanagedType.Interface)] ISchConstraintNode argConstraintNode, int argFromToIndex, TConstraintFromToRole argFromToRole, int argFromToOrderId);
        void RemoveInvalidConstraintNodes();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintNet GetConstraintNet(int argIndex);
        int GetConstraintNetCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddConstraintNet([In, MarshalAs(UnmanagedType.Interface)] ISchConstraintNet argConstraintNet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintNet([In, MarshalAs(UnmanagedType.Interface)] ISchConstraintNet argConstraintNet);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintPinPair GetConstraintPinPair(int argIndex);
        int GetConstraintPinPairCount();

        /// <summary>
        /// Adding new members after this one leaves the slots of existing members unchanged.
        /// </summary>
        void InitConstraintNodes();
    }
}
