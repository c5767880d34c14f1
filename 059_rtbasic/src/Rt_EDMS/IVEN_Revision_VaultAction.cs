using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The vault explorer's notification of an action on a revision in the vault: which action, and its
    /// parameters as text.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVEN_Revision_VaultAction
    {
        TVaultActionNotification GetAction();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameters();
    }

    /// <summary>
    /// The vault actions the explorer notifies of (the names the explorer's plug-ins use).
    /// </summary>
    public enum TVaultActionNotification
    {
        eVaultActionNotification_Create,
        VaultActionRevisionAssignSchedule,
        VaultActionRevisionLifeCycle,
        VaultActionRevisionLifeCycleStateChange,
    }
}
