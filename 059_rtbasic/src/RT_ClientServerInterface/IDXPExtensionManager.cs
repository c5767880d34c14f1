using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The host's extension manager (server module "ExtensionManager"), holding its settings.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPExtensionManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPExtensionManagerSettings GetState_Settings();
    }
}
