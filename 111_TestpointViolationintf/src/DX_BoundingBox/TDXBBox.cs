using System.Runtime.InteropServices;

namespace DX_BoundingBox
{
    /// <summary>
    /// The host's 3D bounding box of a model or component body, passed by value. No file of the
    /// tree reads a field of it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TDXBBox
    {
    }
}
