using System.Runtime.InteropServices;

namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Electric parameters of a transmission line; the unit is part of each field name (impedances
    /// in ohm, delay in ns per metre, inductance in nH per metre, capacitance in pF per metre).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TLsmSdkTLElectricParams
    {
        public TLsmSdkNullableDouble Z_ohm;
        public TLsmSdkNullableDouble Ze_ohm;
        public TLsmSdkNullableDouble Zo_ohm;
        public TLsmSdkNullableDouble TP_ns_per_m;
        public TLsmSdkNullableDouble L_nH_per_m;
        public TLsmSdkNullableDouble C_pF_per_m;
    }
}
