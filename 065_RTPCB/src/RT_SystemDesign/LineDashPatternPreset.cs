using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A named dash pattern the document offers: dash and gap lengths in turn.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LineDashPatternPreset
    {
        public int Id;
        [MarshalAs(UnmanagedType.BStr)]
        public string Name;
        public double[] DashPattern;
    }
}
