/*
 * Name/value pair of strings, laid out sequentially with 8-byte packing for native interop.
 */
using System.Runtime.InteropServices;

namespace RT_Security
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct TTechnologySetDescription
    {
        public string DoNotUse_Name;
        public string DoNotUse_Value;
    }
}
