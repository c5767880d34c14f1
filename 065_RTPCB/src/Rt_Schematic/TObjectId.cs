namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TObjectId type.
/// </summary>
/// <remarks>
/// eClipBoardContainer identifies a container used internally when an objects is copied.
/// eNote TNote object identifier.
/// eProbe TProbe object identifier.
/// eRectangle TRectangle object identifier.
/// eLine TLine object identifier.
/// eConnectionLine TConnectionLine object identifier.
/// eBusEntry TBusEntry object identifier.
/// eArc TArc object identifier.
/// eEllipticalArc TEllipticalArc object identifier.
/// eRoundRectangle TRoundRectangle object identifier.
/// eImage TImage object identifier.
/// ePie TPie object identifier.
/// eTextFrame TTextFrame object identifier.
/// eRichTextDocument TRichTextDocument object identifier.
/// eEllipse TEllipse object identifier.
/// eJunction TJunction object identifier.
/// ePolygon TPolygon object identifier.
/// ePolyline TPolyline object identifier.
/// eWire TWire object identifier.
/// eBus TBus object identifier.
/// eBezier TBezier object identifier.
/// eLabel TLabel object identifier.
/// eHyperlink THyperlink object identifier.
/// eNetLabel TNetLabel object identifier.
/// eDesignator TDesignator object identifier.
/// eSchComponent TSchComponent object identifier.
/// eParameter TParameter object identifier.
/// eParameterSet TParameterSet object identifier.
/// eParameterList TParameterList object identifier.
/// eSheetName TSheetName object identifier.
/// eSheetFileName TSheetFileName object identifier.
/// eSheet TSheet object identifier.
/// eSchLib TSchLib object identifier.
/// eSymbol TSymbol object identifier.
/// eNoERC TNoERC object identifier.
/// eErrorMarker TErrorMarker object identifier.
/// ePin TPin object identifier.
/// ePort TPort object identifier.
/// ePowerObject TPowerObject object identifier.
/// eSheetEntry TSheetEntry object identifier.
/// eSheetSymbol TSheetSymbol object identifier.
/// eTemplate TTemplate object identifier.
/// eTaskHolder TTaskHolder object identifier.
/// eMapDefiner TMapDefiner object identifier.
/// eImplementationMap TImplementationMap object identifier.
/// eImplementation TImplementation object identifier.
/// eImplementationsList TImplementationsList object identifier.
/// eCrossSheetConnector TCrossSheetConnector object identifier.
/// eCompileMask TCompileMask object identifier.
/// eOpenBusComponent TOpenBusComponent object identifier.
/// eOpenBusLink TOpenBusLink object identifier.
/// eOpenBusDesignator TOpenBusDesignator object identifier.
/// eOpenBusPort TOpenBusPort object identifier.
/// eHighLevelCodeSymbol THighLevelCodeSymbol object identifier.
/// eHighLevelCodeEntry THighLevelCodeEntry object identifier.
/// eOpenBusPinGroup TOpenBusPinGroup object identifier.
/// eBlanket TBlanket object identifier.
/// eRTFLink TRTFLink object identifier.
/// eFSMState TFSMState object identifier.
/// eFSMTransition TFSMTransition object identifier.
/// eCommentThread TCommentThread object identifier.
/// eCommentThreadNote TCommentThreadNote object identifier.
/// eFSMNote TFSMNote object identifier.
/// eLastObjectId identifies the last object in the list and currently has no specificity.
/// </remarks>
public enum TObjectId
{
	/// <summary>
	/// This is a lower sentinel and is not a real object kind. Actual object kinds begin at
	/// eClipBoardContainer.
	/// </summary>
	eFirstObjectID = 0,
	/// <summary>
	/// This is an internal container used when objects are copied.
	/// </summary>
	eClipBoardContainer = 1,
	eNote = 2,
	eProbe = 3,
	eRectangle = 4,
	eLine = 5,
	eConnectionLine = 6,
	eBusEntry = 7,
	eArc = 8,
	eEllipticalArc = 9,
	eRoundRectangle = 10,
	eImage = 11,
	ePie = 12,
	eTextFrame = 13,
	eRichTextDocument = 14,
	eEllipse = 15,
	eJunction = 16,
	ePolygon = 17,
	ePolyline = 18,
	eWire = 19,
	eBus = 20,
	eBezier = 21,
	eLabel = 22,
	eHyperlink = 23,
	eNetLabel = 24,
	eDesignator = 25,
	eSchComponent = 26,
	eParameter = 27,
	eParameterSet = 28,
	eParameterList = 29,
	eSheetName = 30,
	eSheetFileName = 31,
	eSheet = 32,
	eSchLib = 33,
	eSymbol = 34,
	eNoERC = 35,
	eErrorMarker = 36,
	ePin = 37,
	ePort = 38,
	ePowerObject = 39,
	eSheetEntry = 40,
	eSheetSymbol = 41,
	eTemplate = 42,
	eTaskHolder = 43,
	eMapDefiner = 44,
	eImplementationMap = 45,
	eImplementation = 46,
	eImplementationsList = 47,
	eCrossSheetConnector = 48,
	eCompileMask = 49,
	eOpenBusComponent = 50,
	eOpenBusLink = 51,
	eOpenBusDesignator = 52,
	/// <summary>
	/// The harness values 53 to 56 come before eOpenBusPort, so the OpenBus kinds do not form one
	/// contiguous block.
	/// </summary>
	eHarnessConnector = 53,
	eHarnessEntry = 54,
	eHarnessConnectorType = 55,
	eSignalHarness = 56,
	eOpenBusPort = 57,
	eHighLevelCodeSymbol = 58,
	eHighLevelCodeEntry = 59,
	eOpenBusPinGroup = 60,
	eBlanket = 61,
	eRTFLink = 62,
	eFSMState = 63,
	eFSMTransition = 64,
	eCommentThread = 65,
	eCommentThreadNote = 66,
	eFSMNote = 67,
	eDiagramModule = 68,
	eDiagramModuleName = 69,
	eDiagramModuleSource = 70,
	eDiagramConnector = 71,
	eDiagramBlock = 72,
	eDiagramHarness = 73,
	eDiagramHarnessName = 74,
	eDiagramHarnessSource = 75,
	eDiagramConnectorLink = 76,
	eDiagramPin = 77,
	eVirtualParameter = 78,
	eHarnessWiringDiagram = 79,
	eHarnessLayoutDrawing = 80,
	eHarnessComponent = 81,
	eHarnessWire = 82,
	eHarnessSplice = 83,
	eHarnessLayoutLabel = 84,
	eHarnessLayoutConnectionPoint = 85,
	eHarnessBundle = 86,
	eHarnessLogicalSignal = 87,
	eHarnessPin = 88,
	eHarnessWireLabel = 89,
	eHarnessWireData = 90,
	eHarnessSpliceData = 91,
	eHarnessShield = 92,
	eHarnessTwist = 93,
	eHarnessNoConnect = 94,
	eHarnessNoConnectData = 95,
	eHarnessShieldData = 96,
	eHarnessTwistData = 97,
	eHarnessCable = 98,
	eHarnessCableData = 99,
	eImageParameter = 100,
	eHarnessAssociatedParts = 101,
	eHarnessLibrary = 102,
	eLineView = 103,
	eHarnessCovering = 104,
	eObjectDefinition = 105,
	eHarnessWireBreak = 106,
	eAssociatedObjects = 107,
	eElectronicsSystemDesignDocument = 108,
	eFunctionalBlock = 109,
	eFunctionalConnectionLine = 110,
	eFunctionalTextFrame = 111,
	eSchematicBlock = 112,
	eReuseSheetSymbol = 113,
	eReuseBlockImplementationInfo = 114,
	/// <summary>
	/// This is an upper sentinel with no object behind it. New kinds go before it, and it takes the
	/// next number.
	/// </summary>
	eLastObjectId = 115,
	eBusBendMarker = 116,
	eHarness = 117,
	eNoConnector = 118,
	ePowerPort = 119,
	eBasicFrame = 120,
	ePowerObject_or_ePort = 121,
	eSchDocument = 122,
	eTable = 123,
	eCluster = 124,
	eParameterAlias = 125,
	eDirective = 126,
	ePolyline2 = 127,
	eHarnessLibFile = 128,
	NET = 129,
	kObjectDeviceSheetSymbol = 130,
	kObjectComponentStandAlone = 131,
	eHarnessLayoutComponent = 132,
	eSchParameterSetVariant = 133,
	eSchComponentComment = 134,
	eSchModelDatafileLink = 135,
	eSchImplementationParameters = 136,
	eiComponentModel = 137,
	eReviewGraphicalObject = 138,
	eSchBackplaneConnector = 139,
	eSchSystemAddress = 140,
	eSchBackplaneFirmware = 141,
	eSchAccessPoint = 142,
	eObjectId_GraphicalObject = 143,
	eObjectId_SymbolMark = 144,
	eObjectId_ArcShape = 145,
	eObjectId_RectangleShape = 146,
	eObjectId_LineShape = 147,
	eObjectId_SwitchSymbolShape = 148,
	eSchGUID = 149,
	bcSCHObjectId_SignalHarnessHole = 150,
	bcSCHObjectIdHarness = 151,
	eSchHarnessSheet = 152,
	eSchHarnessDefinition = 153,
	eSchPart = 154,
	eSchString = 155,
	eImplementationParameterObject = 156,
	eObjectId_EmbeddedLibrary = 157,
	eImportedSymbol = 158,
	eDeviceSheetSymbol = 159,
	eSchDifferentialPairDirective = 160,
	eSchCompileMarker = 161,
	eSchCollapsiblePolygon = 162,
	eSchCollapsibleRectangle = 163,
	eSchHarnessPort = 164,
	eSchHarnessLayoutLine = 165,
	eSchHarnessConnectorArray = 166,
	eSchHarnessPortArray = 167,
	eSchHarnessConnectorPort = 168,
	eSchHarnessLabel = 169,
	eSchHarnessTable = 170,
	eSchHarnessNote = 171,
	eSchHarnessDrawingLibrary = 172,
	eSchHarnessCableLine = 173,
	eSchHarnessCableWire = 174,
	eIeBorderObject = 175,
	eIeComponentBodyObject = 176,
	eSchSchematicNumberSheet = 177,
	eSchDataObjectId_GraphicalImage = 178,
	eSCH_Net = 179,
	eFile = 180,
	eEmbeddedRectCounted = 181,
	eWarninigSign = 182,
	eCrossReference = 183,
	eBorder = 184,
	eHarnessEntryNetItem = 185,
	eHarnessPort = 186,
	OBJECT_COMPONENT_BODY = 187,
	OBJECT_SCH_HARNESS_WIRE_SMARTDOCK_COMPONENT = 188,
	eSpline = 189,
	eIEEESymbolLine = 190,
	eHarnessObject = 191,
	eHarnessLine = 192,
	eComment = 193,
	eObjectId_SchDocumentOptions = 194,
	eObjectId_SchDesignatorManager = 195,
	eObjectId_SchComponentManager = 196,
	eHarnessConnectorLabel = 197,
	ePhysicalComponent = 198,
	eParameterSetList = 199,
	eComponentImplementationLink = 200,
	eHarnessConnectorImplementationLink = 201,
	eText = 202,
	eHarnessDefinitionLine = 203,
	eDesignatorStack = 204,
	eImageBitmap = 205,
	eSignalHarnessEntriesLine = 206,
	eBand = 207,
	eImageEmbConnectionLine = 208,
	eJumper = 209,
	eStackedDesignator = 210,
	eImageCrop = 211,
	eFreeVariant_ModuleInstanceDataObject = 212,
	eDesignatorManager = 213,
	eNotUsed = 214,
	eNetPrimitivesWrapper = 215,
	eFindJobCriticalObject = 216,
	eSchFile = 217,
	ID_NET_ARRAY = 218,
	ID_LINE_ARRAY = 219,
	ID_TEXT_ARRAY = 220,
	ID_POLYLINE_ARRAY = 221,
	ID_SUBDRAWING_INSTANCE = 222,
	ID_BUS_LABEL_ARRAY = 223,
	ID_BUS_ENTRY_ARRAY = 224,
	ID_BUS_ENTRY_UNALIGNED_ARRAY = 225,
	ID_TESTPOINT = 226,
	ID_HARNESSDEFINITIONENTRY = 227,
	ID_VGRAPHIC = 228,
	ID_MAPDEFINERDATA = 229,
	ID_SCHPOLYGONBLOCK = 230,
	ID_COMPONENTOTHERWIRINGTYPE = 231,
	ID_CROSSSHEET_DISTINCT_OBJECT = 232,
	ID_SCHSUBDRAWINGBLOCK = 233,
	eContainerObject = 234,
	eBusNet = 235,
	eMultiNet = 236,
	ePositionalPowerPort = 237,
	eParameterSetHolder = 238,
	eOLELink = 239,
	eImplementationMapHolder = 240,
	eSheetEntryHolder = 241,
	eDefaultObject = 242,
	eLegacyDevicePolygon = 243,
	eLegacyDeviceSchematicNote = 244,
	eLegacyDeviceRectangle = 245,
	eNamedVariant = 246,
	eNavigationObj_Harness = 247,
	eCompilePortLink = 248,
	ePDFLine = 249,
	eGraphical = 250,
	eMultiLineText = 251,
	eHyperLinkText = 252,
	eConnector = 253,
	eAlliumPart = 254,
	eLibReference = 255,
	eWaterMark = 256,
	eGlobalPowerObject = 257,
	eBusLine = 258,
	eBusGlyph = 259,
	ePDFText = 260,
	ePDF = 261,
	ePDFArc = 262,
	ePDFEllipticalArc = 263,
	ePDFPicture = 264,
	eSchTableVariant = 265,
	eSchTableRevision = 266,
	eDesignItemId = 267,
	eHelperObject_Dragging = 268,
	eHelperObject_UnFinishedHighLevelToolGraphicalPath = 269,
	eHelperObject_UnFinishedHighLevelToolPhysicalPath = 270,
	eSmartGraphicalObject_Rectangle = 271,
	eSmartGraphicalObject_Ellipse = 272,
	eSmartGraphicalObject_Line = 273,
	eSmartGraphicalObject_Text = 274,
	eSmartGraphicalObject_Polygon = 275,
	eViaBusHighlightIndication = 276,
	eHighLevelToolPreviewPaths = 277,
	eHighLevelToolPreviewGeomItems = 278,
	eBusShape = 279,
	eArtwork_Correction_Data = 280,
	eArtwork_Page_Data = 281,
	eArtwork_Group_Data = 282,
	eArtwork_Channel_Mask_Data = 283,
	eArtwork_Scene_Data = 284,
	eArtwork_Jumbo_Text_Data = 285,
	eArtwork_Jumbo_Drawing_Data = 286,
	eArtwork_Jumbo_Bitmap_Data = 287,
	eArtwork_Page_Group_Reference_Data = 288,
	eArtwork_Jumbo_PDFFile_Data = 289,
	eArtwork_Jumbo_EMFFile_Data = 290,
	eArtwork_Jumbo_HTMLDoc_Data = 291,
	eArtwork_Jumbo_OLEObj_Data = 292,
	eArtwork_Jumbo_HTMLPageImageVDT_Data = 293,
	eArtwork_Jumbo_MetadataReference_Data = 294,
	eArtwork_Jumbo_SharedImageRefcount_Data = 295,
	eArtwork_Jumbo_SharedImage_Data = 296,
	eArtworkMap_Component = 297,
	eArtworkMap_DesignScheme = 298,
	eArtworkMap_DesignSchemeExclusion = 299,
	eArtworkMap_MappingSet = 300,
	eArtworkMap_NetSet = 301,
	eArtworkMap_NetExclusion = 302,
	eArtworkMap_ManualConnections = 303,
	eImplementationGuid = 304,
	eImplementationModelType = 305,
	eImplementationDescription = 306,
	eHarnessBundleLayoutLabel = 307,
	eArc3d = 308,
	NotPresented = 309,
	Part = 310,
	eDocumentHeader_SCH = 311,
	eDocumentHeader_SchLib = 312,
	eImageContainer = 313,
	eInstanceParameter = 314,
	eSimulationData = 315,
	eCommunicationChannel = 316,
	eSchSplitter = 317,
	eSchPartition = 318,
	eSymbolReference = 319,
	// Another version's kinds with no declared kind of the same meaning (part 137's editors by kind).
	eCollapsibleRText = 320,
	ePadSch = 321,
	eSheetLine = 322,
	eTableCell = 323,
	eNetLabelWire = 324,
	eBusLabel = 325,
	eParameterBlanket = 326,
	eConsParameter = 327,
	eConsParameterBlanket = 328,
	eEmbeddedResourceFile = 329,
	eSymbolBlanket = 330,
	eLineSymBlanket = 331,
	eIndicatorBlanket = 332,
	eForwardAnnotationRetain = 333,
	eForwardAnnotationAdd = 334,
	eError = 335,
	eInfo = 336,
	ePreInstall = 337,
	eSrcDocInfo = 338,
	eSchDocInfo = 339,
	ePCBFootprint = 340,
	eComponentGroup = 341,
	eAccessSheet = 342,
	eMultimeter = 343,
	eSymbolReferenceUID = 344,
	eFootprintReferenceUID = 345,
	eScanner = 346,
	eHarnessLayoutWire = 347,
	eHarnessLayoutPinLabel = 348,
	eHarnessLayoutBlanket = 349,
	eAnnotationPower = 350,
	eCustomSheetSymbol = 351,
	eFastMessage = 352,
	eHyperLayoutGenerator = 353,
	// Another version's kinds of an object's named parts (the texts and symbols part 137's object edit picks to copy from).
	eChildSourceObject = 354,
	eChildTargetObject = 355,
	ePortUniqueId = 356,
	ePinDisplayString = 357,
	ePinDesignator = 358,
	eSheetEntryString = 359,
	eSheetEntryName = 360,
	eSheetEntryUniqueId = 361,
	eHarnessConnectorUniqueId = 362,
	ePowerObjectDisplayString = 363,
	ePowerObjectIdentifier = 364,
	eTextFrameText = 365,
	ePowerObjectSymbol = 366,
	ePowerGndObjectSymbol = 367,
	eSignalGndObjectSymbol = 368,
	eEarthGroundObjectSymbol = 369,
	ePinString = 370,
	ePinName = 371,
	ePinUniqueId = 372
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TObjectIdConsts {
	/// <summary>
	/// The range includes both sentinels, so code that wants only real object kinds should skip 0
	/// and 115.
	/// </summary>
	public const TObjectId First = TObjectId.eFirstObjectID;
	public const TObjectId Last = TObjectId.ePinUniqueId;
}
