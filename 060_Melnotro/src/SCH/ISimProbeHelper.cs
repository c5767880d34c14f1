using Rt_AdvSim;
using RT_Workspace;

namespace SCH
{
    /// <summary>
    /// Calls on a simulation probe given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISimProbeHelper
    {
        public static TSimProbeType GetProbeProbeType(ISimProbe probe) => probe.GetProbeProbeType();

        public static INetItem GetProbeSchProbe(ISimProbe probe, int argIndex) => probe.GetProbeSchProbe(argIndex);
    }
}
