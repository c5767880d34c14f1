using System.Runtime.InteropServices;

namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// A double that may be absent: Value means nothing when HasValue is false.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TLsmSdkNullableDouble
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool HasValue;
        public double Value;
    }
}
