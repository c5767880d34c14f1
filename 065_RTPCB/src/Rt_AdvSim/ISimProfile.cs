using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
    /// <summary>
    /// A simulation profile of the simulation support server: its id, name and settings text.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimProfile
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProfileId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProfileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConfigParameters();
        void SetConfigParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);
    }
}
