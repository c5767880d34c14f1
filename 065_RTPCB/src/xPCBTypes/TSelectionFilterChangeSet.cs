using System.Runtime.InteropServices;

namespace xPCBTypes
{
    /// <summary>
    /// The changes of the selection filter, passed by value. No file of the tree names one of them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TSelectionFilterChangeSet
    {
    }
}
