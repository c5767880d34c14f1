using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IShield: a harness shield of a compiled harness document. The callers use only the design
    /// object members, which it inherits.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShield : IDMObject
    {
    }
}
