namespace Melnotro.Sch.DataModel.Serialization.Types;

/// <summary>
/// The characters with a meaning of their own in the parameter text format: the delimiter between
/// "NAME=value" entries, the broken bar a delimiter inside a value is written as, and the escape
/// character written before it (itself doubled when it stands in a value).
/// </summary>
public static class ParameterSpecChars
{
    public const char ParametersDelimiter = '|';
    public const char MBCSParameterChar = '\u00A6';
    public const char ExtParameterChar = '\u008E';
}
