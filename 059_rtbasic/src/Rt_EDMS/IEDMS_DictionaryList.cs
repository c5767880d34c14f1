/*
 * Declares a COM-visible, index-based list of IEDMS_Dictionary objects: callers read GetCount and
 * then fetch each item by index with GetItem.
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
  [Guid("330F1931-3B78-4A65-A628-48DCFC2799B7")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IEDMS_DictionaryList
  {
    int GetCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IEDMS_Dictionary GetItem(int argIndex);
  }
}

#pragma warning restore CA1416
