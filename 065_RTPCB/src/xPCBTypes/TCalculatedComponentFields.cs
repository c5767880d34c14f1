using System.Runtime.InteropServices;

namespace xPCBTypes
{
    /// <summary>
    /// The fields the host calculates for a component, passed by value. No file of the tree reads one of them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TCalculatedComponentFields
    {
    }
}
