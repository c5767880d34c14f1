using System.Runtime.InteropServices;

namespace Melnotro.Controls.Wpf.WindowPlacement
{
    /// <summary>A screen rectangle by its edges in pixels, laid out as the native RECT.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Rect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }
}
