/*
 * Gives an object a string GUID with a getter and setter, plus the pointer accessor. IGroup
 * repeats these three methods because a derived COM interface's vtable doesn't take in its bases'
 * entries.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("848B7F27-E48A-4053-8967-164C5DD072EC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGloballyIdentifiedObject : IAbstractObject
    {
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)] string GetGUID();
        void SetGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
