using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_SupplyChain
{
    /// <summary>
    /// A part provider of the supply chain manager as the host reads it: its GUID, name, whether it is
    /// enabled and its page in the host's preferences (075's PartProviderWrapper implements it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartProvider
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetEnabled();

        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsPage GetOptionsPage();
    }
}
