using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// One side (from or to) of a clearance matrix entry, tied to a constraint object.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintClearancesMatrixScope
    {
        // Returns the Constraint Object this Scope stands for.
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintObject GetConstraintObject();
    }
}
