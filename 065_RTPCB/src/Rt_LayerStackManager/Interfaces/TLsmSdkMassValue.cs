using System.Runtime.InteropServices;

namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// A mass that may be absent, with the unit its Value is given in.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TLsmSdkMassValue
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool HasValue;
        public double Value;
        public TLsmSdkMassUnit MassUnit;
    }
}
