using System.Runtime.InteropServices;

namespace RT_SupplyChain
{
    /// <summary>
    /// The part provider a found manufacturer part came from: its GUID and name.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartProviderInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
    }
}
