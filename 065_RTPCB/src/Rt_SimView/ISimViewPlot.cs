/*
 * Declares a plot's title and its X, Y and minor grid switches, each as a getter and setter pair.
 * The booleans cross COM as single bytes and the title crosses as a BSTR.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_SimView
{
    [Guid("F06A603A-2790-4C1F-8A01-18B598D6BFD9")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimViewPlot
    {

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Title();
        void SetProperty_Title([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_XGrid();
        void SetProperty_XGrid([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_YGrid();
        void SetProperty_YGrid([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The minor grid is a single switch, with no separate X and Y flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_MinorGrid();
        void SetProperty_MinorGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
