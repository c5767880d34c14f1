using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// A subcircuit taken from a server project's design, extracted down to a depth of at most
    /// GetMaxDepth; its id and cached file depend on the depth.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProjectSubcircuitInfo : ISubcircuitInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProjectGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFilePath();

        int GetMaxDepth();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSubcircuitId(int depth);
    }
}
