using System.Runtime.InteropServices;

namespace PinPairsDefs
{
    /// <summary>
    /// One pin of a pin pair, passed by value (swap and remove a pin). No file of the tree reads a field of it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TPairedPinData
    {
    }
}
