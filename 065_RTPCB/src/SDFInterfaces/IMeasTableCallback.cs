using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace SDFInterfaces
{
    /// <summary>
    /// Measurement table control object
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("ACF823C0-20CE-4640-ADE7-34337E9C54C9")]
    public interface IMeasTableCallback : ITableCallback
    {
        /// <summary>
        /// Create table control window
        /// </summary>
        IntPtr CreateTable(IntPtr argHwndParent);
        /// <summary>
        /// Check if measurement table control is valid
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTableValid(IntPtr argControl, IntPtr argHwndParent);
        /// <summary>
        /// Set chart whose measurement need to be controlled
        /// </summary>
        void SetTableChart(IntPtr argControl,
                       [MarshalAs(UnmanagedType.Interface)] IChart argChart);
        /// <summary>
        /// Update status after window has been resized
        /// </summary>
        void UpdateTableSize(IntPtr argControl);
        /// <summary>
        /// Set background and font color
        /// </summary>
        void SetTableColor(IntPtr argControl, uint argBgColor, uint argForeColor);
        /// <summary>
        /// Toggle Visibility of measurements in the information table
        /// </summary>
        void ShowTable(IntPtr argControl, [MarshalAs(UnmanagedType.I1)] bool argShow);
        /// <summary>
        /// Draw table contents to printer device context with requested size
        /// </summary>
        void DrawTableToPrinterDC(IntPtr argControl, IntPtr argDC, int argWidth, int argHeight,
                                  int argDpiX, int argDpiY, int argPageNum,
                                  [MarshalAs(UnmanagedType.I1)] bool argMonochromeMode);
        /// <summary>
        /// Get numbers of page used for printing the measurement table
        /// </summary>
        int GetTablePageCount(IntPtr argControl, int argWidth, int argHeight, int argDpiX, int argDpiY);

    }   // IMeasTableCallback
}   // SDFInterfaces
