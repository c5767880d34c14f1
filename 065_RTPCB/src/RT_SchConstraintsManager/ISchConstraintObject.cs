/*
 * Declares the COM contract shared by objects that constraints attach to. It covers the object's
 * name, an indexed list of constraints with add-or-update and remove, a list of the constraint set
 * ids it belongs to, and a separate indexed list of directive constraints. Constraint sets are
 * referred to here only by string id, while constraints travel as ISchConstraint pointers.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// An object constraints are attached to (net, net class, pin pair ...): its own constraints, the constraint sets it belongs to, and the directive constraints placed on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint GetConstraint(int argIndex);
        int GetConstraintCount();
        /// <summary>
        /// Unlike the clearance matrix variants, this takes no layer numbers or overridden values.
        /// Its last argument is a one-byte preserve flag, and every string is marked in-only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint AddOrUpdateConstraint([In, MarshalAs(UnmanagedType.BStr)] string argId, int argKind, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argDescription, [In, MarshalAs(UnmanagedType.BStr)] string argScope1, [In, MarshalAs(UnmanagedType.BStr)] string argScope2, [In, MarshalAs(UnmanagedType.BStr)] string argComment, [In, MarshalAs(UnmanagedType.BStr)] string argttributes, [MarshalAs(UnmanagedType.I1)] bool argPreserveRule);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraint([In, MarshalAs(UnmanagedType.Interface)] ISchConstraint argConstraint);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddConstraintSet([In, MarshalAs(UnmanagedType.BStr)] string argId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintSet([In, MarshalAs(UnmanagedType.BStr)] string argId);
        /// <summary>
        /// Constraint sets come back as BSTR ids rather than interface pointers, matching the
        /// string ids that AddConstraintSet and RemoveConstraintSet take.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConstraintSet(int argIndex);
        int GetConstraintSetCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClearConstraintSets();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint GetDirectiveConstraint(int argIndex);
        int GetDirectiveConstraintCount();
    }
}
