//------------------------------------------------------------------
// This is a intermediate interface to implement the workspace
// Model designed as public
// IWSM_SheetSymbolStructure
//------------------------------------------------------------------
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// Only the members written in this body get slots in this interface's COM vtable, in this
    /// order, so new members belong at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("65815215-950F-4CBC-A271-819A241A369F")] 
    public interface IWSM_SheetSymbolStructure : IWSM_SheetStructure
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDesignator();
        int GetImageIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTargetPath();
        /// <summary>
        /// argOnlyIfOpen crosses as a one-byte bool because of UnmanagedType.I1.
        /// </summary>
        void CrossProbe ([MarshalAs(UnmanagedType.I1)]bool argOnlyIfOpen);
        /// <summary>
        /// GetRefDocName is read by index together with this count.
        /// </summary>
        int GetRefDocNameCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRefDocName(int argIndex);
    }
}
