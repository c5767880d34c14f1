/*
 * Publishes the first and last members of five BOM item enums as compile-time constants: item
 * kind, BOM type, live price source, availability, and parameter kind.
 */
using RT_BOMItemTypes;

namespace RT_BOMItemInterfaces
{
    public class Consts
    {
        /// <summary>
        /// These bounds are fixed at build time, so other assemblies keep the old values until they
        /// are rebuilt, even after an enum gains or reorders members.
        /// </summary>
        public const TBOMItemKind FirstBOMItemKind = TBOMItemKind.eBOMItemKind_Component;
        public const TBOMItemKind LastBOMItemKind = TBOMItemKind.eBOMItemKind_ReleasedVault;

        public const TBOMType FirstBOMType = TBOMType.eBOMStyle_Prototype;
        public const TBOMType LastBOMType = TBOMType.eBOMStyle_Production;

        public const TBOMLivePriceSource FirstPriceSource = TBOMLivePriceSource.eBOMPriceSource_VaultAndPCL;
        public const TBOMLivePriceSource LastPriceSource = TBOMLivePriceSource.eBOMPriceSource_UserDefined;

        public const TBOMItemAvailability FirstAvailability = TBOMItemAvailability.eBOMItemAvailability_Unknown;
        public const TBOMItemAvailability LastAvailability = TBOMItemAvailability.eBOMItemAvailability_Immediately;

        public const TBOMItemParameterKind FirstBOMItemParamKind = TBOMItemParameterKind.eBOMItemParamKind_UserDefined;
        public const TBOMItemParameterKind LastBOMItemParamKind = TBOMItemParameterKind.eBOMItemParamKind_ManufacturedItem;
    }
}
