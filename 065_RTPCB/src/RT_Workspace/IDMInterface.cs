using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDMInterface: an interface of the system design, with its name and the
    /// schematic handle of the objects it stands for.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDMInterface
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        /// <summary>
        /// The nets of the interface (141 reads them for its signals; 138's adapter answers them).
        /// </summary>
        int DM_NetsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IElectronicsSystemDesignNet DM_Net(int index);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();
        int DM_ImplementingDocumentsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_ImplementingDocument(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDMInterfaceModel DM_Model();
    }
}
