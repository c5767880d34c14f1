/*
 * Declares a COM interface for reading and setting the rectangle tool's placement, size, rotation,
 * line width and corner style. It is IUnknown-based, so native code reaches each member by its
 * slot in declaration order. The getters and setters are therefore mixed rather than grouped, and
 * that order must stay as it is.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's rectangle tool (a smart union drawn as a rectangle): its centre.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RectangleTool : IPCB_Primitive
    {
        int GetState_XCenter();

        int GetState_YCenter();

        void Invalidate();

        void SetState_ChamferFilletSize(int argValue);

        void SetState_CornerMode(TPlaceRectangleCornerMode argValue);

        void SetState_Height(int argValue);

        /// <summary>
        /// The flag is marshalled as a single byte rather than the larger interop default for
        /// booleans, so both sides agree on its size.
        /// </summary>
        void SetState_HoldAspectRatio([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_LineWidth(int argValue);

        void SetState_Rotation(double argValue);

        void SetState_Width(int argValue);

        void SetState_XCenter(int argValue);

        void SetState_YCenter(int argValue);

        int GetState_ChamferFilletSize();

        TPlaceRectangleCornerMode GetState_CornerMode();

        int GetState_Height();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HoldAspectRatio();

        int GetState_LineWidth();

        int GetState_Width();
    }
}
