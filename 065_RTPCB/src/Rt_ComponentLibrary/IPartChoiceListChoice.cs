/*
 * Wraps a single IPartChoiceListLink behind a getter and setter that pass it as a COM interface
 * pointer. IPartChoiceListChoiceList holds these wrappers.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("7A7FC748-60FD-454A-A590-7868C8E7A2F7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoiceListChoice : IAbstractObject
    {
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.Interface)] IPartChoiceListLink GetPartChoiceListLink();
        void SetPartChoiceListLink([MarshalAs(UnmanagedType.Interface)] IPartChoiceListLink argValue);
    }
}
