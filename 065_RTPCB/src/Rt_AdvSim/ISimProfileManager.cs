using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
    /// <summary>
    /// The simulation profiles of the simulation support server and the active one.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimProfileManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimProfile GetActiveProfile();
        int GetProfileCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimProfile GetProfile(int argIndex);
    }
}
