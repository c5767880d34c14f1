/*
 * Declares byte-backed enumerations and interop structs for PCB editor settings: 3D and additional
 * color kinds, autorouter and fanout modes, board report options, DRC layer kinds, draw-mode
 * actions, contrast, and graphical-editing attribute kinds. Most enums have a companion Consts
 * class whose First and Last constants give the inclusive range for loops and validation. Values
 * are implicit ordinals counted from zero, apart from the aliases in TBoardReportOption, so
 * inserting a member renumbers every member after it. The structs use sequential layout with Pack
 * 8, so their field order is their binary layout.
 */
using System.Runtime.InteropServices;
using rt_basic;
using RT_PCB;

namespace xPCBTypes;

/// <summary>
/// There are twenty-four kinds, numbered 0 to 23. The twelve e3D_ entries take 0 to 11 and the
/// kColorKind_ entries continue from 12, so e3D_CopperColor (5) and kColorKind_Copper (21) are
/// different values despite their similar names.
/// </summary>
public enum T3DConfigurationColorKind : byte
{
    e3D_WorkspaceColor,
    e3D_BoardCoreColor,
    e3D_BoardPrepregColor,
    e3D_TopSolderMaskColor,
    e3D_BotSolderMaskColor,
    e3D_CopperColor,
    e3D_TopSilkScreenColor,
    e3D_BotSilkScreenColor,
    e3D_WorkspaceBeginColor,
    e3D_WorkspaceEndColor,
    e3D_TopPasteMaskColor,
    e3D_BotPasteMaskColor,
    kColorKind_DieAttachingPad,
    kColorKind_Epoxy,
    kColorKind_DieMaterial,
    kColorKind_Gold,
    kColorKind_Wire,
    kColorKind_WireBondMetal,
    kColorKind_BoardEdge,
    kColorKind_ComponentBody,
    kColorKind_Solder,
    kColorKind_Copper,
    kColorKind_DieLeadWire,
    kColorKind_WireBondSilver
}

public static class T3DConfigurationColorKindConsts
{
    public const T3DConfigurationColorKind First =
        T3DConfigurationColorKind.e3D_WorkspaceColor;

    public const T3DConfigurationColorKind Last =
        T3DConfigurationColorKind.kColorKind_WireBondSilver;
}

public enum TAdditionalColorPairType : byte
{
    eBoardColor,
    eSheetColor,
    eWorkspaceColor,
    eDimensionLineColor,
    eSelectionColor
}

public static class TAdditionalColorPairTypeConsts
{
    public const TAdditionalColorPairType First =
        TAdditionalColorPairType.eBoardColor;

    public const TAdditionalColorPairType Last =
        TAdditionalColorPairType.eSelectionColor;
}

/// <summary>
/// eColorNotDefined (12) lies inside the First..Last range of 0 to 17, so a range check alone
/// accepts it.
/// </summary>
public enum TAdditionalColorType : byte
{
    eHighlightColor,
    eRouteGuideColor,
    eBoardLineColor,
    eBoardAreaColor,
    eSheetLineColor,
    eSheetAreaColor,
    eWorkspaceColor1,
    eWorkspaceColor2,
    eFirstDimensionLine,
    eSecondDimensionLine,
    eAreaRectangleSelection,
    eTouchRectangleSelection,
    eColorNotDefined,
    eWaivedDRCErrorMarkers,
    eWaivedViolationMarkers,
    eSectionViewColorAxisX,
    eSectionViewColorAxisY,
    eSectionViewColorAxisZ
}

public static class TAdditionalColorTypeConsts
{
    public const TAdditionalColorType First = TAdditionalColorType.eHighlightColor;

    public const TAdditionalColorType Last =
        TAdditionalColorType.eSectionViewColorAxisZ;
}

/// <summary>
/// Fields are laid out by position: seven ints plus Shape and DrawUse, whose sizes come from their
/// RT_PCB types. Reordering or inserting fields changes the layout that unmanaged code sees.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct TAperture
{
    public int Dcode;
    public TShape Shape;
    public TApertureUse DrawUse;
    public int Xsize;
    public int Ysize;
    public int HoleSize;
    public int ConductorWidth;
    public int AirGap;
    public int Entries;
}

/// <summary>
/// PowerPlaneNets (18) and SignalNets (19) have no prefix but are ordinary members of the sequence.
/// The similarly named TFanoutMode members have the values 9 and 10, so a mode cannot be converted
/// between the two enums by number.
/// </summary>
public enum TAutorouterMode : byte
{
    eAutorouteMode_Options,
    eAutorouteMode_Pause,
    eAutorouteMode_Restart,
    eAutorouteMode_Stop,
    eAutorouteMode_Start,
    eAutorouteMode_Guide,
    eAutorouteMode_Connection,
    eAutorouteMode_Component,
    eAutorouteMode_OnSelectedComponents,
    eAutorouteMode_BetweenSelectedComponents,
    eAutorouteMode_SingleComponent,
    eAutorouteMode_Area,
    eAutorouteMode_Border,
    eAutorouteMode_ToMouse,
    eAutorouteMode_Net,
    eAutorouteMode_Room,
    eAutorouteMode_SingleRoom,
    eAutorouteMode_Pad,
    PowerPlaneNets,
    SignalNets,
    eAutorouteMode_ComponentClass,
    eAutorouteMode_NetClass,
    eAutorouteMode_ExportData,
    eAutorouteMode_RecordTestResults,
}

public static class TAutorouterModeConsts
{
    public const TAutorouterMode First = TAutorouterMode.eAutorouteMode_Options;

    public const TAutorouterMode Last =
        TAutorouterMode.eAutorouteMode_RecordTestResults;
}

public enum TBidirectionMode : byte
{
    eNone,
    eInsideSelection,
    eTouchingSelection,
    eBidirectionalSelection
}

public static class TBidirectionModeConsts
{
    public const TBidirectionMode First = TBidirectionMode.eNone;

    public const TBidirectionMode Last =
        TBidirectionMode.eBidirectionalSelection;
}

/// <summary>
/// The four alias members at the end have explicit values equal to earlier members; for example,
/// eBoardReportOption_Specs is 1, like eBoardReportOption_BoardSpecs. The enum therefore has 33
/// distinct values, 0 to 32, and Last stays CopperArea. A member added after the aliases without an
/// explicit value would take the last alias plus one, which is 11, and collide with
/// AnnularRingsMidLayer1.
/// </summary>
public enum TBoardReportOption : byte
{
    eBoardReportOption_AppendFile,
    eBoardReportOption_BoardSpecs,
    eBoardReportOption_LayerInfo,
    eBoardReportOption_LayerPair,
    eBoardReportOption_NonPlatedHoles,
    eBoardReportOption_PlatedHoles,
    eBoardReportOption_NonPlatedSlots,
    eBoardReportOption_PlatedSlots,
    eBoardReportOption_NonPlatedSquareHoles,
    eBoardReportOption_PlatedSquareHoles,
    eBoardReportOption_AnnularRingsTopLayer,
    eBoardReportOption_AnnularRingsMidLayer1,
    eBoardReportOption_AnnularRingsBottomLayer,
    eBoardReportOption_PadSolderMask,
    eBoardReportOption_PadPasteMask,
    eBoardReportOption_PadPwrGndExpansion,
    eBoardReportOption_PadReliefConductorWidth,
    eBoardReportOption_PadReliefAirGap,
    eBoardReportOption_PadReliefEntries,
    eBoardReportOption_ViaSolderMask,
    eBoardReportOption_ViaPwrGndExpansion,
    eBoardReportOption_TrackWidth,
    eBoardReportOption_ArcWidth,
    eBoardReportOption_ArcRadius,
    eBoardReportOption_ArcAngles,
    eBoardReportOption_TextHeight,
    eBoardReportOption_TextWidth,
    eBoardReportOption_PolygonClearance,
    eBoardReportOption_NetWidth,
    eBoardReportOption_NetViaSize,
    eBoardReportOption_RoutingInfo,
    eBoardReportOption_SelectedObjects,
    eBoardReportOption_CopperArea,
    eBoardReportOption_BottomLayerAnnularRings = eBoardReportOption_AnnularRingsBottomLayer,
    eBoardReportOption_MidLayerAnnularRings = eBoardReportOption_AnnularRingsMidLayer1,
    eBoardReportOption_Specs = eBoardReportOption_BoardSpecs,
    eBoardReportOption_TopLayerAnnularRings = eBoardReportOption_AnnularRingsTopLayer,
}

public static class TBoardReportOptionConsts
{
    public const TBoardReportOption First =
        TBoardReportOption.eBoardReportOption_AppendFile;

    public const TBoardReportOption Last =
        TBoardReportOption.eBoardReportOption_CopperArea;
}

public enum TCase : byte
{
    eNoCase,
    eUpperCase,
    eAllCase,
}

public static class TCaseConsts
{
    public const TCase First = TCase.eNoCase;
    public const TCase Last = TCase.eAllCase;
}

/// <summary>
/// Values are consecutive ordinals, not bit flags, so combining options with | produces another
/// member: cCheckZAxisClearance (1) | cSkipPadHole (2) gives 3, which is cTrueDistance.
/// </summary>
public enum TCheckOptions : byte
{
    cCheckSolderMask,
    cCheckZAxisClearance,
    cSkipPadHole,
    cTrueDistance,
    cCheckPadsOnNonSignalLayers,
    cIgnoreLayers,
}

public static class TCheckOptionsConsts
{
    public const TCheckOptions First = TCheckOptions.cCheckSolderMask;
    public const TCheckOptions Last = TCheckOptions.cIgnoreLayers;
}

public enum TComponentModelPref : byte
{
    ePreferBoth,
    ePreferSimple,
    ePreferSTEP,
}

public static class TComponentModelPrefConsts
{
    public const TComponentModelPref First = TComponentModelPref.ePreferBoth;
    public const TComponentModelPref Last = TComponentModelPref.ePreferSTEP;
}

public enum TCursorOnHotSpotKind : byte
{
    eNonElectrical,
    eMajorHotSpot,
    eMinorHotSpot,
    eMinisculeHotSpot,
}

public static class TCursorOnHotSpotKindConsts
{
    public const TCursorOnHotSpotKind First = TCursorOnHotSpotKind.eNonElectrical;
    public const TCursorOnHotSpotKind Last = TCursorOnHotSpotKind.eMinisculeHotSpot;
}

public enum TDRCLayerType : byte
{
    eLayerType_DRCError,
    eLayerType_Violation
}

public static class TDRCLayerTypeConsts
{
    public const TDRCLayerType First = TDRCLayerType.eLayerType_DRCError;
    public const TDRCLayerType Last = TDRCLayerType.eLayerType_Violation;
}

/// <summary>
/// With sequential layout, Layer precedes the two reference fields in memory. Those fields have no
/// MarshalAs attribute, so the marshaler's default rules for object and string apply to them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct TDRCLayerColorMapItem
{
    public TLayerPartition Layer;

    public object DoNotUse_ColorType;

    public string DoNotUse_PairTitle;
}

public enum TDisplayNetNamesOnTracksKind : byte
{
    eNetNamesDisplay_DoNotDisplay,
    eNetNamesDisplay_SingleAndCentered,
    eNetNamesDisplay_Repeated,
}

public static class TDisplayNetNamesOnTracksKindConsts
{
    public const TDisplayNetNamesOnTracksKind First =
        TDisplayNetNamesOnTracksKind.eNetNamesDisplay_DoNotDisplay;

    public const TDisplayNetNamesOnTracksKind Last =
        TDisplayNetNamesOnTracksKind.eNetNamesDisplay_Repeated;
}

public enum TDrawModeAction : byte
{
    eDrawModeAction_DoNothing,
    eDrawModeAction_DoAllPrimsOnLayer,
    eDrawModeAction_DoThisPrimOnAllLayers,
    eDrawModeAction_DoThisPrimOnThisLayerOnly,
    eDrawModeAction_DoAllPrimsInsideSelectionArea
}

public static class TDrawModeActionConsts
{
    public const TDrawModeAction First = TDrawModeAction.eDrawModeAction_DoNothing;

    public const TDrawModeAction Last =
        TDrawModeAction.eDrawModeAction_DoAllPrimsInsideSelectionArea;
}

/// <summary>
/// There are eleven modes, 0 to 10. eFanoutMode_All is 0, so it is also the value of a
/// default-initialized TFanoutMode field.
/// </summary>
public enum TFanoutMode : byte
{
    eFanoutMode_All,
    eFanoutMode_Connection,
    eFanoutMode_Component,
    eFanoutMode_SelectedComponents,
    eFanoutMode_SingleComponent,
    eFanoutMode_Net,
    eFanoutMode_Room,
    eFanoutMode_SingleRoom,
    eFanoutMode_Pad,
    eFanoutMode_PowerPlaneNets,
    eFanoutMode_SignalNets,
}

public static class TFanoutModeConsts
{
    public const TFanoutMode First = TFanoutMode.eFanoutMode_All;
    public const TFanoutMode Last = TFanoutMode.eFanoutMode_SignalNets;
}

/// <summary>
/// Normal is the middle value, 1, so a default-initialized field of this type reads as Dimmer, not
/// Normal.
/// </summary>
public enum TFilterContrastAdjustment : byte
{
    eFilterContrastAdjustment_Dimmer,
    eFilterContrastAdjustment_Normal,
    eFilterContrastAdjustment_Brighter
}

public static class TFilterContrastAdjustmentConsts
{
    public const TFilterContrastAdjustment First =
        TFilterContrastAdjustment.eFilterContrastAdjustment_Dimmer;

    public const TFilterContrastAdjustment Last =
        TFilterContrastAdjustment.eFilterContrastAdjustment_Brighter;
}

public enum TGEAttributes_EmbeddedBoard : byte
{
    eEmbeddedBoardRotation,
    eEmbeddedBoardViewportScaleTR,
    eEmbeddedBoardViewportScaleBL,
    eEmbeddedBoardViewportScaleTL,
    eEmbeddedBoardViewportScaleBR,
    eEmbeddedBoardViewportMove
}

public static class TGEAttributes_EmbeddedBoardConsts
{
    public const TGEAttributes_EmbeddedBoard First =
        TGEAttributes_EmbeddedBoard.eEmbeddedBoardRotation;

    public const TGEAttributes_EmbeddedBoard Last =
        TGEAttributes_EmbeddedBoard.eEmbeddedBoardViewportMove;
}

/// <summary>
/// There are nine kinds, 0 to 8. The eight location values take 0 to 7, and eFillRotation, the only
/// non-location kind, has the highest value, 8.
/// </summary>
public enum TGEAttributes_Fill : byte
{
    eMLLocation,
    eMTLocation,
    eMRLocation,
    eMBLocation,
    eBLLocation,
    eBRLocation,
    eTLLocation,
    eTRLocation,
    eFillRotation
}
