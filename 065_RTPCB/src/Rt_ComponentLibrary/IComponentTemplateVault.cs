/*
 * Same shape as the naming scheme interface, but for a vault: a pointer accessor, then getter and
 * setter pairs for a vault GUID string and a one-byte allow-override flag. Each pair binds to
 * native vtable slots in the order declared.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("C91A6140-E578-4729-B7F7-371D6B675D52")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplateVault : IAbstractObject
    {
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)] string GetVaultGUID();
        void SetVaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetAllowOverride();
        void SetAllowOverride([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
