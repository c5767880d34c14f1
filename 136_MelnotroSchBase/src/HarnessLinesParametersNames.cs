/*
 * Parameter name key for the length of harness lines.
 */
namespace Melnotro.Sch.Base;

public static class HarnessLinesParametersNames
{
    public const string Length = "Length";
}
