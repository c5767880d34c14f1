/*
 * Declares a COM callback, extending ITableCallback, that creates and manages a native table
 * control. CreateTable takes a parent window handle and returns a handle for the control. Every
 * other call takes that control handle first, and IsTableValid pairs it with a parent handle. The
 * remaining calls bind a chart, update size, set colours, show or hide the control, and print it
 * page by page.
 */
using BasicTypes;
using Rt_SimView;
using rt_basic;
using RT_VCLCallerInterface;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("AD3E5DC8-3E4F-460F-B796-51A34AA67624")]
    public interface ISensTableCallback : ITableCallback
    {
        // Functions
        nint CreateTable(nint argHwndParent);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTableValid(nint argControl, nint argHwndParent);
        void SetTableChart(nint argControl, [MarshalAs(UnmanagedType.Interface)] IChart argChart);
        void UpdateTableSize(nint argControl);
        /// <summary>
        /// Background and foreground colours cross as unsigned 32-bit values.
        /// </summary>
        void SetTableColor(nint argControl, uint argBgColor, uint argForeColor);
        void ShowTable(nint argControl, [MarshalAs(UnmanagedType.I1)] bool argShow);
        /// <summary>
        /// Printing takes a device context, a page size, the horizontal and vertical DPI, a page
        /// number and a monochrome flag. GetTablePageCount takes the same size and DPI values.
        /// </summary>
        void DrawTableToPrinterDC(nint argControl, nint argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, [MarshalAs(UnmanagedType.I1)] bool argMonochromeMode);
        int GetTablePageCount(nint argControl, int argWidth, int argHeight, int argDpiX, int argDpiY);
    }
}
