using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// Where a linked property text sits on the drawing; Autoposition means the host places it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Position
    {
        public double X;
        public double Y;
        [MarshalAs(UnmanagedType.I1)]
        public bool Autoposition;
    }
}
