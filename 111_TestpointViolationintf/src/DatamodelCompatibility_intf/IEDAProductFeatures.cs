/*
 * An IUnknown-based COM interface of parameterless yes/no feature queries about how the host
 * behaves, such as whether interactive processes are modeless or whether Escape clears the
 * selection.
 */
using System;
using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    [Guid("52839570-795E-48F3-89F5-54BCE4DBEB11")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDAProductFeatures
    {
        /// <summary>
        /// Every query returns its answer as a single byte (I1), so a native implementation must
        /// return a one-byte boolean rather than a four-byte BOOL; otherwise the two sides disagree
        /// on the width of the return value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ModelessInteractiveProcesses();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PauseInteractiveProcesses();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DialogsInInteractiveProcesses();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SelectObjectAfterPlacement();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AlwaysConvertSpecialString();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ModelTemplates();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SimpleFootprintModelChoose();
        [return: MarshalAs(UnmanagedType.I1)]
        bool EscapeClearsSelection();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IPPPrimitiveSelectionFilter();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IPPPostSelectionFilter();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CommandsLassoSelection();
    }
}
