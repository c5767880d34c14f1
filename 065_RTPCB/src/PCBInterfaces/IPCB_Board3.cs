using System.Runtime.InteropServices;

namespace PCBInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Board3
    {
        /// <summary>
        /// Zooms the board's view onto the rectangle given by its corners (left, bottom, right,
        /// top) in board coordinates.
        /// </summary>
        void Viewmanager_ZoomOnRect(int argX1, int argY1, int argX2, int argY2, [MarshalAs(UnmanagedType.I1)] bool argRedraw, [MarshalAs(UnmanagedType.I1)] bool argCameraOnTop);
    }
}
