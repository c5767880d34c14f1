using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// A class of the schematic's constraint objects (nets, pairs, x-nets, x-signals).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintClass : ISchConstraintObject
    {
    }
}
