/*
 * Carries two one-byte boolean options for loading a component template, force-change and
 * overwrite-component-type. Both getters come before both setters, so declaration order rather
 * than pairing fixes the slots: GetOverwriteComponentType is slot 4 and SetForceChange is slot 5.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("CF25BB88-4D63-424B-885B-3AA5A4AA75F5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILoadComponentTemplateConfig
    {
        [return: MarshalAs(UnmanagedType.I1)] bool GetForceChange();
        [return: MarshalAs(UnmanagedType.I1)] bool GetOverwriteComponentType();
        void SetForceChange([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetOverwriteComponentType([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
