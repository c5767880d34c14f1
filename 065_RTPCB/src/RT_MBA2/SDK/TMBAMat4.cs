using System.Runtime.InteropServices;

namespace RT_MBA2.SDK
{
    /// <summary>
    /// A part's 4x4 placement matrix, Mrc for row r and column c (the translation in row 3).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TMBAMat4
    {
        public double M00, M01, M02, M03;
        public double M10, M11, M12, M13;
        public double M20, M21, M22, M23;
        public double M30, M31, M32, M33;
    }
}
