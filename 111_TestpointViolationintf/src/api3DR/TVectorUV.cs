using System.Runtime.InteropServices;

namespace api3DR
{
    /// <summary>
    /// A surface (u, v) position of the host's 3D kernel, passed by value. No file of the tree reads a field of it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TVectorUV
    {
    }
}
