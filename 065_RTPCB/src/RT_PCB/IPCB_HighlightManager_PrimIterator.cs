/*
 * Returned by IPCB_HighlightManager.Highlight_AllPrims, this iterator yields primitives one at a
 * time through its single Next method, as COM interface pointers.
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
    #region IPCB_HighlightManager_PrimIterator
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F2EC0D31-9E1A-42CC-9B3B-1386E22DDF87")]
    public interface IPCB_HighlightManager_PrimIterator
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Next();
    }
    #endregion
}
