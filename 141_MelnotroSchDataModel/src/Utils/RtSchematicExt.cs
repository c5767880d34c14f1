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
using Melnotro.GenericComponents.Contracts;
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
    public static class RtSchematicExt
    {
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

        public const int BinaryFileCodePowerObject = 17;

        public const int BinaryFileCodePort = 18;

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

        public const int BinaryFileCodeSchematicBlock = 136;

        public const int BinaryFileCodeReuseSheetSymbol = 137;

        public const int BinaryFileCodeReuseBlockImplementationInfo = 138;

        public const int BinaryFileCodeLib = 200;

        public const int BinaryFileCodeSch = 201;

        public const int BinaryFileCodePcbLib = 202;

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

        public const int BinaryFileCodeExtraObjectIndex = 254;

        public const int BinaryFileCodeEndInstruction = 255;

        public const string SchFormatStringBinaryV40 = "Advanced Schematic binary v4.0 (*.sch)";

        public const string SchFormatStringBinaryV50 = "Advanced Schematic binary v5.0 (*.sch)";

        public const string SchFormatStringAscii = "Advanced Schematic ascii(*.asc)";

        public const string SchFormatStringLibBinaryV40 = "Advanced Schematic binary library v4.0 (*.lib)";

        public const string SchFormatStringLibBinaryV50 = "Advanced Schematic binary library v5.0 (*.lib)";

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

        public const string V4SpecialStringIndicator = ".";

        public const int MaxV4Footprints = 4;

        public const int MaxV4LibraryFields = 8;

        public const int MaxV10Parameters = 8;

        public const int MaxV15Parameters = 8;

        public const int MaxV4PartFieldNames = 16;

        /// <summary>
        /// Offset added to index values used for matching.
        /// </summary>
        public const int MatchingIndexOffset = 100;

        public const string ModelType_PCBLIB = "PCBLIB";

        public const string ModelType_SIM = "SIM";

        public const string ModelType_VHDL = "VHD";

        public const string ModelType_3D = "PCB3DLib";

        public const string ModelType_SI = "SI";

        public const string ModelType_PCAD = "PCADLIB";

        /// <summary>
        /// Sets built once from the Consts arrays for fast membership tests; they are shared
        /// statics and must not be modified.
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

        public static readonly HashSet<TIeeeSymbol> IeeeSymbolsInnerEdge = new HashSet<TIeeeSymbol>
            { TIeeeSymbol.NoSymbol, TIeeeSymbol.Clock };

        public static readonly HashSet<TIeeeSymbol> IeeeSymbolsOuterEdge = new HashSet<TIeeeSymbol>
        {
            TIeeeSymbol.NoSymbol, TIeeeSymbol.Dot, TIeeeSymbol.ActiveLowInput, TIeeeSymbol.ActiveLowOutput
        };

        public static readonly HashSet<TIeeeSymbol> IeeeSymbolsInner = new HashSet<TIeeeSymbol>
        {
            TIeeeSymbol.NoSymbol, TIeeeSymbol.OpenOutput, TIeeeSymbol.OpenEmiter,
            TIeeeSymbol.OpenCollector, TIeeeSymbol.OpenCollector_PullUp, TIeeeSymbol.OpenEmiter_PullDown,
            TIeeeSymbol.Hiz, TIeeeSymbol.HighCurrent, TIeeeSymbol.Pulse, TIeeeSymbol.Schmitt,
            TIeeeSymbol.PostponedOutput, TIeeeSymbol.ShiftLeft, TIeeeSymbol.InternalPullDown,
            TIeeeSymbol.InternalPullUp
        };

        public static readonly HashSet<TIeeeSymbol> IeeeSymbolsOuter = new HashSet<TIeeeSymbol>
        {
            TIeeeSymbol.NoSymbol, TIeeeSymbol.RightLeftSignalFlow, TIeeeSymbol.AnalogSignalIn,
            TIeeeSymbol.DigitalSignalIn, TIeeeSymbol.NotLogicConnection, TIeeeSymbol.LeftRightSignalFlow,
            TIeeeSymbol.BidirectionalSignalFlow
        };

        public static readonly HashSet<TObjectId> HarnessCableObjectsSet = new HashSet<TObjectId>
        {
            TObjectId.HarnessWire, TObjectId.HarnessCable, TObjectId.HarnessShield, TObjectId.HarnessTwist
        };

        public static readonly TObjectSet GraphicalObjectsSet = new TObjectSet(new[]
        {
            TObjectId.Arc, TObjectId.EllipticalArc, TObjectId.Ellipse, TObjectId.Pie, TObjectId.Polygon,
            TObjectId.Line, TObjectId.Polyline, TObjectId.Rectangle, TObjectId.RoundRectangle, TObjectId.Bezier,
            TObjectId.Label, TObjectId.Hyperlink, TObjectId.TextFrame, TObjectId.Image, TObjectId.Symbol
        });

        /// <summary>
        /// Metric and imperial unit groups. Dxps and the undefined painter unit count as imperial.
        /// </summary>
        public static readonly Dictionary<TUnitSystem, List<TUnit>> UnitSystems = new Dictionary<TUnitSystem, List<TUnit>>
        {
            [TUnitSystem.Metric] = new List<TUnit> { TUnit.mm, TUnit.Cm, TUnit.um, TUnit.M },
            [TUnitSystem.Imperial] = new List<TUnit>
                { TUnit.mil, TUnit.Inch, TUnit.Dxps, TUnit.Undefined_UnitPainter_CoordPoint }
        };

        /// <summary>
        /// Object kind to record code used when writing. Kinds missing here get 0 from
        /// GetBinCodeForObjectId instead of an error. Keep this table in step with
        /// ObjectIdForBinCode and the BinaryFileCode constants above.
        /// </summary>
        public static readonly Dictionary<TObjectId, int> BinCodeForObjectId = new Dictionary<TObjectId, int>
        {
            [TObjectId.Rectangle] = 14,
            [TObjectId.Line] = 13,
            [TObjectId.BusEntry] = 37,
            [TObjectId.Arc] = 12,
            [TObjectId.EllipticalArc] = 11,
            [TObjectId.RoundRectangle] = 10,
            [TObjectId.Image] = 30,
            [TObjectId.Pie] = 9,
            [TObjectId.TextFrame] = 28,
            [TObjectId.RichText] = 240,
            [TObjectId.Note] = 209,
            [TObjectId.FSMNote] = 244,
            [TObjectId.CompileMask] = 211,
            [TObjectId.Probe] = 210,
            [TObjectId.Ellipse] = 8,
            [TObjectId.Junction] = 29,
            [TObjectId.Polygon] = 7,
            [TObjectId.Polyline] = 6,
            [TObjectId.Wire] = 27,
            [TObjectId.Bus] = 26,
            [TObjectId.Bezier] = 5,
            [TObjectId.Label] = 4,
            [TObjectId.Hyperlink] = 226,
            [TObjectId.NetLabel] = 25,
            [TObjectId.Harness] = 218,
            [TObjectId.SchComponent] = 1,
            [TObjectId.Parameter] = 41,
            [TObjectId.ParameterSet] = 43,
            [TObjectId.SheetName] = 32,
            [TObjectId.SheetFileName] = 33,
            [TObjectId.Sheet] = 31,
            [TObjectId.SchLib] = 200,
            [TObjectId.HarnessConnectorType] = 217,
            [TObjectId.Symbol] = 3,
            [TObjectId.NoERC] = 22,
            [TObjectId.ErrorMarker] = 23,
            [TObjectId.Pin] = 2,
            [TObjectId.Port] = 18,
            [TObjectId.PowerObject] = 17,
            [TObjectId.SheetEntry] = 16,
            [TObjectId.SheetSymbol] = 15,
            [TObjectId.Template] = 39,
            [TObjectId.TaskHolder] = 40,
            [TObjectId.Designator] = 34,
            [TObjectId.HarnessConnector] = 215,
            [TObjectId.HarnessEntry] = 216,
            [TObjectId.ImplementationList] = 44,
            [TObjectId.Implementation] = 45,
            [TObjectId.ImplementationMap] = 46,
            [TObjectId.MapDefiner] = 47,
            [TObjectId.ParameterList] = 48,
            [TObjectId.CrossSheetConnector] = 17,
            [TObjectId.OpenBusComponent] = 212,
            [TObjectId.OpenBusLink] = 213,
            [TObjectId.OpenBusDesignator] = 214,
            [TObjectId.OpenBusPort] = 219,
            [TObjectId.HighLevelCodeSymbol] = 220,
            [TObjectId.HighLevelCodeEntry] = 221,
            [TObjectId.OpenBusPinGroup] = 224,
            [TObjectId.Blanket] = 225,
            [TObjectId.RTFLink] = 241,
            [TObjectId.FSMState] = 242,
            [TObjectId.FSMTransition] = 243,
            [TObjectId.HarnessWiringDiagram] = 104,
            [TObjectId.HarnessLayoutDrawing] = 105,
            [TObjectId.HarnessComponent] = 106,
            [TObjectId.HarnessWire] = 107,
            [TObjectId.HarnessSplice] = 108,
            [TObjectId.HarnessLayoutLabel] = 109,
            [TObjectId.HarnessLayoutConnectionPoint] = 110,
            [TObjectId.HarnessBundle] = 111,
            [TObjectId.HarnessLogicalSignal] = 112,
            [TObjectId.HarnessPin] = 113,
            [TObjectId.HarnessWireLabel] = 114,
            [TObjectId.HarnessWireData] = 115,
            [TObjectId.HarnessSpliceData] = 116,
            [TObjectId.HarnessShield] = 117,
            [TObjectId.HarnessTwist] = 118,
            [TObjectId.HarnessNoConnect] = 119,
            [TObjectId.HarnessNoConnectData] = 120,
            [TObjectId.HarnessShieldData] = 121,
            [TObjectId.HarnessTwistData] = 122,
            [TObjectId.HarnessCable] = 123,
            [TObjectId.HarnessCableData] = 124,
            [TObjectId.HarnessAssociatedParts] = 125,
            [TObjectId.HarnessLibrary] = 127,
            [TObjectId.LineView] = 126,
            [TObjectId.HarnessCovering] = 128,
            [TObjectId.ObjectDefinition] = 129,
            [TObjectId.HarnessWireBreak] = 130,
            [TObjectId.AssociatedObjects] = 131,
            [TObjectId.ElectronicsSystemDesignDocument] = 132,
            [TObjectId.FunctionalBlock] = 133,
            [TObjectId.FunctionalConnectionLine] = 134,
            [TObjectId.FunctionalTextFrame] = 135,
            [TObjectId.ReuseBlockImplementationInfo] = 138
        };

        /// <summary>
        /// Reverse of BinCodeForObjectId, but the two tables are not mirror images. Codes 42 and 1
        /// both read as SchComponent, and 19, 20, 21 and 24 all read as ParameterSet, so a read and
        /// write round trip can change the stored code. CrossSheetConnector shares code 17 with
        /// PowerObject and always reads back as PowerObject. Codes 136 and 137 can be read but have
        /// no write entry.
        /// </summary>
        public static readonly Dictionary<int, TObjectId> ObjectIdForBinCode = new Dictionary<int, TObjectId>
        {
            [14] = TObjectId.Rectangle,
            [13] = TObjectId.Line,
            [37] = TObjectId.BusEntry,
            [12] = TObjectId.Arc,
            [11] = TObjectId.EllipticalArc,
            [10] = TObjectId.RoundRectangle,
            [30] = TObjectId.Image,
            [9] = TObjectId.Pie,
            [28] = TObjectId.TextFrame,
            [240] = TObjectId.RichText,
            [209] = TObjectId.Note,
            [244] = TObjectId.FSMNote,
            [211] = TObjectId.CompileMask,
            [210] = TObjectId.Probe,
            [8] = TObjectId.Ellipse,
            [29] = TObjectId.Junction,
            [7] = TObjectId.Polygon,
            [6] = TObjectId.Polyline,
            [27] = TObjectId.Wire,
            [26] = TObjectId.Bus,
            [5] = TObjectId.Bezier,
            [4] = TObjectId.Label,
            [226] = TObjectId.Hyperlink,
            [25] = TObjectId.NetLabel,
            [218] = TObjectId.Harness,
            [1] = TObjectId.SchComponent,
            [41] = TObjectId.Parameter,
            [43] = TObjectId.ParameterSet,
            [32] = TObjectId.SheetName,
            [33] = TObjectId.SheetFileName,
            [31] = TObjectId.Sheet,
            [200] = TObjectId.SchLib,
            [217] = TObjectId.HarnessConnectorType,
            [3] = TObjectId.Symbol,
            [22] = TObjectId.NoERC,
            [23] = TObjectId.ErrorMarker,
            [2] = TObjectId.Pin,
            [18] = TObjectId.Port,
            [17] = TObjectId.PowerObject,
            [16] = TObjectId.SheetEntry,
            [15] = TObjectId.SheetSymbol,
            [39] = TObjectId.Template,
            [40] = TObjectId.TaskHolder,
            [34] = TObjectId.Designator,
            [215] = TObjectId.HarnessConnector,
            [216] = TObjectId.HarnessEntry,
            [44] = TObjectId.ImplementationList,
            [45] = TObjectId.Implementation,
            [46] = TObjectId.ImplementationMap,
            [47] = TObjectId.MapDefiner,
            [48] = TObjectId.ParameterList,
            [212] = TObjectId.OpenBusComponent,
            [213] = TObjectId.OpenBusLink,
            [214] = TObjectId.OpenBusDesignator,
            [219] = TObjectId.OpenBusPort,
            [220] = TObjectId.HighLevelCodeSymbol,
            [221] = TObjectId.HighLevelCodeEntry,
            [224] = TObjectId.OpenBusPinGroup,
            [225] = TObjectId.Blanket,
            [241] = TObjectId.RTFLink,
            [242] = TObjectId.FSMState,
            [243] = TObjectId.FSMTransition,
            [42] = TObjectId.SchComponent,
            [24] = TObjectId.ParameterSet,
            [21] = TObjectId.ParameterSet,
            [20] = TObjectId.ParameterSet,
            [19] = TObjectId.ParameterSet,
            [104] = TObjectId.HarnessWiringDiagram,
            [105] = TObjectId.HarnessLayoutDrawing,
            [106] = TObjectId.HarnessComponent,
            [107] = TObjectId.HarnessWire,
            [108] = TObjectId.HarnessSplice,
            [109] = TObjectId.HarnessLayoutLabel,
            [110] = TObjectId.HarnessLayoutConnectionPoint,
            [111] = TObjectId.HarnessBundle,
            [112] = TObjectId.HarnessLogicalSignal,
            [113] = TObjectId.HarnessPin,
            [114] = TObjectId.HarnessWireLabel,
            [115] = TObjectId.HarnessWireData,
            [116] = TObjectId.HarnessSpliceData,
            [117] = TObjectId.HarnessShield,
            [118] = TObjectId.HarnessTwist,
            [119] = TObjectId.HarnessNoConnect,
            [120] = TObjectId.HarnessNoConnectData,
            [121] = TObjectId.HarnessShieldData,
            [122] = TObjectId.HarnessTwistData,
            [123] = TObjectId.HarnessCable,
            [124] = TObjectId.HarnessCableData,
            [125] = TObjectId.HarnessAssociatedParts,
            [127] = TObjectId.HarnessLibrary,
            [126] = TObjectId.LineView,
            [128] = TObjectId.HarnessCovering,
            [129] = TObjectId.ObjectDefinition,
            [130] = TObjectId.HarnessWireBreak,
            [131] = TObjectId.AssociatedObjects,
            [132] = TObjectId.ElectronicsSystemDesignDocument,
            [133] = TObjectId.FunctionalBlock,
            [134] = TObjectId.FunctionalConnectionLine,
            [135] = TObjectId.FunctionalTextFrame,
            [136] = TObjectId.SchematicBlock,
            [137] = TObjectId.ReuseSheetSymbol,
            [138] = TObjectId.ReuseBlockImplementationInfo
        };

        /// <summary>
        /// One bit per index 0..7, for testing or setting a single bit of a byte.
        /// </summary>
        public static readonly byte[] SelectionMemoryMask = new byte[]
            { 1, 2, 4, 8, 16, 32, 64, 128 };

        /// <summary>
        /// Inverted bounds (Left/Bottom at max, Right/Top at minus max) so the first min/max merge
        /// with any real rectangle replaces every side. -int.MaxValue is used instead of
        /// int.MinValue so that negating the value stays in range.
        /// </summary>
        public static readonly Basic.TCoordRect DefaultMaxMinRect = new Basic.TCoordRect
        {
            Left = int.MaxValue,
            Right = -int.MaxValue,
            Bottom = int.MaxValue,
            Top = -int.MaxValue
        };

        public static readonly Basic.TCoordRect EmptyComponentZoomRectangle = new Basic.TCoordRect
        {
            Left = -5000000,
            Bottom = -5000000,
            Right = -5000000,
            Top = -5000000
        };

        public static readonly Basic.TCoordRect EmptyLastZoomRectangle = new Basic.TCoordRect
        {
            Left = 0,
            Bottom = 0,
            Right = 0,
            Top = 0
        };

        public static readonly int ConstantBorderRatio = 10;

        private static readonly int cImperialAccuracy = 1000;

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
        /// Line widths by index in coordinate units; index 0 is zero width. The bus widths start at
        /// 200000.
        /// </summary>
        public static readonly int[] LineWidthArray = { 0, 100000, 300000, 500000 };

        public static readonly int[] BusLineWidthArray = { 200000, 300000, 500000, 700000 };

        /// <summary>
        /// Attribute set per object kind; kinds with no specific attribute constant get an empty
        /// set. HarnessLibrary reuses the SchLib attributes.
        /// </summary>
        public static readonly Dictionary<TObjectId, TObjectAttributes> ObjectAttributesSet =
            new Dictionary<TObjectId, TObjectAttributes>
            {
                [TObjectId.NotPresented] = new TObjectAttributes(),
                [TObjectId.Part] = new TObjectAttributes(),
                [TObjectId.Note] = new TObjectAttributes(Consts.cAttributes_Note),
                [TObjectId.Probe] = new TObjectAttributes(Consts.cAttributes_Probe),
                [TObjectId.Rectangle] = new TObjectAttributes(Consts.cAttributes_Rectangle),
                [TObjectId.Line] = new TObjectAttributes(Consts.cAttributes_Line),
                [TObjectId.ConnectionLine] = new TObjectAttributes(),
                [TObjectId.BusEntry] = new TObjectAttributes(Consts.cAttributes_BusEntry),
                [TObjectId.Arc] = new TObjectAttributes(Consts.cAttributes_Arc),
                [TObjectId.EllipticalArc] = new TObjectAttributes(Consts.cAttributes_EllipticalArc),
                [TObjectId.RoundRectangle] = new TObjectAttributes(Consts.cAttributes_RoundRectangle),
                [TObjectId.Image] = new TObjectAttributes(Consts.cAttributes_Image),
                [TObjectId.Pie] = new TObjectAttributes(Consts.cAttributes_Pie),
                [TObjectId.TextFrame] = new TObjectAttributes(Consts.cAttributes_TextFrame),
                [TObjectId.RichText] = new TObjectAttributes(Consts.cAttributes_RichTextDocument),
                [TObjectId.Ellipse] = new TObjectAttributes(Consts.cAttributes_Ellipse),
                [TObjectId.Junction] = new TObjectAttributes(Consts.cAttributes_Junction),
                [TObjectId.Polygon] = new TObjectAttributes(Consts.cAttributes_Polygon),
                [TObjectId.Polyline] = new TObjectAttributes(Consts.cAttributes_Polyline),
                [TObjectId.Wire] = new TObjectAttributes(Consts.cAttributes_Wire),
                [TObjectId.Bus] = new TObjectAttributes(Consts.cAttributes_Bus),
                [TObjectId.Bezier] = new TObjectAttributes(Consts.cAttributes_Bezier),
                [TObjectId.Label] = new TObjectAttributes(Consts.cAttributes_Label),
                [TObjectId.Hyperlink] = new TObjectAttributes(Consts.cAttributes_Hyperlink),
                [TObjectId.NetLabel] = new TObjectAttributes(Consts.cAttributes_NetLabel),
                [TObjectId.Designator] = new TObjectAttributes(Consts.cAttributes_Designator),
                [TObjectId.SchComponent] = new TObjectAttributes(Consts.cAttributes_SchComponent),
                [TObjectId.Parameter] = new TObjectAttributes(Consts.cAttributes_Parameter),
                [TObjectId.ParameterSet] = new TObjectAttributes(Consts.cAttributes_ParameterSet),
                [TObjectId.ParameterList] = new TObjectAttributes(),
                [TObjectId.SheetName] = new TObjectAttributes(Consts.cAttributes_SheetName),
                [TObjectId.SheetFileName] = new TObjectAttributes(Consts.cAttributes_SheetFileName),
                [TObjectId.Sheet] = new TObjectAttributes(Consts.cAttributes_Sheet),
                [TObjectId.SchLib] = new TObjectAttributes(Consts.cAttributes_SchLib),
                [TObjectId.Symbol] = new TObjectAttributes(Consts.cAttributes_Symbol),
                [TObjectId.NoERC] = new TObjectAttributes(Consts.cAttributes_NoERC),
                [TObjectId.ErrorMarker] = new TObjectAttributes(Consts.cAttributes_ErrorMarker),
                [TObjectId.Pin] = new TObjectAttributes(Consts.cAttributes_Pin),
                [TObjectId.Port] = new TObjectAttributes(Consts.cAttributes_Port),
                [TObjectId.PowerObject] = new TObjectAttributes(Consts.cAttributes_PowerObject),
                [TObjectId.SheetEntry] = new TObjectAttributes(Consts.cAttributes_SheetEntry),
                [TObjectId.SheetSymbol] = new TObjectAttributes(Consts.cAttributes_SheetSymbol),
                [TObjectId.Template] = new TObjectAttributes(),
                [TObjectId.TaskHolder] = new TObjectAttributes(Consts.cAttributes_TaskHolder),
                [TObjectId.MapDefiner] = new TObjectAttributes(),
                [TObjectId.ImplementationMap] = new TObjectAttributes(),
                [TObjectId.Implementation] = new TObjectAttributes(),
                [TObjectId.ImplementationList] = new TObjectAttributes(),
                [TObjectId.CrossSheetConnector] = new TObjectAttributes(Consts.cAttributes_CrossSheetConnector),
                [TObjectId.CompileMask] = new TObjectAttributes(Consts.cAttributes_CompileMask),
                [TObjectId.OpenBusComponent] = new TObjectAttributes(),
                [TObjectId.OpenBusLink] = new TObjectAttributes(),
                [TObjectId.OpenBusDesignator] = new TObjectAttributes(),
                [TObjectId.HarnessConnector] = new TObjectAttributes(Consts.cAttributes_HarnessConnector),
                [TObjectId.HarnessEntry] = new TObjectAttributes(Consts.cAttributes_HarnessEntry),
                [TObjectId.HarnessConnectorType] = new TObjectAttributes(Consts.cAttributes_HarnessConnectorType),
                [TObjectId.Harness] = new TObjectAttributes(Consts.cAttributes_Harness),
                [TObjectId.OpenBusPort] = new TObjectAttributes(),
                [TObjectId.HighLevelCodeSymbol] = new TObjectAttributes(),
                [TObjectId.HighLevelCodeEntry] = new TObjectAttributes(),
                [TObjectId.OpenBusPinGroup] = new TObjectAttributes(),
                [TObjectId.Blanket] = new TObjectAttributes(Consts.cAttributes_Blanket),
                [TObjectId.RTFLink] = new TObjectAttributes(Consts.cAttributes_RTFLink),
                [TObjectId.FSMState] = new TObjectAttributes(),
                [TObjectId.FSMTransition] = new TObjectAttributes(),
                [TObjectId.Undefined_65] = new TObjectAttributes(),
                [TObjectId.Undefined_66] = new TObjectAttributes(),
                [TObjectId.FSMNote] = new TObjectAttributes(),
                [TObjectId.Undefined_68] = new TObjectAttributes(),
                [TObjectId.Undefined_69] = new TObjectAttributes(),
                [TObjectId.Undefined_70] = new TObjectAttributes(),
                [TObjectId.Undefined_71] = new TObjectAttributes(),
                [TObjectId.Undefined_72] = new TObjectAttributes(),
                [TObjectId.Undefined_73] = new TObjectAttributes(),
                [TObjectId.Undefined_74] = new TObjectAttributes(),
                [TObjectId.Undefined_75] = new TObjectAttributes(),
                [TObjectId.Undefined_76] = new TObjectAttributes(),
                [TObjectId.Undefined_77] = new TObjectAttributes(),
                [TObjectId.Undefined_78] = new TObjectAttributes(),
                [TObjectId.HarnessWiringDiagram] = new TObjectAttributes(Consts.cAttributes_HarnessWiringDiagram),
                [TObjectId.HarnessLayoutDrawing] = new TObjectAttributes(Consts.cAttributes_HarnessLayoutDrawing),
                [TObjectId.HarnessComponent] = new TObjectAttributes(Consts.cAttributes_HarnessComponent),
                [TObjectId.HarnessWire] = new TObjectAttributes(Consts.cAttributes_HarnessWire),
                [TObjectId.HarnessSplice] = new TObjectAttributes(Consts.cAttributes_HarnessSplice),
                [TObjectId.HarnessLayoutLabel] = new TObjectAttributes(Consts.cAttributes_HarnessLayoutLabel),
                [TObjectId.HarnessLayoutConnectionPoint] =
                    new TObjectAttributes(Consts.cAttributes_HarnessLayoutConnectionPoint),
                [TObjectId.HarnessBundle] = new TObjectAttributes(Consts.cAttributes_HarnessBundle),
                [TObjectId.HarnessLogicalSignal] = new TObjectAttributes(Consts.cAttributes_HarnessLogicalSignal),
                [TObjectId.HarnessPin] = new TObjectAttributes(Consts.cAttributes_HarnessPin),
                [TObjectId.HarnessWireLabel] = new TObjectAttributes(Consts.cAttributes_HarnessWireLabel),
                [TObjectId.HarnessWireData] = new TObjectAttributes(Consts.cAttributes_HarnessWireData),
                [TObjectId.HarnessSpliceData] = new TObjectAttributes(Consts.cAttributes_HarnessSpliceData),
                [TObjectId.HarnessShield] = new TObjectAttributes(Consts.cAttributes_HarnessShield),
                [TObjectId.HarnessTwist] = new TObjectAttributes(Consts.cAttributes_HarnessTwist),
                [TObjectId.HarnessNoConnect] = new TObjectAttributes(Consts.cAttributes_HarnessNoConnect),
                [TObjectId.HarnessNoConnectData] = new TObjectAttributes(Consts.cAttributes_HarnessNoConnectData),
                [TObjectId.HarnessShieldData] = new TObjectAttributes(Consts.cAttributes_HarnessShieldData),
                [TObjectId.HarnessTwistData] = new TObjectAttributes(Consts.cAttributes_HarnessTwistData),
                [TObjectId.HarnessCable] = new TObjectAttributes(Consts.cAttributes_HarnessCable),
                [TObjectId.HarnessCableData] = new TObjectAttributes(Consts.cAttributes_HarnessCableData),
                [TObjectId.ImageParameter] = new TObjectAttributes(Consts.cAttributes_ImageParameter),
                [TObjectId.HarnessAssociatedParts] = new TObjectAttributes(),
                [TObjectId.HarnessLibrary] = new TObjectAttributes(Consts.cAttributes_SchLib),
                [TObjectId.LineView] = new TObjectAttributes(Consts.cAttributes_BasicContainer),
                [TObjectId.HarnessCovering] = new TObjectAttributes(Consts.cAttributes_HarnessCovering),
                [TObjectId.HarnessWireBreak] = new TObjectAttributes(Consts.cAttributes_HarnessWireBreak),
                [TObjectId.AssociatedObjects] = new TObjectAttributes(),
                [TObjectId.ElectronicsSystemDesignDocument] =
                    new TObjectAttributes(Consts.cAttributes_ElectronicsSystemDesignDocument),
                [TObjectId.FunctionalBlock] = new TObjectAttributes(Consts.cAttributes_FunctionalBlock),
                [TObjectId.FunctionalConnectionLine] =
                    new TObjectAttributes(Consts.cAttributes_FunctionalConnectionLine),
                [TObjectId.FunctionalTextFrame] = new TObjectAttributes(Consts.cAttributes_FunctionalTextFrame),
                [TObjectId.SchematicBlock] = new TObjectAttributes(Consts.cAttributes_SchematicBlock),
                [TObjectId.ReuseSheetSymbol] = new TObjectAttributes(Consts.cAttributes_ReuseSheetSymbol),
                [TObjectId.Undefined_115] = new TObjectAttributes()
            };

        /// <summary>
        /// Parameter names treated as harness wire colours, matched without regard to case.
        /// </summary>
        public static readonly HashSet<string> HarnessWireColorParameters = new HashSet<string>(
            new[] { "Color",
                    "Secondary Color",
                    "Tertiary Color",
                    "Border"}, StringComparer.OrdinalIgnoreCase);

        public static bool IsEmpty(this TObjectSet objectSet)
        {
            return objectSet.GetValues().Length == 0;
        }

        /// <summary>
        /// Filters by linear Contains over the exclude array, so the cost is the product of the two
        /// set sizes; order of objectSet is preserved.
        /// </summary>
        public static TObjectSet CreateExcept(TObjectSet objectSet, TObjectSet excludeSet)
        {
            var excludeArray = excludeSet.GetValues();
            return new TObjectSet(objectSet.GetValues().Where(id => !excludeArray.Contains(id)).ToArray());
        }

        /// <summary>
        /// Union that keeps objectSet1's order and appends only the ids of objectSet2 that are not
        /// already in set 1. Duplicates inside objectSet2 itself are not removed.
        /// </summary>
        public static TObjectSet SumObjectSets(TObjectSet objectSet1, TObjectSet objectSet2)
        {
            var cleanedObjectSet2 = CreateExcept(objectSet2, objectSet1);
            var objArr1 = objectSet1.GetValues();
            var objArr2 = cleanedObjectSet2.GetValues();
            var res = new TObjectId[objArr1.Length + objArr2.Length];

            Array.Copy(objArr1, 0, res, 0, objArr1.Length);
            Array.Copy(objArr2, 0, res, objArr1.Length, objArr2.Length);

            return new TObjectSet(res);
        }

        /// <summary>
        /// Returns 0 for kinds with no code; 0 is not among the BinaryFileCode constants, so
        /// callers can treat it as "not writable".
        /// </summary>
        public static int GetBinCodeForObjectId(TObjectId objectId)
        {
            int retVal;
            return BinCodeForObjectId.TryGetValue(objectId, out retVal) ? retVal : 0;
        }

        public static int GetBinCodeForObject(IBasicContainer container)
        {
            var objectId = container.GetState_ObjectId();
           return RtSchematicExt.GetBinCodeForObjectId(objectId);
        }

        /// <summary>
        /// Throws ArgumentException for any code missing from ObjectIdForBinCode, unlike the write
        /// direction, which returns 0.
        /// </summary>
        public static TObjectId GetObjectIdForBinCode(int binaryCode)
        {
            TObjectId retVal;

            return ObjectIdForBinCode.TryGetValue(binaryCode, out retVal)
                ? retVal
                : throw new ArgumentException($"Invalid binary code {binaryCode}");
        }

        /// <summary>
        /// Any unit other than the four metric ones, including Dxps and the undefined painter unit,
        /// is shown with imperial formatting.
        /// </summary>
        public static string GetDisplayStringFromLocation(rt_basic.TLocation point, TUnit unit)
        {
            return RtSchematicExt.GetDisplayStringFromLocation(point,
                unit.OneOf(TUnit.mm, TUnit.Cm, TUnit.um, TUnit.M) ? TUnitSystem.Metric : TUnitSystem.Imperial);
        }

        public static string GetDisplayStringFromLocation(rt_basic.TLocation point, TUnitSystem unit)
        {
            return $"({Base.Utils.UnitConverter.CoordUnitToString(point.X, unit)},{Base.Utils.UnitConverter.CoordUnitToString(point.Y, unit)})";
        }

        /// <summary>
        /// Rounds the magnitude up to the next grid multiple, i.e. away from zero, keeping the
        /// sign. With grid 10, 23 gives 30 and -23 gives -30. A grid of zero or below returns the
        /// value unchanged.
        /// </summary>
        public static int AlignToGridIncrease(int value, int gridSize)
        {
            if (gridSize <= 0) return value;
            
            // The division is done in double on the absolute value, so int.MinValue does not
            // overflow in Abs. The multiply back by gridSize can still overflow int for values
            // near the limits.
            var d = System.Math.Abs((double)value) / gridSize;
            var roundedValue = (int)System.Math.Ceiling(d) * gridSize;

            return System.Math.Sign(value) * roundedValue;
        }

        /// <summary>
        /// Snaps to the nearest grid multiple using RoundStd; how exact halves such as 15 on grid
        /// 10 are rounded depends on RoundStd, and it applies the same way to negative values.
        /// </summary>
        public static int AlignToGridClosest(int value, int gridSize)
        {
            if (gridSize <= 0) return value;
            return (int)((double)value / gridSize).RoundStd() * gridSize;
        }

        /// <summary>
        /// Rounds the magnitude down, i.e. toward zero, keeping the sign. With grid 10, 27 gives 20
        /// and -27 gives -20.
        /// </summary>
        public static int AlignToGridDecrease(int value, int gridSize)
        {
            if (gridSize <= 0) return value;

            var d = System.Math.Abs((double)value) / gridSize;
            var roundedValue = (int)System.Math.Floor(d) * gridSize;

            return System.Math.Sign(value) * roundedValue;
        }



        /// <summary>
        /// One Dxps unit is 100000 coordinate units; for example, 2.5 gives 250000. The result is
        /// rounded rather than truncated, so values like 0.1 that are inexact in binary still land
        /// on the intended integer.
        /// </summary>
        public static int DxpsToCoord(double m)
        {
            return (int)(m * 10 * 10000).RoundStd();
        }

        /// <summary>
        /// Inverse of DxpsToCoord: 250000 gives 2.5. The fraction is cut to three decimals by
        /// ImperialAccuracy.
        /// </summary>
        public static double CoordToDxps(double m)
        {
            return ImperialAccuracy(1.0 * m / 100000);
        }

        /// <summary>
        /// Rounds only the fractional part to 1/cImperialAccuracy (0.001) and then adds back the
        /// integer part. This keeps precision for large magnitudes: 12.34567 gives 12.346.
        /// Math.Round here uses banker's rounding on exact halves.
        /// </summary>
        public static double ImperialAccuracy(double d)
        {
            var intPart = System.Math.Truncate(d);
            return System.Math.Round((d - intPart) * cImperialAccuracy) / cImperialAccuracy + intPart;
        }

        /// <summary>
        /// Case-insensitive match on the display strings; an unknown or null string yields the
        /// caller's default.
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

        public static string GetStateString_IeeeSymbol(TIeeeSymbol symbol)
        {
            switch (symbol)
            {
                case TIeeeSymbol.NoSymbol:
                    return "No Symbol";

                case TIeeeSymbol.Dot:
                    return "Dot";

                case TIeeeSymbol.RightLeftSignalFlow:
                    return "Right Left Signal Flow";

                case TIeeeSymbol.Clock:
                    return "Clock";

                case TIeeeSymbol.ActiveLowInput:
                    return "Active Low Input";

                case TIeeeSymbol.AnalogSignalIn:
                    return "Analog Signal In";

                case TIeeeSymbol.NotLogicConnection:
                    return "Not Logic Connection";

                case TIeeeSymbol.ShiftRight:
                    return "Shift Right";

                case TIeeeSymbol.PostponedOutput:
                    return "Postponed Output";

                case TIeeeSymbol.OpenCollector:
                    return "Open Collector";

                case TIeeeSymbol.Hiz:
                    return "Hiz";

                case TIeeeSymbol.HighCurrent:
                    return "High Current";

                case TIeeeSymbol.Pulse:
                    return "Pulse";

                case TIeeeSymbol.Schmitt:
                    return "Schmitt";

                case TIeeeSymbol.Delay:
                    return "Delay";

                case TIeeeSymbol.GroupLine:
                    return "Group Line";

                case TIeeeSymbol.GroupBin:
                    return "Group Bin";

                case TIeeeSymbol.ActiveLowOutput:
                    return "Active Low Output";

                case TIeeeSymbol.PiSymbol:
                    return "PiSymbol";

                case TIeeeSymbol.GreaterEqual:
                    return "GreaterThan/Equal";

                case TIeeeSymbol.LessEqual:
                    return "Less Than/Equal";

                case TIeeeSymbol.Sigma:
                    return "Sigma";

                case TIeeeSymbol.OpenCollector_PullUp:
                    return "Open Collector Pull Up";

                case TIeeeSymbol.OpenEmiter:
                    return "Open Emitter";

                case TIeeeSymbol.OpenEmiter_PullDown:
                    return "Open Emitter Pull Down";

                case TIeeeSymbol.DigitalSignalIn:
                    return "Digital Signal In";

                case TIeeeSymbol.And:
                    return "And";

                case TIeeeSymbol.Invertor:
                    return "Invertor";

                case TIeeeSymbol.Or:
                    return "Or";

                case TIeeeSymbol.Xor:
                    return "Xor";

                case TIeeeSymbol.ShiftLeft:
                    return "Shift Left";

                case TIeeeSymbol.InOut:
                    return "Input/Output";

                case TIeeeSymbol.OpenOutput:
                    return "Open Output";

                case TIeeeSymbol.LeftRightSignalFlow:
                    return "Left Right Signal Flow";

                case TIeeeSymbol.BidirectionalSignalFlow:
                    return "Bidirectional Signal Flow";

                case TIeeeSymbol.InternalPullUp:
                    return "Internal Pull Up";

                case TIeeeSymbol.InternalPullDown:
                    return "Internal Pull Down";

                default:
                    return string.Empty;
            }
        }

        public static string GetStateString_LeftRightSide(TLeftRightSide side)
        {
            switch (side)
            {
                case TLeftRightSide.Left:
                    return "Left";

                case TLeftRightSide.Right:
                    return "Right";

                case TLeftRightSide.Top:
                    return "Top";

                case TLeftRightSide.Bottom:
                    return "Bottom";

                default:
                    return string.Empty;
            }
        }

        public static string GetStateString_CrossSheetConnectorStyle(TCrossSheetConnectorStyle style)
        {
            switch (style)
            {
                case TCrossSheetConnectorStyle.Left:
                    return "Left";

                case TCrossSheetConnectorStyle.Right:
                    return "Right";

                default:
                    throw new ArgumentOutOfRangeException(nameof(style), style, null);
            }
        }

        /// <summary>
        /// Returns null when the container has no owning document, when no workspace is passed in
        /// or registered, or when the workspace does not know the document path.
        /// </summary>
        public static IProject Sch_GetOwnerProject(ISch_BasicContainer container, IWorkspace workspace = null)
        {
            var doc = container.GetState_OwnerSchDocument();
            if (doc == null) return null;

            if (workspace == null)
            {
                workspace = Base.Utils.IoCProvider.ResolveOptional<IWorkspace>();
            }

            if (workspace == null) return null;

            var deviceSheetDocPath = doc.GetState_DocumentName();
            var sodmDoc = workspace.DM_GetDocumentFromPath(deviceSheetDocPath);

            if (sodmDoc == null) return null;

            // The wrapper is disposed after DM_Project has returned, so the returned project must
            // not depend on the document wrapper staying alive.
            using (new Base.Utils.ComWrapperExt<IDocument>(sodmDoc, workspace, true))
            {
                return sodmDoc.DM_Project();
            }
        }

        /// <summary>
        /// Case-insensitive lookup by display string; an unknown or null name yields Cross. Every
        /// enum value must have an entry in cNoERCSymbolStrings, or the indexer throws.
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
        /// Same text as GetStateString_PortIO, but unknown values give an empty string instead of
        /// throwing.
        /// </summary>
        public static string GetStateStringPortIO(TPortIO portIo)
        {
            switch (portIo)
            {
                case TPortIO.Unspecified:
                    return "Unspecified";

                case TPortIO.Output:
                    return "Output";

                case TPortIO.Input:
                    return "Input";

                case TPortIO.Bidirectional:
                    return "Bidirectional";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Uses the required resolve, unlike Sch_GetOwnerProject, so it fails when no
        /// IDeviceSheetManager is registered.
        /// </summary>
        public static string ConvertSheetFileNameToFullPath_DeviceSheet(string sheetFileName)
        {
            var devManager = Base.Utils.IoCProvider.Resolve<IDeviceSheetManager>();
            return devManager.FindDeviceSheetPath(sheetFileName);
        }

        /// <summary>
        /// Maps hit-test kinds to negative cursor ids; 0 means no special cursor. Undefined,
        /// TextData and any unlisted result all fall to 0.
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

        public static string StringFromNoErcSymbolSet(TNoERCSymbol[] noErcSymbolSet)
        {
            return string.Join(",", noErcSymbolSet.Select(noErcSymbol => Consts.cNoERCSymbolStrings[noErcSymbol]));
        }

        /// <summary>
        /// US regions default to USLetter and all others to A4. The invariant culture and neutral
        /// cultures have no region, which makes RegionInfo throw ArgumentException; that case falls
        /// back to A4.
        /// </summary>
        public static TSheetStyle GetDefaultSchSheetStyle()
        {
            try
            {
                return new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName.Equals("US",
                    StringComparison.OrdinalIgnoreCase)
                    ? TSheetStyle.USLetter
                    : TSheetStyle.A4;
            }
            catch (ArgumentException)
            {
                return TSheetStyle.A4;
            }
        }

        /// <summary>
        /// Mode 0 is always "Normal". A null customName throws here on Trim, unlike
        /// GetStateString_DisplayMode, which tolerates null. The two methods also test the blank
        /// name with inverted conditions but give the same result for non-null input.
        /// </summary>
        public static string GetStateStringDisplayMode(int displayMode, string customName)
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
        /// The int is cast straight to the enum, so a value with no entry in cSizeStrings throws
        /// KeyNotFoundException. The same applies to the other ToString mappers here.
        /// </summary>
        public static string SizeToString(int value)
        {
            return Consts.cSizeStrings[(TSize)value];
        }

        /// <summary>
        /// An unmatched string returns default(KeyValuePair).Key, i.e. the enum's zero value,
        /// rather than failing. The same applies to StringToLineStyle and StringToLineShape.
        /// </summary>
        public static TSize StringToSize(string value)
        {
            return Consts.cSizeStrings.FirstOrDefault(item => item.Value.Equals(value, StringComparison.OrdinalIgnoreCase)).Key;
        }

        public static string LineStyleToString(int value)
        {
            return Consts.cLineStyleStrings[(TLineStyle)value];
        }

        public static TLineStyle StringToLineStyle(string value)
        {
            return Consts.cLineStyleStrings.FirstOrDefault(item => item.Value.Equals(value, StringComparison.OrdinalIgnoreCase)).Key;
        }

        public static string LineShapeToString(int value)
        {
            return Consts.cLineShapeStrings[(TLineShape)value];
        }

        public static TLineShape StringToLineShape(string value)
        {
            return Consts.cLineShapeStrings.FirstOrDefault(item => item.Value.Equals(value, StringComparison.OrdinalIgnoreCase)).Key;
        }

        public static string GetStateString_HorizontalAlign(THorizontalAlign horizontalAlign)
        {
            switch (horizontalAlign)
            {
                case THorizontalAlign.Center:
                    return "Center";

                case THorizontalAlign.Left:
                    return "Left";

                case THorizontalAlign.Right:
                    return "Right";

                default:
                    throw new ArgumentOutOfRangeException(nameof(horizontalAlign), horizontalAlign, null);
            }
        }

        public static string GetStateString_HorizontalJustification(TTextJustification justification)
        {
            switch (justification)
            {
                case TTextJustification.BottomLeft:
                case TTextJustification.MiddleLeft:
                case TTextJustification.TopLeft:
                    return "Left";

                case TTextJustification.BottomCenter:
                case TTextJustification.MiddleCenter:
                case TTextJustification.TopCenter:
                    return "Center";

                case TTextJustification.BottomRight:
                case TTextJustification.MiddleRight:
                case TTextJustification.TopRight:
                    return "Right";

                default:
                    throw new ArgumentOutOfRangeException(nameof(justification), justification, null);
            }
        }

        public static string GetStateString_VerticalJustification(TTextJustification justification)
        {
            switch (justification)
            {
                case TTextJustification.BottomLeft:
                case TTextJustification.BottomCenter:
                case TTextJustification.BottomRight:
                    return "Bottom";

                case TTextJustification.MiddleLeft:
                case TTextJustification.MiddleCenter:
                case TTextJustification.MiddleRight:
                    return "Center";

                case TTextJustification.TopLeft:
                case TTextJustification.TopCenter:
                case TTextJustification.TopRight:
                    return "Top";

                default:
                    throw new ArgumentOutOfRangeException(nameof(justification), justification, null);
            }
        }

        public static string GetStateString_ParameterSetStyle(TParameterSetStyle parameterSetStyle)
        {
            switch (parameterSetStyle)
            {
                case TParameterSetStyle.Large:
                    return "Large";

                case TParameterSetStyle.Tiny:
                    return "Tiny";

                default:
                    throw new ArgumentOutOfRangeException(nameof(parameterSetStyle), parameterSetStyle, null);
            }
        }

        public static string GetStateString_PinElectrical(TPinElectrical pinElectrical)
        {
            switch (pinElectrical)
            {
                case TPinElectrical.Input:
                    return "Input";

                case TPinElectrical.IO:
                    return "I/O";

                case TPinElectrical.Output:
                    return "Output";

                case TPinElectrical.OpenCollector:
                    return "Open Collector";

                case TPinElectrical.Passive:
                    return "Passive";

                case TPinElectrical.HiZ:
                    return "HiZ";

                case TPinElectrical.OpenEmitter:
                    return "Open Emitter";

                case TPinElectrical.Power:
                    return "Power";

                default:
                    throw new ArgumentOutOfRangeException(nameof(pinElectrical), pinElectrical, null);
            }
        }

        /// <summary>
        /// Metric units fall back to mm and everything else to mil. These are the only two units
        /// PinPackageLength_Accuracy accepts.
        /// </summary>
        public static TUnit PinPackageLength_DefaultUnit(TUnit unit)
        {
            switch (unit)
            {
                case TUnit.mm:
                case TUnit.Cm:
                case TUnit.um:
                case TUnit.M:
                    return TUnit.mm;

                default:
                    return TUnit.mil;
            }
        }

        /// <summary>
        /// Decimal places for pin package length: 3 for mm and 5 for mil. Any other unit throws, so
        /// convert with PinPackageLength_DefaultUnit first.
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
        /// The value is in seconds and is shown in picoseconds with up to three decimals; 1.5e-12
        /// gives "1.5ps".
        /// </summary>
        public static string DelayToString(double value)
        {
            return $"{value / 1e-12:0.###}ps";
        }

        public static string GetStateString_PortArrowStyle(TPortArrowStyle portArrowStyle)
        {
            switch (portArrowStyle)
            {
                case TPortArrowStyle.NoneHorizontal:
                    return "None (Horizontal)";

                case TPortArrowStyle.Left:
                    return "Left";

                case TPortArrowStyle.Right:
                    return "Right";

                case TPortArrowStyle.LeftAndRight:
                    return "Left & Right";

                case TPortArrowStyle.NoneVertical:
                    return "None (Vertical)";

                case TPortArrowStyle.Top:
                    return "Top";

                case TPortArrowStyle.Bottom:
                    return "Bottom";

                case TPortArrowStyle.TopAndBottom:
                    return "Top & Bottom";

                default:
                    throw new ArgumentOutOfRangeException(nameof(portArrowStyle), portArrowStyle, null);
            }
        }

        public static string GetStateString_PortIO(TPortIO portIo)
        {
            switch (portIo)
            {
                case TPortIO.Unspecified:
                    return "Unspecified";

                case TPortIO.Output:
                    return "Output";

                case TPortIO.Input:
                    return "Input";

                case TPortIO.Bidirectional:
                    return "Bidirectional";

                default:
                    throw new ArgumentOutOfRangeException(nameof(portIo), portIo, null);
            }
        }

        public static string GetStateString_PowerObjectStyle(TPowerObjectStyle powerObjectStyle)
        {
            switch (powerObjectStyle)
            {
                case TPowerObjectStyle.Circle:
                    return "Circle";

                case TPowerObjectStyle.Arrow:
                    return "Arrow";

                case TPowerObjectStyle.Bar:
                    return "Bar";

                case TPowerObjectStyle.Wave:
                    return "Wave";

                case TPowerObjectStyle.PowerGround:
                    return "Power Ground";

                case TPowerObjectStyle.SignalGround:
                    return "Signal Ground";

                case TPowerObjectStyle.Earth:
                    return "Earth";

                case TPowerObjectStyle.GOST_Arrow:
                    return "GOST Arrow";

                case TPowerObjectStyle.GOST_PowerGround:
                    return "GOST Power Ground";

                case TPowerObjectStyle.GOST_Earth:
                    return "GOST Earth";

                case TPowerObjectStyle.GOST_Bar:
                    return "GOST Bar";

                default:
                    throw new ArgumentOutOfRangeException(nameof(powerObjectStyle), powerObjectStyle, null);
            }
        }

        /// <summary>
        /// Null or blank custom names fall back to "Alternate " plus the mode number, for example
        /// "Alternate 2".
        /// </summary>
        public static string GetStateString_DisplayMode(byte mode, string customName)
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
        /// Maps an old-style file name to the extension used by the given document kind. The input
        /// is returned unchanged when it holds ';', when its kind already equals docKind (except
        /// PCBLIB and SCHLIB kinds, which are always converted), or when the extensions already
        /// match.
        /// </summary>
        public static string ConvertFileName_99SEToDXP2004(string originalName, string docKind,
            IClient client = null)
        {
            // A ';' marks a list of names rather than one file, so it is never rewritten.
            if (originalName.Contains(';')) return originalName;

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
            // For SCH targets the old extension, without its leading dot, is folded into the base
            // name. This keeps "a.sch" and "a.asc" from both turning into the same new file name.
            if (string.Equals(docKind, "SCH", StringComparison.OrdinalIgnoreCase)
                && !string.IsNullOrEmpty(origExt))
            {
                shortName = shortName + "_" + origExt.Substring(1);
            }

            // The new extension is joined with "." here, so GetDefaultExtensionForDocumentKind is
            // expected to return it without a leading dot; the comparison at 1584 against
            // GetExtension relies on the same form.
            return Path.Combine(
                Base.Utils.PathHelper.GetDirectoryName(originalName),
                shortName + "." + newExt);
        }

        [SuppressMessage("Design", "CA1031:Do not catch general exception types",
            Justification = "This is the very top level function in Schematic code. Need to do our best.")]
        public static IEnumerable<string> GetResolvedSheetFileNames(string sheetFileName, IProject project,
            IClient client)
        {
            // Splits a ';'-separated list, trims each entry and drops empty ones, so "a.sch;
            // ;b.sch" yields two resolved names. The result is lazy: resolution runs each time the
            // sequence is enumerated, and a null sheetFileName throws on the Split call.
            return sheetFileName.Split(';')
                .Select(n => n.Trim())
                .Where(n => !string.IsNullOrEmpty(n))
                .Select(n => GetResolvedSheetFileName(n, project, client));
        }

        /// <summary>
        /// Resolution order: an exact file-name match in the project wins, then the converted name,
        /// and only if neither matches is the input returned unchanged. A list containing ';' or a
        /// null project skips matching entirely.
        /// </summary>
        public static string GetResolvedSheetFileName(string originalSfn, IProject project,
            IClient client = null)
        {
            if (originalSfn.Contains(';') || project == null)
            {
                return originalSfn;
            }

            int filesCount = project.DM_LogicalDocumentCount();
            for (int i = 0; i < filesCount; i++)
            {
                // Only the file-name part of each project document is compared,
                // case-insensitively, so two project documents in different folders with the same
                // name are not told apart; the first match wins.
                if (string.Equals(Path.GetFileName(project.DM_LogicalDocuments(i).DM_FullPath()), originalSfn,
                        StringComparison.OrdinalIgnoreCase))
                {
                    return originalSfn;
                }
            }

            // Second pass with the name converted for the "SCH" kind, so a sheet saved under its
            // old extension still resolves once the project holds the converted file. For
            // "sheet1.sch" the candidate becomes "sheet1_sch" plus the default SCH extension,
            // provided that extension differs from ".sch".
            var convertedName = RtSchematicExt.ConvertFileName_99SEToDXP2004(originalSfn, "SCH", client);
            for (int i = 0; i < filesCount; i++)
            {
                if (string.Equals(Path.GetFileName(project.DM_LogicalDocuments(i).DM_FullPath()), convertedName,
                        StringComparison.OrdinalIgnoreCase))
                {
                    return convertedName;
                }
            }

            return originalSfn;
        }

        /// <summary>
        /// The rule kind is narrowed to a byte before the enum cast, so only the low eight bits of
        /// DM_RuleKind are used.
        /// </summary>
        public static bool IsSupportedByConstraintManager(IRule rule)
        {
            return ((TRuleKind)(byte)rule.DM_RuleKind()).IsInAny(RT_PCB.Consts.cPhysicalRuleKinds,
                RT_PCB.Consts.cElectricalNetsRuleKinds,
                RT_PCB.Consts.cElectricalDiffPairsRuleKinds, RT_PCB.Consts.cElectricalPinPairsRuleKinds, RT_PCB.Consts.cClearanceRuleKinds);
        }
    }
}
