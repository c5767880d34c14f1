using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// Line style of a drawing object: Color is a packed ARGB value; a preset id, when set, names
    /// the document's thickness or dash pattern preset the value came from.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LineStyle
    {
        public uint Color;
        public double Thickness;
        public double[] DashPattern;
        public int? DashPatternPresetId;
        public int? ThicknessPresetId;
    }
}
