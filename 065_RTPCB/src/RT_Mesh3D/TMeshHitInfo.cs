using System.Runtime.InteropServices;

namespace RT_Mesh3D
{
    /// <summary>
    /// Where a ray hit a 3D mesh, passed by reference. No file of the tree reads a field of it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TMeshHitInfo
    {
    }
}
