/*
 * Default value for the variant name, "[No Variations]".
 */
namespace Melnotro.Sch.Base;

public static class SystemParametersDefaultValues
{
    public const string VariantNameDefaultValue = "[No Variations]";
}
