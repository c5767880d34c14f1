using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// One choice of a drop-down property: the id the host stores and the text the user sees.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct KeyValuePair
    {
        public int Key;
        [MarshalAs(UnmanagedType.BStr)]
        public string Value;
    }
}
