/*
 * Holds a parameter value string with an optional count, which stays null when the single-argument
 * constructor is used.
 */
namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services;

public sealed class ParameterValue
{
    public string Value { get; }

    public long? Count { get; }

    public ParameterValue(string value)
    {
        Value = value;
    }

    public ParameterValue(string value, long count)
    {
        Value = value;
        Count = count;
    }
}
