using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    /// <summary>
    /// The host's tools for stack objects in the ASCII file format.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IASCII_StackObjectTools
    {
    }
}
