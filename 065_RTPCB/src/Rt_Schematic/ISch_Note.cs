/*
 * Adds a note's author string and collapsed flag to the text-frame interface, marshalled as a BSTR
 * and a one-byte boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Schematic note: a collapsible text frame.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_Note : ISch_TextFrame
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Author();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Collapsed();
    }
}
