using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// The part sources the host knows, handed to the part choices client to name the sources of the choices it reads.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartSourceList
    {
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartSourceData GetPartSource(int argI);
    }
}
