using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// The document's line presets; a line style names its thickness and dash pattern by preset id.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LineStyleSettings
    {
        public LineThicknessPreset[] ThicknessPresets;
        public LineDashPatternPreset[] DashPatternPresets;
    }
}
