namespace RT_PCB
{
    /// <summary>
    /// Position sets the byte value, so reordering or inserting members shifts every later value
    /// seen by native code.
    /// </summary>
    public enum TLayerPartition : byte
    {
        eV7_NoLayer,
        eV7_TopLayer,
        eMidLayers,
        eV7_BottomLayer,
        eInternalPlaneLayers,
        eMechanicalLayers,
        eV7_TopOverlay,
        eV7_BottomOverlay,
        eV7_TopPaste,
        eV7_BottomPaste,
        eV7_TopSolder,
        eV7_BottomSolder,
        eV7_DrillGuide,
        eV7_KeepOutLayer,
        eV7_DrillDrawing,
        eV7_MultiLayer,
        eV7_ConnectLayer,
        eV7_BackGroundLayer,
        eV7_DRCErrorLayer,
        eV7_HighlightLayer,
        eV7_GridColor1,
        eV7_GridColor10,
        eV7_PadHoleLayer,
        eV7_ViaHoleLayer,
        eV7_TopPadMasterPlot,
        eV7_BottomPadMasterPlot,
        eV7_DRCDetailLayer,
        eMidDielectricLayers,
        eTopCoverlayOutlineLayers,
        eBottomCoverlayOutlineLayers,
        Invalid,
        LayerStandard1,
        LayerStandard3,
        NonSignalLayers,
        SignalLayers,
        eLyObjectObject,
        eLayerPartition_AllLayers,
        ePartitionComponent,
        ePartition_PAD,
        ePartition_Paste,
        ePartition_Mask,
        eSolderMaskTop,
        eSolderMaskBottom,
        eMechanical1,
        eMechanical2,
        eMechanical3,
        eMechanical4,
        eMechanical5,
        eMechanical6,
        BottomLayer = eV7_BottomLayer,
        NoLayer = eV7_NoLayer,
        TopLayer = eV7_TopLayer,
        eBottomLayer = eV7_BottomLayer,
        ePartition_BottomSolder = eV7_BottomSolder,
        ePartition_TopSolder = eV7_TopSolder,
        eTopLayer = eV7_TopLayer,
        eBottom = eV7_BottomLayer,
        eBottomSolder = eV7_BottomSolder,
        eTop = eV7_TopLayer,
        eTopSolder = eV7_TopSolder,
    }
    /// <summary>
    /// First and Last bound the full range; keep Last pointing at the final member when extending.
    /// </summary>
    public static class TLayerPartitionConsts
    {
        public const TLayerPartition First = TLayerPartition.eV7_NoLayer;
        public const TLayerPartition Last = TLayerPartition.eMechanical6;
    }
}
