using System.Collections.Generic;
using DXP;
using Rt_EDMS;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// A task's attributes (IEDMS_TaskAttribute) read as a map of name to value.
    /// </summary>
    public static class TaskAttributeUtils
    {
        /// <summary>The task's parameters and its system parameters (a system parameter wins over a parameter of the same name).</summary>
        public static Dictionary<string, string> GetAllTaskParameters(IEDMS_TaskExt task)
        {
            var parameters = new Dictionary<string, string>();
            FillParametersMap(parameters, task.GetParameters());
            FillParametersMap(parameters, task.GetSystemParameters());
            return parameters;
        }

        public static void FillParametersMap(IDictionary<string, string> parameters, rt_basic.IInterfaceList attributes)
        {
            for (int i = 0, count = attributes?.GetCount() ?? 0; i < count; i++)
            {
                if (attributes.Get(i) is IEDMS_TaskAttribute attribute)
                    parameters[attribute.GetName()] = attribute.GetValue();
            }
        }
    }
}
