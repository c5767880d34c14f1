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
        int GetConstraintCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraint GetConstraint(int argIndex);
    }
}
