/*
 * Declares the COM contract of a constraint set that holds clearance matrix constraints: a count
 * and an index getter to walk them, and one call that adds or updates a constraint from its string
 * fields and layer numbers. Interop binds these members by vtable position, so their order must
 * match the implementing side.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// A clearance matrix constraint set of the schematic's constraints.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintClearancesMatrixSet : ISchConstraintSet
    {
        int GetConstraintClearancesMatrixConstraintCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintClearancesMatrixConstraint GetConstraintClearancesMatrixConstraint(int argIndex);
        /// <summary>
        /// Every string crosses as a BSTR. argLayerType is a signed 32-bit int and argLayerId an
        /// unsigned one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintClearancesMatrixConstraint AddOrUpdateClearanceConstraint([MarshalAs(UnmanagedType.BStr)] string argId, int argKind, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argDescription, [MarshalAs(UnmanagedType.BStr)] string argScope1, [MarshalAs(UnmanagedType.BStr)] string argScope2, [MarshalAs(UnmanagedType.BStr)] string argComment, [MarshalAs(UnmanagedType.BStr)] string argAttributes, [MarshalAs(UnmanagedType.BStr)] string argOverriddenValues, int argLayerType, uint argLayerId);
    }
}
