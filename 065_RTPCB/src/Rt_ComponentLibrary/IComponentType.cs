/*
 * Exposes a component type as two BSTR strings, a current value and a default value, each with a
 * getter and setter. The methods occupy vtable slots after IUnknown's three in the order declared,
 * so reordering them breaks native callers.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("DA2AE10B-399A-450B-9F0F-73E774CCE601")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentType : IAbstractObject
    {
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)] string GetValue();
        void SetValue([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetDefaultValue();
        void SetDefaultValue([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
