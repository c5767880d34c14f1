using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The host's interface of a message item whose values are set (written from 167, whose
    /// message items implement it and whose messages manager fills them): the item's values and
    /// their setters.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPMessageItemSet : IDXPMessageItem
    {
        void SetMsgClass([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetText([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetSource([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetDocument([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetMsgDateTime(double argValue);
        void SetImageIndex(int argValue);
        void SetUserId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetCallBackProcess([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetCallBackParameters([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetCallBackProcess2([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetCallBackParameters2([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetHelpFileName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetHelpFileID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetMsgColor(int argValue);
        void SetDetails([MarshalAs(UnmanagedType.Interface)] IDXPMessageItemDetails argValue);
        void SetPinned([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
