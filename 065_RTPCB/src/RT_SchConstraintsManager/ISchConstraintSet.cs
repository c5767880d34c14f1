using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// A named constraint set of the schematic's constraints.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintSet
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOriginBoardId();
        TConstraintSetType GetConstraintSetType();
        int GetConstraintCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint GetConstraint(int argIndex);
    }
}
