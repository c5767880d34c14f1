/*
 * Exposes to COM a synchronizer that reports a text description and lists its sheet-and-symbol
 * linkers by index. It also runs synchronization over a whole project, a whole document or the
 * sheet symbol at one location.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace SCHInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B0BDE150-0710-498F-BBEF-EBD9768430C1")]
    public interface IHierarchySynchronizer
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.ISheetAndSymbolLinker GetSheetAndSymbolLinker(int argIndex);

        int GetSheetAndSymbolLinkersCount();

        /// <summary>
        /// Each Synchronize call returns a bool marshaled as a single byte, so the native side must
        /// use a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SynchronizeWholeProject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SynchronizeWholeDocument();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SynchronizeSheetSymbol([In] TLocation argLocation);
    }
}
