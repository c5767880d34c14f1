/*
 * Reads named values from a single argument string through DXP.Utils.GetParamterValue and logs the
 * whole string at debug level on construction. Optional lookups fall back to a default, and
 * required lookups throw MissingParameterException. The int and list readers build on the required
 * string reader, so they throw the same exception when the parameter is absent.
 */
using System.Collections.Generic;
using System.Linq;

namespace Workflow.Util.Params;

public class ParametersHelper
{
    private string arguments = string.Empty;

    public ParametersHelper(string arguments)
    {
        Log.Logger.Debug("ARGS: " + arguments);
        this.arguments = arguments;
    }

    public string GetOptionalStringParameter(string paramName, string defaultValue = "")
    {
        string value = string.Empty;

        if (!DXP.Utils.GetParamterValue(arguments, paramName, ref value))
        {
            return defaultValue;
        }

        return value;
    }

    public string GetRequiredStringParameter(string paramName)
    {
        string value = string.Empty;

        if (!DXP.Utils.GetParamterValue(arguments, paramName, ref value))
        {
            throw new MissingParameterException(paramName);
        }

        return value;
    }

    public int GetRequiredIntParameter(string paramName)
    {
        string stringValue = GetRequiredStringParameter(paramName);
        // The int.MinValue initial value is always overwritten by TryParse and is never returned.
        int intValue = int.MinValue;

        // TryParse uses the current culture with integer style, e.g. "12" gives 12, while "12.5",
        // "abc" or an empty value throws InvalidParameterFormatException.
        if (!int.TryParse(stringValue, out intValue))
        {
            throw new InvalidParameterFormatException(paramName, string.Format("{0} has to be integer", paramName));
        }

        return intValue;
    }

    public List<string> GetRequiredListParameter(string paramName)
    {
        string stringValue = GetRequiredStringParameter(paramName);

        // Example: "[a, b,,c]" becomes a, b, c. Brackets are trimmed only at the ends, each item
        // is trimmed, and empty items are dropped, so "[]" gives an empty list.
        return stringValue.Trim('[', ']').Split(',')
                    .Select(i => i.Trim())
                    .Where(i => !string.IsNullOrEmpty(i)).ToList();
    }
}
