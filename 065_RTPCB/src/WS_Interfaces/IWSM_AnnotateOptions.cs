/*
 * COM interface that extends IAnnotateOptions with CopyFrom, whose source options arrive as a COM
 * interface pointer of this same type.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Workspace;
namespace WS_Interfaces
{
    /// <summary>
    /// Host interface IWSM_AnnotateOptions.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_AnnotateOptions : RT_Annotation.IAnnotateOptions
    {
        void CopyFrom([MarshalAs(UnmanagedType.Interface)] IWSM_AnnotateOptions argSource);
    }
}
