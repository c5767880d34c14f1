/*
 * Declares the same count-and-index list shape as IEDMS_DictionaryList, but its items are
 * IEDMS_DictionaryWrapper objects and it has its own interface GUID.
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
  [Guid("6C70CA4B-FEEA-4DA5-872E-4AE726CDCC3F")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IEDMS_DictionaryListWrapper
  {
    int GetCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IEDMS_DictionaryWrapper GetItem(int argIndex);
  }
}

#pragma warning restore CA1416
