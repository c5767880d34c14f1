using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a parameter set (or a probe) given as an argument.
    /// </summary>
    public static class ISch_ParameterSetHelper
    {
        public static TParameterSetStyle GetState_Style(ISch_ParameterSet parameterSet) => parameterSet.GetState_Style();

        public static TRotationBy90 GetState_Orientation(ISch_ParameterSet parameterSet) => parameterSet.GetState_Orientation();
    }
}
