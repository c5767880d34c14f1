/*
 * Thrown when a parameter is present but its text cannot be converted, such as a non-integer value
 * in GetRequiredIntParameter.
 */
namespace Workflow.Util.Params;

public class InvalidParameterFormatException : ParameterException
{
    public InvalidParameterFormatException(string paramName, string message)
        : base(paramName, message)
    {
    }
}
