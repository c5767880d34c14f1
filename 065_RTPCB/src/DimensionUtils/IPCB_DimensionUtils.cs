/*
 * Declares a COM interface that turns a PCB dimension into display text. Two methods format the
 * dimension's angle and its distance. The other two also take a text format and return a format
 * string for the angle or the distance. Every string crosses as a BSTR, and every dimension as a
 * COM interface pointer passed in only.
 */
using System;
using System.Runtime.InteropServices;

namespace DimensionUtils
{
    /// <summary>
    /// Slots follow declaration order, so the four methods must keep their positions for native
    /// callers.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("8EDFDF0E-21FB-4908-9D8B-889A849222B2")]
    public interface IPCB_DimensionUtils
    {
        /// <summary>
        /// Returned strings are BSTRs, which the marshaler converts into managed strings and frees.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetDimensionAngleFormattedString([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Dimension argDimension);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetDimensionDistanceFormattedString([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Dimension argDimension);
        /// <summary>
        /// Unlike the two methods above, these take a caller-supplied format string besides the
        /// dimension.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetAngleFormatString([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Dimension argDimension, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argTextFormat);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetDistanceFormatString([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Dimension argDimension, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argTextFormat);
    }
}
