/*
 * Reads pin data from general workspace objects: a pin's functions as one delimited string, and a
 * pin configuration's symbolic name. Both methods throw an Exception naming the object kind when
 * the object isn't a type they handle.
 */
using System;

namespace Melnotro.WorkspaceManager.Core
{
    public static class EsdUtils
    {
        /// <summary>
        /// An IPin gives only its selected functions, and an IPinConfiguration gives all of its
        /// functions. Each function is followed by the delimiter, and trailing delimiters are then
        /// trimmed: "A", "B" with ';' build "A;B;", which becomes "A;B". No functions give an empty
        /// string, and trailing empty functions disappear with the trim.
        /// </summary>
        public static string GetSelectedPinFunctions(RT_Workspace.IDMObject aPin, char aDelimiter)
        {
            String result = String.Empty;
            RT_Workspace.IPin pin = aPin as RT_Workspace.IPin;

            if (pin != null)
            {
                int selectedPinFunctionsCount = DMObjectHelper.GetSelectedPinFunctionsCount(pin);
                for (int idx = 0; idx < selectedPinFunctionsCount; idx++)
                {
                    result += DMObjectHelper.GetSelectedPinFunction(pin, idx) + aDelimiter;
                }
            }
            else
            {
                RT_Workspace.IPinConfiguration pinConfiguration = aPin as RT_Workspace.IPinConfiguration;
                if (pinConfiguration != null)
                {
                    int functionsCount = pinConfiguration.DM_FunctionsCount();
                    for (int idx = 0; idx < functionsCount; idx++)
                        result += pinConfiguration.DM_Function(idx) + aDelimiter;
                }
                else
                {
                    throw new Exception("Object of type \"" + aPin.DM_ObjectKindString() + "\" is not a pin");
                }
            }

            return result.TrimEnd(aDelimiter);
        }

        /// <summary>
        /// Only IPinConfiguration is accepted here, so an object that is only an IPin throws.
        /// </summary>
        public static string GetPinSymbolicName(RT_Workspace.IDMObject aPin)
        {
            RT_Workspace.IPinConfiguration pinConfiguration = aPin as RT_Workspace.IPinConfiguration;

            if (pinConfiguration != null)
            {
                return pinConfiguration.DM_SymbolicName();
            }

            throw new Exception("Object of type \"" + aPin.DM_ObjectKindString() + "\" is not a pin");
        }
    }
}
