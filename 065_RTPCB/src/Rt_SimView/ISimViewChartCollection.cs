/*
 * Declares the COM-visible chart collection: it creates charts, including FFT charts built from an
 * existing chart, tracks the active chart, and looks charts up by index or name. It also reports
 * chart size and redraws to a device context. Members bind by vtable slot in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_SimView
{
    [Guid("268D0F49-2BAF-412C-B0DC-B7B18ACB91E1")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimViewChartCollection
    {
        void SV_FlushWindow([MarshalAs(UnmanagedType.I1)] bool argRestoreSetupFlag);
        void SV_DataComplete([MarshalAs(UnmanagedType.I1)] bool argInitialiseXY, [MarshalAs(UnmanagedType.BStr)] string argTabNameString);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimViewChart SV_CreateChart([MarshalAs(UnmanagedType.BStr)] string argChartName, TSimViewChartType argChartType, Int32 argVisiblePlotCount, [MarshalAs(UnmanagedType.I1)] bool argRestoreSetupFlag);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimViewChart SV_CreateFFT([MarshalAs(UnmanagedType.Interface)] ISimViewChart argChart);
        /// <summary>
        /// nint makes the device-context handle pointer-sized, so it holds a full handle in both
        /// 32-bit and 64-bit processes.
        /// </summary>
        void SV_ReDrawToDC(nint argDC);
        /// <summary>
        /// Size is offered in two units, mils and pixels, each with a separate width call and
        /// height call.
        /// </summary>
        Int32 SV_ChartWidthInMils();
        Int32 SV_ChartHeightInMils();
        Int32 SV_ChartWidthInPixels();
        Int32 SV_ChartHeightInPixels();


        //
        // Properties Get
        //

        Int32 GetProperty_ChartCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISimViewChart GetProperty_ChartIntf(Int32 argIndex);

        // Active chart
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimViewChart GetProperty_ActiveChartIntf();
        void SetProperty_ActiveChartIntf([MarshalAs(UnmanagedType.Interface)] ISimViewChart argValue);

        // Chart lookup
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimViewChart GetProperty_ChartIntfByName([MarshalAs(UnmanagedType.BStr)] string argName);

        void SetProcessForStopSimulator([MarshalAs(UnmanagedType.BStr)] string argProcess);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProcessForStopSimulator();

    }
}
