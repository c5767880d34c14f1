/*
 * Fifteen byte-sized options object kinds, from abstract options (0) to testpoint options (14),
 * bounded by First and Last.
 */
namespace RT_PCB
{
    public enum TOptionsObjectId : byte
    {
        /// <summary>
        /// Zero is the abstract kind, so a default value reads as abstract options.
        /// </summary>
        eAbstractOptions,
        eOutputOptions,
        ePrinterOptions,
        eGerberOptions,
        eAdvancedPlacerOptions,
        eDesignRuleCheckerOptions,
        eSpecctraRouterOptions,
        eAdvancedRouterOptions,
        eEngineeringChangeOrderOptions,
        eInteractiveRoutingOptions,
        eSystemOptions,
        ePinSwapOptions,
        eEdgeLayoutOptions,
        eSplitpPlaneDRCOptions,
        eTestpointOptions
    }
    public static class TOptionsObjectIdConsts
    {
        public const TOptionsObjectId First = TOptionsObjectId.eAbstractOptions;
        public const TOptionsObjectId Last = TOptionsObjectId.eTestpointOptions;
    }
}
