/*
 * Enumerates 29 storage features, 0 to 28, in one positional sequence bracketed by First and Last.
 */
namespace RT_PCB
{
    public enum TStorageFeature : byte
    {
        /// <summary>
        /// Values are positional, so inserting a member shifts every later one. Names with and
        /// without the AtWriteStage suffix share the same numbering.
        /// </summary>
        eHasImpedanceProfileCount,
        eHasPrintedElectronicLayers,
        eHasMicroVias,
        eHasCustomThermalReliefsAtWriteStage,
        eHasSystemParametersAtWriteStage,
        eHasShapeBasedRegions,
        eHasShapeBasedCompBodies,
        eHasRF20IsUsedAtWriteStage,
        eHasIPC4761ViaTypesAtWriteStage,
        eHasCustomPadShapesAtWriteStage,
        eHasRotatedAnyAngleEmbeddedBoardArrayAtWriteStage,
        eHasFootprintParametersAtWriteStage,
        eHasCustomReliefInfosAtWriteStage,
        eHasClearanceByLayerRuleAtWriteStage,
        eHasMatrixRuleAtWriteStage,
        eHasTHPadPasteInfosAtWriteStage,
        eHasCustomMaskInfosAtWriteStage,
        eHasPolygonsWithNeckWidthFromRule,
        eHasNeckDownRuleAtWriteStage,
        eHasSingleLayerModeAtWriteStage,
        eHasCustomPadShapesDonutAtWriteStage,
        eHasWirebondAtWriteStage,
        eHasDiffpairPhaseMatching,
        eHasExtendedGroupIndicesAreUsed,
        eHasIncreasedSignalLayers,
        eHasZAxisClearanceRuleAtWriteStage,
        eHasAdvancedPolygonPourAtWriteStage,
        eHasAdvancedWirebondAtWriteStage,
        /// <summary>
        /// Custom rule sets at 28 is Last. A new feature goes after it, with Last moved along.
        /// </summary>
        eHasCustomRuleSets,
    }

    public static class TStorageFeatureConsts
    {
        public const TStorageFeature First = TStorageFeature.eHasImpedanceProfileCount;
        public const TStorageFeature Last = TStorageFeature.eHasCustomRuleSets;
    }
}
