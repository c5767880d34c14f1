/*
 * Shared constants; VariantsUtils.DecodeHandle splits handles on UniqueIdsPathSeparator.
 */
namespace BelviMex.VariantManager;

public static class Consts
{
    public const string VariantNameDefaultValue = "[No Variations]";
    public const string UniqueIdsPathSeparator = "\\";
}
