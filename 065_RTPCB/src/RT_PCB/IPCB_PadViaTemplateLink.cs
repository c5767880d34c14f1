using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using rt_basic;
using Basic;
using PCBInterfaces;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_PadViaTemplateLink2 (I820_PCBPrimitiveInterfaces.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PadViaTemplateLink
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibraryID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TemplateID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionID();
        void SetState_LibraryID([MarshalAs(UnmanagedType.BStr), In] string argValue);
        void SetState_TemplateID([MarshalAs(UnmanagedType.BStr), In] string argValue);
        void Clear();
        void CopyTo([MarshalAs(UnmanagedType.Interface), In] IPCB_PadViaTemplateLink argTarget);
    }
}
