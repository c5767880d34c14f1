/*
 * Defines the integer codes that name each kind of view notification, covering primitive changes,
 * selection, zoom, plotting, layers, unions and idle events. Each code is a public Int32 const, so
 * a caller compiles the number into its own code, and a change here reaches that caller only after
 * it is rebuilt. The values run from 0 to 84 but skip several numbers, so code that walks the
 * range or sizes a table by the highest code must allow for numbers that match no constant.
 */
using System;

namespace PCBViewNotificationsInterface;

/// <summary>
/// Holds only constants and no state or behaviour; it names each code but does not act on any of
/// them.
/// </summary>
public class Consts
{
    /// <summary>
    /// Codes 0 to 10 run without gaps; 0 is a real notification here, so a zero-initialised Int32
    /// reads as the add-primitive code rather than as no notification.
    /// </summary>
    public const Int32 cViewNotification_AddPrimitive = 0;
    public const Int32 cViewNotification_DeletePrimitive = 1;
    public const Int32 cViewNotification_ModifyPrimitive = 2;
    public const Int32 cViewNotification_SelectionChanged = 3;
    public const Int32 cViewNotification_FullUpdate = 4;
    public const Int32 cViewNotification_FilterChanging = 5;
    public const Int32 cViewNotification_ApplicationStartupComplete = 6;
    public const Int32 cViewNotification_ApplicationShutdownStarted = 7;
    public const Int32 cViewNotification_Export_ToScreen_Invert = 8;
    public const Int32 cViewNotification_Export_ToScreen_Show = 9;
    public const Int32 cViewNotification_Export_ToScreen_Hide = 10;
    /// <summary>
    /// The number 11 is skipped between the export-hide code and this one.
    /// </summary>
    public const Int32 cViewNotification_GraphicallyInvalidatePrimitive = 12;
    /// <summary>
    /// 13 has no constant; the zoom codes go on at 14.
    /// </summary>
    public const Int32 cViewNotification_ZoomOnRect = 14;
    public const Int32 cViewNotification_ZoomOnBoundingRect = 15;
    public const Int32 cViewNotification_ZoomOnNewDocument = 16;
    public const Int32 cViewNotification_SetCurrentColor = 17;
    /// <summary>
    /// 18, 19 and 20 are unassigned, so the next code after SetCurrentColor is 21.
    /// </summary>
    public const Int32 cViewNotification_ScreenDisplay = 21;
    public const Int32 cViewNotification_UpdateWindows = 22;
    public const Int32 cViewNotification_InvalidateWindows = 23;
    public const Int32 cViewNotification_UpdateLayerTabs = 24;
    public const Int32 cViewNotification_SetCurrentMode = 25;
    public const Int32 cViewNotification_PlotSolidLine = 26;
    public const Int32 cViewNotification_PlotSolidOctagon = 27;
    public const Int32 cViewNotification_PlotSolidCircle = 28;
    public const Int32 cViewNotification_PlotHollowRect = 29;
    public const Int32 cViewNotification_PlotHollowLine = 30;
    public const Int32 cViewNotification_PlotHollowArc = 31;
    public const Int32 cViewNotification_PlotHollowRotatedRect = 32;
    public const Int32 cViewNotification_PlotFocusRect = 33;
    public const Int32 cViewNotification_HighlightBrokenNets = 34;
    public const Int32 cViewNotification_ZoomAll = 35;
    /// <summary>
    /// 36 and 37 have no constant.
    /// </summary>
    public const Int32 cViewNotification_MakeLayerVisible = 38;
    public const Int32 cViewNotification_StartTransparent = 39;
    public const Int32 cViewNotification_StopTransparent = 40;
    public const Int32 cViewNotification_UpdateTransparent = 41;
    public const Int32 cViewNotification_UpdateViews = 42;
    public const Int32 cViewNotification_ZoomSheet = 43;
    public const Int32 cViewNotification_AdjustFilterContrast = 44;
    public const Int32 cViewNotification_SelectionBegin = 45;
    public const Int32 cViewNotification_SelectionEnd = 46;
    public const Int32 cViewNotification_SelectionBatchClear = 47;
    public const Int32 cViewNotification_UpdateLogicalCursorPosition = 48;
    public const Int32 cViewNotification_BoardFlipped = 49;
    public const Int32 cViewNotification_WindowExtentsChanged = 50;
    public const Int32 cViewNotification_WindowCenter = 51;
    public const Int32 cViewNotification_DisplayUnitsChanged = 52;
    public const Int32 cViewNotification_LayerStackChanged = 53;
    public const Int32 cViewNotification_BoardOutlineChanged = 54;
    public const Int32 cViewNotification_LayerVisibilityChanged = 55;
    public const Int32 cViewNotification_ViewConfigurationChanged = 56;
    public const Int32 cViewNotification_SheetChanged = 57;
    public const Int32 cViewNotification_InvalidateSceneData = 58;
    public const Int32 cViewNotification_ProjectVariantChanged = 59;
    public const Int32 cViewNotification_NetLengthChanged = 60;
    public const Int32 cViewNotification_DocumentClosed = 61;
    public const Int32 cViewNotification_SelectionFilterChanged = 62;
    public const Int32 cViewNotification_LayerSetsChanged = 63;
    public const Int32 cViewNotification_PinPairsUpdate = 64;
    public const Int32 cViewNotification_PinPairsCreate = 65;
    public const Int32 cViewNotification_PadViaLibraryChanged = 66;
    public const Int32 cViewNotification_DrillSymbolsChanged = 67;
    /// <summary>
    /// 68, 69 and 70 are unassigned; the union codes start at 71.
    /// </summary>
    public const Int32 cViewNotification_UnionAdd = 71;
    public const Int32 cViewNotification_UnionDelete = 72;
    public const Int32 cViewNotification_UnionAddPrimitive = 73;
    public const Int32 cViewNotification_UnionRemovePrimitive = 74;
    public const Int32 cViewNotification_NetColorOverrideChanged = 75;
    public const Int32 cViewNotification_BoardOriginChanged = 76;
    public const Int32 cViewNotification_BoardGridsAndGuidesChanged = 77;
    public const Int32 cViewNotification_OnIdle = 78;
    public const Int32 cViewNotification_BodyVisibilityChanged = 79;
    public const Int32 cViewNotification_CurrentLayerChanged = 80;
    public const Int32 cViewNotification_AutoTraceTuning = 81;
    public const Int32 cViewNotification_UpdateActiveAndRestrictedLayers = 82;
    public const Int32 cViewNotification_FootprintSelectionChanged = 83;
    /// <summary>
    /// 84 is the highest code defined, so a table indexed directly by code needs 85 slots.
    /// </summary>
    public const Int32 cViewNotification_FaceFilling = 84;
}
