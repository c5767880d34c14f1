/*
 * Declares the COM contract for the 'to' side of a clearance matrix entry. It exposes the object
 * the scope stands for, a default constraint, an indexed list of constraints, and the id of the
 * constraint set it uses. It also has calls that add or update either kind of constraint. Members
 * are bound by vtable position, so their declared order must match the implementer's.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// The 'to' side of a clearance matrix entry: the clearances from its 'from' scope to this one, plus a default.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintClearancesMatrixToScope : ISchConstraintClearancesMatrixScope
    {
        // Returns the Constraint Object this Scope stands for.
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintObject GetConstraintObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintClearancesMatrixConstraint GetClearancesMatrixDefaultConstraint();
        int GetClearancesMatrixConstraintCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintClearancesMatrixConstraint GetClearancesMatrixConstraint(int argIndex);
        /// <summary>
        /// The constraint set is named by a BSTR id in both directions: GetConstraintSet returns
        /// the id and SetConstraintSet takes one, answering with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConstraintSet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetConstraintSet([In, MarshalAs(UnmanagedType.BStr)] string argId);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintClearancesMatrixConstraint AddOrUpdateConstraint([MarshalAs(UnmanagedType.BStr)] string argId, int argKind, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argDescription, [MarshalAs(UnmanagedType.BStr)] string argScope1, [MarshalAs(UnmanagedType.BStr)] string argScope2, [MarshalAs(UnmanagedType.BStr)] string argComment, [MarshalAs(UnmanagedType.BStr)] string argAttributes, [MarshalAs(UnmanagedType.BStr)] string argOverriddenValues, int argLayerType, uint argLayerId);
        /// <summary>
        /// This takes one argument fewer than AddOrUpdateConstraint because it has no
        /// argOverriddenValues, so argLayerType comes straight after argAttributes. Copying an
        /// argument list from the other call would shift every later value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintClearancesMatrixConstraint AddOrUpdateDefaultConstraint([MarshalAs(UnmanagedType.BStr)] string argId, int argKind, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argDescription, [MarshalAs(UnmanagedType.BStr)] string argScope1, [MarshalAs(UnmanagedType.BStr)] string argScope2, [MarshalAs(UnmanagedType.BStr)] string argComment, [MarshalAs(UnmanagedType.BStr)] string argAttributes, int argLayerType, uint argLayerId);
        /// <summary>
        /// Both flags cross as single bytes. Nothing is returned, so failure can only arrive as a
        /// failing HRESULT, which interop raises as an exception.
        /// </summary>
        void PreserveCurrentConstraints([MarshalAs(UnmanagedType.I1)] bool argIgnorePadToPadIsChanged, [MarshalAs(UnmanagedType.I1)] bool argIgnorePadToPad);
    }
}
