namespace RT_PCB
{
    /// <summary>
    /// Forty-nine kinds numbered 0 to 48 by position, with undefined as 0, so a zeroed byte reads
    /// as undefined. Any member added must go at the end, and Last must be moved to it.
    /// </summary>
    public enum TMechanicalLayerKind : byte
    {
        mlUndefined,
        mlAssemblyTop,
        mlAssemblyBottom,
        mlAssemblyNotes,
        mlBoard,
        mlCoatingTop,
        mlCoatingBottom,
        mlComponentCenterTop,
        mlComponentCenterBottom,
        mlComponentOutlineTop,
        mlComponentOutlineBottom,
        mlCourtyardTop,
        mlCourtyardBottom,
        mlDesignatorTop,
        mlDesignatorBottom,
        mlDimensions,
        mlDimensionsTop,
        mlDimensionsBottom,
        mlFabNotes,
        mlGluePointsTop,
        mlGluePointsBottom,
        mlGoldPlatingTop,
        mlGoldPlatingBottom,
        mlValueTop,
        mlValueBottom,
        mlVCut,
        ml3DBodyTop,
        ml3DBodyBottom,
        mlRouteToolPath,
        mlSheet,
        mlBoardShape,
        mlOverlayTop,
        mlOverlayBottom,
        mlSolderTop,
        mlSolderBottom,
        mlPasteTop,
        mlPasteBottom,
        mlTentingTop,
        mlTentingBottom,
        mlCoveringTop,
        mlCoveringBottom,
        mlPluggingTop,
        mlPluggingBottom,
        mlFilling,
        mlCapping,
        mlDiePadsTop,
        mlDiePadsBottom,
        mlWirebondingTop,
        mlWirebondingBottom,
        eLowerThanElectricalNoSpecialLayer,
        eLowerThanElectricalLayer,
        eBetweenElectricalNoSpecialLayer,
        eBetweenElectricalLayer,
        eSilkScreenTop,
        eSilkScreenBottom,
        eMechanicalLayer_Signal,
        eMechanicalLayer_NotAssigned = mlUndefined
    }
    public static class TMechanicalLayerKindConsts
    {
        public const TMechanicalLayerKind First = TMechanicalLayerKind.mlUndefined;
        public const TMechanicalLayerKind Last = TMechanicalLayerKind.eMechanicalLayer_Signal;
    }

}
