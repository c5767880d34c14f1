/*
 * Declares a COM-visible, IUnknown-based interface that exposes a dictionary's GUID string, its
 * name and its entries as an IStrings collection.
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
  /// <summary>
  /// COM callers bind to these methods by vtable slot in declaration order, so reordering them
  /// breaks existing clients.
  /// </summary>
  [ComVisible(true)]
  [Guid("5E14DCE1-06D7-4442-BFD1-C1E9D336B8FC")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IEDMS_Dictionary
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
