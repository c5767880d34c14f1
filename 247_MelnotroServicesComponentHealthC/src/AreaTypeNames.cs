/*
 * Two area type names as const strings, spelled in PascalCase unlike AreaNames.
 */
namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class AreaTypeNames
    {
        public const string AvailableArea = "AvailableArea";
        public const string PromotionArea = "PromotionArea";

    }
}
