using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>The data of a vault (EDM) notification: the GUIDs of the items it is about, separated by '|'.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDataForEDM_Notification
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDItemGUID();
    }
}
