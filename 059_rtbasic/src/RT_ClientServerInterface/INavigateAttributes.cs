using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A server document that the host's navigation reaches by an address: the address and caption
    /// it stands under, whether an address names it and which protocols it takes.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INavigateAttributes
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAddress();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCaption();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSameAddress([In, MarshalAs(UnmanagedType.BStr)] string argAddress);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsProtocol([In, MarshalAs(UnmanagedType.BStr)] string argProtocol);
    }
}
