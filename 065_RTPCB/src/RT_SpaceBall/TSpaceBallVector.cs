using System.Runtime.InteropServices;

namespace RT_SpaceBall
{
    /// <summary>
    /// A 3D input device's vector (a translation, or a rotation axis) as the host hands it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TSpaceBallVector
    {
        public float x;
        public float y;
        public float z;
    }
}
