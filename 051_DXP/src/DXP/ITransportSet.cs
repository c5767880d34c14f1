using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>
    /// A set of enum values as the host hands it over: which ordinals it holds.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITransportSet
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Contains(int argOrdinal);
    }
}
