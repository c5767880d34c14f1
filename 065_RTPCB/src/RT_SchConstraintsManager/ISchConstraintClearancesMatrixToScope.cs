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
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConstraintSet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetConstraintSet([In, MarshalAs(UnmanagedType.BStr)] string argId);
    }
}
