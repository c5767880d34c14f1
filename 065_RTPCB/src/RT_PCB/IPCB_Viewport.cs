/*
 * Reads and sets a board viewport's title text and font, scale, mirroring, rectangle, location and
 * visibility, and the path of its document. It also returns the child board and the visible layer
 * set. All setters come before the getters in vtable order, and SetState_DocumentPath has no
 * matching getter here. Flags cross as one-byte booleans.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// A viewport of the board.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Viewport : IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetState_VisibleLayers();

        void SetState_DocumentPath(string argValue);

        void SetState_IsViewport([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_Mirror([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_Scale(double argValue);

        /// <summary>
        /// The colour is passed through as a uint with no conversion on the managed side.
        /// </summary>
        void SetState_TitleFontColor(uint argValue);

        void SetState_TitleFontName(string argValue);

        void SetState_TitleFontSize(int argValue);

        void SetState_ViewportRect(Basic.TCoordRect argValue);

        void SetState_ViewportTitle(string argValue);

        void SetState_ViewportVisible([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_XLocation(int argValue);

        void SetState_YLocation(int argValue);

        /// <summary>
        /// Returns the child board as its own IPCB_Board reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_ChildBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Mirror();

        double GetState_Scale();

        uint GetState_TitleFontColor();

        string GetState_TitleFontName();

        int GetState_TitleFontSize();

        Basic.TCoordRect GetState_ViewportRect();

        string GetState_ViewportTitle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ViewportVisible();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsViewport();

        int GetState_XLocation();

        int GetState_YLocation();
    }
}
