/*
 * Forwards a read of a parameter's type to the given parameter.
 */
using Rt_Schematic;

namespace SCH
{
    public static class ISch_ParameterHelper
    {
        public static TParameterType GetState_ParamType(ISch_Parameter parameter) => parameter.GetState_ParamType();
    }
}
