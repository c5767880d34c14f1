using System.Runtime.InteropServices;

namespace RT_MBA2.SDK
{
    [StructLayout(LayoutKind.Sequential)]
    public struct TMBAVec3
    {
        public double X, Y, Z;
    }

    /// <summary>
    /// A mate's settings as the SDK hands them: the offset along the glyph's axes and the rotation.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TMBAMateSettings
    {
        public TMBAVec3 Offset;
        public double Rotation;
    }
}
