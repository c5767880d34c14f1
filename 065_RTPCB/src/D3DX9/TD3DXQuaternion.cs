using System.Runtime.InteropServices;

namespace D3DX9
{
    /// <summary>
    /// The D3DX quaternion: vector part x, y, z then scalar part w, single-precision floats.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TD3DXQuaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;
    }
}
