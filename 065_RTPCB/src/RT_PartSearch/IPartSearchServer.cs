/*
 * A COM interface with a single call that hands out the server's part search manager.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PartSearch
{
    /// <summary>
    /// The part search server module.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartSearchServer
    {
        /// <summary>
        /// The manager crosses the COM boundary as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartSearchManager GetPartSearchManager();
    }
}
