/*
 * Declares COM interfaces for script debugging and form design. A breakpoint exposes its module,
 * line, condition and enabled flag, and a breakpoint list hands items out by count and index. A
 * breakpoint notification extends the client-server INotification with a code and the breakpoint
 * it concerns. A separate settings interface reads and writes the form designer's grid size and
 * display switches.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ScriptingSystem
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1D64A7D2-48DC-4C07-AABE-433C2E3F6F0B")]
    public interface IBreakPoint
    {
        [return: MarshalAs(UnmanagedType.BStr)] string GetModuleName();
        int GetLine();
        [return: MarshalAs(UnmanagedType.BStr)] string GetCondition();
        /// <summary>
        /// As with the other bool members here, I1 passes the flag as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetEnabled();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B696135F-1318-4003-BB6E-B872E31302A5")]
    public interface IBreakPointList
    {
        int GetCount();
        /// <summary>
        /// The return type is object rather than IBreakPoint, so callers cast or query each item
        /// for IBreakPoint themselves.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] object GetItems(int argIndex);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8707DAAA-D6DA-4C6F-864D-E600AFD93D06")]
    public interface IBreakpointNotification : RT_ClientServerInterface.INotification
    {
        /// <summary>
        /// Returns a bare int; its meanings are not defined in this declaration.
        /// </summary>
        int GetCode();
        [return: MarshalAs(UnmanagedType.Interface)] IBreakPoint GetBreakPoint();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A0062F22-B621-4875-9D4A-B9808EEB5855")]
    public interface IFormDesignerSettings
    {
        int GetGridSizeX();
        int GetGridSizeY();
        [return: MarshalAs(UnmanagedType.I1)] bool GetSnapToGrid();
        [return: MarshalAs(UnmanagedType.I1)] bool GetShowGrid();
        [return: MarshalAs(UnmanagedType.I1)] bool GetShowCaptions();
        [return: MarshalAs(UnmanagedType.I1)] bool GetShowHints();
        /// <summary>
        /// Grid sizes are plain ints, with no range checks in the declaration; X and Y are set
        /// separately.
        /// </summary>
        void SetGridSizeX(int argValue);
        void SetGridSizeY(int argValue);
        /// <summary>
        /// Setter bools use I1 marshalling, like the getters, so a value that is written reads back
        /// in the same one-byte form.
        /// </summary>
        void SetSnapToGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetShowGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetShowCaptions([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetShowHints([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
