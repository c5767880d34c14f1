/*
 * Declares a COM contract for a dialog whose Run returns a one-byte boolean and hands back an
 * IEDMS_Solution through an out interface parameter.
 */
using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;
using Rt_EDMS;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E1E34896-3E98-4B56-ACE6-5905264EC9DA")]
    public interface IOpenSolutionDialog
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run([MarshalAs(UnmanagedType.Interface)] out IEDMS_Solution argSolution);
    }
}
