using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// An x-signal class of the schematic's constraints.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintxSignalClass : ISchConstraintClass
    {
    }
}
