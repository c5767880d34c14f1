using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A notification of the design data management (the vault): its code and the items it concerns.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_Notification : INotification
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDItemGUID();
        /// <summary>The GUID of the content type of the item the notification concerns.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetContentTypeGUID();
    }
}
