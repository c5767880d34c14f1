/*
 * Lowercase area identifiers held as const strings. Like all C# constants, they are baked into
 * calling assemblies at build time, so changing one means rebuilding those callers.
 */
namespace Melnotro.Services.ComponentHealth.Contracts
{
    public static class AreaNames
    {
        public const string SupplyChain = "supplychain";
        public const string Model = "model";
        public const string Item = "item";
        public const string Duplicates = "duplicates";
        public const string PromotionPro = "promotionpro";
        public const string PromotionSe = "promotionse";
    }
}
