/*
 * Defines the byte-sized enumerations used by the BOM interfaces. Each is paired with a static
 * class whose First and Last constants mark its lowest and highest member, so code can loop or
 * range-check without hard-coding the ends.
 */
namespace RT_BOMItemTypes
{
    /// <summary>
    /// Members are numbered from 0 in declaration order, and the byte base keeps each value one
    /// byte wide when marshaled.
    /// </summary>
    public enum TBOMItemAvailability : byte
    {
        eBOMItemAvailability_Unknown,
        eBOMItemAvailability_Immediately
    }
    public static class TBOMItemAvailabilityConsts
    {
        public const TBOMItemAvailability First = TBOMItemAvailability.eBOMItemAvailability_Unknown;
        public const TBOMItemAvailability Last = TBOMItemAvailability.eBOMItemAvailability_Immediately;
    }

    /// <summary>
    /// These seven kinds are numbered 0 to 6, so a loop from TBOMItemKindConsts.First (0) to Last
    /// (6) inclusive visits all seven. A member added after ReleasedVault would be missed unless
    /// Last is moved to it.
    /// </summary>
    public enum TBOMItemKind : byte
    {
        eBOMItemKind_NoItem,
        eBOMItemKind_Component,
        eBOMItemKind_UserComponent,
        eBOMItemKind_BareBoard,
        eBOMItemKind_Process,
        eBOMItemKind_Reserved,
        eBOMItemKind_ReleasedVault
    }
    public static class TBOMItemKindConsts
    {
        public const TBOMItemKind First = TBOMItemKind.eBOMItemKind_NoItem;
        public const TBOMItemKind Last = TBOMItemKind.eBOMItemKind_ReleasedVault;
    }


    public enum TBOMItemParameterKind : byte
    {
        eBOMItemParamKind_UserDefined,
        eBOMItemParamKind_Default,
        eBOMItemParamKind_SupplierLiveLinks,
        eBOMItemParamKind_DB,
        eBOMItemParamKind_PCB,
        eBOMItemParamKind_SCH,
        eBOMItemParamKind_ManufacturedItem
    }
    public static class TBOMItemParameterKindConsts
    {
        public const TBOMItemParameterKind First = TBOMItemParameterKind.eBOMItemParamKind_UserDefined;
        public const TBOMItemParameterKind Last = TBOMItemParameterKind.eBOMItemParamKind_ManufacturedItem;
    }


    public enum TBOMLivePriceSource : byte
    {
        eBOMPriceSource_VaultAndPCL,
        eBOMPriceSource_SupplierLiveLinks,
        eBOMPriceSource_DBLink,
        eBOMPriceSource_UserParameter,
        eBOMPriceSource_UserDefined
    }
    public static class TBOMLivePriceSourceConsts
    {
        public const TBOMLivePriceSource First = TBOMLivePriceSource.eBOMPriceSource_VaultAndPCL;
        public const TBOMLivePriceSource Last = TBOMLivePriceSource.eBOMPriceSource_UserDefined;
    }


    /// <summary>
    /// Unknown is 0, so a zeroed TBOMType reads as Unknown, while Prototype is 1 and Production is
    /// 2.
    /// </summary>
    public enum TBOMType : byte
    {
        eBOMStyle_Unknown,
        eBOMStyle_Prototype,
        eBOMStyle_Production
    }
    public static class TBOMTypeConsts
    {
        public const TBOMType First = TBOMType.eBOMStyle_Unknown;
        public const TBOMType Last = TBOMType.eBOMStyle_Production;
    }
}
