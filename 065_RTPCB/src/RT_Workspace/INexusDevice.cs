using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The host's interface of a device on the Nexus (JTAG) chain that program memory is downloaded to (written from 167, which implements it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INexusDevice
    {
    }
}
