using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// A named constraint set of the schematic's constraints.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintSet : ISchConstraintObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOriginBoardId();
        TConstraintSetType GetConstraintSetType();
    }
}
