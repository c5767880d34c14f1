namespace Rt_AdvSim
{
   /// <summary>
   /// What a probe measures: voltage, voltage difference, current or power.
   /// </summary>
   public enum TSimProbeType
   {
      ET_SIM_PW_PROBE_TYPE_V,
      ET_SIM_PW_PROBE_TYPE_VD,
      ET_SIM_PW_PROBE_TYPE_I,
      ET_SIM_PW_PROBE_TYPE_W,
      // The netlist generator's (289) names of the voltage, current and power probes, and its
      // operating-point probe (a bare net name), which has no declared kind of the same meaning.
      SPT_VOLTAGE = ET_SIM_PW_PROBE_TYPE_V,
      SPT_CURRENT = ET_SIM_PW_PROBE_TYPE_I,
      SPT_POWER = ET_SIM_PW_PROBE_TYPE_W,
      OperatingPoint = 4,
   }
}
