/*
 * Declares byte-backed enumerations and fixed-layout coordinate structs for the RT_PCB namespace.
 * Each enum has a static class whose First and Last constants bound its range of values. Those
 * constants are compile-time values, so any range check or First-to-Last loop that uses them is
 * built into the calling code with the numbers they held at build time. Several enums have alias
 * names that share another member's value, and some members take implicit values counted from the
 * member before them, so the written order of members sets their numbers. The structs use
 * sequential layout with explicit packing, so their fields keep declaration order when marshaled.
 */
namespace RT_PCB
{
    using System.Drawing;
    using System.Runtime.InteropServices;
    using Layers = Basic.TV7_Layer;

    /// <summary>
    /// Seven kinds with gapless values 0 to 6. A zero-initialised field reads as eBJT, because no
    /// member stands for "none".
    /// </summary>
    public enum TComponentType : byte
    {
        eBJT = 0,
        eCapactitor = 1,
        eConnector = 2,
        eDiode = 3,
        eIC = 4,
        eInductor = 5,
        eResistor = 6,
    }

    /// <summary>
    /// Covers 0 to 6 inclusive. A loop such as "for (var t = First; t &lt;= Last; t++)" visits each
    /// component kind exactly once.
    /// </summary>
    public static class TComponentTypeConsts
    {
        public const TComponentType First = TComponentType.eBJT;
        public const TComponentType Last = TComponentType.eResistor;
    }

    /// <summary>
    /// The four values 0 to 3 are distinct, so converting a number back to this enum gives exactly
    /// one name. A zeroed field means eConfineIn.
    /// </summary>
    public enum TConfinementStyle : byte
    {
        eConfineIn = 0,
        eConfineOut = 1,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eConfine_Rectangle = 2,
        eConfine_Custom = 3
    }

    public static class TConfinementStyleConsts
    {
        public const TConfinementStyle First = TConfinementStyle.eConfineIn;
        /// <summary>
        /// Last is eConfine_Custom (3), the highest value, so the bounds include both later kinds
        /// as well as the in and out pair.
        /// </summary>
        public const TConfinementStyle Last = TConfinementStyle.eConfine_Custom;
    }

    /// <summary>
    /// Two modes, 0 and 1. Default initialisation yields eRatsNestConnection.
    /// </summary>
    public enum TConnectionMode : byte
    {
        eRatsNestConnection = 0,
        eBrokenNetMarker = 1,
    }

    public static class TConnectionModeConsts
    {
        public const TConnectionMode First = TConnectionMode.eRatsNestConnection;
        public const TConnectionMode Last = TConnectionMode.eBrokenNetMarker;
    }

    /// <summary>
    /// Eight int fields (32 bytes) followed by two 8-byte TCoordPoint structs make 48 bytes in all.
    /// Every field aligns to 4 bytes, so Pack 8 adds no padding anywhere.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TCoordLine
    {
        public int x1;
        public int y1;
        public int x2;
        public int y2;
        public int sx;
        public int sy;
        public int ex;
        public int ey;
        /// <summary>
        /// StartPoint and EndPoint are storage separate from the eight int fields above. Writing x1
        /// does not change StartPoint.x, so any agreement between the scalar and point forms holds
        /// only if the code filling the struct writes both.
        /// </summary>
        public TCoordPoint StartPoint;
        public TCoordPoint EndPoint;
    }

    /// <summary>
    /// Two ints with no padding, 8 bytes. The other coordinate structs in this file embed it by
    /// value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TCoordPoint
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// Three ints, 12 bytes, aligned to 4 even though Pack is 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TCoordPoint3D
    {
        public int x;
        public int y;
        public int z;
    }

    /// <summary>
    /// FirstPoint occupies bytes 0 to 7 and SecondPoint bytes 8 to 15, 16 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TCoordPointPair
    {
        public TCoordPoint FirstPoint;
        public TCoordPoint SecondPoint;
    }

    /// <summary>
    /// Twelve int fields (48 bytes) followed by two 12-byte TCoordPoint3D structs make 72 bytes,
    /// with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TCoordRect3D
    {
        public int x1;
        public int y1;
        public int z1;
        public int x2;
        public int y2;
        public int z2;
        public int lx;
        public int ly;
        public int lz;
        public int hx;
        public int hy;
        public int hz;
        /// <summary>
        /// Location1 and Location2 are independent copies held by value. Assigning x1 or lx leaves
        /// them unchanged, and assigning them leaves the ints unchanged.
        /// </summary>
        public TCoordPoint3D Location1;
        public TCoordPoint3D Location2;
    }

    /// <summary>
    /// Two values, 0 and 1. A zeroed field means Above.
    /// </summary>
    public enum TCopperOrientation : byte
    {
        Above = 0,
        Below = 1,
    }

    public static class TCopperOrientationConsts
    {
        public const TCopperOrientation First = TCopperOrientation.Above;
        public const TCopperOrientation Last = TCopperOrientation.Below;
    }

    /// <summary>
    /// None is 0, so a freshly zeroed field reads as no copper side rather than as one of the three
    /// sides.
    /// </summary>
    public enum TCopperSide : byte
    {
        None = 0,
        UpperSide = 1,
        DownSide = 2,
        Inside = 3,
    }

    public static class TCopperSideConsts
    {
        public const TCopperSide First = TCopperSide.None;
        public const TCopperSide Last = TCopperSide.Inside;
    }

    /// <summary>
    /// Only the first four members have written values. Each later name counts up from the one
    /// before it.
    /// </summary>
    public enum TCopyMode : byte
    {
        eFullCopy = 0,
        eFieldCopy = 1,
        eSelfOnly = 2,
        eCopyMode_NoChanges = 3,
        /// <summary>
        /// cmExactDuplicate takes 4 after eCopyMode_NoChanges (3), then eCM_OnlyPoint is 5,
        /// eCopyMode_RemoveObject 6, eCopyObjects 7, eCopy_Storage 8, rmData 9 and
        /// eCopyMode_NoLocation 10. Inserting a name in this run renumbers every name after it.
        /// </summary>
        cmExactDuplicate,
        eCM_OnlyPoint,
        eCopyMode_RemoveObject,
        eCopyObjects,
        eCopy_Storage,
        rmData,
        eCopyMode_NoLocation,
    }

    public static class TCopyModeConsts
    {
        public const TCopyMode First = TCopyMode.eFullCopy;
        /// <summary>
        /// Last is eCopyMode_NoLocation (10), so the bounds span eleven distinct values.
        /// </summary>
        public const TCopyMode Last = TCopyMode.eCopyMode_NoLocation;
    }

    public enum TCornerStyle : byte
    {
        eCornerStyle_90 = 0,
        eCornerStyle_45 = 1,
        eCornerStyle_Round = 2,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        eArc90Corner,
        /// <summary>
        /// eArc90Corner, written without a value, takes 3 from the eCornerStyle_Round (2) before
        /// it. The aliases all carry written values, so the enum still holds only the four numbers
        /// 0 to 3.
        /// </summary>
        eChamfered45Corner = eCornerStyle_45,
        eRoundedCorner = eCornerStyle_Round,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eCornerStyle_45Degree = eCornerStyle_45,
        /// <summary>
        /// This aliases 0, as eCornerStyle_45Degree aliases 1. Enum.ToString on a shared value may
        /// return any of its names, so code that compares names rather than values can see a
        /// different spelling.
        /// </summary>
        eCornerStyle_90Degree = eCornerStyle_90
    }

    public static class TCornerStyleConsts
    {
        public const TCornerStyle First = TCornerStyle.eCornerStyle_90;
        /// <summary>
        /// Last is eArc90Corner (3), the highest number. Every alias falls inside the range, so a
        /// First-to-Last loop visits 0 to 3 once each.
        /// </summary>
        public const TCornerStyle Last = TCornerStyle.eArc90Corner;
    }

    /// <summary>
    /// Holds two ints and a one-byte enum, 9 bytes of data. Alignment pads the struct to 12 bytes
    /// so that Depth stays 4-byte aligned in arrays.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TCounterHoleDiameterOnDepth
    {
        public int Depth;
        public int Diameter;
        public TCounterHoleMaterial Material;
    }

    public enum TCounterHoleDirection : byte
    {
        eFromTopToBottom = 0,
        eFromBottomToTop = 1,
        /// <summary>
        /// Written without a value, this takes 2, one past eFromBottomToTop (1).
        /// </summary>
        eCounterHoleDirection_FromTop,
    }

    public static class TCounterHoleDirectionConsts
    {
        public const TCounterHoleDirection First = TCounterHoleDirection.eFromTopToBottom;
        /// <summary>
        /// Last is the implicit value 2, so the bounds cover all three directions.
        /// </summary>
        public const TCounterHoleDirection Last = TCounterHoleDirection.eCounterHoleDirection_FromTop;
    }

    /// <summary>
    /// eNoMaterial is 0, so a default TCounterHoleDiameterOnDepth entry reports no material.
    /// </summary>
    public enum TCounterHoleMaterial : byte
    {
        eNoMaterial = 0,
        eCopperPlated = 1,
        eSurfaceFinish = 2,
    }

    public static class TCounterHoleMaterialConsts
    {
        public const TCounterHoleMaterial First = TCounterHoleMaterial.eNoMaterial;
        public const TCounterHoleMaterial Last = TCounterHoleMaterial.eSurfaceFinish;
    }

    public enum TCounterHoleType : byte
    {
        eCounterBore = 0,
        eCounterSink = 1,
    }

    public static class TCounterHoleTypeConsts
    {
        public const TCounterHoleType First = TCounterHoleType.eCounterBore;
        public const TCounterHoleType Last = TCounterHoleType.eCounterSink;
    }

    /// <summary>
    /// Three colours, 0 to 2. Default initialisation gives ccBlue.
    /// </summary>
    public enum TCursorColor : byte
    {
        ccBlue = 0,
        ccGreen = 1,
        ccOrange = 2,
    }

    public static class TCursorColorConsts
    {
        public const TCursorColor First = TCursorColor.ccBlue;
        public const TCursorColor Last = TCursorColor.ccOrange;
    }

    /// <summary>
    /// curmNone is 0, so a zeroed mode draws no cursor shape among the five listed.
    /// </summary>
    public enum TCursorMode : byte
    {
        curmNone = 0,
        curmCone = 1,
        curmPyramide = 2,
        curmCrossHair = 3,
        curmCross = 4,
    }

    public static class TCursorModeConsts
    {
        public const TCursorMode First = TCursorMode.curmNone;
        public const TCursorMode Last = TCursorMode.curmCross;
    }

    /// <summary>
    /// Two formats. A zeroed value selects eDRC_HTML.
    /// </summary>
    public enum TDRCReportFileFormat : byte
    {
        eDRC_HTML = 0,
        eDRC_Text = 1,
    }

    public static class TDRCReportFileFormatConsts
    {
        public const TDRCReportFileFormat First = TDRCReportFileFormat.eDRC_HTML;
        public const TDRCReportFileFormat Last = TDRCReportFileFormat.eDRC_Text;
    }

    /// <summary>
    /// Has three values, 0 to 2, under five names.
    /// </summary>
    public enum TDRCState : byte
    {
        drcNone = 0,
        drcViolation = 1,
        drcWaived = 2,
        /// <summary>
        /// The two alias names reuse drcViolation (1) and drcNone (0). A switch cannot list a name
        /// and its alias as separate case labels, because both are the same constant and the
        /// compiler rejects the duplicate.
        /// </summary>
        eDRCState_Error = drcViolation,
        eDRCState_Ok = drcNone,
    }

    public static class TDRCStateConsts
    {
        public const TDRCState First = TDRCState.drcNone;
        /// <summary>
        /// Last is drcWaived (2). A loop from First to Last meets 0, 1 and 2 once each, whichever
        /// names code writes.
        /// </summary>
        public const TDRCState Last = TDRCState.drcWaived;
    }

    /// <summary>
    /// Ten distinct values, 0 to 9. The transparent variants of grayscale, monochrome, dimmed and
    /// highlighted take 6 to 9, after the plain modes.
    /// </summary>
    public enum TDXColorMode : byte
    {
        eDXPrimitive_DisplayNormal = 0,
        eDXPrimitive_DisplayDimm = 1,
        eDXPrimitive_DisplayHighlight = 2,
        eDXPrimitive_DisplayTransparent = 3,
        eDXPrimitive_DisplayGrayScale = 4,
        eDXPrimitive_DisplayMonochrome = 5,
        eDXPrimitive_DisplayGrayScaleTransparent = 6,
        eDXPrimitive_DisplayMonochromeTRansparent = 7,
        eDXPrimitive_DisplayDimmTransparent = 8,
        eDXPrimitive_DisplayHighlightTransparent = 9,
    }

    public static class TDXColorModeConsts
    {
        public const TDXColorMode First = TDXColorMode.eDXPrimitive_DisplayNormal;
        public const TDXColorMode Last = TDXColorMode.eDXPrimitive_DisplayHighlightTransparent;
    }

    /// <summary>
    /// All seven names carry distinct values 0 to 6, with no aliases.
    /// </summary>
    public enum TDaisyChainStyle : byte
    {
        eDaisyChainLoad = 0,
        eDaisyChainTerminator = 1,
        eDaisyChainSource = 2,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eDaisyChainLoop = 3,
        eDaisyChainRemoveLoop = 4,
        /// <summary>
        /// eNone is 5, not 0. A zero-initialised field therefore reads as eDaisyChainLoad, so code
        /// wanting "none" as its default must set it explicitly.
        /// </summary>
        eNone = 5,
        eStartFirst = 6
    }

    public static class TDaisyChainStyleConsts
    {
        public const TDaisyChainStyle First = TDaisyChainStyle.eDaisyChainLoad;
        public const TDaisyChainStyle Last = TDaisyChainStyle.eStartFirst;
    }

    /// <summary>
    /// The stored value is not the bit count. eDataBits5 is 0, so each value is the count minus
    /// five, for example eDataBits8 is 3.
    /// </summary>
    public enum TDataBits : byte
    {
        eDataBits5 = 0,
        eDataBits6 = 1,
        eDataBits7 = 2,
        eDataBits8 = 3,
    }

    public static class TDataBitsConsts
    {
        public const TDataBits First = TDataBits.eDataBits5;
        public const TDataBits Last = TDataBits.eDataBits8;
    }

    /// <summary>
    /// The single-axis entries take 1 to 3 and eDOF_RotX to eDOF_RotZ take 12 to 14. eDOF_None (0)
    /// is the default.
    /// </summary>
    public enum TDegreeOfFreedom : byte
    {
        eDOF_None = 0,
        eDOF_X = 1,
        eDOF_Y = 2,
        eDOF_Z = 3,
        /// <summary>
        /// Each eDOF_TranslateN has value N + 4, so eDOF_Translate5 is 9 and eDOF_Translate7 is 11.
        /// </summary>
        eDOF_Translate0 = 4,
        eDOF_Translate1 = 5,
        eDOF_Translate2 = 6,
        eDOF_Translate3 = 7,
        eDOF_Translate4 = 8,
        eDOF_Translate5 = 9,
        eDOF_Translate6 = 10,
        eDOF_Translate7 = 11,
        eDOF_RotX = 12,
        eDOF_RotY = 13,
        eDOF_RotZ = 14,
        /// <summary>
        /// Each eDOF_RotateN has value N + 15, so eDOF_Rotate3 is 18. eDOF_Fade follows at 23, the
        /// highest value.
        /// </summary>
        eDOF_Rotate0 = 15,
        eDOF_Rotate1 = 16,
        eDOF_Rotate2 = 17,
        eDOF_Rotate3 = 18,
        eDOF_Rotate4 = 19,
        eDOF_Rotate5 = 20,
        eDOF_Rotate6 = 21,
        eDOF_Rotate7 = 22,
        eDOF_Fade = 23,
    }

    public static class TDegreeOfFreedomConsts
    {
        public const TDegreeOfFreedom First = TDegreeOfFreedom.eDOF_None;
        public const TDegreeOfFreedom Last = TDegreeOfFreedom.eDOF_Fade;
    }

    public enum TDesignatorDisplayMode : byte
    {
        eDesignatorDisplayMode_Physical = 0,
        eDesignatorDisplayMode_Logical = 1,
        // Designators shown as annotation name and value, or value only (part 091 reads them).
        eAnnotationNameValue = 2,
        eAnnotationValue = 3,
    }

    public static class TDesignatorDisplayModeConsts
    {
        public const TDesignatorDisplayMode First = TDesignatorDisplayMode.eDesignatorDisplayMode_Physical;
        /// <summary>
        /// Last is eAnnotationValue (3), so the bounds include both annotation modes.
        /// </summary>
        public const TDesignatorDisplayMode Last = TDesignatorDisplayMode.eAnnotationValue;
    }

    /// <summary>
    /// eNoDielectric is 0, so zeroed layer data means no dielectric. The six material kinds take 1
    /// to 6.
    /// </summary>
    public enum TDielectricType : byte
    {
        eNoDielectric = 0,
        eCore = 1,
        ePrePreg = 2,
        eSurfaceMaterial = 3,
        eFilm = 4,
        eCoverlay = 5,
        eSolderMask = 6,
    }

    public static class TDielectricTypeConsts
    {
        public const TDielectricType First = TDielectricType.eNoDielectric;
        public const TDielectricType Last = TDielectricType.eSolderMask;
    }

    /// <summary>
    /// Two values. The default is eInside.
    /// </summary>
    public enum TDimensionArrowPosition : byte
    {
        eInside = 0,
        eOutside = 1,
    }

    public static class TDimensionArrowPositionConsts
    {
        public const TDimensionArrowPosition First = TDimensionArrowPosition.eInside;
        public const TDimensionArrowPosition Last = TDimensionArrowPosition.eOutside;
    }

    /// <summary>
    /// Values 0 to 13 are all distinct. eNoDimension (0) is what a zeroed field holds.
    /// </summary>
    public enum TDimensionKind : byte
    {
        eNoDimension = 0,
        eLinearDimension = 1,
        eAngularDimension = 2,
        eRadialDimension = 3,
        eLeaderDimension = 4,
        eDatumDimension = 5,
        eBaselineDimension = 6,
        eCenterDimension = 7,
        eOriginalDimension = 8,
        eLinearDiameterDimension = 9,
        eRadialDiameterDimension = 10,
        // Another version's name the vault explorer's 3D model preview makes its component body with.
        eIndentKind_Outdent = 11,
        // Another version's names the mechatronic platform (009) makes its regions and bodies with.
        eDimensionKind_2D = 12,
        /// <summary>
        /// The names from 11 to 13 each carry a written value, so none shares a number. Last
        /// therefore reaches 13 and the range has fourteen values.
        /// </summary>
        eDimensionAny = 13,
    }

    public static class TDimensionKindConsts
    {
        public const TDimensionKind First = TDimensionKind.eNoDimension;
        public const TDimensionKind Last = TDimensionKind.eDimensionAny;
    }

    /// <summary>
    /// The interface field makes this struct non-blittable. When it is marshaled, Primitive travels
    /// as a COM interface pointer (8 bytes in a 64-bit process, 4 in a 32-bit one), ahead of the
    /// 8-byte Point and the int Anchor.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TDimensionReference
    {
        [MarshalAs(UnmanagedType.Interface)]
        public IPCB_Primitive Primitive;
        public TCoordPoint Point;
        public int Anchor;
    }

    /// <summary>
    /// Thirteen distinct values, 0 to 12. eTextAuto (0) is the default.
    /// </summary>
    public enum TDimensionTextPosition : byte
    {
        eTextAuto = 0,
        eTextCenter = 1,
        eTextTop = 2,
        eTextBottom = 3,
        eTextRight = 4,
        eTextLeft = 5,
        eTextInsideRight = 6,
        eTextInsideLeft = 7,
        eTextUniDirectional = 8,
        eTextManual = 9,
        eDimTextBehindBar = 10,
        eDimTextInsideCenter = 11,
        eDimensionTextPosition_FlipText = 12,
    }

    public static class TDimensionTextPositionConsts
    {
        public const TDimensionTextPosition First = TDimensionTextPosition.eTextAuto;
        public const TDimensionTextPosition Last = TDimensionTextPosition.eDimensionTextPosition_FlipText;
    }

    /// <summary>
    /// eMils is 0, so a zeroed unit means mils, not eNoUnit (7) or eAutomaticUnit (6).
    /// </summary>
    public enum TDimensionUnit : byte
    {
        eMils = 0,
        eInches = 1,
        eMillimeters = 2,
        eCentimeters = 3,
        eDegrees = 4,
        eRadians = 5,
        eAutomaticUnit = 6,
        eNoUnit = 7,
    }

    public static class TDimensionUnitConsts
    {
        public const TDimensionUnit First = TDimensionUnit.eMils;
        public const TDimensionUnit Last = TDimensionUnit.eNoUnit;
    }

    /// <summary>
    /// The eight names run in compass order N, NE, E, SE, S, SW, W, NW, with values 0 to 7.
    /// </summary>
    public enum TDirection : byte
    {
        eDir_N = 0,
        eDir_NE = 1,
        eDir_E = 2,
        eDir_SE = 3,
        eDir_S = 4,
        eDir_SW = 5,
        eDir_W = 6,
        eDir_NW = 7,
    }

    public static class TDirectionConsts
    {
        public const TDirection First = TDirection.eDir_N;
        public const TDirection Last = TDirection.eDir_NW;
    }

    /// <summary>
    /// eOverWrite is 0 and the default. The other four modes take 1 to 4.
    /// </summary>
    public enum TDisplay : byte
    {
        eOverWrite = 0,
        eHide = 1,
        eShow = 2,
        eInvert = 3,
        eHighLight = 4,
    }

    public static class TDisplayConsts
    {
        public const TDisplay First = TDisplay.eOverWrite;
        public const TDisplay Last = TDisplay.eHighLight;
    }

    /// <summary>
    /// Three doubles, 24 bytes. Each field is 8-byte aligned under Pack 8, so there is no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TDoublePoint3D
    {
        public double x;
        public double y;
        public double z;
    }

    public enum TDragSelectUnselectMode : byte
    {
        dmDrag = 0,
        dmMove = 1,
    }

    public static class TDragSelectUnselectModeConsts
    {
        public const TDragSelectUnselectMode First = TDragSelectUnselectMode.dmDrag;
        public const TDragSelectUnselectMode Last = TDragSelectUnselectMode.dmMove;
    }

    /// <summary>
    /// eDrawGridAll has the written value 3, right after dgDoNotDraw (2).
    /// </summary>
    public enum TDrawGridMode : byte
    {
        dgLines = 0,
        dgDots = 1,
        dgDoNotDraw = 2,
        // Another version's name the mechatronic platform (009) draws its grid with.
        eDrawGridAll = 3,
    }

    public static class TDrawGridModeConsts
    {
        public const TDrawGridMode First = TDrawGridMode.dgLines;
        public const TDrawGridMode Last = TDrawGridMode.eDrawGridAll;
    }

    /// <summary>
    /// Three values, 0 to 2, with eDrawFull as the default.
    /// </summary>
    public enum TDrawMode : byte
    {
        eDrawFull = 0,
        eDrawDraft = 1,
        eDrawHidden = 2,
    }

    public static class TDrawModeConsts
    {
        public const TDrawMode First = TDrawMode.eDrawFull;
        public const TDrawMode Last = TDrawMode.eDrawHidden;
    }

    /// <summary>
    /// The first three values line up with TDrawMode by number, so a cast maps eDrawDraft (1) to
    /// eViewDrawDraft (1). eViewDrawMultiple (3) has no TDrawMode name, and casting it back gives
    /// an unnamed value.
    /// </summary>
    public enum TDrawModeEx : byte
    {
        eViewDrawFull = 0,
        eViewDrawDraft = 1,
        eViewDrawHidden = 2,
        eViewDrawMultiple = 3,
    }

    public static class TDrawModeExConsts
    {
        public const TDrawModeEx First = TDrawModeEx.eViewDrawFull;
        public const TDrawModeEx Last = TDrawModeEx.eViewDrawMultiple;
    }

    /// <summary>
    /// The first five names carry written values 0 to 4.
    /// </summary>
    public enum TDrillLayerPairType : byte
    {
        Regular = 0,
        MicroViaDrill = 1,
        Backdrill = 2,
        CounterHole = 3,
        BlindVia = 4,
        /// <summary>
        /// Counting on from BlindVia (4), this is 5, and the unvalued names after it take 6, 7, 8
        /// and 9, ending at eDrillLayerPairLocked.
        /// </summary>
        eDrillLayerPairType_Exact,
        ePhysicalBackdrillLayerPairType,
        eDrillPair_Extended,
        eDrillBuried,
        eDrillLayerPairLocked,
    }

    public static class TDrillLayerPairTypeConsts
    {
        public const TDrillLayerPairType First = TDrillLayerPairType.Regular;
        /// <summary>
        /// Last is eDrillLayerPairLocked (9), so the bounds cover ten values.
        /// </summary>
        public const TDrillLayerPairType Last = TDrillLayerPairType.eDrillLayerPairLocked;
    }

    public enum TDrillSymbol : byte
    {
        eSymbols = 0,
        eNumbers = 1,
        eLetters = 2,
    }

    public static class TDrillSymbolConsts
    {
        public const TDrillSymbol First = TDrillSymbol.eSymbols;
        public const TDrillSymbol Last = TDrillSymbol.eLetters;
    }

    /// <summary>
    /// Twenty-one column kinds with written values 0 to 20 and no aliases.
    /// </summary>
    public enum TDrillTableColumnType : byte
    {
        ctSymbol = 0,
        ctHitCount = 1,
        ctToolSize = 2,
        ctLength = 3,
        ctRoutPathLength = 4,
        ctPlated = 5,
        ctHoleType = 6,
        ctCustom = 7,
        ctLayerPairIndex = 8,
        ctObjectId = 9,
        ctPadShape = 10,
        ctTemplateName = 11,
        ctTemplateDescription = 12,
        ctHoleTolerance = 13,
        ctHolePositiveTolerance = 14,
        ctHoleNegativeTolerance = 15,
        ctViaStructureType = 16,
        ctViaStructureFeature = 17,
        ctCounterHoleDepth = 18,
        ctCounterHoleAngle = 19,
        eDrillTableColumnType_ViaPadComponentsList = 20,
    }

    public static class TDrillTableColumnTypeConsts
    {
        public const TDrillTableColumnType First = TDrillTableColumnType.ctSymbol;
        public const TDrillTableColumnType Last = TDrillTableColumnType.eDrillTableColumnType_ViaPadComponentsList;
    }

    /// <summary>
    /// Three table styles, 0 to 2.
    /// </summary>
    public enum TDrillTableStyle : byte
    {
        dtsSelectedLayerPairOnly = 0,
        dtsAllLayerPairsInOneTable = 1,
        dtsAllLayerPairsInSeparateTables = 2,
    }

    public static class TDrillTableStyleConsts
    {
        public const TDrillTableStyle First = TDrillTableStyle.dtsSelectedLayerPairOnly;
        public const TDrillTableStyle Last = TDrillTableStyle.dtsAllLayerPairsInSeparateTables;
    }

    /// <summary>
    /// The eight written values run 0 to 7.
    /// </summary>
    public enum TEditingAction : byte
    {
        eEditAction_Focus = 0,
        eEditAction_Move = 1,
        eEditAction_Change = 2,
        eEditAction_Delete = 3,
        eEditAction_Select = 4,
        eEditAction_NonGraphicalSelect = 5,
        eEditAction_Measure = 6,
        eEditAction_Dimension = 7,
        /// <summary>
        /// Without a written value, this takes 8 after eEditAction_Dimension (7).
        /// </summary>
        eEdit_Toggle,
    }

    public static class TEditingActionConsts
    {
        public const TEditingAction First = TEditingAction.eEditAction_Focus;
        public const TEditingAction Last = TEditingAction.eEdit_Toggle;
    }

    public enum TEmbeddedBoardOriginMode : byte
    {
        eOriginMode_BoardOrigin = 0,
        eOriginMode_BottomLeft = 1,
    }

    public static class TEmbeddedBoardOriginModeConsts
    {
        public const TEmbeddedBoardOriginMode First = TEmbeddedBoardOriginMode.eOriginMode_BoardOrigin;
        public const TEmbeddedBoardOriginMode Last = TEmbeddedBoardOriginMode.eOriginMode_BottomLeft;
    }

    /// <summary>
    /// Four hole-making methods, 0 to 3, with eDrilledHole as the default.
    /// </summary>
    public enum TExtendedDrillType : byte
    {
        eDrilledHole = 0,
        ePunchedHole = 1,
        eLaserDrilledHole = 2,
        ePlasmaDrilledHole = 3,
    }

    public static class TExtendedDrillTypeConsts
    {
        public const TExtendedDrillType First = TExtendedDrillType.eDrilledHole;
        public const TExtendedDrillType Last = TExtendedDrillType.ePlasmaDrilledHole;
    }

    public enum TExtendedHoleType : byte
    {
        eRoundHole = 0,
        eSquareHole = 1,
        eSlotHole = 2,
        /// <summary>
        /// The ETHT_ aliases reuse 0, 2 and 1, and the last of them sits at 1. A name added after
        /// them without a value would therefore become 2 and silently alias eSlotHole, so
        /// eComplexHole needs its written 3.
        /// </summary>
        ETHT_Round = eRoundHole,
        ETHT_Slot = eSlotHole,
        ETHT_Square = eSquareHole,
        // Another version's complex (polygonal) hole, which 174 exports as a polygon.
        eComplexHole = 3,
    }

    public static class TExtendedHoleTypeConsts
    {
        public const TExtendedHoleType First = TExtendedHoleType.eRoundHole;
        /// <summary>
        /// Last is eComplexHole (3). A First-to-Last loop sees four distinct values, whatever their
        /// names.
        /// </summary>
        public const TExtendedHoleType Last = TExtendedHoleType.eComplexHole;
    }

    public enum TFPGADisplayMode : byte
    {
        peNone = 0,
        peIOBank = 1,
        peClkPin = 2,
        peIODiff = 3,
        peIOPin = 4,
    }

    public static class TFPGADisplayModeConsts
    {
        public const TFPGADisplayMode First = TFPGADisplayMode.peNone;
        public const TFPGADisplayMode Last = TFPGADisplayMode.peIOPin;
    }

    /// <summary>
    /// The first six names carry written values 0 to 5.
    /// </summary>
    public enum TFanoutDirection : byte
    {
        eFanoutDirection_None = 0,
        eFanoutDirection_InOnly = 1,
        eFanoutDirection_OutOnly = 2,
        eFanoutDirection_InThenOut = 3,
        eFanoutDirection_OutThenIn = 4,
        eFanoutDirection_Alternating = 5,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        eDirection_Unknown,
        /// <summary>
        /// eDirection_Unknown takes 6 after eFanoutDirection_Alternating (5), and the unvalued
        /// names continue 7, 8, 9 and 10, ending at eFanoutDirection_ComponentSide.
        /// </summary>
        eFanoutDirection_InBound,
        eFanoutDirection_ApexToBase,
        eFanoutDirection_BaseToApex,
        eFanoutDirection_ComponentSide,
        /// <summary>
        /// This alias is 0. If eFanoutDir_Any below had no written value, it would take 1 and
        /// collide with eFanoutDirection_InOnly, so the block after this line needs its explicit 11
        /// to 16.
        /// </summary>
        eDirection_None = eFanoutDirection_None,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eFanoutDir_Any = 11,
        eFanoutDir_InsideIn = 12,
        eFanoutDir_InsideOut = 13,
        eFanoutDir_OutsideIn = 14,
        eFanoutDir_OutsideOut = 15,
        eFanoutDir_Top = 16
    }

    public static class TFanoutDirectionConsts
    {
        public const TFanoutDirection First = TFanoutDirection.eFanoutDirection_None;
        /// <summary>
        /// Last is eFanoutDir_Top (16), so the bounds span seventeen distinct values.
        /// </summary>
        public const TFanoutDirection Last = TFanoutDirection.eFanoutDir_Top;
    }

    public enum TFanoutStyle : byte
    {
        eFanoutStyle_Auto = 0,
        eFanoutStyle_Rows = 1,
        eFanoutStyle_Staggered = 2,
        eFanoutStyle_BGA = 3,
        eFanoutStyle_UnderPads = 4,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        eNoFanout,
        /// <summary>
        /// eNoFanout takes 5 after eFanoutStyle_UnderPads (4), and the unvalued names run on to
        /// eInvertedNoVia at 8.
        /// </summary>
        eUnknownStyle,
        eInvertedVia,
        eInvertedNoVia,
        eAutoFanout = eFanoutStyle_Auto,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eFanoutStyle_Under = eFanoutStyle_UnderPads,
        /// <summary>
        /// This explicit 9 continues right after eInvertedNoVia (8), so no number between 0 and 11
        /// is skipped or duplicated.
        /// </summary>
        eFanoutStyle_Loose = 9,
        eFanoutStyle_Neckdown = 10,
        eFanoutStyle_UseVia = 11
    }

    public static class TFanoutStyleConsts
    {
        public const TFanoutStyle First = TFanoutStyle.eFanoutStyle_Auto;
        /// <summary>
        /// Last is eFanoutStyle_UseVia (11). The aliases eAutoFanout and eFanoutStyle_Under fall on
        /// 0 and 4, inside that range.
        /// </summary>
        public const TFanoutStyle Last = TFanoutStyle.eFanoutStyle_UseVia;
    }

    /// <summary>
    /// Three modes. A zeroed value is eFromToDisplayMode_Automatic.
    /// </summary>
    public enum TFromToDisplayMode : byte
    {
        eFromToDisplayMode_Automatic = 0,
        eFromToDisplayMode_Hide = 1,
        eFromToDisplayMode_Show = 2,
    }

    public static class TFromToDisplayModeConsts
    {
        public const TFromToDisplayMode First = TFromToDisplayMode.eFromToDisplayMode_Automatic;
        public const TFromToDisplayMode Last = TFromToDisplayMode.eFromToDisplayMode_Show;
    }

    /// <summary>
    /// Pack 1 places Layer directly after the one-byte LayerType with no padding. The key's size is
    /// one byte plus the size of the aliased layer type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TGapByLayerInfoKey
    {
        public TGapByLayerLayerEnum LayerType;
        public Layers Layer;
    }

    public enum TGapByLayerLayerEnum : byte
    {
        eSpecificLayer = 0,
        eOuterLayers = 1,
        eInnerLayers = 2,
        eTop = 3,
        eBottom = 4,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eTopLayer = eTop,
        /// <summary>
        /// The three aliases reuse 3, 4 and 2. The names after them carry written values 5 to 12,
        /// so none of them lands on an existing number.
        /// </summary>
        eBottomLayer = eBottom,
        eGapByInternalLayers = eInnerLayers,
        GBLL_SubstrateBackLayer = 5,
        GBLL_SubstrateFrontLayer = 6,
        eGapByLayerLayerEnumInfoKey_BottomPaste = 7,
        eGapByLayerLayerEnumInfoKey_TopPaste = 8,
        eGapByMechanicalLayers = 9,
        eSameNetClearanceGapByLayer_InternalPlane = 10,
        eSameNetClearanceGapByLayer_SolderMask = 11,
        eSameNetClearanceGapByLayer_Undefined = 12
    }

    public static class TGapByLayerLayerEnumConsts
    {
        public const TGapByLayerLayerEnum First = TGapByLayerLayerEnum.eSpecificLayer;
        /// <summary>
        /// Last is 12, so a First-to-Last loop visits thirteen values.
        /// </summary>
        public const TGapByLayerLayerEnum Last = TGapByLayerLayerEnum.eSameNetClearanceGapByLayer_Undefined;
    }

    /// <summary>
    /// Pack 1 stores the one-byte render layer type immediately after the layer ID, with no
    /// alignment gap between them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TGeometryLayer
    {
        public Layers FV7_ID;
        public TGeometryLayerType FRenderLayerType;
    }

    /// <summary>
    /// Thirteen render layer kinds with written values 0 to 12. rltStandart (0) is the default.
    /// </summary>
    public enum TGeometryLayerType : byte
    {
        rltStandart = 0,
        rltComponentTopSide = 1,
        rltComponentBottomSide = 2,
        rltBarrelsLayer = 3,
        rltArbitraryMeshLayer = 4,
        rltBoardPlaningLayer = 5,
        rltTopSolder = 6,
        rltBottomSolder = 7,
        rltTopOverlay = 8,
        rltBottomOverlay = 9,
        rltTopPaste = 10,
        rltBottomPaste = 11,
        rltSectionViewLayer = 12,
    }

    public static class TGeometryLayerTypeConsts
    {
        public const TGeometryLayerType First = TGeometryLayerType.rltStandart;
        public const TGeometryLayerType Last = TGeometryLayerType.rltSectionViewLayer;
    }

    /// <summary>
    /// Five geometry kinds, 0 to 4. gtSolid is what a zeroed field holds.
    /// </summary>
    public enum TGeometryType : byte
    {
        gtSolid = 0,
        gtCutout = 1,
        gtKeepout = 2,
        gtLayerMarks = 3,
        gtOverlay = 4,
    }

    public static class TGeometryTypeConsts
    {
        public const TGeometryType First = TGeometryType.gtSolid;
        public const TGeometryType Last = TGeometryType.gtOverlay;
    }

    /// <summary>
    /// Three effort levels, 0 to 2, ordered from none to strong.
    /// </summary>
    public enum TGlossEffort : byte
    {
        eGlossEffort_None = 0,
        eGlossEffort_Weak = 1,
        eGlossEffort_Strong = 2,
    }

    public static class TGlossEffortConsts
    {
        public const TGlossEffort First = TGlossEffort.eGlossEffort_None;
        public const TGlossEffort Last = TGlossEffort.eGlossEffort_Strong;
    }

    /// <summary>
    /// Three cursor shapes, 0 to 2.
    /// </summary>
    public enum TGraphicsCursor : byte
    {
        eCurShapeCross90 = 0,
        eCurShapeBigCross = 1,
        eCurShapeCross45 = 2,
    }

    public static class TGraphicsCursorConsts
    {
        public const TGraphicsCursor First = TGraphicsCursor.eCurShapeCross90;
        public const TGraphicsCursor Last = TGraphicsCursor.eCurShapeCross45;
    }

    /// <summary>
    /// Three handshaking modes. A zeroed value means eHandshakingNone.
    /// </summary>
    public enum THandshaking : byte
    {
        eHandshakingNone = 0,
        eHandshakingXonXOff = 1,
        eHandshakingHardwire = 2,
    }

    public static class THandshakingConsts
    {
        public const THandshaking First = THandshaking.eHandshakingNone;
        public const THandshaking Last = THandshaking.eHandshakingHardwire;
    }

    /// <summary>
    /// The first twenty-one names carry written values 0 to 20.
    /// </summary>
    public enum THealthCheckId : byte
    {
        eHealthCheckBrokenRule = 0,
        eHealthCheckBrokenXSignals = 1,
        eHealthCheckLayerIndicesDisorder = 2,
        eHealthCheckMicrosegmentsGraphics = 3,
        eHealthCheckPadHoleLength = 4,
        eHealthCheckComponentRotation360 = 5,
        eHealthCheckSelfIntersections = 6,
        eHealthCheckReferencePointOutsideArea = 7,
        eHealthCheckComponentOnNonSignalLayer = 8,
        eHealthCheckEmbeddedBoardIncompatibleStack = 9,
        eHealthCheckZeroAreaRegions = 10,
        eHealthCheckDuplicatedComponentDesignators = 11,
        eHealthCheckViaNoDrillSpan = 12,
        eHealthCheckAbsentTTFont = 13,
        eHealthCheckShelvedPolygon = 14,
        eHealthCheckMicrosegmentsBoard = 15,
        eHealthCheckMicrosegmentsCopper = 16,
        eHealthCheckUnusedxSignals = 17,
        eHealthCheckUnusedFromTos = 18,
        eHealthCheckZeroAreaPolygons = 19,
        eHealthCheckCompMirroredFootprints = 20,
        // The checks another version's rules (part 091's HealthCheckRules) and its manager name;
        // no check of this version is one of them.
        RegionArc,
        /// <summary>
        /// RegionArc takes 21 after eHealthCheckCompMirroredFootprints (20), and each unvalued name
        /// adds one. For example PadClearance is 30 and RoutingViaCheck is 40.
        /// </summary>
        RegionInvalidId,
        RegionOutline,
        RegionSlot,
        RegionCutout,
        ComponentClearanceSimple,
        ComponentCourtyard,
        ComponentDanglingComponentPad,
        ComponentSilkScreen,
        PadClearance,
        PinPairClearanceComponents,
        NetPinPair,
        FromToNet,
        ElectricalLayerMinCu,
        EnabledDrcRules,
        EmbeddedBoardScope,
        PolygonIslandAndNotch,
        PolygonInvalidOutline,
        DanglingArc,
        RoutingViaCheck,
    }

    public static class THealthCheckIdConsts
    {
        public const THealthCheckId First = THealthCheckId.eHealthCheckBrokenRule;
        /// <summary>
        /// Last is RoutingViaCheck (40), so a First-to-Last loop visits forty-one values.
        /// </summary>
        public const THealthCheckId Last = THealthCheckId.RoutingViaCheck;
    }

    /// <summary>
    /// Three scopes. eHealthCheckScopeAll (0) is the default.
    /// </summary>
    public enum THealthCheckScope : byte
    {
        eHealthCheckScopeAll = 0,
        eHealthCheckScopePCBLoading = 1,
        eHealthCheckScopeFabricationOutput = 2,
    }

    public static class THealthCheckScopeConsts
    {
        public const THealthCheckScope First = THealthCheckScope.eHealthCheckScopeAll;
        public const THealthCheckScope Last = THealthCheckScope.eHealthCheckScopeFabricationOutput;
    }

    /// <summary>
    /// Two sort orders, 0 and 1.
    /// </summary>
    public enum THoleSortOrder : byte
    {
        eSortOrder_Size_Count = 0,
        eSortOrder_Count_Size = 1,
    }

    public static class THoleSortOrderConsts
    {
        public const THoleSortOrder First = THoleSortOrder.eSortOrder_Size_Count;
        public const THoleSortOrder Last = THoleSortOrder.eSortOrder_Count_Size;
    }

    /// <summary>
    /// hskNone is 0 and the default. The minor and major kinds take 1 and 2.
    /// </summary>
    public enum THotSpotKind : byte
    {
        hskNone = 0,
        hskMinor = 1,
        hskMajor = 2,
    }

    public static class THotSpotKindConsts
    {
        public const THotSpotKind First = THotSpotKind.hskNone;
        public const THotSpotKind Last = THotSpotKind.hskMajor;
    }

    public enum THuggingStyle : byte
    {
        eStyleMixed = 0,
        eStyleRounded = 1,
        eStyleDegrees = 2,
    }

    public static class THuggingStyleConsts
    {
        public const THuggingStyle First = THuggingStyle.eStyleMixed;
        public const THuggingStyle Last = THuggingStyle.eStyleDegrees;
    }

    /// <summary>
    /// Three routing modes, 0 to 2, with eIgnoreObstacle as the zeroed value.
    /// </summary>
    public enum TInteractiveRouteMode : byte
    {
        eIgnoreObstacle = 0,
        eAvoidObstacle = 1,
        ePushObstacle = 2,
    }

    public static class TInteractiveRouteModeConsts
    {
        public const TInteractiveRouteMode First = TInteractiveRouteMode.eIgnoreObstacle;
        public const TInteractiveRouteMode Last = TInteractiveRouteMode.ePushObstacle;
    }

    /// <summary>
    /// Three iteration methods. eProcessAll is 0 and the default.
    /// </summary>
    public enum TIterationMethod : byte
    {
        eProcessAll = 0,
        eProcessFree = 1,
        eProcessComponent = 2,
    }

    public static class TIterationMethodConsts
    {
        public const TIterationMethod First = TIterationMethod.eProcessAll;
        public const TIterationMethod Last = TIterationMethod.eProcessComponent;
    }

    public enum TKeepoutObj : byte
    {
        eKeepout_Via = 0,
        eKeepout_Track = 1,
        eKeepout_Copper = 2,
        eKeepout_SMDPad = 3,
        eKeepout_THPad = 4,
        /// <summary>
        /// These two aliases reuse 0 and 1, so the enum still has five values, 0 to 4.
        /// </summary>
        eKeepoutObjectVia = eKeepout_Via,
        kKO_Track = eKeepout_Track,
    }

    public static class TKeepoutObjConsts
    {
        public const TKeepoutObj First = TKeepoutObj.eKeepout_Via;
        /// <summary>
        /// Last is eKeepout_THPad (4), the highest value, because the aliases add no new numbers.
        /// </summary>
        public const TKeepoutObj Last = TKeepoutObj.eKeepout_THPad;
    }

    /// <summary>
    /// Ten layer classes, 0 to 9. eLayerClass_All (0) is the default.
    /// </summary>
    public enum TLayerClassID : byte
    {
        eLayerClass_All = 0,
        eLayerClass_Mechanical = 1,
        eLayerClass_Physical = 2,
        eLayerClass_Electrical = 3,
        eLayerClass_Dielectric = 4,
        eLayerClass_Signal = 5,
        eLayerClass_InternalPlane = 6,
        eLayerClass_SolderMask = 7,
        eLayerClass_Overlay = 8,
        eLayerClass_PasteMask = 9,
    }

    public static class TLayerClassIDConsts
    {
        public const TLayerClassID First = TLayerClassID.eLayerClass_All;
        public const TLayerClassID Last = TLayerClassID.eLayerClass_PasteMask;
    }

    /// <summary>
    /// cNoLayer is 0, so a zeroed layer field names no layer.
    /// </summary>
    public enum TLayerConstant : byte
    {
        cNoLayer = 0,
        cIgnoreLayer = 1,
        cTopLayer = 2,
        /// <summary>
        /// Each cMidLayerN has value N + 2, so cMidLayer1 is 3 and cMidLayer30 is 32. cBottomLayer
        /// follows at 33.
        /// </summary>
        cMidLayer1 = 3,
        cMidLayer2 = 4,
        cMidLayer3 = 5,
        cMidLayer4 = 6,
        cMidLayer5 = 7,
        cMidLayer6 = 8,
        cMidLayer7 = 9,
        cMidLayer8 = 10,
        cMidLayer9 = 11,
        cMidLayer10 = 12,
        cMidLayer11 = 13,
        cMidLayer12 = 14,
        cMidLayer13 = 15,
        cMidLayer14 = 16,
        cMidLayer15 = 17,
        cMidLayer16 = 18,
        cMidLayer17 = 19,
        cMidLayer18 = 20,
        cMidLayer19 = 21,
        cMidLayer20 = 22,
        cMidLayer21 = 23,
        cMidLayer22 = 24,
        cMidLayer23 = 25,
        cMidLayer24 = 26,
        cMidLayer25 = 27,
        cMidLayer26 = 28,
        cMidLayer27 = 29,
        cMidLayer28 = 30,
        cMidLayer29 = 31,
        cMidLayer30 = 32,
        cBottomLayer = 33,
        cTopOverlay = 34,
        cBottomOverlay = 35,
        cTopPaste = 36,
        cBottomPaste = 37,
        cTopSolder = 38,
        cBottomSolder = 39,
        /// <summary>
        /// Each cInternalPlaneN has value N + 39, so cInternalPlane1 is 40 and cInternalPlane16 is
        /// 55.
        /// </summary>
        cInternalPlane1 = 40,
        cInternalPlane2 = 41,
        cInternalPlane3 = 42,
        cInternalPlane4 = 43,
        cInternalPlane5 = 44,
        cInternalPlane6 = 45,
        cInternalPlane7 = 46,
        cInternalPlane8 = 47,
        cInternalPlane9 = 48,
        cInternalPlane10 = 49,
        cInternalPlane11 = 50,
        cInternalPlane12 = 51,
        cInternalPlane13 = 52,
        cInternalPlane14 = 53,
        cInternalPlane15 = 54,
        cInternalPlane16 = 55,
        cDrillGuide = 56,
        cKeepOutLayer = 57,
        /// <summary>
        /// Each cMechanicalN has value N + 57, so cMechanical5 is 62 and cMechanical16 is 73.
        /// </summary>
        cMechanical1 = 58,
        cMechanical2 = 59,
        cMechanical3 = 60,
        cMechanical4 = 61,
        cMechanical5 = 62,
        cMechanical6 = 63,
        cMechanical7 = 64,
        cMechanical8 = 65,
        cMechanical9 = 66,
        cMechanical10 = 67,
        cMechanical11 = 68,
        cMechanical12 = 69,
        cMechanical13 = 70,
        cMechanical14 = 71,
        cMechanical15 = 72,
        cMechanical16 = 73,
        cDrillDrawing = 74,
        cMultiLayer = 75,
        cConnectLayer = 76,
        cBackGroundLayer = 77,
        cDRCErrorLayer = 78,
        cDRCDetailLayer = 79,
        cHighlightLayer = 80,
        cGridColor1 = 81,
        cGridColor10 = 82,
        cPadHoleLayer = 83,
        cViaHoleLayer = 84,
        cTopPadMasterPlot = 85,
        cBottomPadMasterPlot = 86,
        /// <summary>
        /// From here to cDielectricLayers (93), each name stands for a group of layers rather than
        /// one layer.
        /// </summary>
        cV7_MidLayers = 87,
        cAllLayers = 88,
        cSignalLayers = 89,
        cInternalPlaneLayers = 90,
        cElectricalLayers = 91,
        cMechanicalLayers = 92,
        /// <summary>
        /// A new member goes at the end, with Last moved to it.
        /// </summary>
        cDielectricLayers = 93,
        // The system colour layers the board configuration panel (109) reads.
        eLayerConstantBoardOutlineColor = 94,
        eLayerConstantJumperColor = 95,
        eLayerConstantSelectColor = 96,
        /// <summary>
        /// Written without a value, LayerMiddle takes 97 after eLayerConstantSelectColor (96). The
        /// byte type leaves room up to 255.
        /// </summary>
        LayerMiddle,
        /// <summary>
        /// These aliases reuse 33 and 58. A name appended after MECHANICAL1 without a value would
        /// become 59 and collide with cMechanical2, so any addition here needs a written value.
        /// </summary>
        BottomLayer = cBottomLayer,
        MECHANICAL1 = cMechanical1,
    }

    public static class TLayerConstantConsts
    {
        public const TLayerConstant First = TLayerConstant.cNoLayer;
        /// <summary>
        /// Last is LayerMiddle (97). Both aliases fall inside the range, so a First-to-Last loop
        /// sees each of the 98 values once.
        /// </summary>
        public const TLayerConstant Last = TLayerConstant.LayerMiddle;
    }

    /// <summary>
    /// Four display modes with written values 0 to 3. eLayerNameDisplay_Short (0) is the default.
    /// </summary>
    public enum TLayerNameDisplayMode : byte
    {
        eLayerNameDisplay_Short = 0,
        eLayerNameDisplay_Medium = 1,
        eLayerNameDisplay_Long = 2,
        ePLNDM_CategoryPrefixName = 3,
    }
}
