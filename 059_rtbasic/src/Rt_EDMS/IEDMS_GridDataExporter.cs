/*
 * Declares a COM-visible exporter that takes its data from an IInterfaceList passed to ExportData.
 */
using System;
using System.Reflection.Emit;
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
  [Guid("5305EC11-76E2-4A99-8F22-1A4501DF7299")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IEDMS_GridDataExporter
  {
    void ExportData([MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argDataSource);

    /// <summary>
    /// Each of these parameterless methods holds one vtable slot in declaration order, and COM
    /// callers reach them by slot, so their order and count are part of the interface contract.
    /// </summary>
    void DoNotUse_GetProgressEventHandler_1();

    void DoNotUse_SetProgressEventHandler_2();

    void DoNotUse_GetCompleteEventHandler_3();

    void DoNotUse_SetCompleteEventHandler_4();

    void DoNotUse_GetStartEventHandler_5();

    void DoNotUse_SetStartEventHandler_6();
  }
}

#pragma warning restore CA1416
