using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    /// <summary>
    /// One measurement of a simulation chart: its name, measurement type, number of parameters and
    /// whether it is enabled. The parameter values themselves travel separately.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TMeasurementData
    {
        [MarshalAs(UnmanagedType.BStr)] public string Name;
        [MarshalAs(UnmanagedType.BStr)] public string TypeName;
        public int ParamsNum;
        [MarshalAs(UnmanagedType.I1)] public bool Enabled;
    }
}
