/*
 * Maps between three handles for the same PCB object over COM: an IBaseImplementation, an
 * RT_PCB.IPCB_Base and a raw native wrapper pointer. The first two methods convert in opposite
 * directions, and the last two both start from the pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    [Guid("C78B6995-D25B-489E-B8C1-110D742E7047")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDatamodelCompatibility
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        BaseImplementation_intf.IBaseImplementation GetImplementationByIPCB([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Base argBase);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Base GetIPCBByBaseImplementation([In, MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argBaseImplementation);
        /// <summary>
        /// argNativeWrapper is pointer-sized (nint), so it passes by value as a bare address and is
        /// not marshaled as an object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        BaseImplementation_intf.IBaseImplementation GetImplementationByNativeWrapper([In] nint argNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Base GetIPCBByNativeWrapper([In] nint argNativeWrapper);
    }
}
