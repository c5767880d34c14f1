using System.Runtime.InteropServices;

namespace PCBInterfaces
{
    /// <summary>
    /// The options of an enumeration of a pad's custom shapes, passed by value. No file of the tree names one of them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TEnumCustomShapesSet
    {
    }
}
