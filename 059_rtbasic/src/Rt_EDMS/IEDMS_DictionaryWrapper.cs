/*
 * Declares a COM-visible interface with the same three members as IEDMS_Dictionary (a GUID string,
 * a name and an IStrings of entries) under a separate interface GUID, so COM treats it as a
 * distinct interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using RT_CommonInterfaces;
using rt_basic;
using rt_common;
using rt_desktop;

#pragma warning disable CA1416
#nullable disable
namespace Rt_EDMS
{
  [ComVisible(true)]
  [Guid("93EBAABF-C0AF-4DEC-ADC7-7B83A694990E")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IEDMS_DictionaryWrapper
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGUID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_CommonInterfaces.IStrings GetItems();
  }
}

#pragma warning restore CA1416
