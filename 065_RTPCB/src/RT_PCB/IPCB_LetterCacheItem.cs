/*
 * Declares a COM interface with three getters in IUnknown vtable slots. GetState_Polygon returns a
 * raw pointer-sized value that the runtime neither wraps nor reference-counts.
 */
using Basic;
using System.Runtime.InteropServices;


namespace RT_PCB
{
    #region Interfaces

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("cdf87925-be60-4c3e-846e-cb3e8006975b")]
    public interface IPCB_LetterCacheItem
    {

        TPoint GetState_GMPtGlyphOrigin();

        int GetState_GMCellIncX();

        nint GetState_Polygon();
    }
    #endregion
}
