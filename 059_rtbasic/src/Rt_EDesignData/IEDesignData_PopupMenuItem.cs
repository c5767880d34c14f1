using System.Runtime.InteropServices;

namespace Rt_EDesignData
{
    /// <summary>
    /// An entry a plug-in adds to the design data server's items popup: its caption and what its click does.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDesignData_PopupMenuItem
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCaption();

        void Click();
    }
}
