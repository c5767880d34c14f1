using System.Runtime.InteropServices;

namespace rt_basic
{
    /// <summary>
    /// Pack 1 fixes four consecutive ints, 16 bytes, to match native rectangle layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        // The waveform viewer (313) sizes its drawing buffer by these.
        public int GetWidth() => Right - Left;
        public int GetHeight() => Bottom - Top;
    }
}
