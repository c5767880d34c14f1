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
	eCluster = 124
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
	public const TObjectId Last = TObjectId.eCluster;
}
