using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// What the host creates by name to get the client's system preferences.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISystemPreferencesFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISystemPreferences GetSystemPreferences();
    }
}
