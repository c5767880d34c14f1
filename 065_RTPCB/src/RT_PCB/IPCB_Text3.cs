using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's text, third version: its snap point and whether advanced snapping places it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Text3 : IPCB_Text
    {
        int GetState_SnapPointX();

        int GetState_SnapPointY();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AdvanceSnapping();

        void SetState_AdvanceSnapping([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_MultilineTextAutoPosition(TTextAutoposition argValue);

        void SetState_SnapPointX(int argValue);

        void SetState_SnapPointY(int argValue);

        /// <summary>
        /// The rectangle the text's characters actually cover.
        /// </summary>
        Basic.TCoordRect GetActualTextBr();

        /// <summary>
        /// Places the text again from its snap point and settings.
        /// </summary>
        void UpdateTextPosition();
    }
}
