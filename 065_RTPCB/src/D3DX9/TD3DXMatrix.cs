using System.Runtime.InteropServices;

namespace D3DX9
{
    /// <summary>
    /// The D3DX 4x4 matrix: sixteen single-precision floats, row by row, passed by value across
    /// COM (component displacements and model transforms).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TD3DXMatrix
    {
        public float _11, _12, _13, _14;
        public float _21, _22, _23, _24;
        public float _31, _32, _33, _34;
        public float _41, _42, _43, _44;
    }
}
