/*
 * Holds one parameter value as both a BSTR string and a Double. It also holds a link to its
 * required-parameter object, a name that can only be read, and a one-byte flag for whether it is a
 * system parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("2AEF6976-AAD6-46DC-BA9C-01B6D6E87538")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParameter : IAbstractObject
    {
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)] string GetValue();
        void SetValue([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The Double crosses as an eight-byte value with no marshaling attribute.
        /// </summary>
        Double GetRealValue();
        void SetRealValue(Double argValue);
        [return: MarshalAs(UnmanagedType.Interface)] IRequiredParameter GetRequiredParameter();
        void SetRequiredParameter([MarshalAs(UnmanagedType.Interface)] IRequiredParameter argValue);
        /// <summary>
        /// The name has a getter but no setter here, so it can't be changed through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetName();
        [return: MarshalAs(UnmanagedType.I1)] bool IsSystemParameter();
    }
}
