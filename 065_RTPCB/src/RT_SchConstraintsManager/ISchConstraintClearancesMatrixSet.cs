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
    }
}
