using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A server module's process control: each editing process is bracketed by PreProcess and
    /// PostProcess on its context (the view it runs in, or its document), and nested processes raise the depth.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProcessControl
    {
        void PreProcess([In, MarshalAs(UnmanagedType.Interface)] object argContext, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);
        void PostProcess([In, MarshalAs(UnmanagedType.Interface)] object argContext, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);
        int GetProcessDepth();
    }
}
