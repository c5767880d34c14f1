/*
 * Supplies a caption, an image string and a switch flag over COM; being IUnknown-based, its method
 * order is fixed, and VaultAllowSwitch crosses as a one-byte boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    // Interface declarations.
    [Guid("FC48CDD4-5009-4E67-BB9F-8411B394E1D6")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPProductBranding
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string VaultCaption();
        [return: MarshalAs(UnmanagedType.BStr)]
        string VaultImage();
        [return: MarshalAs(UnmanagedType.I1)]
        bool VaultAllowSwitch();
    };
}
