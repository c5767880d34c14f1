/*
 * Declares a COM-visible, read-only view of a message: BSTR identifiers for the message, its queue
 * and its channel, its content, a sent time and a delay.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

#pragma warning disable CA1416
#nullable disable
namespace Rt_EDMS
{
  [ComVisible(true)]
  [Guid("9E15C205-13B1-4830-8731-2A23FD7C5CD1")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IEDMS_EDSMessage
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetQueueID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetChannel();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetChannelID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetContent();

    /// <summary>
    /// Both numeric getters return blittable values, so they need no MarshalAs attribute.
    /// </summary>
    double GetSentTime();

    int GetDelayTime();
  }
}

#pragma warning restore CA1416
