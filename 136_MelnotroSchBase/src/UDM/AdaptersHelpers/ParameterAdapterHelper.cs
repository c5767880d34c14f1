/*
 * A parameter counts as a system parameter when it is virtual or when its name matches any system
 * parameter name, ignoring case.
 */
using System.Linq;

using RT_Workspace;

namespace Melnotro.Sch.Base.UDM.AdaptersHelpers
{
    public static class ParameterAdapterHelper
    {
        public static bool IsSystemParameter(string name, bool isVirtual)
        {
            return isVirtual || Consts.cSystemParameterNames.Values.Contains(name, System.StringComparer.OrdinalIgnoreCase);
        }
    }
}
