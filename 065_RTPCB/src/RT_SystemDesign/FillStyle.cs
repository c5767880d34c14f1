using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// Fill of a shape as the host sees it: colours are packed ARGB values, Rotation is the hatch angle.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FillStyle
    {
        public uint Color;
        public double Rotation;
        public uint HatchBackColor;
        public double HatchLineThickness;
        public double HatchSpacingScale;
    }
}
