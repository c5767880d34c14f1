/*
 * Exposes primitive highlighting to COM callers: a state id, the current mode, whether interactive
 * editing is on, and an iterator object over the primitives involved.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using PCB;
using branevio;
using rt_pw;
using Integrated;
using AD21;

namespace RT_PCB
{
    #region IPCB_HighlightManager
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B9E1C64A-3919-4EDF-B91C-C5E91B291CED")]
    public interface IPCB_HighlightManager
    {
        int Highlight_StateID();
        TPrimitiveHighlightMode Highlight_GetMode();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_HighlightManager_PrimIterator Highlight_AllPrims();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Highlight_InteractiveEditing();
    }
    #endregion
}
