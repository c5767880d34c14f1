using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The extension manager's settings: how often it checks for updates, saved on request.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPExtensionManagerSettings
    {
        TUpdateCheckFrequency GetState_CheckFrequency();
        void SetState_CheckFrequency([In] TUpdateCheckFrequency argValue);
        void Save();
    }
}
