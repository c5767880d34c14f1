/*
 * Static lookup tables and helpers for schematic objects. They map binary record codes to
 * TObjectId values and back, hold object-kind sets built once from Consts arrays and a per-kind
 * attribute descriptor table, and turn enum values into display text and back. Numeric helpers
 * snap coordinates to a grid and convert between the integer coordinate scale and a DXP-unit
 * scale, keeping three decimals. Project helpers reach a container's owning project through the
 * workspace and resolve sheet file names against the project's logical documents, falling back to
 * a converted legacy name. All tables are static readonly and filled at type initialization; the
 * methods only read them, so no call order is required.
 */
using Melnotro.GenericComponents.Contracts;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces;
using OccProxy_DotNet;
using Rt_Schematic;
using RT_AddonApplicationBoardInterface;
using RT_ClientServerInterface;
using RT_IntegratedLibrary;
using RT_PCB;
using RT_Workspace;
using SCHInterfaces;
using Consts = Rt_Schematic.Consts;
using TObjectId = Rt_Schematic.TObjectId;
using TObjectSet = Rt_Schematic.TObjectSet;
using TUnit = Rt_Schematic.TUnit;

namespace Melnotro.Sch.DataModel.Utils
{
    /// <summary>
    /// Mixes public constant tables with extension methods on schematic types such as TObjectSet,
    /// IBasicContainer, several enums, int, byte, double and string; every member is static, and
    /// the class holds no per-call state.
    /// </summary>
    public static class RtSchematicExt
    {
        /// <summary>
        /// Record kind codes used for objects in binary files. The codes are not contiguous: 49,
        /// 59, 69 to 79, 83 to 99, 101, 139 to 199, 227 to 229, 232 to 239 and 245 to 253 have no
        /// constant here. BinCodeForObjectId and ObjectIdForBinCode repeat these numbers as
        /// literals rather than naming the constants, so a change to a value here has to be made in
        /// those dictionaries as well.
        /// </summary>
        public const int BinaryFileCodePart = 1;

        public const int BinaryFileCodePin = 2;

        public const int BinaryFileCodeSymbol = 3;

        public const int BinaryFileCodeLabel = 4;

        public const int BinaryFileCodeBezier = 5;

        public const int BinaryFileCodePolyline = 6;

        public const int BinaryFileCodePolygon = 7;

        public const int BinaryFileCodeEllipse = 8;

        public const int BinaryFileCodePie = 9;

        public const int BinaryFileCodeRoundRectangle = 10;

        public const int BinaryFileCodeEllipticalArc = 11;

        public const int BinaryFileCodeArc = 12;

        public const int BinaryFileCodeLine = 13;

        public const int BinaryFileCodeRectangle = 14;

        public const int BinaryFileCodeSheetSymbol = 15;

        public const int BinaryFileCodeSheetEntry = 16;

        /// <summary>
        /// BinCodeForObjectId gives this code to both TObjectId.ePowerObject and
        /// TObjectId.eCrossSheetConnector, while ObjectIdForBinCode maps 17 back only to
        /// ePowerObject.
        /// </summary>
        public const int BinaryFileCodePowerObject = 17;

        public const int BinaryFileCodePort = 18;

        /// <summary>
        /// ObjectIdForBinCode reads this code as TObjectId.eParameterSet, and does the same with
        /// 20, 21 and 24. BinCodeForObjectId never produces any of these four codes.
        /// </summary>
        public const int BinaryFileCodeSimProbe = 19;

        public const int BinaryFileCodeSimVector = 20;

        public const int BinaryFileCodeSimStimulus = 21;

        public const int BinaryFileCodeNoERC = 22;

        public const int BinaryFileCodeErrorMarker = 23;

        public const int BinaryFileCodeLayoutDirective = 24;

        public const int BinaryFileCodeNetLabel = 25;

        public const int BinaryFileCodeBus = 26;

        public const int BinaryFileCodeWire = 27;

        public const int BinaryFileCodeTextFrame = 28;

        public const int BinaryFileCodeJunction = 29;

        public const int BinaryFileCodeImage = 30;

        public const int BinaryFileCodeSheet = 31;

        public const int BinaryFileCodeSheetName = 32;

        public const int BinaryFileCodeSheetFileName = 33;

        public const int BinaryFileCodeDesignator = 34;

        public const int BinaryFileCodePartType = 35;

        public const int BinaryFileCodePartDescription = 36;

        public const int BinaryFileCodeBusEntry = 37;

        public const int BinaryFileCodeSheetPartFileName = 38;

        public const int BinaryFileCodeTemplate = 39;

        public const int BinaryFileCodeTaskHolder = 40;

        public const int BinaryFileCodeParameter = 41;

        /// <summary>
        /// ObjectIdForBinCode reads 42 as TObjectId.eSchComponent, but writing that id through
        /// BinCodeForObjectId yields 1 (BinaryFileCodePart). A record read with code 42 therefore
        /// comes back out as 1.
        /// </summary>
        public const int BinaryFileCodeSchComponent = 42;

        public const int BinaryFileCodeParameterSet = 43;

        public const int BinaryFileCodeImplementationsList = 44;

        public const int BinaryFileCodeImplementation = 45;

        public const int BinaryFileCodeImplementationMap = 46;

        public const int BinaryFileCodeMapDefiner = 47;

        public const int BinaryFileCodeParameterList = 48;

        public const int BinaryFileCodeGerberFlash = 50;

        public const int BinaryFileCodeGerberStroke = 51;

        public const int BinaryFileCodeGerberArc = 52;

        public const int BinaryFileCodeGerberText = 53;

        public const int BinaryFileCodeGerberDesign = 54;

        public const int BinaryFileCodeTimingErrorMarker = 55;

        public const int BinaryFileCodeTimingSignal = 56;

        public const int BinaryFileCodeTimingBus = 57;

        public const int BinaryFileCodeTimingDiagram = 58;

        public const int BinaryFileCodePcbDimension = 60;

        public const int BinaryFileCodePcbText = 61;

        public const int BinaryFileCodePcbPad = 62;

        public const int BinaryFileCodePcbVia = 63;

        public const int BinaryFileCodePcbTrack = 64;

        public const int BinaryFileCodePcbPolygon = 65;

        public const int BinaryFileCodePcbFill = 66;

        public const int BinaryFileCodePcbArc = 67;

        public const int BinaryFileCodePcbBezier = 68;

        public const int BinaryFileCodeAnalogChart = 80;

        public const int BinaryFileCodeAnalogSignal = 81;

        public const int BinaryFileCodeAxis = 82;

        public const int BinaryFileCodeSetupPlaceArray = 100;

        public const int BinaryFileCodePreference = 102;

        public const int BinaryFileCodeSetupPrinter = 103;

        public const int BinaryFileCodeHarnessWiringDiagram = 104;

        public const int BinaryFileCodeHarnessLayoutDrawing = 105;

        public const int BinaryFileCodeHarnessComponent = 106;

        public const int BinaryFileCodeHarnessWire = 107;

        public const int BinaryFileCodeHarnessSplice = 108;

        /// <summary>
        /// These four harness codes have names without the Code infix and are used under those
        /// names. Their values continue the harness run from 104 to 130 with no gap.
        /// </summary>
        public const int BinaryFileHarnessLayoutLabel = 109;

        public const int BinaryFileHarnessLayoutConnectionPoint = 110;

        public const int BinaryFileHarnessBundle = 111;

        public const int BinaryFileHarnessLogicalSignal = 112;

        public const int BinaryFileCodeHarnessPin = 113;

        public const int BinaryFileCodeHarnessWireLabel = 114;

        public const int BinaryFileCodeHarnessWireData = 115;

        public const int BinaryFileCodeHarnessSpliceData = 116;

        public const int BinaryFileCodeHarnessShield = 117;

        public const int BinaryFileCodeHarnessTwist = 118;

        public const int BinaryFileCodeHarnessNoConnect = 119;

        public const int BinaryFileCodeHarnessNoConnectData = 120;

        public const int BinaryFileCodeHarnessShieldData = 121;

        public const int BinaryFileCodeHarnessTwistData = 122;

        public const int BinaryFileCodeHarnessCable = 123;

        public const int BinaryFileCodeHarnessCableData = 124;

        public const int BinaryFileCodeHarnessAssociatedParts = 125;

        public const int BinaryFileCodeLineView = 126;

        public const int BinaryFileCodeHarnessLibrary = 127;

        public const int BinaryFileCodeHarnessCovering = 128;

        public const int BinaryFileCodeObjectDefinition = 129;

        public const int BinaryFileCodeHarnessWireBreak = 130;

        public const int BinaryFileCodeAssociatedObjects = 131;

        public const int BinaryFileCodeElectronicsSystemDesignDocument = 132;

        public const int BinaryFileCodeFunctionalBlock = 133;

        public const int BinaryFileCodeFunctionalConnectionLine = 134;

        public const int BinaryFileCodeFunctionalTextFrame = 135;

        /// <summary>
        /// Codes 136 and 137 appear only in ObjectIdForBinCode. For eSchematicBlock and
        /// eReuseSheetSymbol, GetBinCodeForObjectId finds no entry and returns 0.
        /// </summary>
        public const int BinaryFileCodeSchematicBlock = 136;

        public const int BinaryFileCodeReuseSheetSymbol = 137;

        public const int BinaryFileCodeReuseBlockImplementationInfo = 138;

        public const int BinaryFileCodeLib = 200;

        public const int BinaryFileCodeSch = 201;

        public const int BinaryFileCodePcbLib = 202;

        /// <summary>
        /// The format version codes 203, 205, 206 and 207 are not keys in either object-id
        /// dictionary, so GetObjectIdForBinCode throws for them.
        /// </summary>
        public const int BinaryFileCodeSchVersion15 = 203;

        public const int BinaryFileCodeAnlgSubchart = 204;

        public const int BinaryFileCodeSchVersion30 = 205;

        public const int BinaryFileCodeSchVersion40 = 206;

        public const int BinaryFileCodeSchVersion50 = 207;

        public const int BinaryFileCodeEmbeddedStream = 208;

        public const int BinaryFileCodeNote = 209;

        public const int BinaryFileCodeProbe = 210;

        public const int BinaryFileCodeCompileMask = 211;

        public const int BinaryFileCodeOpenBusComponent = 212;

        public const int BinaryFileCodeOpenBusLink = 213;

        public const int BinaryFileCodeOpenBusDesignator = 214;

        public const int BinaryFileCodeHarnessConnector = 215;

        public const int BinaryFileCodeHarnessEntry = 216;

        public const int BinaryFileCodeHarnessConnectorType = 217;

        public const int BinaryFileCodeSignalHarness = 218;

        public const int BinaryFileCodeOpenBusPort = 219;

        public const int BinaryFileCodeHighLevelCodeSymbol = 220;

        public const int BinaryFileCodeHighLevelCodeEntry = 221;

        public const int BinaryFileCodeHighLevelCodeName = 222;

        public const int BinaryFileCodeHighLevelCodeFileName = 223;

        public const int BinaryFileCodeOpenBusPinGroup = 224;

        public const int BinaryFileCodeBlanket = 225;

        public const int BinaryFileCodeHyperlink = 226;

        public const int BinaryFileCodePinDesignator = 230;

        public const int BinaryFileCodePinName = 231;

        public const int BinaryFileCodeRichTextDocument = 240;

        public const int BinaryFileCodeRTFLink = 241;

        public const int BinaryFileCodeFSMState = 242;

        public const int BinaryFileCodeFSMTransition = 243;

        public const int BinaryFileCodeFSMNote = 244;

        /// <summary>
        /// 254 and 255 sit at the top of the byte range. Neither is mapped to an object id, so
        /// GetObjectIdForBinCode throws for both.
        /// </summary>
        public const int BinaryFileCodeExtraObjectIndex = 254;

        public const int BinaryFileCodeEndInstruction = 255;

        /// <summary>
        /// Human-readable format names. Each one ends with its file pattern in parentheses: *.sch
        /// for the schematic formats, *.asc for ascii and *.lib for libraries.
        /// </summary>
        public const string SchFormatStringBinaryV40 = "Advanced Schematic binary v4.0 (*.sch)";

        public const string SchFormatStringBinaryV50 = "Advanced Schematic binary v5.0 (*.sch)";

        public const string SchFormatStringAscii = "Advanced Schematic ascii(*.asc)";

        public const string SchFormatStringLibBinaryV40 = "Advanced Schematic binary library v4.0 (*.lib)";

        public const string SchFormatStringLibBinaryV50 = "Advanced Schematic binary library v5.0 (*.lib)";

        /// <summary>
        /// All fourteen V4 special string names begin with the dot held in
        /// V4SpecialStringIndicator. Matching on that first character selects the candidates before
        /// comparing full names.
        /// </summary>
        public const string V4SpecialStringName_Date = ".DATE";

        public const string V4SpecialStringName_Time = ".TIME";

        public const string V4SpecialStringName_DocFileName = ".DOC_FILE_NAME";

        public const string V4SpecialStringName_DocFileNameNoPath = ".DOC_FILE_NAME_NO_PATH";

        public const string V4SpecialStringName_Organization = ".ORGANIZATION";

        public const string V4SpecialStringName_Address1 = ".ADDRESS1";

        public const string V4SpecialStringName_Address2 = ".ADDRESS2";

        public const string V4SpecialStringName_Address3 = ".ADDRESS3";

        public const string V4SpecialStringName_Address4 = ".ADDRESS4";

        public const string V4SpecialStringName_Title = ".TITLE";

        public const string V4SpecialStringName_DocNum = ".DOCUMENTNUMBER";

        public const string V4SpecialStringName_Revision = ".REVISION";

        public const string V4SpecialStringName_SheetNum = ".SHEETNUMBER";

        public const string V4SpecialStringName_SheetCount = ".SHEETTOTAL";

        /// <summary>
        /// Single-character prefix shared by every V4SpecialStringName constant above.
        /// </summary>
        public const string V4SpecialStringIndicator = ".";

        /// <summary>
        /// Fixed slot counts for the older layouts: four footprints, eight library fields, eight
        /// parameters for each of the V10 and V15 layouts, and sixteen part field names.
        /// </summary>
        public const int MaxV4Footprints = 4;

        public const int MaxV4LibraryFields = 8;

        public const int MaxV10Parameters = 8;

        public const int MaxV15Parameters = 8;

        public const int MaxV4PartFieldNames = 16;

        public const int MatchingIndexOffset = 100;

        /// <summary>
        /// Model kind identifiers. ConvertFileName_99SEToDXP2004 compares ModelType_PCBLIB,
        /// ignoring case, with a document kind; a PCB library kind is never taken as already
        /// matching the target kind and always goes on to the extension check.
        /// </summary>
        public const string ModelType_PCBLIB = "PCBLIB";

        public const string ModelType_SIM = "SIM";

        public const string ModelType_VHDL = "VHD";

        public const string ModelType_3D = "PCB3DLib";

        public const string ModelType_SI = "SI";

        public const string ModelType_PCAD = "PCADLIB";

        /// <summary>
        /// Each set is built once from the matching Consts array, so a membership test is a hash
        /// lookup instead of an array scan. Duplicate ids in a source array collapse to one entry.
        /// </summary>
        public static readonly HashSet<TObjectId> SpatialObjectsSet =
            new HashSet<TObjectId>(Consts.SpatialObjectsArray);

        public static readonly HashSet<TObjectId> PolygonObjectsSet =
            new HashSet<TObjectId>(Consts.PolygonObjectsArray);

        public static readonly HashSet<TObjectId> ConnectiveObjectsSet =
            new HashSet<TObjectId>(Consts.ConnectiveObjectsArray);

        public static readonly HashSet<TObjectId> NetIdentifierObjectsSet =
            new HashSet<TObjectId>(Consts.NetIdentifierObjectsArray);

        public static readonly HashSet<TObjectId> WireObjectsSet =
            new HashSet<TObjectId>(Consts.WireObjectsArray);

        public static readonly HashSet<TObjectId> AdditionalObjectsSet =
            new HashSet<TObjectId>(Consts.AdditionalObjectsArray);

        public static readonly HashSet<TObjectId> EntryObjectsSet = new HashSet<TObjectId>(Consts.EntryObjectsArray);

        /// <summary>
        /// Allowed symbols for the four pin IEEE symbol slots: inner edge, outer edge, inner and
        /// outer. eNoSymbol is a member of all four, so an empty slot is valid everywhere. The
        /// inner-edge set holds only eNoSymbol and eClock.
        /// </summary>
        public static readonly HashSet<TIeeeSymbol> IeeeSymbolsInnerEdge = new HashSet<TIeeeSymbol>
            { TIeeeSymbol.eNoSymbol, TIeeeSymbol.eClock };

        public static readonly HashSet<TIeeeSymbol> IeeeSymbolsOuterEdge = new HashSet<TIeeeSymbol>
        {
            TIeeeSymbol.eNoSymbol, TIeeeSymbol.eDot, TIeeeSymbol.eActiveLowInput, TIeeeSymbol.eActiveLowOutput
        };

        public static readonly HashSet<TIeeeSymbol> IeeeSymbolsInner = new HashSet<TIeeeSymbol>
        {
            TIeeeSymbol.eNoSymbol, TIeeeSymbol.eOpenCircuitOutput, TIeeeSymbol.eOpenEmitter,
            TIeeeSymbol.eOpenCollector, TIeeeSymbol.eOpenCollectorPullUp, TIeeeSymbol.eOpenEmitterPullDown,
            TIeeeSymbol.eHiz, TIeeeSymbol.eHighCurrent, TIeeeSymbol.ePulse, TIeeeSymbol.eSchmitt,
            TIeeeSymbol.ePostPonedOutput, TIeeeSymbol.eShiftLeft, TIeeeSymbol.eInternalPullDown,
            TIeeeSymbol.eInternalPullUp
        };

        public static readonly HashSet<TIeeeSymbol> IeeeSymbolsOuter = new HashSet<TIeeeSymbol>
        {
            TIeeeSymbol.eNoSymbol, TIeeeSymbol.eRightLeftSignalFlow, TIeeeSymbol.eAnalogSignalIn,
            TIeeeSymbol.eDigitalSignalIn, TIeeeSymbol.eNotLogicConnection, TIeeeSymbol.eLeftRightSignalFlow,
            TIeeeSymbol.eBidirectionalSignalFlow
        };

        /// <summary>
        /// The four harness kinds grouped under the cable name: wire, cable, shield and twist. The
        /// set is built from a literal list, not from a Consts array.
        /// </summary>
        public static readonly HashSet<TObjectId> HarnessCableObjectsSet = new HashSet<TObjectId>
        {
            TObjectId.eHarnessWire, TObjectId.eHarnessCable, TObjectId.eHarnessShield, TObjectId.eHarnessTwist
        };

        /// <summary>
        /// A TObjectSet, not a HashSet, of fifteen drawing kinds from arcs to images and symbols.
        /// Because of its type it can be passed straight to IsEmpty, CreateExcept and
        /// SumObjectSets.
        /// </summary>
        public static readonly TObjectSet GraphicalObjectsSet = new TObjectSet(new[]
        {
            TObjectId.eArc, TObjectId.eEllipticalArc, TObjectId.eEllipse, TObjectId.ePie, TObjectId.ePolygon,
            TObjectId.eLine, TObjectId.ePolyline, TObjectId.eRectangle, TObjectId.eRoundRectangle, TObjectId.eBezier,
            TObjectId.eLabel, TObjectId.eHyperlink, TObjectId.eTextFrame, TObjectId.eImage, TObjectId.eSymbol
        });

        /// <summary>
        /// Units per system, four in each list. The metric list holds the same four units that
        /// GetDisplayStringFromLocation(TUnit) and PinPackageLength_DefaultUnit test for. Those
        /// methods treat any other unit as imperial, including eDXPs and
        /// Undefined_UnitPainter_CoordPoint.
        /// </summary>
        public static readonly Dictionary<TUnitSystem, List<TUnit>> UnitSystems = new Dictionary<TUnitSystem, List<TUnit>>
        {
            [TUnitSystem.eMetric] = new List<TUnit> { TUnit.mm, TUnit.Cm, TUnit.um, TUnit.eM },
            [TUnitSystem.eImperial] = new List<TUnit>
                { TUnit.mil, TUnit.eInch, TUnit.eDXPs, TUnit.Undefined_UnitPainter_CoordPoint }
        };

        /// <summary>
        /// Writer-side map from object kind to record code, read by GetBinCodeForObjectId. Values
        /// are literals equal to the BinaryFileCode constants, for example eRectangle to 14 as in
        /// BinaryFileCodeRectangle, eSchComponent to 1 as in BinaryFileCodePart and eHarness to 218
        /// as in BinaryFileCodeSignalHarness. It is not the exact inverse of ObjectIdForBinCode,
        /// because eCrossSheetConnector and ePowerObject both give 17.
        /// </summary>
        public static readonly Dictionary<TObjectId, int> BinCodeForObjectId = new Dictionary<TObjectId, int>
        {
            [TObjectId.eRectangle] = 14,
            [TObjectId.eLine] = 13,
            [TObjectId.eBusEntry] = 37,
            [TObjectId.eArc] = 12,
            [TObjectId.eEllipticalArc] = 11,
            [TObjectId.eRoundRectangle] = 10,
            [TObjectId.eImage] = 30,
            [TObjectId.ePie] = 9,
            [TObjectId.eTextFrame] = 28,
            [TObjectId.eRichTextDocument] = 240,
            [TObjectId.eNote] = 209,
            [TObjectId.eFSMNote] = 244,
            [TObjectId.eCompileMask] = 211,
            [TObjectId.eProbe] = 210,
            [TObjectId.eEllipse] = 8,
            [TObjectId.eJunction] = 29,
            [TObjectId.ePolygon] = 7,
            [TObjectId.ePolyline] = 6,
            [TObjectId.eWire] = 27,
            [TObjectId.eBus] = 26,
            [TObjectId.eBezier] = 5,
            [TObjectId.eLabel] = 4,
            [TObjectId.eHyperlink] = 226,
            [TObjectId.eNetLabel] = 25,
            [TObjectId.eHarness] = 218,
            [TObjectId.eSchComponent] = 1,
            [TObjectId.eParameter] = 41,
            [TObjectId.eParameterSet] = 43,
            [TObjectId.eSheetName] = 32,
            [TObjectId.eSheetFileName] = 33,
            [TObjectId.eSheet] = 31,
            [TObjectId.eSchLib] = 200,
            [TObjectId.eHarnessConnectorType] = 217,
            [TObjectId.eSymbol] = 3,
            [TObjectId.eNoERC] = 22,
            [TObjectId.eErrorMarker] = 23,
            [TObjectId.ePin] = 2,
            [TObjectId.ePort] = 18,
            [TObjectId.ePowerObject] = 17,
            [TObjectId.eSheetEntry] = 16,
            [TObjectId.eSheetSymbol] = 15,
            [TObjectId.eTemplate] = 39,
            [TObjectId.eTaskHolder] = 40,
            [TObjectId.eDesignator] = 34,
            [TObjectId.eHarnessConnector] = 215,
            [TObjectId.eHarnessEntry] = 216,
            [TObjectId.eImplementationsList] = 44,
            [TObjectId.eImplementation] = 45,
            [TObjectId.eImplementationMap] = 46,
            [TObjectId.eMapDefiner] = 47,
            [TObjectId.eParameterList] = 48,
            [TObjectId.eCrossSheetConnector] = 17,
            [TObjectId.eOpenBusComponent] = 212,
            [TObjectId.eOpenBusLink] = 213,
            [TObjectId.eOpenBusDesignator] = 214,
            [TObjectId.eOpenBusPort] = 219,
            [TObjectId.eHighLevelCodeSymbol] = 220,
            [TObjectId.eHighLevelCodeEntry] = 221,
            [TObjectId.eOpenBusPinGroup] = 224,
            [TObjectId.eBlanket] = 225,
            [TObjectId.eRTFLink] = 241,
            [TObjectId.eFSMState] = 242,
            [TObjectId.eFSMTransition] = 243,
            [TObjectId.eHarnessWiringDiagram] = 104,
            [TObjectId.eHarnessLayoutDrawing] = 105,
            [TObjectId.eHarnessComponent] = 106,
            [TObjectId.eHarnessWire] = 107,
            [TObjectId.eHarnessSplice] = 108,
            [TObjectId.eHarnessLayoutLabel] = 109,
            [TObjectId.eHarnessLayoutConnectionPoint] = 110,
            [TObjectId.eHarnessBundle] = 111,
            [TObjectId.eHarnessLogicalSignal] = 112,
            [TObjectId.eHarnessPin] = 113,
            [TObjectId.eHarnessWireLabel] = 114,
            [TObjectId.eHarnessWireData] = 115,
            [TObjectId.eHarnessSpliceData] = 116,
            [TObjectId.eHarnessShield] = 117,
            [TObjectId.eHarnessTwist] = 118,
            [TObjectId.eHarnessNoConnect] = 119,
            [TObjectId.eHarnessNoConnectData] = 120,
            [TObjectId.eHarnessShieldData] = 121,
            [TObjectId.eHarnessTwistData] = 122,
            [TObjectId.eHarnessCable] = 123,
            [TObjectId.eHarnessCableData] = 124,
            [TObjectId.eHarnessAssociatedParts] = 125,
            [TObjectId.eHarnessLibrary] = 127,
            [TObjectId.eLineView] = 126,
            [TObjectId.eHarnessCovering] = 128,
            [TObjectId.eObjectDefinition] = 129,
            [TObjectId.eHarnessWireBreak] = 130,
            [TObjectId.eAssociatedObjects] = 131,
            [TObjectId.eElectronicsSystemDesignDocument] = 132,
            [TObjectId.eFunctionalBlock] = 133,
            [TObjectId.eFunctionalConnectionLine] = 134,
            [TObjectId.eFunctionalTextFrame] = 135,
            [TObjectId.eReuseBlockImplementationInfo] = 138
        };

        /// <summary>
        /// Reader-side map from record code to object kind, used by GetObjectIdForBinCode. Besides
        /// inverting BinCodeForObjectId it accepts extra codes: 42 reads as eSchComponent, 19, 20,
        /// 21 and 24 read as eParameterSet, and 136 and 137 give eSchematicBlock and
        /// eReuseSheetSymbol. Since 17 maps only to ePowerObject, an eCrossSheetConnector written
        /// as 17 reads back as ePowerObject.
        /// </summary>
        public static readonly Dictionary<int, TObjectId> ObjectIdForBinCode = new Dictionary<int, TObjectId>
        {
            [14] = TObjectId.eRectangle,
            [13] = TObjectId.eLine,
            [37] = TObjectId.eBusEntry,
            [12] = TObjectId.eArc,
            [11] = TObjectId.eEllipticalArc,
            [10] = TObjectId.eRoundRectangle,
            [30] = TObjectId.eImage,
            [9] = TObjectId.ePie,
            [28] = TObjectId.eTextFrame,
            [240] = TObjectId.eRichTextDocument,
            [209] = TObjectId.eNote,
            [244] = TObjectId.eFSMNote,
            [211] = TObjectId.eCompileMask,
            [210] = TObjectId.eProbe,
            [8] = TObjectId.eEllipse,
            [29] = TObjectId.eJunction,
            [7] = TObjectId.ePolygon,
            [6] = TObjectId.ePolyline,
            [27] = TObjectId.eWire,
            [26] = TObjectId.eBus,
            [5] = TObjectId.eBezier,
            [4] = TObjectId.eLabel,
            [226] = TObjectId.eHyperlink,
            [25] = TObjectId.eNetLabel,
            [218] = TObjectId.eHarness,
            [1] = TObjectId.eSchComponent,
            [41] = TObjectId.eParameter,
            [43] = TObjectId.eParameterSet,
            [32] = TObjectId.eSheetName,
            [33] = TObjectId.eSheetFileName,
            [31] = TObjectId.eSheet,
            [200] = TObjectId.eSchLib,
            [217] = TObjectId.eHarnessConnectorType,
            [3] = TObjectId.eSymbol,
            [22] = TObjectId.eNoERC,
            [23] = TObjectId.eErrorMarker,
            [2] = TObjectId.ePin,
            [18] = TObjectId.ePort,
            [17] = TObjectId.ePowerObject,
            [16] = TObjectId.eSheetEntry,
            [15] = TObjectId.eSheetSymbol,
            [39] = TObjectId.eTemplate,
            [40] = TObjectId.eTaskHolder,
            [34] = TObjectId.eDesignator,
            [215] = TObjectId.eHarnessConnector,
            [216] = TObjectId.eHarnessEntry,
            [44] = TObjectId.eImplementationsList,
            [45] = TObjectId.eImplementation,
            [46] = TObjectId.eImplementationMap,
            [47] = TObjectId.eMapDefiner,
            [48] = TObjectId.eParameterList,
            [212] = TObjectId.eOpenBusComponent,
            [213] = TObjectId.eOpenBusLink,
            [214] = TObjectId.eOpenBusDesignator,
            [219] = TObjectId.eOpenBusPort,
            [220] = TObjectId.eHighLevelCodeSymbol,
            [221] = TObjectId.eHighLevelCodeEntry,
            [224] = TObjectId.eOpenBusPinGroup,
            [225] = TObjectId.eBlanket,
            [241] = TObjectId.eRTFLink,
            [242] = TObjectId.eFSMState,
            [243] = TObjectId.eFSMTransition,
            [42] = TObjectId.eSchComponent,
            [24] = TObjectId.eParameterSet,
            [21] = TObjectId.eParameterSet,
            [20] = TObjectId.eParameterSet,
            [19] = TObjectId.eParameterSet,
            [104] = TObjectId.eHarnessWiringDiagram,
            [105] = TObjectId.eHarnessLayoutDrawing,
            [106] = TObjectId.eHarnessComponent,
            [107] = TObjectId.eHarnessWire,
            [108] = TObjectId.eHarnessSplice,
            [109] = TObjectId.eHarnessLayoutLabel,
            [110] = TObjectId.eHarnessLayoutConnectionPoint,
            [111] = TObjectId.eHarnessBundle,
            [112] = TObjectId.eHarnessLogicalSignal,
            [113] = TObjectId.eHarnessPin,
            [114] = TObjectId.eHarnessWireLabel,
            [115] = TObjectId.eHarnessWireData,
            [116] = TObjectId.eHarnessSpliceData,
            [117] = TObjectId.eHarnessShield,
            [118] = TObjectId.eHarnessTwist,
            [119] = TObjectId.eHarnessNoConnect,
            [120] = TObjectId.eHarnessNoConnectData,
            [121] = TObjectId.eHarnessShieldData,
            [122] = TObjectId.eHarnessTwistData,
            [123] = TObjectId.eHarnessCable,
            [124] = TObjectId.eHarnessCableData,
            [125] = TObjectId.eHarnessAssociatedParts,
            [127] = TObjectId.eHarnessLibrary,
            [126] = TObjectId.eLineView,
            [128] = TObjectId.eHarnessCovering,
            [129] = TObjectId.eObjectDefinition,
            [130] = TObjectId.eHarnessWireBreak,
            [131] = TObjectId.eAssociatedObjects,
            [132] = TObjectId.eElectronicsSystemDesignDocument,
            [133] = TObjectId.eFunctionalBlock,
            [134] = TObjectId.eFunctionalConnectionLine,
            [135] = TObjectId.eFunctionalTextFrame,
            [136] = TObjectId.eSchematicBlock,
            [137] = TObjectId.eReuseSheetSymbol,
            [138] = TObjectId.eReuseBlockImplementationInfo
        };

        /// <summary>
        /// Single-bit masks where entry i equals 1 shifted left by i; for example, index 3 gives 8
        /// and index 7 gives 128. The eight entries cover every bit of one byte.
        /// </summary>
        public static readonly byte[] SelectionMemoryMask = new byte[]
            { 1, 2, 4, 8, 16, 32, 64, 128 };

        /// <summary>
        /// Inverted rectangle: Left and Bottom hold int.MaxValue, and Right and Top hold its
        /// negation. A minimum taken with any real coordinate replaces Left or Bottom, and a
        /// maximum replaces Right or Top. Using -int.MaxValue rather than int.MinValue keeps every
        /// edge negatable without leaving int range.
        /// </summary>
        public static readonly Basic.TCoordRect DefaultMaxMinRect = new Basic.TCoordRect
        {
            Left = int.MaxValue,
            Right = -int.MaxValue,
            Bottom = int.MaxValue,
            Top = -int.MaxValue
        };

        /// <summary>
        /// Square centred on the origin, 10,000,000 coordinate units on each side, with edges at
        /// plus and minus 5,000,000.
        /// </summary>
        public static readonly Basic.TCoordRect EmptyComponentZoomRectangle = new Basic.TCoordRect
        {
            Left = -5000000,
            Bottom = -5000000,
            Right = 5000000,
            Top = 5000000
        };

        /// <summary>
        /// All-zero rectangle with no extent in either direction.
        /// </summary>
        public static readonly Basic.TCoordRect EmptyLastZoomRectangle = new Basic.TCoordRect
        {
            Left = 0,
            Bottom = 0,
            Right = 0,
            Top = 0
        };

        public static readonly int ConstantBorderRatio = 10;

        /// <summary>
        /// Scale used by ImperialAccuracy: fractions are kept in steps of 1 in 1000, which is three
        /// decimal places.
        /// </summary>
        private static readonly int cImperialAccuracy = 1000;

        /// <summary>
        /// Attribute names gathered into one flat list for all object kinds. It runs from general
        /// ones such as ObjectKind and LocationX through pin, port, sheet, open-bus and
        /// harness-connector names to FSM and pin-delay names near the end. Entries are plain
        /// strings matched by their exact spelling.
        /// </summary>
        public static readonly string[] ObjectAttributeStringsFilter = new[]
        {
            "ObjectKind", "OwnerDocument", "Color", "TextColor", "FillColor", "LocationX", "LocationY",
            "CornerLocationX", "CornerLocationY", "OwnerPartId", "OwnerPartDisplayMode", "AutoSize", "Width", "Height",
            "Radius", "Solid", "Transparent", "StartAngle", "EndAngle", "SecondaryRadius", "StringText",
            "LongStringText", "LineStyle", "StartLineShape", "EndLineShape", "LineShapeSize", "IsHidden", "FontId",
            "Font", "Orientation", "HorizontalJustification", "VerticalJustification", "TextHorizontalAnchor",
            "TextVerticalAnchor", "Alignment", "BorderWidth", "LineWidth", "JunctionSize", "Locked", "Accessible",
            "Name", "OwnerName", "Description", "ShowName", "IsMirrored", "DesignatorLocked", "PartIDLocked",
            "PinsLocked", "FileName", "FileNameRTF", "Configuration", "ImageKeepAspect", "ImageEmbedded",
            "ParametersList", "ParameterValue", "ParameterName", "ParameterType", "ParameterReadOnlyState",
            "ParameterAllowLibrarySynchronize", "ParameterAllowDatabaseSynchronize", "ParameterAutoposition",
            "PinWidth", "PinFormalType", "PinDefaultValue", "PinDesignator", "PinHiddenNetName", "PinShowDesignator",
            "PinElectrical", "PinLength", "PinIeeeSymbolInner", "PinIeeeSymbolOuter", "PinIeeeSymbolInnerEdge",
            "PinIeeeSymbolOuterEdge", "PinSwapId_Pin", "PinSwapId_Part", "PinSwapId_PartPin", "PinName_PositionMode",
            "PinName_CustomPosition_Margin", "PinName_CustomPosition_RotationRelative",
            "PinName_CustomPosition_RotationAnchor", "PinName_FontMode", "PinName_CustomFontID", "PinName_CustomFont",
            "PinName_CustomColor", "PinFunctions_FunctionName", "PinFunctions_FunctionsList", "PinDesignator_PositionMode",
            "PinDesignator_CustomPosition_Margin", "PinDesignator_CustomPosition_RotationRelative",
            "PinDesignator_CustomPosition_RotationAnchor", "PinDesignator_FontMode", "PinDesignator_CustomFontID",
            "PinDesignator_CustomFont", "PinDesignator_CustomColor", "PortArrowStyle", "PortIOType", "PowerObjectStyle",
            "ShowNetName", "OffSheetStyle", "RoundRectangleCornerRadiusX", "RoundRectangleCornerRadiusY", "PartLibrary",
            "PartSymbolReference", "PartDesignator", "PartDisplayMode", "PartId", "PartComment", "CurrentFootprint",
            "ComponentType", "ShowHiddenFields", "ShowHiddenPins", "ShowDesignator", "SheetFileName", "SheetName",
            "SheetEntrySide", "SheetEntryDistanceFromTop", "IeeeSymbol", "SymbolScaleFactor", "TaskHolderProcess",
            "TaskHolderInstanceName", "TaskHolderConfiguration", "TextFrameWordWrap", "TextFrameShowBorder",
            "TextFrameClipToRect", "RichText", "Author", "Collapsed", "ErrorKind",
            "SelectedVertex_X", "SelectedVertex_Y", "SelectedVertex2_X", "SelectedVertex2_Y", "UnionIndex",
            "DatabaseTableName", "UseLibraryName", "UseDBTableName", "DesignItemID", "OpenBusComponentKind",
            "PrimaryConnectionPosition", "HarnessConnectorSide", "HarnessType", "HideHarnessType", "BusTextStyle",
            "ArrowKind", "OpenBusPortType", "OpenBusPortLink", "OpenBusLinkMasterPort", "OpenBusLinkSlavePort",
            "CodeSymbolFunctionName", "CodeEntryName", "OpenBusComponentInterfaceType", "ParameterSetStyle",
            "Vault", "Item", "Revision", "SymbolVault", "SymbolItem", "SymbolRevision", "SuppressSpecific", "Active", "NoERCSymbol",
            "URL", "PinIeeeSymbolLineWidth", "FSMStateShape", "FSMTransitionShape", "FSMTransitionFromState",
            "FSMTransitionToState", "FSMStateAction", "FSMDefaultState", "FSMTransitionCondition",
            "PinPackageLength", "PinPropagationDelay",
            "PinName_CustomPosition_VerticalMargin", "PinDesignator_CustomPosition_VerticalMargin"
        };

        /// <summary>
        /// Four width values, the first of them zero; BusLineWidthArray holds four larger values,
        /// also in ascending order.
        /// </summary>
        public static readonly int[] LineWidthArray = { 0, 100000, 300000, 500000 };

        public static readonly int[] BusLineWidthArray = { 200000, 300000, 500000, 700000 };

        /// <summary>
        /// Attribute descriptor for each object kind. Kinds built with an empty TObjectAttributes()
        /// carry no attribute set. eHarnessLibrary reuses the SchLib descriptor, and eLineView uses
        /// the BasicContainer descriptor. eObjectDefinition and eReuseBlockImplementationInfo have
        /// record codes but no key here, so an indexer lookup for them throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<TObjectId, TObjectAttributes> ObjectAttributesSet =
            new Dictionary<TObjectId, TObjectAttributes>
            {
                [TObjectId.NotPresented] = new TObjectAttributes(),
                [TObjectId.Part] = new TObjectAttributes(),
                [TObjectId.eNote] = new TObjectAttributes(Consts.cAttributes_Note),
                [TObjectId.eProbe] = new TObjectAttributes(Consts.cAttributes_Probe),
                [TObjectId.eRectangle] = new TObjectAttributes(Consts.cAttributes_Rectangle),
                [TObjectId.eLine] = new TObjectAttributes(Consts.cAttributes_Line),
                [TObjectId.eConnectionLine] = new TObjectAttributes(),
                [TObjectId.eBusEntry] = new TObjectAttributes(Consts.cAttributes_BusEntry),
                [TObjectId.eArc] = new TObjectAttributes(Consts.cAttributes_Arc),
                [TObjectId.eEllipticalArc] = new TObjectAttributes(Consts.cAttributes_EllipticalArc),
                [TObjectId.eRoundRectangle] = new TObjectAttributes(Consts.cAttributes_RoundRectangle),
                [TObjectId.eImage] = new TObjectAttributes(Consts.cAttributes_Image),
                [TObjectId.ePie] = new TObjectAttributes(Consts.cAttributes_Pie),
                [TObjectId.eTextFrame] = new TObjectAttributes(Consts.cAttributes_TextFrame),
                [TObjectId.eRichTextDocument] = new TObjectAttributes(Consts.cAttributes_RichTextDocument),
                [TObjectId.eEllipse] = new TObjectAttributes(Consts.cAttributes_Ellipse),
                [TObjectId.eJunction] = new TObjectAttributes(Consts.cAttributes_Junction),
                [TObjectId.ePolygon] = new TObjectAttributes(Consts.cAttributes_Polygon),
                [TObjectId.ePolyline] = new TObjectAttributes(Consts.cAttributes_Polyline),
                [TObjectId.eWire] = new TObjectAttributes(Consts.cAttributes_Wire),
                [TObjectId.eBus] = new TObjectAttributes(Consts.cAttributes_Bus),
                [TObjectId.eBezier] = new TObjectAttributes(Consts.cAttributes_Bezier),
                [TObjectId.eLabel] = new TObjectAttributes(Consts.cAttributes_Label),
                [TObjectId.eHyperlink] = new TObjectAttributes(Consts.cAttributes_Hyperlink),
                [TObjectId.eNetLabel] = new TObjectAttributes(Consts.cAttributes_NetLabel),
                [TObjectId.eDesignator] = new TObjectAttributes(Consts.cAttributes_Designator),
                [TObjectId.eSchComponent] = new TObjectAttributes(Consts.cAttributes_SchComponent),
                [TObjectId.eParameter] = new TObjectAttributes(Consts.cAttributes_Parameter),
                [TObjectId.eParameterSet] = new TObjectAttributes(Consts.cAttributes_ParameterSet),
                [TObjectId.eParameterList] = new TObjectAttributes(),
                [TObjectId.eSheetName] = new TObjectAttributes(Consts.cAttributes_SheetName),
                [TObjectId.eSheetFileName] = new TObjectAttributes(Consts.cAttributes_SheetFileName),
                [TObjectId.eSheet] = new TObjectAttributes(Consts.cAttributes_Sheet),
                [TObjectId.eSchLib] = new TObjectAttributes(Consts.cAttributes_SchLib),
                [TObjectId.eSymbol] = new TObjectAttributes(Consts.cAttributes_Symbol),
                [TObjectId.eNoERC] = new TObjectAttributes(Consts.cAttributes_NoERC),
                [TObjectId.eErrorMarker] = new TObjectAttributes(Consts.cAttributes_ErrorMarker),
                [TObjectId.ePin] = new TObjectAttributes(Consts.cAttributes_Pin),
                [TObjectId.ePort] = new TObjectAttributes(Consts.cAttributes_Port),
                [TObjectId.ePowerObject] = new TObjectAttributes(Consts.cAttributes_PowerObject),
                [TObjectId.eSheetEntry] = new TObjectAttributes(Consts.cAttributes_SheetEntry),
                [TObjectId.eSheetSymbol] = new TObjectAttributes(Consts.cAttributes_SheetSymbol),
                [TObjectId.eTemplate] = new TObjectAttributes(),
                [TObjectId.eTaskHolder] = new TObjectAttributes(Consts.cAttributes_TaskHolder),
                [TObjectId.eMapDefiner] = new TObjectAttributes(),
                [TObjectId.eImplementationMap] = new TObjectAttributes(),
                [TObjectId.eImplementation] = new TObjectAttributes(),
                [TObjectId.eImplementationsList] = new TObjectAttributes(),
                [TObjectId.eCrossSheetConnector] = new TObjectAttributes(Consts.cAttributes_CrossSheetConnector),
                [TObjectId.eCompileMask] = new TObjectAttributes(Consts.cAttributes_CompileMask),
                [TObjectId.eOpenBusComponent] = new TObjectAttributes(),
                [TObjectId.eOpenBusLink] = new TObjectAttributes(),
                [TObjectId.eOpenBusDesignator] = new TObjectAttributes(),
                [TObjectId.eHarnessConnector] = new TObjectAttributes(Consts.cAttributes_HarnessConnector),
                [TObjectId.eHarnessEntry] = new TObjectAttributes(Consts.cAttributes_HarnessEntry),
                [TObjectId.eHarnessConnectorType] = new TObjectAttributes(Consts.cAttributes_HarnessConnectorType),
                [TObjectId.eHarness] = new TObjectAttributes(Consts.cAttributes_Harness),
                [TObjectId.eOpenBusPort] = new TObjectAttributes(),
                [TObjectId.eHighLevelCodeSymbol] = new TObjectAttributes(),
                [TObjectId.eHighLevelCodeEntry] = new TObjectAttributes(),
                [TObjectId.eOpenBusPinGroup] = new TObjectAttributes(),
                [TObjectId.eBlanket] = new TObjectAttributes(Consts.cAttributes_Blanket),
                [TObjectId.eRTFLink] = new TObjectAttributes(Consts.cAttributes_RTFLink),
                [TObjectId.eFSMState] = new TObjectAttributes(),
                [TObjectId.eFSMTransition] = new TObjectAttributes(),
                [TObjectId.eCommentThread] = new TObjectAttributes(),
                [TObjectId.eCommentThreadNote] = new TObjectAttributes(),
                [TObjectId.eFSMNote] = new TObjectAttributes(),
                [TObjectId.eDiagramModule] = new TObjectAttributes(),
                [TObjectId.eDiagramModuleName] = new TObjectAttributes(),
                [TObjectId.eDiagramModuleSource] = new TObjectAttributes(),
                [TObjectId.eDiagramConnector] = new TObjectAttributes(),
                [TObjectId.eDiagramBlock] = new TObjectAttributes(),
                [TObjectId.eDiagramHarness] = new TObjectAttributes(),
                [TObjectId.eDiagramHarnessName] = new TObjectAttributes(),
                [TObjectId.eDiagramHarnessSource] = new TObjectAttributes(),
                [TObjectId.eDiagramConnectorLink] = new TObjectAttributes(),
                [TObjectId.eDiagramPin] = new TObjectAttributes(),
                [TObjectId.eVirtualParameter] = new TObjectAttributes(),
                [TObjectId.eHarnessWiringDiagram] = new TObjectAttributes(Consts.cAttributes_HarnessWiringDiagram),
                [TObjectId.eHarnessLayoutDrawing] = new TObjectAttributes(Consts.cAttributes_HarnessLayoutDrawing),
                [TObjectId.eHarnessComponent] = new TObjectAttributes(Consts.cAttributes_HarnessComponent),
                [TObjectId.eHarnessWire] = new TObjectAttributes(Consts.cAttributes_HarnessWire),
                [TObjectId.eHarnessSplice] = new TObjectAttributes(Consts.cAttributes_HarnessSplice),
                [TObjectId.eHarnessLayoutLabel] = new TObjectAttributes(Consts.cAttributes_HarnessLayoutLabel),
                [TObjectId.eHarnessLayoutConnectionPoint] =
                    new TObjectAttributes(Consts.cAttributes_HarnessLayoutConnectionPoint),
                [TObjectId.eHarnessBundle] = new TObjectAttributes(Consts.cAttributes_HarnessBundle),
                [TObjectId.eHarnessLogicalSignal] = new TObjectAttributes(Consts.cAttributes_HarnessLogicalSignal),
                [TObjectId.eHarnessPin] = new TObjectAttributes(Consts.cAttributes_HarnessPin),
                [TObjectId.eHarnessWireLabel] = new TObjectAttributes(Consts.cAttributes_HarnessWireLabel),
                [TObjectId.eHarnessWireData] = new TObjectAttributes(Consts.cAttributes_HarnessWireData),
                [TObjectId.eHarnessSpliceData] = new TObjectAttributes(Consts.cAttributes_HarnessSpliceData),
                [TObjectId.eHarnessShield] = new TObjectAttributes(Consts.cAttributes_HarnessShield),
                [TObjectId.eHarnessTwist] = new TObjectAttributes(Consts.cAttributes_HarnessTwist),
                [TObjectId.eHarnessNoConnect] = new TObjectAttributes(Consts.cAttributes_HarnessNoConnect),
                [TObjectId.eHarnessNoConnectData] = new TObjectAttributes(Consts.cAttributes_HarnessNoConnectData),
                [TObjectId.eHarnessShieldData] = new TObjectAttributes(Consts.cAttributes_HarnessShieldData),
                [TObjectId.eHarnessTwistData] = new TObjectAttributes(Consts.cAttributes_HarnessTwistData),
                [TObjectId.eHarnessCable] = new TObjectAttributes(Consts.cAttributes_HarnessCable),
                [TObjectId.eHarnessCableData] = new TObjectAttributes(Consts.cAttributes_HarnessCableData),
                [TObjectId.eImageParameter] = new TObjectAttributes(Consts.cAttributes_ImageParameter),
                [TObjectId.eHarnessAssociatedParts] = new TObjectAttributes(),
                [TObjectId.eHarnessLibrary] = new TObjectAttributes(Consts.cAttributes_SchLib),
                [TObjectId.eLineView] = new TObjectAttributes(Consts.cAttributes_BasicContainer),
                [TObjectId.eHarnessCovering] = new TObjectAttributes(Consts.cAttributes_HarnessCovering),
                [TObjectId.eHarnessWireBreak] = new TObjectAttributes(Consts.cAttributes_HarnessWireBreak),
                [TObjectId.eAssociatedObjects] = new TObjectAttributes(),
                [TObjectId.eElectronicsSystemDesignDocument] =
                    new TObjectAttributes(Consts.cAttributes_ElectronicsSystemDesignDocument),
                [TObjectId.eFunctionalBlock] = new TObjectAttributes(Consts.cAttributes_FunctionalBlock),
                [TObjectId.eFunctionalConnectionLine] =
                    new TObjectAttributes(Consts.cAttributes_FunctionalConnectionLine),
                [TObjectId.eFunctionalTextFrame] = new TObjectAttributes(Consts.cAttributes_FunctionalTextFrame),
                [TObjectId.eSchematicBlock] = new TObjectAttributes(Consts.cAttributes_SchematicBlock),
                [TObjectId.eReuseSheetSymbol] = new TObjectAttributes(Consts.cAttributes_ReuseSheetSymbol),
                [TObjectId.eLastObjectId] = new TObjectAttributes()
            };

        /// <summary>
        /// Harness wire color parameter names held with StringComparer.OrdinalIgnoreCase, so
        /// "secondary color" and "Secondary Color" both count as members.
        /// </summary>
        public static readonly HashSet<string> HarnessWireColorParameters = new HashSet<string>(
            new[] { "Color",
                    "Secondary Color",
                    "Tertiary Color",
                    "Border"}, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A set counts as empty when the array from GetValues has length zero; the set itself is
        /// not changed.
        /// </summary>
        public static bool IsEmpty(this TObjectSet objectSet)
        {
            return objectSet.GetValues().Length == 0;
        }

        /// <summary>
        /// Returns a new set holding the ids of objectSet that do not occur in excludeSet, in their
        /// original order. Each id is checked with a linear Contains over the exclude array, so the
        /// cost grows with the product of both sizes. Repeated ids in objectSet that pass the
        /// filter stay repeated.
        /// </summary>
        public static TObjectSet CreateExcept(this TObjectSet objectSet, TObjectSet excludeSet)
        {
            var excludeArray = excludeSet.GetValues();
            return new TObjectSet(objectSet.GetValues().Where(id => !excludeArray.Contains(id)).ToArray());
        }

        /// <summary>
        /// Union that keeps objectSet1 first: objectSet2 is filtered through CreateExcept against
        /// objectSet1, and what remains is appended after objectSet1's ids. For {eArc, eLine} and
        /// {eLine, ePie} the result is {eArc, eLine, ePie}. Only overlaps between the two sets are
        /// removed; repeats within either set remain.
        /// </summary>
        public static TObjectSet SumObjectSets(TObjectSet objectSet1, TObjectSet objectSet2)
        {
            var cleanedObjectSet2 = CreateExcept(objectSet2, objectSet1);
            var objArr1 = objectSet1.GetValues();
            var objArr2 = cleanedObjectSet2.GetValues();
            // The result array is sized exactly for both parts and filled by two block copies: the
            // first set at offset 0 and the filtered second set directly after it.
            var res = new TObjectId[objArr1.Length + objArr2.Length];

            Array.Copy(objArr1, 0, res, 0, objArr1.Length);
            Array.Copy(objArr2, 0, res, objArr1.Length, objArr2.Length);

            return new TObjectSet(res);
        }

        /// <summary>
        /// Looks up the writer-side code. Kinds absent from BinCodeForObjectId give 0, which no
        /// BinaryFileCode constant uses, so 0 signals "no code" without an exception.
        /// </summary>
        public static int GetBinCodeForObjectId(TObjectId objectId)
        {
            int retVal;
            return BinCodeForObjectId.TryGetValue(objectId, out retVal) ? retVal : 0;
        }

        /// <summary>
        /// Reads the container's kind through GetState_ObjectId and hands it to
        /// GetBinCodeForObjectId, so unmapped kinds give 0 here too.
        /// </summary>
        public static int GetBinCodeForObject(this IBasicContainer container)
        {
            var objectId = container.GetState_ObjectId();
           return RtSchematicExt.GetBinCodeForObjectId(objectId);
        }

        /// <summary>
        /// Reader-side lookup. Unlike GetBinCodeForObjectId, it throws ArgumentException naming the
        /// code when the code is not in ObjectIdForBinCode, for example for 49 or 250.
        /// </summary>
        public static TObjectId GetObjectIdForBinCode(int binaryCode)
        {
            TObjectId retVal;

            return ObjectIdForBinCode.TryGetValue(binaryCode, out retVal)
                ? retVal
                : throw new ArgumentException($"Invalid binary code {binaryCode}");
        }

        /// <summary>
        /// Picks the unit system from the unit: mm, Cm, um and eM select eMetric, and every other
        /// unit, eDXPs included, selects eImperial. It then hands off to the TUnitSystem overload.
        /// </summary>
        public static string GetDisplayStringFromLocation(this rt_basic.TLocation point, TUnit unit)
        {
            return RtSchematicExt.GetDisplayStringFromLocation(point,
                unit.OneOf(TUnit.mm, TUnit.Cm, TUnit.um, TUnit.eM) ? TUnitSystem.eMetric : TUnitSystem.eImperial);
        }

        /// <summary>
        /// Formats the point as "(x,y)" with no space after the comma.
        /// UnitConverter.CoordUnitToString converts each coordinate separately in the chosen
        /// system.
        /// </summary>
        public static string GetDisplayStringFromLocation(this rt_basic.TLocation point, TUnitSystem unit)
        {
            return $"({Base.Utils.UnitConverter.CoordUnitToString(point.X, unit)},{Base.Utils.UnitConverter.CoordUnitToString(point.Y, unit)})";
        }

        /// <summary>
        /// Rounds away from zero to a multiple of gridSize. It divides the magnitude in double
        /// arithmetic, takes the ceiling, multiplies back and then restores the original sign. A
        /// zero or negative grid leaves the value unchanged.
        /// </summary>
        public static int AlignToGridIncrease(int value, int gridSize)
        {
            if (gridSize <= 0) return value;
            
            // For example, value -250 with gridSize 100 gives d 2.5, ceiling 3, roundedValue 300
            // and a result of -300. Value 200 stays 200, because 2.0 has no fraction to raise.
            var d = System.Math.Abs((double)value) / gridSize;
            var roundedValue = (int)System.Math.Ceiling(d) * gridSize;

            // Math.Sign returns 0 for a value of 0, so zero stays zero whatever the grid.
            return System.Math.Sign(value) * roundedValue;
        }

        /// <summary>
        /// Snaps to the nearest multiple. The division is done in double, so 260 / 100 yields 2.6
        /// rather than the integer 2. RoundStd turns that quotient into a whole count of grid
        /// steps, which is cast to int and multiplied back by gridSize. A zero or negative grid
        /// returns the value unchanged.
        /// </summary>
        public static int AlignToGridClosest(int value, int gridSize)
        {
            if (gridSize <= 0) return value;
            return (int)((double)value / gridSize).RoundStd() * gridSize;
        }

        /// <summary>
        /// Rounds toward zero, using the same steps as AlignToGridIncrease with Floor in place of
        /// Ceiling. Value -250 with gridSize 100 gives d 2.5, floor 2, roundedValue 200 and a
        /// result of -200. Any value smaller in magnitude than one grid step becomes 0.
        /// </summary>
        public static int AlignToGridDecrease(int value, int gridSize)
        {
            if (gridSize <= 0) return value;

            var d = System.Math.Abs((double)value) / gridSize;
            var roundedValue = (int)System.Math.Floor(d) * gridSize;

            return System.Math.Sign(value) * roundedValue;
        }



        /// <summary>
        /// Scales a DXP-unit value by 100000 (10 times 10000) and rounds it with RoundStd to an
        /// integer coordinate; for example, 1.5 gives 150000. The result is cast to int, so inputs
        /// beyond about plus or minus 21474.8 units do not fit.
        /// </summary>
        public static int DxpsToCoord(double m)
        {
            return (int)(m * 10 * 10000).RoundStd();
        }

        /// <summary>
        /// Inverse of DxpsToCoord: it divides by 100000, and ImperialAccuracy then keeps three
        /// decimal places. For example, 123456 becomes 1.23456 and then 1.235. Multiplying by 1.0
        /// has no effect on the value, since m is already a double.
        /// </summary>
        public static double CoordToDxps(double m)
        {
            return ImperialAccuracy(1.0 * m / 100000);
        }

        /// <summary>
        /// Rounds only the fractional part to cImperialAccuracy steps and adds the integer part
        /// back. For 1.23456 the integer part is 1, the fraction 0.23456 scales to 234.56,
        /// Math.Round gives 235, and the result is 1.235. Truncate moves toward zero, so -1.23456
        /// gives -1.235 in the same way. Math.Round sends an exact midpoint to the even neighbour.
        /// </summary>
        public static double ImperialAccuracy(double d)
        {
            var intPart = System.Math.Truncate(d);
            return System.Math.Round((d - intPart) * cImperialAccuracy) / cImperialAccuracy + intPart;
        }

        /// <summary>
        /// Reverse lookup over the pairs in Consts.cBusTextStyleStrings. It returns the key of the
        /// first entry whose text equals the input, ignoring case, or defaultBusTextStyle when none
        /// matches. A null input equals no entry, so it also yields the default.
        /// </summary>
        public static TBusTextStyle GetBusTextStyleFromString(string busTextStyleStringToFind,
            TBusTextStyle defaultBusTextStyle)
        {
            foreach (var busTextStyle in Consts.cBusTextStyleStrings)
            {
                if (busTextStyle.Value.Equals(busTextStyleStringToFind, StringComparison.OrdinalIgnoreCase))
                    return busTextStyle.Key;
            }

            return defaultBusTextStyle;
        }

        /// <summary>
        /// The same first-match, case-insensitive reverse lookup as GetBusTextStyleFromString, run
        /// over Consts.cSheetSymbolTypeStrings with defaultSheetSymbolType as the fallback.
        /// </summary>
        public static TSheetSymbolType GetSheetSymbolTypeFromString(string sheetSymbolTypeStringToFind,
            TSheetSymbolType defaultSheetSymbolType)
        {
            foreach (var sheetSymbolType in Consts.cSheetSymbolTypeStrings)
            {
                if (sheetSymbolType.Value.Equals(sheetSymbolTypeStringToFind, StringComparison.OrdinalIgnoreCase))
                    return sheetSymbolType.Key;
            }

            return defaultSheetSymbolType;
        }

        /// <summary>
        /// Display text for an IEEE pin symbol. Some texts differ from the enum names:
        /// eOpenCircuitOutput gives "Open Output", ePostPonedOutput gives "Postponed Output" and
        /// eGreaterEqual gives "GreaterThan/Equal". Any value without a case gives an empty string
        /// instead of throwing.
        /// </summary>
        public static string GetStateString_IeeeSymbol(this TIeeeSymbol symbol)
        {
            switch (symbol)
            {
                case TIeeeSymbol.eNoSymbol:
                    return "No Symbol";

                case TIeeeSymbol.eDot:
                    return "Dot";

                case TIeeeSymbol.eRightLeftSignalFlow:
                    return "Right Left Signal Flow";

                case TIeeeSymbol.eClock:
                    return "Clock";

                case TIeeeSymbol.eActiveLowInput:
                    return "Active Low Input";

                case TIeeeSymbol.eAnalogSignalIn:
                    return "Analog Signal In";

                case TIeeeSymbol.eNotLogicConnection:
                    return "Not Logic Connection";

                case TIeeeSymbol.eShiftRight:
                    return "Shift Right";

                case TIeeeSymbol.ePostPonedOutput:
                    return "Postponed Output";

                case TIeeeSymbol.eOpenCollector:
                    return "Open Collector";

                case TIeeeSymbol.eHiz:
                    return "Hiz";

                case TIeeeSymbol.eHighCurrent:
                    return "High Current";

                case TIeeeSymbol.ePulse:
                    return "Pulse";

                case TIeeeSymbol.eSchmitt:
                    return "Schmitt";

                case TIeeeSymbol.eDelay:
                    return "Delay";

                case TIeeeSymbol.eGroupLine:
                    return "Group Line";

                case TIeeeSymbol.eGroupBin:
                    return "Group Bin";

                case TIeeeSymbol.eActiveLowOutput:
                    return "Active Low Output";

                case TIeeeSymbol.ePiSymbol:
                    return "PiSymbol";

                case TIeeeSymbol.eGreaterEqual:
                    return "GreaterThan/Equal";

                case TIeeeSymbol.eLessEqual:
                    return "Less Than/Equal";

                case TIeeeSymbol.eSigma:
                    return "Sigma";

                case TIeeeSymbol.eOpenCollectorPullUp:
                    return "Open Collector Pull Up";

                case TIeeeSymbol.eOpenEmitter:
                    return "Open Emitter";

                case TIeeeSymbol.eOpenEmitterPullDown:
                    return "Open Emitter Pull Down";

                case TIeeeSymbol.eDigitalSignalIn:
                    return "Digital Signal In";

                case TIeeeSymbol.eAnd:
                    return "And";

                case TIeeeSymbol.eInvertor:
                    return "Invertor";

                case TIeeeSymbol.eOr:
                    return "Or";

                case TIeeeSymbol.eXor:
                    return "Xor";

                case TIeeeSymbol.eShiftLeft:
                    return "Shift Left";

                case TIeeeSymbol.eInputOutput:
                    return "Input/Output";

                case TIeeeSymbol.eOpenCircuitOutput:
                    return "Open Output";

                case TIeeeSymbol.eLeftRightSignalFlow:
                    return "Left Right Signal Flow";

                case TIeeeSymbol.eBidirectionalSignalFlow:
                    return "Bidirectional Signal Flow";

                case TIeeeSymbol.eInternalPullUp:
                    return "Internal Pull Up";

                case TIeeeSymbol.eInternalPullDown:
                    return "Internal Pull Down";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Display text for one of the four sides. Any other value gives an empty string instead of
        /// throwing.
        /// </summary>
        public static string GetStateString_LeftRightSide(this TLeftRightSide side)
        {
            switch (side)
            {
                case TLeftRightSide.eLeftSide:
                    return "Left";

                case TLeftRightSide.eRightSide:
                    return "Right";

                case TLeftRightSide.eTopSide:
                    return "Top";

                case TLeftRightSide.eBottomSide:
                    return "Bottom";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only the left and right styles have text. Any other value throws
        /// ArgumentOutOfRangeException, unlike the side and IEEE converters, which return an empty
        /// string.
        /// </summary>
        public static string GetStateString_CrossSheetConnectorStyle(this TCrossSheetConnectorStyle style)
        {
            switch (style)
            {
                case TCrossSheetConnectorStyle.eCrossSheetConnectorLeft:
                    return "Left";

                case TCrossSheetConnectorStyle.eCrossSheetConnectorRight:
                    return "Right";

                default:
                    throw new ArgumentOutOfRangeException(nameof(style), style, null);
            }
        }

        /// <summary>
        /// Walks from a schematic container to its project: the owner document, then its name, then
        /// the workspace document for that name, then that document's project. Any missing link
        /// returns null: no owner document, no workspace after asking the IoC provider, or no
        /// workspace document for the name.
        /// </summary>
        public static IProject Sch_GetOwnerProject(this ISch_BasicContainer container, IWorkspace workspace = null)
        {
            var doc = container.GetState_OwnerSchDocument();
            if (doc == null) return null;

            if (workspace == null)
            {
                // The workspace argument is optional; when it is omitted, the IoC provider's
                // optional resolution is tried, and the check below covers a null result.
                workspace = Base.Utils.IoCProvider.ResolveOptional<IWorkspace>();
            }

            if (workspace == null) return null;

            // The name returned by GetState_DocumentName is passed to DM_GetDocumentFromPath as
            // given, with no path handling in between.
            var deviceSheetDocPath = doc.GetState_DocumentName();
            var sodmDoc = workspace.DM_GetDocumentFromPath(deviceSheetDocPath);

            if (sodmDoc == null) return null;

            // The workspace document is wrapped in ComWrapperExt while DM_Project is called. The
            // wrapper is disposed when the using block exits, after the project reference has been
            // taken.
            using (new Base.Utils.ComWrapperExt<IDocument>(sodmDoc, workspace, true))
            {
                return sodmDoc.DM_Project();
            }
        }

        /// <summary>
        /// Scans every TNoERCSymbol value in enum order and returns the first whose text in
        /// Consts.cNoERCSymbolStrings equals the name, ignoring case. An unmatched or null name
        /// gives TNoERCSymbol.Cross.
        /// </summary>
        public static TNoERCSymbol GetNoErcSymbolFromString(string name)
        {
            foreach (TNoERCSymbol symbol in Enum.GetValues(typeof(TNoERCSymbol)))
            {
                if (string.Equals(name, Consts.cNoERCSymbolStrings[symbol], StringComparison.OrdinalIgnoreCase))
                {
                    return symbol;
                }
            }

            return TNoERCSymbol.Cross;
        }

        /// <summary>
        /// Uses the same four texts as GetStateString_PortIO, but an unknown value gives an empty
        /// string here, where GetStateString_PortIO throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetStateStringPortIO(this TPortIO portIo)
        {
            switch (portIo)
            {
                case TPortIO.ePortUnspecified:
                    return "Unspecified";

                case TPortIO.ePortOutput:
                    return "Output";

                case TPortIO.ePortInput:
                    return "Input";

                case TPortIO.ePortBidirectional:
                    return "Bidirectional";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Resolves IDeviceSheetManager from the IoC provider on every call, with Resolve rather
        /// than the ResolveOptional used in Sch_GetOwnerProject. It returns whatever
        /// FindDeviceSheetPath gives for the name.
        /// </summary>
        public static string ConvertSheetFileNameToFullPath_DeviceSheet(this string sheetFileName)
        {
            var devManager = Base.Utils.IoCProvider.Resolve<IDeviceSheetManager>();
            return devManager.FindDeviceSheetPath(sheetFileName);
        }

        /// <summary>
        /// Maps hit-test results to integer cursor codes in groups: vertex kinds, line-like kinds,
        /// object kinds, generic vertices, edge-like kinds, generic areas and location or edge each
        /// share one code. Undefined, TextData and any value not listed give 0.
        /// </summary>
        public static int HitTestResultToCursor(THitTestResult hitTestResult)
        {
            switch (hitTestResult)
            {
                case THitTestResult.Vertex:
                    return -4;
                case THitTestResult.Line:
                case THitTestResult.Arc:
                case THitTestResult.Perimeter:
                case THitTestResult.SimStimulus:
                    return -6;
                case THitTestResult.Object:
                case THitTestResult.GenericObject:
                case THitTestResult.SheetEntry:
                case THitTestResult.Port:
                case THitTestResult.NoERC:
                case THitTestResult.LayoutDirective:
                case THitTestResult.NetLabel:
                    return -7;
                case THitTestResult.GenericVertex:
                case THitTestResult.RoundRectangleVertex:
                case THitTestResult.RectangleVertex:
                case THitTestResult.SimVector:
                    return -8;
                case THitTestResult.GenericEdge:
                case THitTestResult.Rectangle:
                case THitTestResult.SheetSymbol:
                case THitTestResult.SimProbe:
                case THitTestResult.ErrorMarker:
                case THitTestResult.Bus:
                case THitTestResult.Wire:
                    return -9;
                case THitTestResult.GenericArea:
                    return -16;
                case THitTestResult.Location:
                case THitTestResult.Edge:
                    return -22;
                case THitTestResult.Undefined:
                case THitTestResult.TextData:
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Joins each symbol's text with commas and no spaces, in array order; an empty array gives
        /// an empty string. The texts come from Consts.cNoERCSymbolStrings, the table that
        /// GetNoErcSymbolFromString reads. A null array makes Select throw ArgumentNullException.
        /// </summary>
        public static string StringFromNoErcSymbolSet(TNoERCSymbol[] noErcSymbolSet)
        {
            return string.Join(",", noErcSymbolSet.Select(noErcSymbol => Consts.cNoERCSymbolStrings[noErcSymbol]));
        }

        /// <summary>
        /// Letter sheets for cultures whose region is US, A4 for all others. The region comes from
        /// the current culture's name. A name that RegionInfo cannot turn into a region makes its
        /// constructor throw ArgumentException, which is caught so that A4 is returned.
        /// </summary>
        public static TSheetStyle GetDefaultSchSheetStyle()
        {
            try
            {
                return new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName.Equals("US",
                    StringComparison.OrdinalIgnoreCase)
                    ? TSheetStyle.eSheetLetter
                    : TSheetStyle.eSheet_A4;
            }
            catch (ArgumentException)
            {
                return TSheetStyle.eSheet_A4;
            }
        }

        /// <summary>
        /// Display mode 0 is always "Normal". Any other mode uses customName, or "Alternate " plus
        /// the number when customName is empty or only whitespace; for example, mode 2 with "  "
        /// gives "Alternate 2".
        /// </summary>
        public static string GetStateStringDisplayMode(this int displayMode, string customName)
        {
            if (displayMode == 0)
            {
                return "Normal";
            }

            if (customName.Trim() == string.Empty)
            {
                return "Alternate " + displayMode;
            }

            return customName;
        }

        /// <summary>
        /// Casts the integer to TSize and returns its text from Consts.cSizeStrings; StringToSize
        /// is the reverse.
        /// </summary>
        public static string SizeToString(int value)
        {
            return Consts.cSizeStrings[(TSize)value];
        }

        /// <summary>
        /// Case-insensitive reverse lookup over Consts.cSizeStrings. When no text matches,
        /// FirstOrDefault returns a default KeyValuePair, so the result is default(TSize), the
        /// enum's zero value, not an error.
        /// </summary>
        public static TSize StringToSize(this string value)
        {
            return Consts.cSizeStrings.FirstOrDefault(item => item.Value.Equals(value, StringComparison.OrdinalIgnoreCase)).Key;
        }

        /// <summary>
        /// Casts the integer to TLineStyle and returns its text from Consts.cLineStyleStrings.
        /// </summary>
        public static string LineStyleToString(int value)
        {
            return Consts.cLineStyleStrings[(TLineStyle)value];
        }

        /// <summary>
        /// Reverse of LineStyleToString, ignoring case. When no text matches, FirstOrDefault yields
        /// default(TLineStyle), the enum's zero value.
        /// </summary>
        public static TLineStyle StringToLineStyle(this string value)
        {
            return Consts.cLineStyleStrings.FirstOrDefault(item => item.Value.Equals(value, StringComparison.OrdinalIgnoreCase)).Key;
        }

        /// <summary>
        /// Casts the integer to TLineShape and returns its text from Consts.cLineShapeStrings.
        /// </summary>
        public static string LineShapeToString(int value)
        {
            return Consts.cLineShapeStrings[(TLineShape)value];
        }

        /// <summary>
        /// Reverse of LineShapeToString, ignoring case. When no text matches, FirstOrDefault yields
        /// default(TLineShape), the enum's zero value.
        /// </summary>
        public static TLineShape StringToLineShape(this string value)
        {
            return Consts.cLineShapeStrings.FirstOrDefault(item => item.Value.Equals(value, StringComparison.OrdinalIgnoreCase)).Key;
        }

        /// <summary>
        /// Display text for centre, left and right alignment; centre is spelled "Center". Any other
        /// value throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetStateString_HorizontalAlign(this THorizontalAlign horizontalAlign)
        {
            switch (horizontalAlign)
            {
                case THorizontalAlign.eHorizontalCentreAlign:
                    return "Center";

                case THorizontalAlign.eLeftAlign:
                    return "Left";

                case THorizontalAlign.eRightAlign:
                    return "Right";

                default:
                    throw new ArgumentOutOfRangeException(nameof(horizontalAlign), horizontalAlign, null);
            }
        }

        /// <summary>
        /// Reduces the nine-way justification to its column: eJustify_BottomRight gives "Right" and
        /// eJustify_TopCenter gives "Center". GetStateString_VerticalJustification reduces the same
        /// value to its row. Any value outside the nine throws.
        /// </summary>
        public static string GetStateString_HorizontalJustification(this TTextJustification justification)
        {
            switch (justification)
            {
                case TTextJustification.eJustify_BottomLeft:
                case TTextJustification.eJustify_CenterLeft:
                case TTextJustification.eJustify_TopLeft:
                    return "Left";

                case TTextJustification.eJustify_BottomCenter:
                case TTextJustification.eJustify_Center:
                case TTextJustification.eJustify_TopCenter:
                    return "Center";

                case TTextJustification.eJustify_BottomRight:
                case TTextJustification.eJustify_CenterRight:
                case TTextJustification.eJustify_TopRight:
                    return "Right";

                default:
                    throw new ArgumentOutOfRangeException(nameof(justification), justification, null);
            }
        }

        /// <summary>
        /// Row part of the justification: eJustify_BottomRight gives "Bottom" and
        /// eJustify_CenterLeft gives "Center". Any value outside the nine throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string GetStateString_VerticalJustification(this TTextJustification justification)
        {
            switch (justification)
            {
                case TTextJustification.eJustify_BottomLeft:
                case TTextJustification.eJustify_BottomCenter:
                case TTextJustification.eJustify_BottomRight:
                    return "Bottom";

                case TTextJustification.eJustify_CenterLeft:
                case TTextJustification.eJustify_Center:
                case TTextJustification.eJustify_CenterRight:
                    return "Center";

                case TTextJustification.eJustify_TopLeft:
                case TTextJustification.eJustify_TopCenter:
                case TTextJustification.eJustify_TopRight:
                    return "Top";

                default:
                    throw new ArgumentOutOfRangeException(nameof(justification), justification, null);
            }
        }

        /// <summary>
        /// Only the large and tiny styles have text; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string GetStateString_ParameterSetStyle(this TParameterSetStyle parameterSetStyle)
        {
            switch (parameterSetStyle)
            {
                case TParameterSetStyle.eParameterSetLarge:
                    return "Large";

                case TParameterSetStyle.eParameterSetTiny:
                    return "Tiny";

                default:
                    throw new ArgumentOutOfRangeException(nameof(parameterSetStyle), parameterSetStyle, null);
            }
        }

        /// <summary>
        /// Display text for the eight electrical kinds; eElectricIO shows as "I/O" and eElectricHiZ
        /// as "HiZ". An unknown kind throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetStateString_PinElectrical(this TPinElectrical pinElectrical)
        {
            switch (pinElectrical)
            {
                case TPinElectrical.eElectricInput:
                    return "Input";

                case TPinElectrical.eElectricIO:
                    return "I/O";

                case TPinElectrical.eElectricOutput:
                    return "Output";

                case TPinElectrical.eElectricOpenCollector:
                    return "Open Collector";

                case TPinElectrical.eElectricPassive:
                    return "Passive";

                case TPinElectrical.eElectricHiZ:
                    return "HiZ";

                case TPinElectrical.eElectricOpenEmitter:
                    return "Open Emitter";

                case TPinElectrical.eElectricPower:
                    return "Power";

                default:
                    throw new ArgumentOutOfRangeException(nameof(pinElectrical), pinElectrical, null);
            }
        }

        /// <summary>
        /// Metric units (mm, Cm, um, eM) default to mm and all others to mil. The result is
        /// therefore always one of the two units that PinPackageLength_Accuracy accepts.
        /// </summary>
        public static TUnit PinPackageLength_DefaultUnit(TUnit unit)
        {
            switch (unit)
            {
                case TUnit.mm:
                case TUnit.Cm:
                case TUnit.um:
                case TUnit.eM:
                    return TUnit.mm;

                default:
                    return TUnit.mil;
            }
        }

        /// <summary>
        /// Decimal places for a pin package length: 3 in mm and 5 in mil. Any other unit throws, so
        /// passing a unit through PinPackageLength_DefaultUnit first avoids the exception.
        /// </summary>
        public static int PinPackageLength_Accuracy(TUnit unit)
        {
            switch (unit)
            {
                case TUnit.mm:
                    return 3;

                case TUnit.mil:
                    return 5;

                default:
                    throw new ArgumentOutOfRangeException(nameof(unit), unit, null);
            }
        }

        /// <summary>
        /// Divides by 1e-12 and appends "ps", so an input in seconds is shown in picoseconds:
        /// 1.5e-9 becomes 1500, shown as "1500ps", and 2.5e-12 becomes "2.5ps". The 0.### format
        /// keeps at most three decimals and drops trailing zeros. The decimal separator follows the
        /// current culture.
        /// </summary>
        public static string DelayToString(this double value)
        {
            return $"{value / 1e-12:0.###}ps";
        }

        /// <summary>
        /// Eight arrow styles. The two "None" styles carry their orientation in parentheses, so
        /// their texts differ. Any other value throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetStateString_PortArrowStyle(this TPortArrowStyle portArrowStyle)
        {
            switch (portArrowStyle)
            {
                case TPortArrowStyle.ePortNone:
                    return "None (Horizontal)";

                case TPortArrowStyle.ePortLeft:
                    return "Left";

                case TPortArrowStyle.ePortRight:
                    return "Right";

                case TPortArrowStyle.ePortLeftRight:
                    return "Left & Right";

                case TPortArrowStyle.ePortNoneVertical:
                    return "None (Vertical)";

                case TPortArrowStyle.ePortTop:
                    return "Top";

                case TPortArrowStyle.ePortBottom:
                    return "Bottom";

                case TPortArrowStyle.ePortTopBottom:
                    return "Top & Bottom";

                default:
                    throw new ArgumentOutOfRangeException(nameof(portArrowStyle), portArrowStyle, null);
            }
        }

        /// <summary>
        /// Throwing variant of GetStateStringPortIO. The four texts match that method's texts; only
        /// unknown values are handled differently.
        /// </summary>
        public static string GetStateString_PortIO(this TPortIO portIo)
        {
            switch (portIo)
            {
                case TPortIO.ePortUnspecified:
                    return "Unspecified";

                case TPortIO.ePortOutput:
                    return "Output";

                case TPortIO.ePortInput:
                    return "Input";

                case TPortIO.ePortBidirectional:
                    return "Bidirectional";

                default:
                    throw new ArgumentOutOfRangeException(nameof(portIo), portIo, null);
            }
        }

        /// <summary>
        /// Eleven styles: seven plain ones and four GOST variants, each shown with a "GOST" prefix.
        /// Any other value throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetStateString_PowerObjectStyle(this TPowerObjectStyle powerObjectStyle)
        {
            switch (powerObjectStyle)
            {
                case TPowerObjectStyle.ePowerCircle:
                    return "Circle";

                case TPowerObjectStyle.ePowerArrow:
                    return "Arrow";

                case TPowerObjectStyle.ePowerBar:
                    return "Bar";

                case TPowerObjectStyle.ePowerWave:
                    return "Wave";

                case TPowerObjectStyle.ePowerGndPower:
                    return "Power Ground";

                case TPowerObjectStyle.ePowerGndSignal:
                    return "Signal Ground";

                case TPowerObjectStyle.ePowerGndEarth:
                    return "Earth";

                case TPowerObjectStyle.eGOSTPowerArrow:
                    return "GOST Arrow";

                case TPowerObjectStyle.eGOSTPowerGndPower:
                    return "GOST Power Ground";

                case TPowerObjectStyle.eGOSTPowerGndEarth:
                    return "GOST Earth";

                case TPowerObjectStyle.eGOSTPowerBar:
                    return "GOST Bar";

                default:
                    throw new ArgumentOutOfRangeException(nameof(powerObjectStyle), powerObjectStyle, null);
            }
        }

        /// <summary>
        /// Byte form of the display-mode text with the tests in the opposite order: for any
        /// non-zero mode a non-blank customName is returned, otherwise "Alternate " plus the mode.
        /// A null customName is handled by the null-conditional Trim; for example, mode 3 with null
        /// gives "Alternate 3".
        /// </summary>
        public static string GetStateString_DisplayMode(this byte mode, string customName)
        {
            if (mode == 0)
            {
                return "Normal";
            }

            if (!string.IsNullOrEmpty(customName?.Trim()))
            {
                return customName;
            }

            return "Alternate " + mode;
        }

        /// <summary>
        /// Builds the name a legacy file reference should have for document kind docKind. Names
        /// containing ';' are returned unchanged, and so are names whose own kind already equals
        /// docKind, except that the PCBLIB and SCHLIB kinds always go on to the extension step. If
        /// the current extension equals the default one for docKind the name is kept; otherwise the
        /// directory is kept and the extension is replaced.
        /// </summary>
        public static string ConvertFileName_99SEToDXP2004(string originalName, string docKind,
            IClient client = null)
        {
            // A ';' marks a list of names; GetResolvedSheetFileNames splits such lists before
            // calling in here one name at a time.
            if (originalName.Contains(';')) return originalName;

            // The kind is derived from the path by ClientUtils, with the optional client passed
            // through; a null client is passed on as null.
            var origKind = Base.Utils.ClientUtils.Instance.GetDocumentKindFromDocumentPath(originalName, client);
            if (!string.Equals(origKind, ModelType_PCBLIB, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(origKind, "SCHLIB", StringComparison.OrdinalIgnoreCase)
                && string.Equals(origKind, docKind, StringComparison.OrdinalIgnoreCase))
            {
                return originalName;
            }

            var origExt = Base.Utils.PathHelper.GetExtension(originalName);
            var newExt = Base.Utils.ClientUtils.Instance.GetDefaultExtensionForDocumentKind(docKind, client);
            if (string.Equals(origExt, newExt, StringComparison.OrdinalIgnoreCase)) return originalName;

            var shortName = Base.Utils.PathHelper.GetFileNameWithoutExtension(originalName);
            // For SCH, the old extension is folded into the base name: its first character is
            // dropped and the rest is appended after an underscore. With an extension of the form
            // ".sch", the name Power becomes Power_sch before the new extension is added.
            if (string.Equals(docKind, "SCH", StringComparison.OrdinalIgnoreCase)
                && !string.IsNullOrEmpty(origExt))
            {
                shortName = shortName + "_" + origExt.Substring(1);
            }

            // Path.Combine joins the directory from PathHelper with the new short name, a dot and
            // the default extension for docKind.
            return Path.Combine(
                Base.Utils.PathHelper.GetDirectoryName(originalName),
                shortName + "." + newExt);
        }

        /// <summary>
        /// Splits a ';'-separated list, trims each entry, skips empty ones and resolves each
        /// against the project with GetResolvedSheetFileName. The sequence is lazy: resolution runs
        /// when it is enumerated and runs again on each new enumeration. For "A.SchDoc; ;B.sch",
        /// two names are resolved.
        /// </summary>
        [SuppressMessage("Design", "CA1031:Do not catch general exception types",
            Justification = "This is the very top level function in Schematic code. Need to do our best.")]
        public static IEnumerable<string> GetResolvedSheetFileNames(string sheetFileName, IProject project,
            IClient client)
        {
            return sheetFileName.Split(';')
                .Select(n => n.Trim())
                .Where(n => !string.IsNullOrEmpty(n))
                .Select(n => GetResolvedSheetFileName(n, project, client));
        }

        /// <summary>
        /// Returns the name under which the sheet exists in the project. A name containing ';', or
        /// a null project, returns the input. Otherwise the input is matched against each logical
        /// document's file name, ignoring case, with the document's directory ignored. If none
        /// matches, the SCH conversion is tried the same way; if that fails as well, the input is
        /// returned.
        /// </summary>
        public static string GetResolvedSheetFileName(this string originalSfn, IProject project,
            IClient client = null)
        {
            if (originalSfn.Contains(';') || project == null)
            {
                return originalSfn;
            }

            // The document count is read once and reused for both passes over the logical
            // documents.
            int filesCount = project.DM_LogicalDocumentCount();
            for (int i = 0; i < filesCount; i++)
            {
                if (string.Equals(Path.GetFileName(project.DM_LogicalDocuments(i).DM_FullPath()), originalSfn,
                        StringComparison.OrdinalIgnoreCase))
                {
                    return originalSfn;
                }
            }

            // Reached only when the name as given matched no document; the candidate is built by
            // ConvertFileName_99SEToDXP2004 for the SCH kind.
            var convertedName = RtSchematicExt.ConvertFileName_99SEToDXP2004(originalSfn, "SCH", client);
            for (int i = 0; i < filesCount; i++)
            {
                if (string.Equals(Path.GetFileName(project.DM_LogicalDocuments(i).DM_FullPath()), convertedName,
                        StringComparison.OrdinalIgnoreCase))
                {
                    return convertedName;
                }
            }

            // When neither pass matches, the unconverted input is returned, not the converted
            // name.
            return originalSfn;
        }

        /// <summary>
        /// True when the rule's kind falls in any of five RT_PCB kind groups: physical, electrical
        /// nets, differential pairs, pin pairs or clearance. The DM_RuleKind value is narrowed to a
        /// byte before the cast to TRuleKind.
        /// </summary>
        public static bool IsSupportedByConstraintManager(IRule rule)
        {
            return ((TRuleKind)(byte)rule.DM_RuleKind()).IsInAny(RT_PCB.Consts.cPhysicalRuleKinds,
                RT_PCB.Consts.cElectricalNetsRuleKinds,
                RT_PCB.Consts.cElectricalDiffPairsRuleKinds, RT_PCB.Consts.cElectricalPinPairsRuleKinds, RT_PCB.Consts.cClearanceRuleKinds);
        }
    }
}
