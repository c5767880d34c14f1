/*
 * Defines a COM event contract: an id, a destination robot, and source and parameter objects.
 */
namespace SCHInterfaces
{
    using System.Runtime.InteropServices;
    using System;

    [Guid("0F9FB39F-A522-4351-9B41-037FD3911F52")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchEvent
    {
        ushort GetId();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobot GetDestination();
        /// <summary>
        /// Marshalled as a raw interface pointer rather than a variant.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetSource();
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetParameter();
    }
}
