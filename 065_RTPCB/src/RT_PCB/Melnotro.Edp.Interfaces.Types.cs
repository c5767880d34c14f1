/*
 * Declares byte-backed enumerations for text, thermal reliefs, unions, units, board and plot
 * layers, vias, viewable objects and wirebonding, each paired with a static class whose First and
 * Last constants bound it, plus one packed pad-cache struct and three COM interfaces for 3D meshes
 * and shapes. In every enum declared here the distinct values run without gaps from zero up to its
 * Last constant, and the extra names are aliases that reuse an existing value, so stepping from
 * First to Last visits each value once. The struct fixes a field layout and the interfaces fix a
 * vtable order, so in those declarations position carries meaning that the names do not. Nothing
 * here has a method body; it holds declarations only.
 */
using System.Runtime.InteropServices;
using System;


namespace RT_PCB {
	/// <summary>
	/// First and Last are C# const fields, so an assembly that reads them copies the values in when
	/// it is built and keeps them until it is rebuilt; the same holds for every Consts class in
	/// this file.
	/// </summary>
	public static class TTestpointValidConsts {
		public const RT_PCB.TTestpointValid First = RT_PCB.TTestpointValid.eRequire;
		public const RT_PCB.TTestpointValid Last = RT_PCB.TTestpointValid.eTestPointValid_Both;
	}

	/// <summary>
	/// Seven distinct values, 0 to 6. eTextAlign_CenterCenter is a second name for 1, so a switch
	/// over this type cannot carry case labels for both it and eCentreAlign, because C# rejects
	/// duplicate case values.
	/// </summary>
	public enum TTextAlignment : byte {
		eNoneAlign = 0,
		eCentreAlign = 1,
		eLeftAlign = 2,
		eRightAlign = 3,
		eTopAlign = 4,
		eBottomAlign = 5,
		eTextAlign_CenterCenter = eCentreAlign,
		eJustify_BottomLeft = 6
	}

	public static class TTextAlignmentConsts {
		public const RT_PCB.TTextAlignment First = RT_PCB.TTextAlignment.eNoneAlign;
		public const RT_PCB.TTextAlignment Last = RT_PCB.TTextAlignment.eJustify_BottomLeft;
	}

	/// <summary>
	/// After 0 for manual placement, the values run column by column, left, then centre, then
	/// right, and top to bottom within each column. That gives value = 1 + 3*column + row with
	/// column and row each 0 to 2. For example, BottomCenter is column 1 and row 2, so 1 + 3 + 2 =
	/// 6.
	/// </summary>
	public enum TTextAutoposition : byte {
		eAutoPos_Manual = 0,
		eAutoPos_TopLeft = 1,
		eAutoPos_CenterLeft = 2,
		eAutoPos_BottomLeft = 3,
		eAutoPos_TopCenter = 4,
		eAutoPos_CenterCenter = 5,
		eAutoPos_BottomCenter = 6,
		eAutoPos_TopRight = 7,
		eAutoPos_CenterRight = 8,
		eAutoPos_BottomRight = 9
	}

	public static class TTextAutopositionConsts {
		public const RT_PCB.TTextAutoposition First = RT_PCB.TTextAutoposition.eAutoPos_Manual;
		public const RT_PCB.TTextAutoposition Last = RT_PCB.TTextAutoposition.eAutoPos_BottomRight;
	}

	public enum TTextBorderSpaceType : byte {
		bstMargin = 0,
		bstOffset = 1
	}

	public static class TTextBorderSpaceTypeConsts {
		public const RT_PCB.TTextBorderSpaceType First = RT_PCB.TTextBorderSpaceType.bstMargin;
		public const RT_PCB.TTextBorderSpaceType Last = RT_PCB.TTextBorderSpaceType.bstOffset;
	}

	public enum TTextKind : byte {
		eText_StrokeFont = 0,
		eText_TrueTypeFont = 1,
		eText_BarCode = 2
	}

	public static class TTextKindConsts {
		public const RT_PCB.TTextKind First = RT_PCB.TTextKind.eText_StrokeFont;
		public const RT_PCB.TTextKind Last = RT_PCB.TTextKind.eText_BarCode;
	}

	/// <summary>
	/// tdtManual shares 1 with trdUser, and ePropertyNoChange at 4 is the highest value.
	/// Enum.ToString on 1 gives one of the two names with no stated rule for which, so do not
	/// compare names as text.
	/// </summary>
	public enum TThermalReliefDefinedType : byte {
		trdRule = 0,
		trdUser = 1,
		trdDefault = 2,
		InheritedFromPadProperties = 3,
		tdtManual = trdUser,
		ePropertyNoChange = 4
	}

	public static class TThermalReliefDefinedTypeConsts {
		public const RT_PCB.TThermalReliefDefinedType First = RT_PCB.TThermalReliefDefinedType.trdRule;
		public const RT_PCB.TThermalReliefDefinedType Last = RT_PCB.TThermalReliefDefinedType.ePropertyNoChange;
	}

	/// <summary>
	/// No explicit values, so the members take 0, 1 and 2 in the order written. None sits in the
	/// middle, and subtracting one from the value gives -1, 0 and +1. Reordering these lines
	/// changes every stored value.
	/// </summary>
	public enum TTurnDirection : byte {
		eTurn_CounterClockWise,
		eTurn_None,
		eTurn_ClockWise
	}


	public static class TTurnDirectionConsts {
		public const TTurnDirection First = TTurnDirection.eTurn_CounterClockWise;
		public const TTurnDirection Last = TTurnDirection.eTurn_ClockWise;
	}

	public enum TUnionFeatures : byte {
		ufType = 0,
		ufName = 1,
		ufDeadCopper = 2
	}

	public static class TUnionFeaturesConsts {
		public const RT_PCB.TUnionFeatures First = RT_PCB.TUnionFeatures.ufType;
		public const RT_PCB.TUnionFeatures Last = RT_PCB.TUnionFeatures.ufDeadCopper;
	}

	/// <summary>
	/// Values 0 to 11 are explicit, and eNoUnion is set to 12. The members after it with no
	/// initializer each take the previous member's value plus one.
	/// </summary>
	public enum TUnionTypeID : byte {
		eUnionTypeID_SimpleUnion = 0,
		eUnionTypeID_DrillTable = 1,
		eUnionTypeID_LayerStackTable = 2,
		eUnionTypeID_NetLengthTuning = 3,
		eUnionTypeID_ViaStitching = 4,
		eUnionTypeID_ViaShielding = 5,
		eUnionTypeID_SmartPaste = 6,
		eUnionTypeID_StackedMicroVia = 7,
		eUnionTypeID_StaggeredMicroVia = 8,
		eUnionTypeID_DiffPairLengthTuning = 9,
		eUnionTypeID_Rectangle = 10,
		eUnionTypeID_ReuseBlock = 11,
		UnionType_PCB = eUnionTypeID_SimpleUnion,
		eNoUnion = 12,
		/// <summary>
		/// eUnionPad takes 13 from eNoUnion. The eUnionType_ names then follow as 14 for Arc
		/// through 21 for Via. The alias lines come after them, so they do not restart this count.
		/// An alias line placed just above an implicit member would make that member one more than
		/// the alias.
		/// </summary>
		eUnionPad,
		eUnionType_Arc,
		eUnionType_Fill,
		eUnionType_Pad,
		eUnionType_Region,
		eUnionType_StrokeShape,
		eUnionType_Text,
		eUnionType_Track,
		eUnionType_Via,
		eUndefined = eNoUnion,
		eUnionType_None = eNoUnion,
		eVIA_Shielding_Union = eUnionTypeID_ViaShielding,
	}

	public static class TUnionTypeIDConsts {
		public const RT_PCB.TUnionTypeID First = RT_PCB.TUnionTypeID.eUnionTypeID_SimpleUnion;
		public const RT_PCB.TUnionTypeID Last = RT_PCB.TUnionTypeID.eUnionType_Via;
	}

	/// <summary>
	/// Only two distinct values, 0 and 1. Every other name here is an alias of one of them, which
	/// is why TUnitConsts.Last is eImperial.
	/// </summary>
	public enum TUnit : byte {
		eMetric = 0,
		eImperial = 1,
		eMils = eImperial,
		eUnitMetric = eMetric,

		// Another version's names that 038 and 101 read: aliases of the kinds they name.
		eUnit_Metric = eMetric,
		/// <summary>
		/// These aliases add no new values. Both halves of each pair compare equal, and a switch
		/// may hold only one of them.
		/// </summary>
		eUnit_Imperial = eImperial,
		eUnit_MM = eMetric,
		eUnit_Mils = eImperial,

	    // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
	    eUnitImperial = eImperial
	}

	public static class TUnitConsts {
		public const RT_PCB.TUnit First = RT_PCB.TUnit.eMetric;
		public const RT_PCB.TUnit Last = RT_PCB.TUnit.eImperial;
	}

	public enum TUnitStyle : byte {
		eNoUnits = 0,
		eYesUnits = 1,
		eParenthUnits = 2
	}

	public static class TUnitStyleConsts {
		public const RT_PCB.TUnitStyle First = RT_PCB.TUnitStyle.eNoUnits;
		public const RT_PCB.TUnitStyle Last = RT_PCB.TUnitStyle.eParenthUnits;
	}

	/// <summary>
	/// After 0 for no connection, each power plane n from 1 to 4 gets three consecutive values in
	/// the order relief, direct, tagged. That gives value = 1 + 3*(n - 1) + style with style 0 to
	/// 2. For example, DirectToPwr3 is 1 + 6 + 1 = 8.
	/// </summary>
	public enum TV3_PwrGnd : byte {
		eV3_NoConnection = 0,
		eV3_ReliefToPwr1 = 1,
		eV3_DirectToPwr1 = 2,
		eV3_TaggedToPwr1 = 3,
		eV3_ReliefToPwr2 = 4,
		eV3_DirectToPwr2 = 5,
		eV3_TaggedToPwr2 = 6,
		eV3_ReliefToPwr3 = 7,
		eV3_DirectToPwr3 = 8,
		eV3_TaggedToPwr3 = 9,
		eV3_ReliefToPwr4 = 10,
		eV3_DirectToPwr4 = 11,
		eV3_TaggedToPwr4 = 12
	}

	public static class TV3_PwrGndConsts {
		public const RT_PCB.TV3_PwrGnd First = RT_PCB.TV3_PwrGnd.eV3_NoConnection;
		public const RT_PCB.TV3_PwrGnd Last = RT_PCB.TV3_PwrGnd.eV3_TaggedToPwr4;
	}

	/// <summary>
	/// Values follow a fixed stack order. Top is 1 and MidLayerN is N + 1, so Mid30 is 31. Bottom
	/// is 32, then overlays, paste and solder in top and bottom pairs from 33 to 38. InternalPlaneN
	/// is 38 + N, giving 39 to 54. DrillGuide is 55 and KeepOut is 56. MechanicalN is 56 + N,
	/// giving 57 to 72. The remaining special layers run from 73 to 82.
	/// </summary>
	public enum TV6_Layer : byte {
		eV6_NoLayer = 0,
		eV6_TopLayer = 1,
		eV6_MidLayer1 = 2,
		eV6_MidLayer2 = 3,
		eV6_MidLayer3 = 4,
		eV6_MidLayer4 = 5,
		eV6_MidLayer5 = 6,
		eV6_MidLayer6 = 7,
		eV6_MidLayer7 = 8,
		eV6_MidLayer8 = 9,
		eV6_MidLayer9 = 10,
		eV6_MidLayer10 = 11,
		eV6_MidLayer11 = 12,
		eV6_MidLayer12 = 13,
		eV6_MidLayer13 = 14,
		eV6_MidLayer14 = 15,
		eV6_MidLayer15 = 16,
		eV6_MidLayer16 = 17,
		eV6_MidLayer17 = 18,
		eV6_MidLayer18 = 19,
		eV6_MidLayer19 = 20,
		eV6_MidLayer20 = 21,
		eV6_MidLayer21 = 22,
		eV6_MidLayer22 = 23,
		eV6_MidLayer23 = 24,
		eV6_MidLayer24 = 25,
		eV6_MidLayer25 = 26,
		eV6_MidLayer26 = 27,
		eV6_MidLayer27 = 28,
		eV6_MidLayer28 = 29,
		eV6_MidLayer29 = 30,
		eV6_MidLayer30 = 31,
		eV6_BottomLayer = 32,
		eV6_TopOverlay = 33,
		eV6_BottomOverlay = 34,
		eV6_TopPaste = 35,
		eV6_BottomPaste = 36,
		eV6_TopSolder = 37,
		eV6_BottomSolder = 38,
		eV6_InternalPlane1 = 39,
		eV6_InternalPlane2 = 40,
		eV6_InternalPlane3 = 41,
		eV6_InternalPlane4 = 42,
		eV6_InternalPlane5 = 43,
		eV6_InternalPlane6 = 44,
		eV6_InternalPlane7 = 45,
		eV6_InternalPlane8 = 46,
		eV6_InternalPlane9 = 47,
		eV6_InternalPlane10 = 48,
		eV6_InternalPlane11 = 49,
		eV6_InternalPlane12 = 50,
		eV6_InternalPlane13 = 51,
		eV6_InternalPlane14 = 52,
		eV6_InternalPlane15 = 53,
		eV6_InternalPlane16 = 54,
		eV6_DrillGuide = 55,
		eV6_KeepOutLayer = 56,
		eV6_Mechanical1 = 57,
		eV6_Mechanical2 = 58,
		eV6_Mechanical3 = 59,
		eV6_Mechanical4 = 60,
		eV6_Mechanical5 = 61,
		eV6_Mechanical6 = 62,
		eV6_Mechanical7 = 63,
		eV6_Mechanical8 = 64,
		eV6_Mechanical9 = 65,
		eV6_Mechanical10 = 66,
		eV6_Mechanical11 = 67,
		eV6_Mechanical12 = 68,
		eV6_Mechanical13 = 69,
		eV6_Mechanical14 = 70,
		eV6_Mechanical15 = 71,
		eV6_Mechanical16 = 72,
		eV6_DrillDrawing = 73,
		eV6_MultiLayer = 74,
		eV6_ConnectLayer = 75,
		eV6_BackGroundLayer = 76,
		eV6_DRCErrorLayer = 77,
		eV6_HighlightLayer = 78,
		eV6_GridColor1 = 79,
		eV6_GridColor10 = 80,
		eV6_PadHoleLayer = 81,
		eV6_ViaHoleLayer = 82,
		/// <summary>
		/// The unprefixed names alias only part of the set: all sixteen internal planes, MidLayer1
		/// to 14 and Mechanical1 to 4. The other mid and mechanical layers can be reached only by
		/// their eV6_ names.
		/// </summary>
		eBackGroundLayer = eV6_BackGroundLayer,
		eBottomLayer = eV6_BottomLayer,
		eBottomOverlay = eV6_BottomOverlay,
		eBottomPaste = eV6_BottomPaste,
		eBottomSolder = eV6_BottomSolder,
		eConnectLayer = eV6_ConnectLayer,
		eDRCErrorLayer = eV6_DRCErrorLayer,
		eDrillDrawing = eV6_DrillDrawing,
		eDrillGuide = eV6_DrillGuide,
		eGridColor1 = eV6_GridColor1,
		eGridColor10 = eV6_GridColor10,
		eHighlightLayer = eV6_HighlightLayer,
		eInternalPlane1 = eV6_InternalPlane1,
		eInternalPlane2 = eV6_InternalPlane2,
		eInternalPlane3 = eV6_InternalPlane3,
		eInternalPlane4 = eV6_InternalPlane4,
		eKeepOutLayer = eV6_KeepOutLayer,
		eMechanical1 = eV6_Mechanical1,
		eMechanical2 = eV6_Mechanical2,
		eMechanical3 = eV6_Mechanical3,
		eMechanical4 = eV6_Mechanical4,
		eMidLayer1 = eV6_MidLayer1,
		eMidLayer10 = eV6_MidLayer10,
		eMidLayer11 = eV6_MidLayer11,
		eMidLayer12 = eV6_MidLayer12,
		eMidLayer13 = eV6_MidLayer13,
		eMidLayer14 = eV6_MidLayer14,
		eMidLayer2 = eV6_MidLayer2,
		eMidLayer3 = eV6_MidLayer3,
		eMidLayer4 = eV6_MidLayer4,
		eMidLayer5 = eV6_MidLayer5,
		eMidLayer6 = eV6_MidLayer6,
		eMidLayer7 = eV6_MidLayer7,
		eMidLayer8 = eV6_MidLayer8,
		eMidLayer9 = eV6_MidLayer9,
		eMultiLayer = eV6_MultiLayer,
		eNoLayer = eV6_NoLayer,
		ePadHoleLayer = eV6_PadHoleLayer,
		eTopLayer = eV6_TopLayer,
		eTopOverlay = eV6_TopOverlay,
		eTopPaste = eV6_TopPaste,
		eTopSolder = eV6_TopSolder,
		eViaHoleLayer = eV6_ViaHoleLayer,
		/// <summary>
		/// The one value past eV6_ViaHoleLayer. It is the highest value, which makes it
		/// TV6_LayerConsts.Last rather than ViaHole.
		/// </summary>
		LAYER_BOARD_SHAPE = 83,
		eInternalPlane5 = eV6_InternalPlane5,
		eInternalPlane6 = eV6_InternalPlane6,
		eInternalPlane7 = eV6_InternalPlane7,
		eInternalPlane8 = eV6_InternalPlane8,
		eInternalPlane9 = eV6_InternalPlane9,
		eInternalPlane10 = eV6_InternalPlane10,
		eInternalPlane11 = eV6_InternalPlane11,
		eInternalPlane12 = eV6_InternalPlane12,
		eInternalPlane13 = eV6_InternalPlane13,
		eInternalPlane14 = eV6_InternalPlane14,
		eInternalPlane15 = eV6_InternalPlane15,
		eInternalPlane16 = eV6_InternalPlane16,
	}

	public static class TV6_LayerConsts {
		public const RT_PCB.TV6_Layer First = RT_PCB.TV6_Layer.eV6_NoLayer;
		public const RT_PCB.TV6_Layer Last = RT_PCB.TV6_Layer.LAYER_BOARD_SHAPE;
	}
	/// <summary>
	/// Pack = 1 removes all padding, so each field starts right after the one before it and an int
	/// can land at an unaligned offset. Reordering, adding or retyping a field moves the offset of
	/// everything after it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TV6_PadCache {
		public RT_PCB.TPlaneConnectionStyle PlaneConnectionStyle;
		/// <summary>
		/// From this field through Planes the sizes are 4 + 2 + 4*5 + 2 = 28 bytes. ReliefAirGap
		/// therefore starts 6 bytes after ReliefConductorWidth, because the short in between takes
		/// only 2.
		/// </summary>
		public int ReliefConductorWidth;
		public short ReliefEntries;
		public int ReliefAirGap;
		public int PowerPlaneReliefExpansion;
		public int PowerPlaneClearance;
		public int PasteMaskExpansion;
		public int SolderMaskExpansion;
		public ushort Planes;
		/// <summary>
		/// Each value field has a TCacheState flag of the same base name. The flags follow the
		/// value order except at the end, so pair them by name and not by position.
		/// </summary>
		public RT_PCB.TCacheState PlaneConnectionStyleValid;
		public RT_PCB.TCacheState ReliefConductorWidthValid;
		public RT_PCB.TCacheState ReliefEntriesValid;
		public RT_PCB.TCacheState ReliefAirGapValid;
		public RT_PCB.TCacheState PowerPlaneReliefExpansionValid;
		public RT_PCB.TCacheState PasteMaskExpansionValid;
		public RT_PCB.TCacheState SolderMaskExpansionValid;
		/// <summary>
		/// Among the values, PowerPlaneClearance comes before PasteMaskExpansion. Among the flags,
		/// PowerPlaneClearanceValid comes after SolderMaskExpansionValid, so the two orders differ
		/// here.
		/// </summary>
		public RT_PCB.TCacheState PowerPlaneClearanceValid;
		public RT_PCB.TCacheState PlanesValid;
	}

	/// <summary>
	/// Values 0 to 54 match TV6_Layer one for one. For example, top solder is 37 in both. After
	/// that the two enums diverge: the keep-out plot is 73 where the keep-out layer is 56, and
	/// MechanicalN plot is 73 + N where the layer is 56 + N.
	/// </summary>
	public enum TV6_PlotLayer : byte {
		eV6_NullPlot = 0,
		eV6_TopLayerPlot = 1,
		eV6_MidLayer1Plot = 2,
		eV6_MidLayer2Plot = 3,
		eV6_MidLayer3Plot = 4,
		eV6_MidLayer4Plot = 5,
		eV6_MidLayer5Plot = 6,
		eV6_MidLayer6Plot = 7,
		eV6_MidLayer7Plot = 8,
		eV6_MidLayer8Plot = 9,
		eV6_MidLayer9Plot = 10,
		eV6_MidLayer10Plot = 11,
		eV6_MidLayer11Plot = 12,
		eV6_MidLayer12Plot = 13,
		eV6_MidLayer13Plot = 14,
		eV6_MidLayer14Plot = 15,
		eV6_MidLayer15Plot = 16,
		eV6_MidLayer16Plot = 17,
		eV6_MidLayer17Plot = 18,
		eV6_MidLayer18Plot = 19,
		eV6_MidLayer19Plot = 20,
		eV6_MidLayer20Plot = 21,
		eV6_MidLayer21Plot = 22,
		eV6_MidLayer22Plot = 23,
		eV6_MidLayer23Plot = 24,
		eV6_MidLayer24Plot = 25,
		eV6_MidLayer25Plot = 26,
		eV6_MidLayer26Plot = 27,
		eV6_MidLayer27Plot = 28,
		eV6_MidLayer28Plot = 29,
		eV6_MidLayer29Plot = 30,
		eV6_MidLayer30Plot = 31,
		eV6_BottomLayerPlot = 32,
		eV6_TopOverlayPlot = 33,
		eV6_BottomOverlayPlot = 34,
		eV6_TopPastePlot = 35,
		eV6_BottomPastePlot = 36,
		eV6_TopSolderPlot = 37,
		eV6_BottomSolderPlot = 38,
		eV6_InternalPlane1Plot = 39,
		eV6_InternalPlane2Plot = 40,
		eV6_InternalPlane3Plot = 41,
		eV6_InternalPlane4Plot = 42,
		eV6_InternalPlane5Plot = 43,
		eV6_InternalPlane6Plot = 44,
		eV6_InternalPlane7Plot = 45,
		eV6_InternalPlane8Plot = 46,
		eV6_InternalPlane9Plot = 47,
		eV6_InternalPlane10Plot = 48,
		eV6_InternalPlane11Plot = 49,
		eV6_InternalPlane12Plot = 50,
		eV6_InternalPlane13Plot = 51,
		eV6_InternalPlane14Plot = 52,
		eV6_InternalPlane15Plot = 53,
		eV6_InternalPlane16Plot = 54,
		/// <summary>
		/// One drill guide value per drill span. Top to bottom is 55 and top to Mid1 is 56. For k
		/// from 1 to 14, the pair Mid(2k) to Mid(2k+1) is 56 + k, so Mid28 to Mid29 is 70. Mid30 to
		/// bottom is 71 and the special guide is 72.
		/// </summary>
		eV6_DrillGuide_Top_BottomPlot = 55,
		eV6_DrillGuide_Top_Mid1Plot = 56,
		eV6_DrillGuide_Mid2_Mid3Plot = 57,
		eV6_DrillGuide_Mid4_Mid5Plot = 58,
		eV6_DrillGuide_Mid6_Mid7Plot = 59,
		eV6_DrillGuide_Mid8_Mid9Plot = 60,
		eV6_DrillGuide_Mid10_Mid11Plot = 61,
		eV6_DrillGuide_Mid12_Mid13Plot = 62,
		eV6_DrillGuide_Mid14_Mid15Plot = 63,
		eV6_DrillGuide_Mid16_Mid17Plot = 64,
		eV6_DrillGuide_Mid18_Mid19Plot = 65,
		eV6_DrillGuide_Mid20_Mid21Plot = 66,
		eV6_DrillGuide_Mid22_Mid23Plot = 67,
		eV6_DrillGuide_Mid24_Mid25Plot = 68,
		eV6_DrillGuide_Mid26_Mid27Plot = 69,
		eV6_DrillGuide_Mid28_Mid29Plot = 70,
		eV6_DrillGuide_Mid30_BottomPlot = 71,
		eV6_DrillGuide_SpecialPlot = 72,
		eV6_KeepOutLayerPlot = 73,
		eV6_Mechanical1Plot = 74,
		eV6_Mechanical2Plot = 75,
		eV6_Mechanical3Plot = 76,
		eV6_Mechanical4Plot = 77,
		eV6_Mechanical5Plot = 78,
		eV6_Mechanical6Plot = 79,
		eV6_Mechanical7Plot = 80,
		eV6_Mechanical8Plot = 81,
		eV6_Mechanical9Plot = 82,
		eV6_Mechanical10Plot = 83,
		eV6_Mechanical11Plot = 84,
		eV6_Mechanical12Plot = 85,
		eV6_Mechanical13Plot = 86,
		eV6_Mechanical14Plot = 87,
		eV6_Mechanical15Plot = 88,
		eV6_Mechanical16Plot = 89,
		/// <summary>
		/// Each drill drawing entry is its drill guide counterpart plus 35. For example, Top_Bottom
		/// is 55 as a guide and 90 as a drawing, and the special entries are 72 and 107.
		/// </summary>
		eV6_DrillDrawing_Top_BottomPlot = 90,
		eV6_DrillDrawing_Top_Mid1Plot = 91,
		eV6_DrillDrawing_Mid2_Mid3Plot = 92,
		eV6_DrillDrawing_Mid4_Mid5Plot = 93,
		eV6_DrillDrawing_Mid6_Mid7Plot = 94,
		eV6_DrillDrawing_Mid8_Mid9Plot = 95,
		eV6_DrillDrawing_Mid10_Mid11Plot = 96,
		eV6_DrillDrawing_Mid12_Mid13Plot = 97,
		eV6_DrillDrawing_Mid14_Mid15Plot = 98,
		eV6_DrillDrawing_Mid16_Mid17Plot = 99,
		eV6_DrillDrawing_Mid18_Mid19Plot = 100,
		eV6_DrillDrawing_Mid20_Mid21Plot = 101,
		eV6_DrillDrawing_Mid22_Mid23Plot = 102,
		eV6_DrillDrawing_Mid24_Mid25Plot = 103,
		eV6_DrillDrawing_Mid26_Mid27Plot = 104,
		eV6_DrillDrawing_Mid28_Mid29Plot = 105,
		eV6_DrillDrawing_Mid30_BottomPlot = 106,
		eV6_DrillDrawing_SpecialPlot = 107,
		eV6_TopPadMasterPlot = 108,
		eV6_BottomPadMasterPlot = 109,
		/// <summary>
		/// These members have no initializer, so they count on from 109: AllPads is 110, DrillPair1
		/// to DrillPair8 are 118 to 125, and ViaHoles is 127. ePlotLayerDrillDrawing is 116 and
		/// ePlotLayerDrillGuide is 117. Both are new values, not aliases of the per-span entries
		/// above.
		/// </summary>
		ePlotLayerAllPads,
		ePlotLayerAllVias,
		ePlotLayerBackGroundLayer,
		ePlotLayerConnectLayer,
		ePlotLayerConnectionsLayer,
		ePlotLayerDRCErrorLayer,
		ePlotLayerDrillDrawing,
		ePlotLayerDrillGuide,
		ePlotLayerDrillPair1,
		ePlotLayerDrillPair2,
		ePlotLayerDrillPair3,
		ePlotLayerDrillPair4,
		ePlotLayerDrillPair5,
		ePlotLayerDrillPair6,
		ePlotLayerDrillPair7,
		ePlotLayerDrillPair8,
		ePlotLayerMultiLayer,
		ePlotLayerViaHoles,
		/// <summary>
		/// Everything from here on is an alias of an eV6_ plot value and adds no new value. These
		/// lines come after ViaHoles, so they leave the implicit count above as it is.
		/// </summary>
		ePlotLayerBottomLayer = eV6_BottomLayerPlot,
		ePlotLayerBottomOverlay = eV6_BottomOverlayPlot,
		ePlotLayerBottomPaste = eV6_BottomPastePlot,
		ePlotLayerBottomSolder = eV6_BottomSolderPlot,
		ePlotLayerInternalPlane1 = eV6_InternalPlane1Plot,
		ePlotLayerInternalPlane2 = eV6_InternalPlane2Plot,
		ePlotLayerInternalPlane3 = eV6_InternalPlane3Plot,
		ePlotLayerInternalPlane4 = eV6_InternalPlane4Plot,
		ePlotLayerKeepOutLayer = eV6_KeepOutLayerPlot,
		ePlotLayerMechanical1 = eV6_Mechanical1Plot,
		ePlotLayerMechanical15 = eV6_Mechanical15Plot,
		ePlotLayerMechanical16 = eV6_Mechanical16Plot,
		ePlotLayerMechanical2 = eV6_Mechanical2Plot,
		ePlotLayerMechanical3 = eV6_Mechanical3Plot,
		ePlotLayerMechanical4 = eV6_Mechanical4Plot,
		ePlotLayerMechanical5 = eV6_Mechanical5Plot,
		ePlotLayerMechanical6 = eV6_Mechanical6Plot,
		ePlotLayerMidLayer1 = eV6_MidLayer1Plot,
		ePlotLayerMidLayer10 = eV6_MidLayer10Plot,
		ePlotLayerMidLayer11 = eV6_MidLayer11Plot,
		ePlotLayerMidLayer12 = eV6_MidLayer12Plot,
		ePlotLayerMidLayer13 = eV6_MidLayer13Plot,
		ePlotLayerMidLayer14 = eV6_MidLayer14Plot,
		ePlotLayerMidLayer2 = eV6_MidLayer2Plot,
		ePlotLayerMidLayer3 = eV6_MidLayer3Plot,
		ePlotLayerMidLayer4 = eV6_MidLayer4Plot,
		ePlotLayerMidLayer5 = eV6_MidLayer5Plot,
		ePlotLayerMidLayer6 = eV6_MidLayer6Plot,
		ePlotLayerMidLayer7 = eV6_MidLayer7Plot,
		ePlotLayerMidLayer8 = eV6_MidLayer8Plot,
		ePlotLayerMidLayer9 = eV6_MidLayer9Plot,
		ePlotLayerNone = eV6_NullPlot,
		ePlotLayerTopLayer = eV6_TopLayerPlot,
		ePlotLayerTopOverlay = eV6_TopOverlayPlot,
		ePlotLayerTopPaste = eV6_TopPastePlot,
		ePlotLayerTopSolder = eV6_TopSolderPlot,
	}

	/// <summary>
	/// Last is ePlotLayerViaHoles at 127, the last implicit member. Inserting a member among the
	/// implicit ones would change both its value and this bound.
	/// </summary>
	public static class TV6_PlotLayerConsts {
		public const RT_PCB.TV6_PlotLayer First = RT_PCB.TV6_PlotLayer.eV6_NullPlot;
		public const RT_PCB.TV6_PlotLayer Last = RT_PCB.TV6_PlotLayer.ePlotLayerViaHoles;
	}

	public enum TVertexAction : byte {
		eDeform = 0,
		eScale = 1,
		eSmooth = 2
	}

	public static class TVertexActionConsts {
		public const RT_PCB.TVertexAction First = RT_PCB.TVertexAction.eDeform;
		public const RT_PCB.TVertexAction Last = RT_PCB.TVertexAction.eSmooth;
	}

	public enum TVertexSlideMode : byte {
		eVertexSlideToEdge = 0,
		eVertexSlideToArc = 1,
		eVertexMove = 2
	}

	public static class TVertexSlideModeConsts {
		public const RT_PCB.TVertexSlideMode First = RT_PCB.TVertexSlideMode.eVertexSlideToEdge;
		public const RT_PCB.TVertexSlideMode Last = RT_PCB.TVertexSlideMode.eVertexMove;
	}

	/// <summary>
	/// eFeatureSideBoth is an alias of 2, so the type still has only the three values top, bottom
	/// and both.
	/// </summary>
	public enum TViaStructureFeatureSide : byte {
		eViaStructureFeatureSide_Top = 0,
		eViaStructureFeatureSide_Bottom = 1,
		eViaStructureFeatureSide_Both = 2,
		eFeatureSideBoth = eViaStructureFeatureSide_Both
	}

	public static class TViaStructureFeatureSideConsts {
		public const RT_PCB.TViaStructureFeatureSide First = RT_PCB.TViaStructureFeatureSide.eViaStructureFeatureSide_Top;
		public const RT_PCB.TViaStructureFeatureSide Last = RT_PCB.TViaStructureFeatureSide.eViaStructureFeatureSide_Both;
	}

	public enum TViaStructureFeatureType : byte {
		eViaStructureFeatureType_Tenting = 0,
		eViaStructureFeatureType_Covering = 1,
		eViaStructureFeatureType_Plugging = 2,
		eViaStructureFeatureType_Filling = 3,
		eViaStructureFeatureType_Capping = 4
	}

	public static class TViaStructureFeatureTypeConsts {
		public const RT_PCB.TViaStructureFeatureType First = RT_PCB.TViaStructureFeatureType.eViaStructureFeatureType_Tenting;
		public const RT_PCB.TViaStructureFeatureType Last = RT_PCB.TViaStructureFeatureType.eViaStructureFeatureType_Capping;
	}

	/// <summary>
	/// Thirteen distinct values. 0 means no structure and has two more names, eTraditionalVia and
	/// None. The numbered variants follow from 1 to 12 in their listed order.
	/// </summary>
	public enum TViaStructureType : byte {
		eViaStructureType_None = 0,
		eViaStructureType_1A_Tenting = 1,
		eViaStructureType_1B_Tenting = 2,
		eViaStructureType_2A_TentingAndCovering = 3,
		eViaStructureType_2B_TentingAndCovering = 4,
		eViaStructureType_3A_Plugging = 5,
		eViaStructureType_3B_Plugging = 6,
		eViaStructureType_4A_PluggingAndCovering = 7,
		eViaStructureType_4B_PluggingAndCovering = 8,
		eViaStructureType_5_Filling = 9,
		eViaStructureType_6A_FillingAndCovering = 10,
		eViaStructureType_6B_FillingAndCovering = 11,
		eViaStructureType_7_FillingAndCapping = 12,
		eTraditionalVia = eViaStructureType_None,
		None = eViaStructureType_None,
	}

	public static class TViaStructureTypeConsts {
		public const RT_PCB.TViaStructureType First = RT_PCB.TViaStructureType.eViaStructureType_None;
		public const RT_PCB.TViaStructureType Last = RT_PCB.TViaStructureType.eViaStructureType_7_FillingAndCapping;
	}

	/// <summary>
	/// 0 to 6 are explicit. byStruct takes 7 because it follows SkipVia, and bySkip is only a
	/// second name for 6.
	/// </summary>
	public enum TViaType : byte {
		InvalidVia = 0,
		Thru = 1,
		Blind = 2,
		Buried = 3,
		BackdrillHole = 4,
		MicroVia = 5,
		SkipVia = 6,
		byStruct,
		bySkip = SkipVia,
		/// <summary>
		/// byStruct + 1 evaluates to 8, and eViaInPad then takes 9 implicitly, which makes it the
		/// highest value and TViaTypeConsts.Last.
		/// </summary>
		eViaPhysicalBlind = byStruct + 1,
		eViaInPad,
	}

	public static class TViaTypeConsts {
		public const RT_PCB.TViaType First = RT_PCB.TViaType.InvalidVia;
		public const RT_PCB.TViaType Last = RT_PCB.TViaType.eViaInPad;
	}

	/// <summary>
	/// Every value from 0 to 124 is written out explicitly and none repeats, so reordering these
	/// lines would not change any value. Adding one above 255 would not fit the byte base type.
	/// </summary>
	public enum TViewableObjectID : byte {
		eViewableObject_None = 0,
		eViewableObject_Arc = 1,
		eViewableObject_Pad = 2,
		eViewableObject_Via = 3,
		eViewableObject_Track = 4,
		eViewableObject_Text = 5,
		eViewableObject_Fill = 6,
		eViewableObject_Connection = 7,
		eViewableObject_Net = 8,
		eViewableObject_Component = 9,
		eViewableObject_Poly = 10,
		eViewableObject_LinearDimension = 11,
		eViewableObject_AngularDimension = 12,
		eViewableObject_RadialDimension = 13,
		eViewableObject_LeaderDimension = 14,
		eViewableObject_DatumDimension = 15,
		eViewableObject_BaselineDimension = 16,
		eViewableObject_CenterDimension = 17,
		eViewableObject_OriginalDimension = 18,
		eViewableObject_LinearDiameterDimension = 19,
		eViewableObject_RadialDiameterDimension = 20,
		eViewableObject_Coordinate = 21,
		eViewableObject_Class = 22,
		eViewableObject_Rule_Clearance = 23,
		eViewableObject_Rule_ParallelSegment = 24,
		eViewableObject_Rule_MaxMinWidth = 25,
		eViewableObject_Rule_MaxMinLength = 26,
		eViewableObject_Rule_MatchedLengths = 27,
		eViewableObject_Rule_DaisyChainStubLength = 28,
		eViewableObject_Rule_PowerPlaneConnectStyle = 29,
		eViewableObject_Rule_RoutingTopology = 30,
		eViewableObject_Rule_RoutingPriority = 31,
		eViewableObject_Rule_RoutingLayers = 32,
		eViewableObject_Rule_RoutingCornerStyle = 33,
		eViewableObject_Rule_RoutingViaStyle = 34,
		eViewableObject_Rule_PowerPlaneClearance = 35,
		eViewableObject_Rule_SolderMaskExpansion = 36,
		eViewableObject_Rule_PasteMaskExpansion = 37,
		eViewableObject_Rule_ShortCircuit = 38,
		eViewableObject_Rule_BrokenNets = 39,
		eViewableObject_Rule_ViasUnderSMD = 40,
		eViewableObject_Rule_MaximumViaCount = 41,
		eViewableObject_Rule_MinimumAnnularRing = 42,
		eViewableObject_Rule_PolygonConnectStyle = 43,
		eViewableObject_Rule_AcuteAngle = 44,
		eViewableObject_Rule_ConfinementConstraint = 45,
		eViewableObject_Rule_SMDToCorner = 46,
		eViewableObject_Rule_ComponentClearance = 47,
		eViewableObject_Rule_ComponentRotations = 48,
		eViewableObject_Rule_PermittedLayers = 49,
		eViewableObject_Rule_NetsToIgnore = 50,
		eViewableObject_Rule_SignalStimulus = 51,
		eViewableObject_Rule_Overshoot_FallingEdge = 52,
		eViewableObject_Rule_Overshoot_RisingEdge = 53,
		eViewableObject_Rule_Undershoot_FallingEdge = 54,
		eViewableObject_Rule_Undershoot_RisingEdge = 55,
		eViewableObject_Rule_MaxMinImpedance = 56,
		eViewableObject_Rule_SignalTopValue = 57,
		eViewableObject_Rule_SignalBaseValue = 58,
		eViewableObject_Rule_FlightTime_RisingEdge = 59,
		eViewableObject_Rule_FlightTime_FallingEdge = 60,
		eViewableObject_Rule_LayerStack = 61,
		eViewableObject_Rule_MaxSlope_RisingEdge = 62,
		eViewableObject_Rule_MaxSlope_FallingEdge = 63,
		eViewableObject_Rule_SupplyNets = 64,
		eViewableObject_Rule_MaxMinHoleSize = 65,
		eViewableObject_Rule_TestPointStyle = 66,
		eViewableObject_Rule_TestPointUsage = 67,
		eViewableObject_Rule_UnconnectedPin = 68,
		eViewableObject_Rule_SMDToPlane = 69,
		eViewableObject_Rule_SMDNeckDown = 70,
		eViewableObject_Rule_LayerPair = 71,
		eViewableObject_Rule_FanoutControl = 72,
		eViewableObject_Rule_MaxMinHeight = 73,
		eViewableObject_Rule_DifferentialPairs = 74,
		eViewableObject_Rule_HoleToHoleClearance = 75,
		eViewableObject_Rule_MinimumSolderMaskSliver = 76,
		eViewableObject_Rule_SilkToSolderMaskClearance = 77,
		eViewableObject_Rule_SilkToSilkClearance = 78,
		eViewableObject_Rule_NetAntennae = 79,
		eViewableObject_FromTo = 80,
		eViewableObject_DifferentialPair = 81,
		eViewableObject_Violation = 82,
		eViewableObject_Board = 83,
		eViewableObject_BoardOutline = 84,
		eViewableObject_Group = 85,
		eViewableObject_Clipboard = 86,
		eViewableObject_SplitPlane = 87,
		eViewableObject_EmbeddedBoard = 88,
		eViewableObject_Region = 89,
		eViewableObject_ComponentBody = 90,
		eViewableObject_Rule_AssyTestPointStyle = 91,
		eViewableObject_Rule_AssyTestPointUsage = 92,
		eViewableObject_OwnerDraw = 93,
		eViewableObject_DrillTable = 94,
		eViewableObject_ViaStitching = 95,
		eViewableObject_LayerStackTable = 96,
		eViewableObject_Viewport = 97,
		eViewableObject_BoardRegion = 98,
		eViewableObject_Rule_SilkToBoardRegion = 99,
		eViewableObject_AccordionObject = 100,
		eViewableObject_OLEObject = 101,
		eViewableObject_Rule_SMDPADEntry = 102,
		eViewableObject_ViaShielding = 103,
		eViewableObject_Rule_UnpouredPolygon = 104,
		eViewableObject_MultilineText = 105,
		eViewableObject_Rule_BoardOutlineClearance = 106,
		eViewableObject_CoverlayPoly = 107,
		eViewableObject_PinPair = 108,
		eViewableObject_Rule_BackDrilling = 109,
		eViewableObject_StackedVia = 110,
		eViewableObject_StaggeredVia = 111,
		eViewableObject_Rule_Creepage = 112,
		eViewableObject_Rule_ReturnPath = 113,
		eViewableObject_Rectangle = 114,
		eViewableObject_Rule_RoutingNeckDown = 115,
		eViewableObject_Wirebond = 116,
		eViewableObject_Rule_Wirebonding = 117,
		eViewableObject_ReuseBlock = 118,
		eViewableObject_Rule_ZAxisClearance = 119,
		eViewableObject_Text_v6 = 120,
		eViewableObject_DesignView = 121,
		eViewableObject_OrdinateDimension = 122,
		eViewableObject_StandardDimension = 123,
		eViewableObject_XSignal = 124
	}

	public static class TViewableObjectIDConsts {
		public const RT_PCB.TViewableObjectID First = RT_PCB.TViewableObjectID.eViewableObject_None;
		public const RT_PCB.TViewableObjectID Last = RT_PCB.TViewableObjectID.eViewableObject_XSignal;
	}

	/// <summary>
	/// 0 to 8 are explicit. The three eViolKind_ names that follow take 9, 10 and 11.
	/// </summary>
	public enum TViolationKind : byte {
		eViolation_NotSpecified = 0,
		eViolation_WirebondLength = 1,
		eViolation_WireToWireClearance = 2,
		eViolation_BondFingerSpaceClearance = 3,
		eViolation_BondFingerMarginClearance = 4,
		eViolation_WirebondAngleClearance = 5,
		eViolation_DieToBondFingerClearance = 6,
		eViolation_BondFingerToWireAlignment = 7,
		eViolation_WirebondShortCircuit = 8,
		/// <summary>
		/// eViolKind_WirebondLength is 10, a distinct value from eViolation_WirebondLength at 1,
		/// not an alias of it. The two compare unequal.
		/// </summary>
		eViolKind_WirebondBondPadToFeatureMargin,
		eViolKind_WirebondLength,
		eViolKind_WirebondWireToWireDistance,
	}

	public static class TViolationKindConsts {
		public const RT_PCB.TViolationKind First = RT_PCB.TViolationKind.eViolation_NotSpecified;
		public const RT_PCB.TViolationKind Last = RT_PCB.TViolationKind.eViolKind_WirebondWireToWireDistance;
	}

	/// <summary>
	/// Four distinct values, 0 to 3. The eTermination names alias 0, 1 and 2, so eTerminationNone
	/// equals wcsUnknown.
	/// </summary>
	public enum TWirebondConnectStyle : byte {
		wcsUnknown = 0,
		wcsBall = 1,
		wcsWedge = 2,
		eWConnectStyle_Round = 3,
		eTerminationBall = wcsBall,
		eTerminationNone = wcsUnknown,
		eTerminationWedge = wcsWedge,
	}

	public static class TWirebondConnectStyleConsts {
		public const RT_PCB.TWirebondConnectStyle First = RT_PCB.TWirebondConnectStyle.wcsUnknown;
		public const RT_PCB.TWirebondConnectStyle Last = RT_PCB.TWirebondConnectStyle.eWConnectStyle_Round;
	}

	/// <summary>
	/// eWRLStandard_Jedec is an alias of 1. The highest value is JedecSimplified at 2.
	/// </summary>
	public enum TWirebondStandard : byte {
		eWirebondStandardUnknown = 0,
		eWirebondStandardJedec = 1,
		eWirebondStandardJedecSimplified = 2,
		eWRLStandard_Jedec = eWirebondStandardJedec
	}

	public static class TWirebondStandardConsts {
		public const RT_PCB.TWirebondStandard First = RT_PCB.TWirebondStandard.eWirebondStandardUnknown;
		public const RT_PCB.TWirebondStandard Last = RT_PCB.TWirebondStandard.eWirebondStandardJedecSimplified;
	}
}

namespace RT_PCB3DImplementation {
	/// <summary>
	/// InterfaceIsIUnknown gives this interface three IUnknown slots followed by its own methods in
	/// declaration order. Each DoNotUse method is parameterless and returns void, and the number on
	/// its name matches its zero-based position. Removing or reordering any of them shifts every
	/// later slot.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown),Guid("BC90F687-ECD7-44CD-8496-58788B7C9F96")]
	public interface IMeshFaceWithOutline	{
		void DoNotUse_OutlineCount_0();
		void DoNotUse_GetOutline_1();
		void DoNotUse_PlaneParameterToPoint_2();
		void DoNotUse_GetPlaneData_3();
		void DoNotUse_Replicate_4();
		void DoNotUse_Transform_5();
		void DoNotUse_SaveToStream_6();
		void DoNotUse_IsOutlineCircle_7();
	}
	/// <summary>
	/// In .NET COM interop an IUnknown-based interface's own vtable lists only the members declared
	/// in it, starting right after IUnknown. So GetState_MeshCount comes first here, and the order
	/// of these declarations is the binary contract.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown),Guid("D665B83B-F410-4C8D-9330-C4A40E1A6EED")]
	public interface IPCB_AssemblyMesh: RT_PCB3DInterface.IPCB_3DShapeCollection
	{
		int GetState_MeshCount();
		int GetState_ExtrudedCount();
		int GetState_CylinderCount();
		int GetState_SphereCount();
		/// <summary>
		/// The argument is passed as a COM interface pointer rather than as a marshalled object.
		/// The same applies to the two returned meshes marked below.
		/// </summary>
		void CopyTo ([MarshalAs(UnmanagedType.Interface)] RT_PCB3DInterface.IPCB_3DShapeCollection argOther);
		[return:MarshalAs(UnmanagedType.Interface)]
		RT_PCB3DInterface.IPCB_3DSimpleMesh GetState_MeshByPosition (int argPos);
		[return:MarshalAs(UnmanagedType.Interface)]
		RT_PCB3DInterface.IPCB_3DSimpleMesh AddMesh ();
		int Count ();
		/// <summary>
		/// Six out values, the three minimum coordinates first and then the three maximum ones.
		/// Callers must pass all six variables.
		/// </summary>
		void GetBounds (out float argMinX, out float argMinY, out float argMinZ, out float argMaxX, out float argMaxY, out float argMaxZ);
		/// <summary>
		/// These two DoNotUse slots hold the last positions of the vtable, numbered from 0 within
		/// this interface.
		/// </summary>
		void DoNotUse_AssemblyTree_0();
		void DoNotUse_Replicate_1();
	}
}

namespace RT_PCB3DInterface{
	/// <summary>
	/// Getters come first and then setters, each group in the order kind, red, green, blue, alpha.
	/// The slots follow this order, so the two groups cannot be merged or reordered.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown),Guid("9D977EFF-E2B8-45FD-BE30-939BA0997EFB")]
	public interface IPCB_3DBaseShape {
		T3DPrimitiveKind GetState_PrimitiveKind();
		float GetState_ColorRed();
		float GetState_ColorGreen();
		float GetState_ColorBlue();
		float GetState_Alpha();
		void SetState_PrimitiveKind (T3DPrimitiveKind argValue);
		void SetState_ColorRed (float argValue);
		void SetState_ColorGreen (float argValue);
		void SetState_ColorBlue (float argValue);
		void SetState_Alpha (float argValue);
		/// <summary>
		/// Takes any object and marshals it as an interface pointer, unlike the typed CopyTo on
		/// IPCB_AssemblyMesh.
		/// </summary>
		void CopyTo ([MarshalAs(UnmanagedType.Interface)]Object argOther);
		/// <summary>
		/// Returns four floats through out parameters, so all four colour channels come back in one
		/// call instead of four getter calls.
		/// </summary>
		void GetColor (out float argR, out float argG, out float argB, out float arg);
	}
}
