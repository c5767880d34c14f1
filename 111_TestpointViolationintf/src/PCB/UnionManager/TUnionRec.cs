using System.Runtime.InteropServices;

namespace PCB.UnionManager
{
    /// <summary>
    /// A union (group of primitives) record of the host's union manager, passed by value. No file of the tree reads a field of it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TUnionRec
    {
    }
}
