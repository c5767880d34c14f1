using System.Drawing;
using Melnotro.Dxp.Interfaces;

namespace xPCBTypes;

/// <summary>
/// Value constants for <see cref="TPrimitiveAttribute"/>.
/// </summary>
public static class TPrimitiveAttributeConsts {
    /// <summary>
    /// Both bounds name members of TPrimitiveAttribute, which is declared elsewhere. Last must be
    /// kept on that enum's final member, or a loop from First to Last will skip members added after
    /// it.
    /// </summary>
    public const TPrimitiveAttribute First = TPrimitiveAttribute.ePrimitiveAttribute_ObjectKind;
    public const TPrimitiveAttribute Last = TPrimitiveAttribute.ePrimitiveAttribute_Wirebond_BetaAngle;
}

/// <summary>
/// Enumerates the ways a region in the PCB editor is drawn.
/// </summary>
public enum TRegionDrawingMode : byte {
    /// <summary>
    /// Solid is 0 and Keepout is 4. A new mode appended after Keepout must also be set as Last.
    /// </summary>
    eRegionDrawingMode_Solid,
    eRegionDrawingMode_Hollow,
    eRegionDrawingMode_Selected,
    eRegionDrawingMode_DashedHollow,
    eRegionDrawingMode_Keepout
}

/// <summary>
/// Value constants for <see cref="TRegionDrawingMode"/>.
/// </summary>
public static class TRegionDrawingModeConsts {
    public const TRegionDrawingMode First = TRegionDrawingMode.eRegionDrawingMode_Solid;
    public const TRegionDrawingMode Last = TRegionDrawingMode.eRegionDrawingMode_Keepout;
}

/// <summary>
/// Enumerates the route hugging options in the PCB editor.
/// </summary>
public enum TRouteHugging : byte {
    /// <summary>
    /// eRouteNoHug is 0 and is the default value.
    /// </summary>
    eRouteNoHug,
    eRouteHug,
    eRouteSpread
}

/// <summary>
/// Value constants for <see cref="TRouteHugging"/>.
/// </summary>
public static class TRouteHuggingConsts {
    public const TRouteHugging First = TRouteHugging.eRouteNoHug;
    public const TRouteHugging Last = TRouteHugging.eRouteSpread;
}

/// <summary>
/// Enumerates the kinds of parents that can own a routing options.
/// </summary>
public enum TRoutingOptionsParentKind : byte {
    /// <summary>
    /// ePCBPreferences is 0, so a default value of this type names the preferences parent.
    /// </summary>
    ePCBPreferences,
    eInteractiveRouter,
    eSmartRouter,
    eMultiRouter,
    eDrag,
    eDragVia,
    eDiffPairRouter
}

/// <summary>
/// Value constants for <see cref="TRoutingOptionsParentKind"/>.
/// </summary>
public static class TRoutingOptionsParentKindConsts {
    public const TRoutingOptionsParentKind First = TRoutingOptionsParentKind.ePCBPreferences;
    public const TRoutingOptionsParentKind Last = TRoutingOptionsParentKind.eDiffPairRouter;
}

/// <summary>
/// Enumerates the PCB design rule classes.
/// </summary>
public enum TRuleCategory : byte {
    /// <summary>
    /// The ten categories run from 0 to 9 in declaration order.
    /// </summary>
    eRuleCategory_Electrical,
    eRuleCategory_Routing,
    eRuleCategory_SMT,
    eRuleCategory_PasteAndSolderMask,
    eRuleCategory_PowerPlane,
    eRuleCategory_Testpoint,
    eRuleCategory_OtherManufacturing,
    eRuleCategory_HighSpeed,
    eRuleCategory_ComponentPlacement,
    eRuleCategory_SignalIntegrity
}

/// <summary>
/// Value constants for <see cref="TRuleCategory"/>.
/// </summary>
public static class TRuleCategoryConsts {
    public const TRuleCategory First = TRuleCategory.eRuleCategory_Electrical;
    public const TRuleCategory Last = TRuleCategory.eRuleCategory_SignalIntegrity;
}

/// <summary>
/// Enumerates the PCB rule scope names.
/// </summary>
public enum TRuleScope : byte {
    /// <summary>
    /// The eleven scopes run from eRuleScopeBoard (0) to eRuleScopeComponentClass (10).
    /// </summary>
    eRuleScopeBoard,
    eRuleScopeLayer,
    eRuleScopeFromTo,
    eRuleScopeFromToClass,
    eRuleScopeNet,
    eRuleScopeNetClass,
    eRuleScopeObjectKind,
    eRuleScopeRegion,
    eRuleScopePad,
    eRuleScopeComponent,
    eRuleScopeComponentClass
}

/// <summary>
/// Value constants for <see cref="TRuleScope"/>.
/// </summary>
public static class TRuleScopeConsts {
    public const TRuleScope First = TRuleScope.eRuleScopeBoard;
    public const TRuleScope Last = TRuleScope.eRuleScopeComponentClass;
}

/// <summary>
/// Enumerates the section types for PCB document sections in .PcbLib files.
/// </summary>
public enum TSectionType : byte {
    /// <summary>
    /// The six section types run from 0 to 5 in declaration order.
    /// </summary>
    eSectionType_LayerStack,
    eSectionType_Otherlayers,
    eSectionType_MechanicalLayers,
    eSectionType_Options,
    eSectionType_OtherOptions,
    eSectionType_WorkspaceColors
}

/// <summary>
/// Value constants for <see cref="TSectionType"/>.
/// </summary>
public static class TSectionTypeConsts {
    public const TSectionType First = TSectionType.eSectionType_LayerStack;
    public const TSectionType Last = TSectionType.eSectionType_WorkspaceColors;
}

/// <summary>
/// Selection Filter Change types.
/// </summary>
public enum TSelectionFilterChange : byte {
    /// <summary>
    /// CurrentFilter is 0 and LayerSet is 5.
    /// </summary>
    CurrentFilter,
    Configs,
    CurrentConfig,
    Selectability,
    Visibility,
    LayerSet
}

/// <summary>
/// Value constants for <see cref="TSelectionFilterChange"/>.
/// </summary>
public static class TSelectionFilterChangeConsts {
    public const TSelectionFilterChange First = TSelectionFilterChange.CurrentFilter;
    public const TSelectionFilterChange Last = TSelectionFilterChange.LayerSet;
}

/// <summary>
/// Show model flags.
/// </summary>
public enum TShowModel : byte {
    /// <summary>
    /// The values are sbFalse 0, sbTrue 1 and sbSystemOverride 2. Because the third state exists,
    /// the value cannot be cast to or from bool.
    /// </summary>
    sbFalse,
    sbTrue,
    sbSystemOverride
}

/// <summary>
/// Value constants for <see cref="TShowModel"/>.
/// </summary>
public static class TShowModelConsts {
    public const TShowModel First = TShowModel.sbFalse;
    public const TShowModel Last = TShowModel.sbSystemOverride;
}

/// <summary>
/// Enumerates the types of string in the PCB editor.
/// </summary>
public enum TStringType : byte {
    /// <summary>
    /// eStringType_Free is 0, so a default value reads as a free string.
    /// </summary>
    eStringType_Free,
    eStringType_Designator,
    eStringType_Comment
}

/// <summary>
/// Value constants for <see cref="TStringType"/>.
/// </summary>
public static class TStringTypeConsts {
    public const TStringType First = TStringType.eStringType_Free;
    public const TStringType Last = TStringType.eStringType_Comment;
}

/// <summary>
/// Enumerates the objects the Test Point Manager affects.
/// </summary>
public enum TTestPoint_PadViaType : byte {
    /// <summary>
    /// ThruHole is 0, SMD is 1 and Via is 2.
    /// </summary>
    ePadType_ThruHole,
    ePadType_SMD,
    ePadType_Via
}

/// <summary>
/// Value constants for <see cref="TTestPoint_PadViaType"/>.
/// </summary>
public static class TTestPoint_PadViaTypeConsts {
    public const TTestPoint_PadViaType First = TTestPoint_PadViaType.ePadType_ThruHole;
    public const TTestPoint_PadViaType Last = TTestPoint_PadViaType.ePadType_Via;
}

/// <summary>
/// Enumerates the ways to toggle/set the shown state of a specific primitive.
/// </summary>
public enum TToogleShownState : byte {
    /// <summary>
    /// eShownState_None is 0 and is the default value. The other members are Final 1, Draft 2 and
    /// Toggle 3.
    /// </summary>
    eShownState_None,
    eShownState_Final,
    eShownState_Draft,
    eShownState_Toggle
}

/// <summary>
/// Value constants for <see cref="TToogleShownState"/>.
/// </summary>
public static class TToogleShownStateConsts {
    public const TToogleShownState First = TToogleShownState.eShownState_None;
    public const TToogleShownState Last = TToogleShownState.eShownState_Toggle;
}

/// <summary>
/// Enumerates the possible modes of un-routing connection(s) contained in selected room(s).
/// </summary>
public enum TUnRouteRoomMode : byte {
    /// <summary>
    /// FullConnections is 0 and is the default mode.
    /// </summary>
    eUnRouteRoomMode_FullConnections,
    eUnRouteRoomMode_TouchingPartsOfConnections,
    eUnRouteRoomMode_ContainedPartsOfConnections
}

/// <summary>
/// Value constants for <see cref="TUnRouteRoomMode"/>.
/// </summary>
public static class TUnRouteRoomModeConsts {
    public const TUnRouteRoomMode First = TUnRouteRoomMode.eUnRouteRoomMode_FullConnections;
    public const TUnRouteRoomMode Last = TUnRouteRoomMode.eUnRouteRoomMode_ContainedPartsOfConnections;
}

/// <summary>
/// Enumerates the constants specifying each of the PCB layers
/// </summary>
public enum TV3_Layer : byte {
    /// <summary>
    /// Members take implicit values from 0 in declaration order. For example, eV3_TopLayer is 1,
    /// eV3_MidLayer14 is 15 and eV3_BottomLayer is 16. Inserting or reordering members shifts every
    /// later value, and the byte underlying type allows at most 256 members.
    /// </summary>
    eV3_NoLayer,
    eV3_TopLayer,
    eV3_MidLayer1,
    eV3_MidLayer2,
    eV3_MidLayer3,
    eV3_MidLayer4,
    eV3_MidLayer5,
    eV3_MidLayer6,
    eV3_MidLayer7,
    eV3_MidLayer8,
    eV3_MidLayer9,
    eV3_MidLayer10,
    eV3_MidLayer11,
    eV3_MidLayer12,
    eV3_MidLayer13,
    eV3_MidLayer14,
    eV3_BottomLayer,
    eV3_TopOverlay,
    eV3_BottomOverlay,
    eV3_TopPaste,
    eV3_BottomPaste,
    eV3_TopSolder,
    eV3_BottomSolder,
    eV3_InternalPlane1,
    eV3_InternalPlane2,
    eV3_InternalPlane3,
    eV3_InternalPlane4,
    eV3_DrillGuide,
    eV3_KeepOutLayer,
    eV3_Mechanical1,
    eV3_Mechanical2,
    eV3_Mechanical3,
    eV3_Mechanical4,
    eV3_DrillDrawing,
    eV3_MultiLayer,
    eV3_ConnectLayer,
    eV3_BackGroundLayer,
    eV3_DRCErrorLayer,
    eV3_HighlightLayer,
    eV3_GridColor1,
    eV3_GridColor10,
    eV3_PadHoleLayer,
    eV3_ViaHoleLayer,
    eBackGroundLayer = eV3_BackGroundLayer,
    eConnectLayer = eV3_ConnectLayer,
    eDRCErrorLayer = eV3_DRCErrorLayer,
    eDrillDrawing = eV3_DrillDrawing,
    eDrillGuide = eV3_DrillGuide,
    eGridColor1 = eV3_GridColor1,
    eGridColor10 = eV3_GridColor10,
    eHighlightLayer = eV3_HighlightLayer,
    eInternalPlane1 = eV3_InternalPlane1,
    eInternalPlane2 = eV3_InternalPlane2,
    eInternalPlane3 = eV3_InternalPlane3,
    eInternalPlane4 = eV3_InternalPlane4,
    eKeepOutLayer = eV3_KeepOutLayer,
    eMechanical1 = eV3_Mechanical1,
    eMechanical2 = eV3_Mechanical2,
    eMechanical3 = eV3_Mechanical3,
    eMechanical4 = eV3_Mechanical4,
    eModelLayers_BottomLayer = eV3_BottomLayer,
    eModelLayers_BottomOverlay = eV3_BottomOverlay,
    eModelLayers_BottomPaste = eV3_BottomPaste,
    eModelLayers_BottomSolder = eV3_BottomSolder,
    eModelLayers_MidLayer1 = eV3_MidLayer1,
    eModelLayers_MidLayer10 = eV3_MidLayer10,
    eModelLayers_MidLayer11 = eV3_MidLayer11,
    eModelLayers_MidLayer12 = eV3_MidLayer12,
    eModelLayers_MidLayer13 = eV3_MidLayer13,
    eModelLayers_MidLayer14 = eV3_MidLayer14,
    eModelLayers_MidLayer2 = eV3_MidLayer2,
    eModelLayers_MidLayer3 = eV3_MidLayer3,
    eModelLayers_MidLayer4 = eV3_MidLayer4,
    eModelLayers_MidLayer5 = eV3_MidLayer5,
    eModelLayers_MidLayer6 = eV3_MidLayer6,
    eModelLayers_MidLayer7 = eV3_MidLayer7,
    eModelLayers_MidLayer8 = eV3_MidLayer8,
    eModelLayers_MidLayer9 = eV3_MidLayer9,
    eModelLayers_NoLayer = eV3_NoLayer,
    eModelLayers_TopLayer = eV3_TopLayer,
    eModelLayers_TopOverlay = eV3_TopOverlay,
    eModelLayers_TopPaste = eV3_TopPaste,
    eModelLayers_TopSolder = eV3_TopSolder,
    eMultiLayer = eV3_MultiLayer,
    ePadHoleLayer = eV3_PadHoleLayer,
    eViaHoleLayer = eV3_ViaHoleLayer,
}

/// <summary>
/// Value constants for <see cref="TV3_Layer"/>.
/// </summary>
public static class TV3_LayerConsts {
    /// <summary>
    /// Loops from First to Last include eV3_NoLayer (0), so code that wants only real layers must
    /// skip it. The range covers 43 values, 0 through 42.
    /// </summary>
    public const TV3_Layer First = TV3_Layer.eV3_NoLayer;
    /// <summary>
    /// Last is eV3_ViaHoleLayer, which is 42. A member appended after it must also become Last, or
    /// loops bounded by these constants will stop short of it.
    /// </summary>
    public const TV3_Layer Last = TV3_Layer.eV3_ViaHoleLayer;
}

/// <summary>
/// Enumerates the constants specifying each of the milling layers.
/// </summary>
public enum TV3_LayerPair : byte {
    /// <summary>
    /// These nine pairs are in the same order as the drill guide and drill drawing entries of
    /// TV3_PlotLayer. Adding or moving a pair needs a matching change there.
    /// </summary>
    eV3_PairTopBottom,
    eV3_PairTopMid1,
    eV3_PairMid2Mid3,
    eV3_PairMid4Mid5,
    eV3_PairMid6Mid7,
    eV3_PairMid8Mid9,
    eV3_PairMid10Mid11,
    eV3_PairMid12Mid13,
    eV3_PairMid14Bottom
}

/// <summary>
/// Value constants for <see cref="TV3_LayerPair"/>.
/// </summary>
public static class TV3_LayerPairConsts {
    /// <summary>
    /// First is 0 and Last is 8.
    /// </summary>
    public const TV3_LayerPair First = TV3_LayerPair.eV3_PairTopBottom;
    public const TV3_LayerPair Last = TV3_LayerPair.eV3_PairMid14Bottom;
}

/// <summary>
/// Enumerates the constants specifying each of the PCB layers data to be used in
/// Plotter object.
/// </summary>
public enum TV3_PlotLayer : byte {
    /// <summary>
    /// Through eV3_InternalPlane4Plot (26), plot values equal the matching TV3_Layer values, for
    /// example eV3_BottomLayerPlot and eV3_BottomLayer are both 16. After that point the two lists
    /// diverge, starting with the drill guide split.
    /// </summary>
    eV3_NullPlot,
    eV3_TopLayerPlot,
    eV3_MidLayer1Plot,
    eV3_MidLayer2Plot,
    eV3_MidLayer3Plot,
    eV3_MidLayer4Plot,
    eV3_MidLayer5Plot,
    eV3_MidLayer6Plot,
    eV3_MidLayer7Plot,
    eV3_MidLayer8Plot,
    eV3_MidLayer9Plot,
    eV3_MidLayer10Plot,
    eV3_MidLayer11Plot,
    eV3_MidLayer12Plot,
    eV3_MidLayer13Plot,
    eV3_MidLayer14Plot,
    eV3_BottomLayerPlot,
    eV3_TopOverlayPlot,
    eV3_BottomOverlayPlot,
    eV3_TopPastePlot,
    eV3_BottomPastePlot,
    eV3_TopSolderPlot,
    eV3_BottomSolderPlot,
    eV3_InternalPlane1Plot,
    eV3_InternalPlane2Plot,
    eV3_InternalPlane3Plot,
    eV3_InternalPlane4Plot,
    /// <summary>
    /// The nine drill guide plots follow the order of TV3_LayerPair. So the plot value is the pair
    /// value plus 27: eV3_PairTopBottom (0) maps to 27 and eV3_PairMid14Bottom (8) maps to 35.
    /// Reordering either list breaks that correspondence.
    /// </summary>
    eV3_DrillGuide_Top_BottomPlot,
    eV3_DrillGuide_Top_Mid1Plot,
    eV3_DrillGuide_Mid2_Mid3Plot,
    eV3_DrillGuide_Mid4_Mid5Plot,
    eV3_DrillGuide_Mid6_Mid7Plot,
    eV3_DrillGuide_Mid8_Mid9Plot,
    eV3_DrillGuide_Mid10_Mid11Plot,
    eV3_DrillGuide_Mid12_Mid13Plot,
    eV3_DrillGuide_Mid14_BottomPlot,
    eV3_DrillGuide_SpecialPlot,
    eV3_KeepOutLayerPlot,
    eV3_Mechanical1Plot,
    eV3_Mechanical2Plot,
    eV3_Mechanical3Plot,
    eV3_Mechanical4Plot,
    /// <summary>
    /// The drill drawing plots follow the same TV3_LayerPair order, starting at 42. eV3_PairTopMid1
    /// (1) gives 43, and eV3_PairMid14Bottom (8) gives 50.
    /// </summary>
    eV3_DrillDrawing_Top_BottomPlot,
    eV3_DrillDrawing_Top_Mid1Plot,
    eV3_DrillDrawing_Mid2_Mid3Plot,
    eV3_DrillDrawing_Mid4_Mid5Plot,
    eV3_DrillDrawing_Mid6_Mid7Plot,
    eV3_DrillDrawing_Mid8_Mid9Plot,
    eV3_DrillDrawing_Mid10_Mid11Plot,
    eV3_DrillDrawing_Mid12_Mid13Plot,
    eV3_DrillDrawing_Mid14_BottomPlot,
    eV3_DrillDrawing_SpecialPlot,
    eV3_TopPadMasterPlot,
    eV3_BottomPadMasterPlot,
    ePlotLayer_BackGroundLayer,
    ePlotLayer_ConnectLayer,
    ePlotLayer_DRCErrorLayer,
    ePlotLayer_DrillDrawing,
    ePlotLayer_DrillGuide,
    ePlotLayer_DrillPair1,
    ePlotLayer_DrillPair2,
    ePlotLayer_DrillPair3,
    ePlotLayer_DrillPair4,
    ePlotLayer_DrillPair5,
    ePlotLayer_DrillPair6,
    ePlotLayer_DrillPair7,
    ePlotLayer_DrillPair8,
    ePlotLayer_Mechanical15,
    ePlotLayer_Mechanical16,
    ePlotLayer_Mechanical5,
    ePlotLayer_Mechanical6,
    ePlotLayer_MultiLayer,
    ePlotLayer_Pad2all,
    ePlotLayer_Pad2net,
    ePlotLayer_ViaAll,
    ePlotLayer_ViaNone,
    ePlotLayer_BottomLayer = eV3_BottomLayerPlot,
    ePlotLayer_BottomOverlay = eV3_BottomOverlayPlot,
    ePlotLayer_BottomPaste = eV3_BottomPastePlot,
    ePlotLayer_BottomSolder = eV3_BottomSolderPlot,
    ePlotLayer_InternalPlane1 = eV3_InternalPlane1Plot,
    ePlotLayer_InternalPlane2 = eV3_InternalPlane2Plot,
    ePlotLayer_InternalPlane3 = eV3_InternalPlane3Plot,
    ePlotLayer_InternalPlane4 = eV3_InternalPlane4Plot,
    ePlotLayer_KeepOutLayer = eV3_KeepOutLayerPlot,
    ePlotLayer_Mechanical1 = eV3_Mechanical1Plot,
    ePlotLayer_Mechanical2 = eV3_Mechanical2Plot,
    ePlotLayer_Mechanical3 = eV3_Mechanical3Plot,
    ePlotLayer_Mechanical4 = eV3_Mechanical4Plot,
    ePlotLayer_MidLayer1 = eV3_MidLayer1Plot,
    ePlotLayer_MidLayer10 = eV3_MidLayer10Plot,
    ePlotLayer_MidLayer11 = eV3_MidLayer11Plot,
    ePlotLayer_MidLayer12 = eV3_MidLayer12Plot,
    ePlotLayer_MidLayer13 = eV3_MidLayer13Plot,
    ePlotLayer_MidLayer14 = eV3_MidLayer14Plot,
    ePlotLayer_MidLayer2 = eV3_MidLayer2Plot,
    ePlotLayer_MidLayer3 = eV3_MidLayer3Plot,
    ePlotLayer_MidLayer4 = eV3_MidLayer4Plot,
    ePlotLayer_MidLayer5 = eV3_MidLayer5Plot,
    ePlotLayer_MidLayer6 = eV3_MidLayer6Plot,
    ePlotLayer_MidLayer7 = eV3_MidLayer7Plot,
    ePlotLayer_MidLayer8 = eV3_MidLayer8Plot,
    ePlotLayer_MidLayer9 = eV3_MidLayer9Plot,
    ePlotLayer_None = eV3_NullPlot,
    ePlotLayer_TopLayer = eV3_TopLayerPlot,
    ePlotLayer_TopOverlay = eV3_TopOverlayPlot,
    ePlotLayer_TopPaste = eV3_TopPastePlot,
    ePlotLayer_TopSolder = eV3_TopSolderPlot,
}

/// <summary>
/// Value constants for <see cref="TV3_PlotLayer"/>.
/// </summary>
public static class TV3_PlotLayerConsts {
    /// <summary>
    /// The range starts at eV3_NullPlot (0) and ends at eV3_BottomPadMasterPlot (53), which is 54
    /// values in all.
    /// </summary>
    public const TV3_PlotLayer First = TV3_PlotLayer.eV3_NullPlot;
    public const TV3_PlotLayer Last = TV3_PlotLayer.ePlotLayer_ViaNone;
}

/// <summary>
/// Enumerates the configuration settings kinds of a view.
/// </summary>
public enum TViewConfigurationKind : byte {
    /// <summary>
    /// eViewConfiguration_NotSet is 0, so a default-initialized TViewConfigurationKind reads as not
    /// set.
    /// </summary>
    eViewConfiguration_NotSet,
    eViewConfiguration_2DSimple,
    eViewConfiguration_2DAdvanced,
    eViewConfiguration_3D,
    eViewConfiguration_Complex
}

/// <summary>
/// Value constants for <see cref="TViewConfigurationKind"/>.
/// </summary>
public static class TViewConfigurationKindConsts {
    public const TViewConfigurationKind First = TViewConfigurationKind.eViewConfiguration_NotSet;
    public const TViewConfigurationKind Last = TViewConfigurationKind.eViewConfiguration_Complex;
}

/// <summary>
/// Enumerates the units used to display coordinate data in the Properties panel.
/// </summary>
public enum TViewDisplayUnitsType : byte {
    /// <summary>
    /// eViewUnits_Imperial is 0, so a default value displays imperial units.
    /// </summary>
    eViewUnits_Imperial,
    eViewUnits_Metric,
    eViewUnits_Both
}

/// <summary>
/// Value constants for <see cref="TViewDisplayUnitsType"/>.
/// </summary>
public static class TViewDisplayUnitsTypeConsts {
    public const TViewDisplayUnitsType First = TViewDisplayUnitsType.eViewUnits_Imperial;
    public const TViewDisplayUnitsType Last = TViewDisplayUnitsType.eViewUnits_Both;
}

/// <summary>
/// Enumerates the view states.
/// </summary>
public enum TViewState : byte {
    /// <summary>
    /// Being the only member, eViewState_Extents is 0, which is also the default value of a
    /// TViewState field.
    /// </summary>
    eViewState_Extents
}

/// <summary>
/// Value constants for <see cref="TViewState"/>.
/// </summary>
public static class TViewStateConsts {
    /// <summary>
    /// This enum has a single member, so First and Last are equal and a loop between them runs
    /// exactly once.
    /// </summary>
    public const TViewState First = TViewState.eViewState_Extents;
    public const TViewState Last = TViewState.eViewState_Extents;
}

/// <summary>
/// Net-list change warning reply identifiers.
/// </summary>
public enum TWarnNetlistChangeResult : byte {
    /// <summary>
    /// wnContinue is 0, so an unassigned reply reads as continue, not cancel.
    /// </summary>
    wnContinue,
    wnFilter,
    wnCancel
}

/// <summary>
/// Value constants for <see cref="TWarnNetlistChangeResult"/>.
/// </summary>
public static class TWarnNetlistChangeResultConsts {
    public const TWarnNetlistChangeResult First = TWarnNetlistChangeResult.wnContinue;
    public const TWarnNetlistChangeResult Last = TWarnNetlistChangeResult.wnCancel;
}

/// <summary>
/// Enumerates the types of window center coordinates that can be changed using
/// <c>ISch_ServerInterface.ReadActiveWindowCenterPoint</c> and
/// <c>ISch_ServerInterface.SetActiveWindowCenterPoint</c>.
/// </summary>
public enum TWindowCenterToChangeType : byte {
    /// <summary>
    /// eWindowCenter_X is 0 and eWindowCenter_Y is 1.
    /// </summary>
    eWindowCenter_X,
    eWindowCenter_Y
}

/// <summary>
/// Value constants for <see cref="TWindowCenterToChangeType"/>.
/// </summary>
public static class TWindowCenterToChangeTypeConsts {
    public const TWindowCenterToChangeType First = TWindowCenterToChangeType.eWindowCenter_X;
    public const TWindowCenterToChangeType Last = TWindowCenterToChangeType.eWindowCenter_Y;
}

/// <summary>
/// Enumerates the types of window extents coordinates that can be changed using <c>ISch_ServerInterface.ReadActiveWindowExtents</c> and <c>ISch_ServerInterface.SetActiveWindowExtents</c>.
/// </summary>
public enum TWindowExtentsToChangeType : byte {
    /// <summary>
    /// The order is low X, low Y, high X, high Y, which is 0 to 3. Code that indexes an extents
    /// array by this value relies on that order.
    /// </summary>
    eWindowExtents_LX,
    eWindowExtents_LY,
    eWindowExtents_HX,
    eWindowExtents_HY
}

/// <summary>
/// Value constants for <see cref="TWindowExtentsToChangeType"/>.
/// </summary>
public static class TWindowExtentsToChangeTypeConsts {
    public const TWindowExtentsToChangeType First = TWindowExtentsToChangeType.eWindowExtents_LX;
    public const TWindowExtentsToChangeType Last = TWindowExtentsToChangeType.eWindowExtents_HY;
}
