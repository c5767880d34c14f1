using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A named line thickness the document offers; system presets cannot be renamed or removed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LineThicknessPreset
    {
        public int Id;
        [MarshalAs(UnmanagedType.I1)]
        public bool IsSystem;
        [MarshalAs(UnmanagedType.BStr)]
        public string Name;
        public double Thickness;
    }
}
