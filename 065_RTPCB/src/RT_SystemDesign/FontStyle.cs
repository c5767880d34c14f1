using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// Font of a text item: Decorations holds the bold/italic/underline flags as bits, Color is a packed ARGB value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FontStyle
    {
        public double Size;
        [MarshalAs(UnmanagedType.BStr)]
        public string FamilyName;
        public uint Decorations;
        public uint Color;
    }
}
