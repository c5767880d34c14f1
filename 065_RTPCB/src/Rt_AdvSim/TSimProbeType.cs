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
   }
}
