/*
 * Declares the COM interface for a revision naming scheme setting, which holds a scheme GUID
 * string and a one-byte allow-override flag behind getter and setter pairs. Because it is
 * IUnknown-based, slots 0 to 2 belong to IUnknown, so I_ObjectAddress takes slot 3 and
 * GetRevisionNamingSchemeGUID takes slot 4.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("D0B6318C-CD17-486C-AB10-AB9D758C1767")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplateRevisionNamingScheme : IAbstractObject
    {
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)] string GetRevisionNamingSchemeGUID();
        void SetRevisionNamingSchemeGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// I1 marshals the flag as one byte. Without it the runtime would send a four-byte Win32
        /// BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetAllowOverride();
        void SetAllowOverride([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
