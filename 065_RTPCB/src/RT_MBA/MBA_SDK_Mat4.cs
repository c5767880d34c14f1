using System.Runtime.InteropServices;

namespace RT_MBA
{
    /// <summary>
    /// A part's 4x4 transform as the SDK hands it, srs for row r and column c.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MBA_SDK_Mat4
    {
        public double s00, s01, s02, s03;
        public double s10, s11, s12, s13;
        public double s20, s21, s22, s23;
        public double s30, s31, s32, s33;
    }
}
