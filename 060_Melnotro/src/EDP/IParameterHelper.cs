/*
 * Returns the kind of the parameter passed in, straight from its DM_Kind call.
 */
using RT_Workspace;

namespace EDP
{
    public static class IParameterHelper
    {
        public static TParameterKind DM_Kind(IParameter parameter) => parameter.DM_Kind();
    }
}
