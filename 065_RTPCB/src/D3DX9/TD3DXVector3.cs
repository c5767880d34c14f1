using System.Runtime.InteropServices;

namespace D3DX9
{
    /// <summary>
    /// The D3DX 3-component vector: three single-precision floats, passed by value across COM.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TD3DXVector3
    {
        public float x;
        public float y;
        public float z;
    }
}
