using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// A subcircuit from a local snippet.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILocalSubcircuitInfo : ISubcircuitInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
    }
}
