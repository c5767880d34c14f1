/*
 * Integer codes for cross-reference mode: legacy 0, enhanced 1, both 2.
 */
namespace Melnotro.Sch.DataModel.Utils;

public static class CrossReferencesFeatureOptions
{
    public const int LegacyMode = 0x0;
    public const int EnhancedMode = 0x1;
    public const int LegacyAndEnhancedMode = 0x2;
}
