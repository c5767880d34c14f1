/*
 * Names the integer codes that tag each object kind in the binary schematic file format, as const
 * int fields on one static class with no state or methods. Every value lies between 1 and 255, so
 * each fits in one unsigned byte, and no two names share a value. The numbering has gaps (49, 59,
 * 69 to 79, 83 to 99, 101, 139 to 199, 228, 229, 232 to 239, 245 to 253), so code that walks a
 * numeric range meets values with no name here. C# compiles const values into every assembly that
 * uses them, so changing one means rebuilding those callers.
 */
namespace Melnotro.Sch.DataModel.FileFormats;

public static class BinaryFileCode
{
    /// <summary>
    /// Codes 1 to 48 cover the basic drawing primitives, sheet parts, parameters and implementation
    /// records, numbered with no gaps.
    /// </summary>
    public const int CPart = 1;

    public const int CPin = 2;

    public const int CSymbol = 3;

    public const int CLabel = 4;

    public const int CBezier = 5;

    public const int CPolyline = 6;

    public const int CPolygon = 7;

    public const int CEllipse = 8;

    public const int CPie = 9;

    public const int CRoundRectangle = 10;

    public const int CEllipticalArc = 11;

    public const int CArc = 12;

    public const int CLine = 13;

    public const int CRectangle = 14;

    public const int CSheetSymbol = 15;

    public const int CSheetEntry = 16;

    public const int CPowerObject = 17;

    public const int CPort = 18;

    public const int CSimProbe = 19;

    public const int CSimVector = 20;

    public const int CSimStimulus = 21;

    public const int CNoERC = 22;

    public const int CErrorMarker = 23;

    public const int CLayoutDirective = 24;

    public const int CNetLabel = 25;

    public const int CBus = 26;

    public const int CWire = 27;

    public const int CTextFrame = 28;

    public const int CJunction = 29;

    public const int CImage = 30;

    public const int CSheet = 31;

    public const int CSheetName = 32;

    public const int CSheetFileName = 33;

    public const int CDesignator = 34;

    public const int CPartType = 35;

    public const int CPartDescription = 36;

    public const int CBusEntry = 37;

    public const int CSheetPartFileName = 38;

    public const int CTemplate = 39;

    public const int CTaskHolder = 40;

    public const int CParameter = 41;

    public const int CSchComponent = 42;

    public const int CParameterSet = 43;

    public const int CImplementationsList = 44;

    public const int CImplementation = 45;

    public const int CImplementationMap = 46;

    public const int CMapDefiner = 47;

    public const int CParameterList = 48;

    /// <summary>
    /// The Gerber-named codes start at 50, which leaves 49 unassigned. Codes 55 to 58, the timing
    /// names, follow directly after them.
    /// </summary>
    public const int CGerberFlash = 50;

    public const int CGerberStroke = 51;

    public const int CGerberArc = 52;

    public const int CGerberText = 53;

    public const int CGerberDesign = 54;

    public const int CTimingErrorMarker = 55;

    public const int CTimingSignal = 56;

    public const int CTimingBus = 57;

    public const int CTimingDiagram = 58;

    /// <summary>
    /// The Pcb-named codes run from 60 to 68. The chart names then jump to 80, so 69 to 79 have no
    /// name.
    /// </summary>
    public const int CPcbDimension = 60;

    public const int CPcbText = 61;

    public const int CPcbPad = 62;

    public const int CPcbVia = 63;

    public const int CPcbTrack = 64;

    public const int CPcbPolygon = 65;

    public const int CPcbFill = 66;

    public const int CPcbArc = 67;

    public const int CPcbBezier = 68;

    public const int CAnalogChart = 80;

    public const int CAnalogSignal = 81;

    public const int CAxis = 82;

    /// <summary>
    /// Setup and preference codes restart at 100, with 101 skipped. From 104, the harness and
    /// related names run without gaps up to 138.
    /// </summary>
    public const int CSetupPlaceArray = 100;

    public const int CPreference = 102;

    public const int CSetupPrinter = 103;

    public const int CHarnessWiringDiagram = 104;

    public const int CHarnessLayoutDrawing = 105;

    public const int CHarnessComponent = 106;

    public const int CHarnessWire = 107;

    public const int CHarnessSplice = 108;

    public const int CHarnessLayoutLabel = 109;

    public const int CHarnessLayoutConnectionPoint = 110;

    public const int CHarnessBundle = 111;

    public const int CHarnessLogicalSignal = 112;

    public const int CHarnessPin = 113;

    public const int CHarnessWireLabel = 114;

    public const int CHarnessWireData = 115;

    public const int CHarnessSpliceData = 116;

    public const int CHarnessShield = 117;

    public const int CHarnessTwist = 118;

    public const int CHarnessNoConnect = 119;

    public const int CHarnessNoConnectData = 120;

    public const int CHarnessShieldData = 121;

    public const int CHarnessTwistData = 122;

    public const int CHarnessCable = 123;

    public const int CHarnessCableData = 124;

    public const int CHarnessAssociatedParts = 125;

    public const int CLineView = 126;

    public const int CHarnessLibrary = 127;

    public const int CHarnessLayoutCovering = 128;

    public const int CObjectDefinition = 129;

    public const int CHarnessWireBreak = 130;

    public const int CAssociatedObjects = 131;

    public const int CElectronicsSystemDesignDocument = 132;

    public const int CFunctionalBlock = 133;

    public const int CFunctionalConnectionLine = 134;

    public const int CFunctionalTextFrame = 135;

    public const int CSchematicBlock = 136;

    public const int CReuseSheetSymbol = 137;

    public const int CReuseBlockImplementationInfo = 138;

    /// <summary>
    /// Library and document-level names begin at 200, after the unused span 139 to 199, and run
    /// consecutively to 227.
    /// </summary>
    public const int CLibrary = 200;

    public const int CSch = 201;

    public const int CPcbLibrary = 202;

    /// <summary>
    /// The four version-numbered codes are not adjacent, because 204 sits between the first two, so
    /// they cannot be tested as one range.
    /// </summary>
    public const int CSchVersion15 = 203;

    public const int CAnlgSubchart = 204;

    public const int CSchVersion30 = 205;

    public const int CSchVersion40 = 206;

    public const int CSchVersion50 = 207;

    public const int CEmbeddedStream = 208;

    public const int CNote = 209;

    public const int CProbe = 210;

    public const int CCompileMask = 211;

    public const int COpenBusComponent = 212;

    public const int COpenBusLink = 213;

    public const int COpenBusDesignator = 214;

    public const int CHarnessConnector = 215;

    public const int CHarnessEntry = 216;

    public const int CHarnessConnectorType = 217;

    public const int CSignalHarness = 218;

    public const int COpenBusPort = 219;

    public const int CHighLevelCodeSymbol = 220;

    public const int CHighLevelCodeEntry = 221;

    public const int CHighLevelCodeName = 222;

    public const int CHighLevelCodeFileName = 223;

    public const int COpenBusPinGroup = 224;

    public const int CBlanket = 225;

    public const int CHyperlink = 226;

    public const int CFileStream = 227;

    /// <summary>
    /// The pin labels take 230 and 231, skipping 228 and 229. The rich-text and state-machine names
    /// then start at 240.
    /// </summary>
    public const int CPinDesignator = 230;

    public const int CPinName = 231;

    public const int CRichTextDocument = 240;

    public const int CRTFLink = 241;

    public const int CFSMState = 242;

    public const int CFSMTransition = 243;

    public const int CFSMNote = 244;

    /// <summary>
    /// The last two codes sit at the top of the byte range, at 254 and 255, with 245 to 253 unused.
    /// </summary>
    public const int CExtraObjectIndex = 254;

    /// <summary>
    /// At 255, CEndInstruction holds the largest value of any name here.
    /// </summary>
    public const int CEndInstruction = 255;
}
