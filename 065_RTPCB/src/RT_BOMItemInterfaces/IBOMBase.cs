using System;
using System.Runtime.InteropServices;

namespace RT_BOMItemInterfaces
{
    /// <summary>
    /// Base of the BOM objects (types, items, groups, parameters, the type manager). Every derived
    /// interface repeats these members first, in this order, to keep their vtable slots.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBOMBase
    {
        IntPtr GetState_ObjectAddress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMBase Replicate();
        void CopyTo([MarshalAs(UnmanagedType.Interface)] IBOMBase argReplicaObj);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EqualsTo([In][MarshalAs(UnmanagedType.Interface)] IBOMBase argOther);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InstanceValid();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString_Debug();
    }
}
