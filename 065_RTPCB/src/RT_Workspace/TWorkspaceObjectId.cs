namespace RT_Workspace;
/// <summary>
/// Members are numbered implicitly from 0 in declaration order, so inserting, removing or
/// reordering a member shifts every later value that clients may already depend on. Append new
/// members only after the last one.
/// </summary>
public enum TWorkspaceObjectId : int
    {
        eIdAbstractObject,
        eIdConnective,
        eIdConnectiveList,
        eIdWorkspace,
        eIdProjectBoardLevel,
        eIdProjectFPGA,
        eIdProjectCore,
        eIdProjectEmbedded,
        eIdProjectLibrary,
        eIdProjectScript,
        eIdProjectFreeDocuments,
        eIdSourceDocument,
        eIdDocumentGeneric,
        eIdDocumentSCH,
        eIdDocumentSCHLIB,
        eIdDocumentPCBLIB,
        eIdDocumentFlattened,
        eIdDocumentEDIF,
        eIdDocumentVHDL,
        eIdDocumentVERILOG,
        eIdDocumentCylelorNetlist,
        eIdDocumentPCADNetlist,
        eIdDocumentPCB,
        eIdDocumentCUPL,
        eIdDocumentAdvSimModel,
        eIdDocumentAdvSimSubCircuit,
        eIdDocumentIntegratedLib,
        /// <summary>
        /// Resolving or updating this kind may return the contained constraints document, if one
        /// exists, rather than this object.
        /// </summary>
        eIdDocumentConstraints,// this means a netlist constraints document
                               // subsequent resolve / update may return the contained constraints document if one exists
        eIdDocumentVendorConstraints, // this is a vendor constraints document
        eIdDocumentPCadPcb,
        eIdDocumentPCadLib,
        eIdDocumentWave,
        eIdDocumentLogicAnalyser,
        eIdDocumentHWPartEditor,
        eIdDocumentBOM,
        eIdDocumentDraftsman,
        eIdNet,
        eIdBus,
        eIdConstraint,
        eIdConstraintGroup,
        eIdPart,
        eIdFullComponent,
        eIdFullComponentInstance,
        eIdImplementation,
        eIdParameter,
        eIdSheetSymbol,
        eIdTextFrame,
        eIdComponentClass,
        eIdNetClass,
        eIdDifferentialPair,
        eIdChannelClass,
        eIdRule,
        eIdRoom,
        eIdPin,
        eIdSheetEntry,
        eIdNetLabel,
        eIdPowerObject,
        eIdCrossSheet,
        eIdPort,
        eIdDifference,
        eIdDifferenceManager,
        eIdModification,
        eIdChangeManager,
        eIdViolation,
        eIdViolationManager,
        eIdComponentMapManager,
        eIdVariantManager,
        eIdVHDLEntity,
        eIdConfiguration,
	    eIdDirective,		// Compiler directives
	    eIdSpatialLine,	    // Spatial manager line / segment
	    eIdSpatialAnalyser,
	    eIdSpatialCompileMask,

	    eIdReaderSCH,	    // Altsim SCH reader
	    eIdReaderSCHLIB,    // Altsim SCHLIB reader
	    eIdReaderPCBLIB,    // Altsim PCBLIB reader
	    eIdReaderEDIF,		// Altsim EDIF reader
	    eIdReaderCUPL,		// Altsim CUPL reader
	    eIdReaderScript,	// Altsim Script reader
	    eIdReaderVHDL,		// Altsim VHDL reader
	    eIdReaderVerific,  // Altsim Verific reader
	    eIdReaderCylelorNetlist,	// Altsim CylelorNetlist reader
	    eIdReaderPCADNetlist,	// Altsim PCADNetlist reader
	    eIdReaderPCB,		//  Altsim PCB reader
	    eIdReaderAdvSimLib, // Altsim AdvSimLib reader	
	    eIdReaderBOM,       // BOM process reader	
	    eIdCamOutputDoc,
	    eIdCamView,
	    eIdCamJob,
	    eIdGeneratedPage,   // Produces pages from a camview
	    eIdPrintView,
	    eIdPrinterJob,
	    eIdPrinter,
	    eIdSignalManager,   // Simulation signal manager
	    eIdSignal,          // Simulation signal name / vector
	    eIdSignalNode,      // Node / signal in Simulation signal manager
	    eIdSignalLink,      // Non hierarchy link between signals / nodes
	    eIdSubNet,          // Simulation subnet in a physical subcircuit
	    eIdEntityPort,      // A port within an hdl entity
	    eIdInstancePort,    // A port within an instantiated hdl entity
	    eIdInstance,        // An instance of an hdl entity
	    eIdExternalObject,
	    eIdHashedSCHObject, // Where Net / Port / Pin / Same Name Sheet Symbol etc (should be all but component)
	    eIdHashedPCBObject, // Where netnet and component (should be all but all are hashed in pcb)
	    eIdPCBInstance,     // Instance of a physical pcb component
	    eIdConnector,       // "Connect:: / CBX:::" objects
	    eIdConnection,      // Connection
	    eIdConnectorMap,    // A container for the above single connector endpoults and the aggregated connection
	    eIdMemoryConfiguration,
	    eIdToolChainOptions,
	    eIdDocumentOpenBus, // placeholder for saving an OpenBus src file

		eIdDocumentHarnessDefinitions, // placeholder for saving an Harness Definitions src file
		eIdHarnessDefinition, // Harness definition inside Harness Definitions src file

	    eIdPlugIn,

	    eIdDocumentSimData,  // Placeholder for saving a sim data custom file

	    eIdDocumentC, // placeholder for saving a C file
	    eIdDocumentH, // placeholder for saving a H file
	    eIdHighLevelCodeSymbol,         // Smallest unit under which spatial things are compiled
	    eIdSpatialBlanket,        // Spatial blanket

	    // hierarchy for class regions etc..
	    eIdClassCluster,

	    eIdDocumentMelnotroLibrary, // placeholder for saving an intlib document

        eIdPCBConfiguration,
        eIdFPGAConfiguration,

        eIdEmbeddedConfiguration,

        eIdPortTimingSource,

        eIdDocumentFSM, // FSM document

	    eIdFSMState, // State object
	    eIdFSMTransition, // Transition object

        eIdHighLevelCodeRoutine,       // routine (i.e. subprogram) instead of function,
        eIdHighLevelCodeMemory,        // access memory from any software magically and represent them as primary and not secondary scalars.

        eIdDocumentPVLIB, // placeholder for saving an pvlib document

        eIdProjectSystemDesign,

        eIdProjectHarness,

        eIdDocumentMBA,

        // System Diagram
        eIdDocumentSystemDesign = 134,  // Place holder for a schematic document.
                                        // Those documents define dual level system design schematic (Module to Block)
                                        // Programming objects
        eIdSLDiagramModule = 135,       // System level diagram ObjId-s
        eIdSLDiagramBlock,              // Holds all parameters, attributes, used code files as projects etc.
        eIdSLDiagramConnector,          // Implicitly mapped to Signal-s and Signal Link-s. Also synced to Port-s.
        eIdSLDiagramHarness,            // "" to busses and Net-s.
        // Report Objects
        eIdMBAEmbeddedDocument,

        eIdSLDiagramConnection,         // Connecting Connector-s
        eIdSLDiagramPhysicalConnection, // Documentation level connection. Visualization of SLDiagramConnector mapping.
        
        eIdDifferentialPairClass,

	    eIdDocumentPcbLayerStack,		
	    eIdDocumentConstraintManager,   //placeholder object for saving a Constraint Manager Document

        eIdHarnessConnector,
        eIdHarnessEntry,

		eIdDocumentVirtualBOM,

        eIdReuseBlocks,
        eIdReuseBlock,
        eIdReuseComponent,
        eIdNote,

        eIdProjectHarnessDesign,
        eIdDocumentHarnessWiringDiagram,
        eIdDocumentHarnessLayoutDrawing,
        eIdDocumentVariantManager,
	    eIdDocumentHarnessLibrary,

        eIdSplice,
		eIdInlineSplice,
        eIdNoConnect,

	    eIdCable,
	    eIdTwist,
	    eIdShield,
	    eIdConnectionPoint,
	    eIdBraid,
        eIdLayoutLabel,
	    eIdDocumentConstraintManager2,

        // Classes
        eIdClearancesMatrix,
        eIdClearancesMatrixRule,

        eIdPinPair,

        eIdxSignalClass,

        eIdClearancesMatrixScope,

        eIdWireBreak,

        eIdHarnessConfiguration,

        eIdxNet,
        eIdxNetClass,

	    eIdDocumentElectronicsSystemDesign,
        eIdFunction,
        eIdInterface,
	    eIdSchConstraintsData,
	    eIdDocumentConstraintManagerPCB,
	    eIdDocumentConstraintManagerSCH,

        eIdReuseNet,

	    eIdConstraintManagerData,

        eIdDocumentSystemDataModel,
        eIdSystemFunction,
        eIdSystemHardwareComponent,
        eIdSystemSoftwareComponent,

        eIdSystemPort,
        eIdSystemPin,

        eIdProjectSolution,

        eIdSDHarnessDefinition,

        eIdSDEntryDefinition,
        eIdSDComponentDefinition,
        eIdSDConnectionDefinition,
        wmDevice,
        wmFreeSchDocument,
        eObjectKind_SchHarnessLayoutCovering,
        eWSObject_StorageLocation,
        IDM_VARIANT_OBJECT,
        eWorkspaceObject_Document,
        eWorkspaceObject_Project,
        eWorkspaceDeviceSheetProject,
        // The object kinds the workspace manager's changes (164) name and no member above means.
        DMObjectKind_AutoComponentComponentLink,
        DMObjectKind_AutoComponentNetLink,
        DMObjectKind_AutoComponentPinLink,
        DMObjectKind_AutoSupplyNetLink,
        DMObjectKind_AutoSupplyPinLink,
        DMObjectKind_COEcomponentDefinition,
        DMObjectKind_COEconnectionDefinition,
        DMObjectKind_Class,
        DMObjectKind_ComponentModel,
        DMObjectKind_ComponentType,
        DMObjectKind_ConstraintReturn,
        DMObjectKind_ConstraintSet,
        DMObjectKind_DataSheetLink,
        DMObjectKind_ExtendableMember,
        DMObjectKind_Flavour,
        DMObjectKind_Footprint,
        DMObjectKind_GenericComponentModel,
        DMObjectKind_GenericComponentModelFile,
        DMObjectKind_ItemRevisionChange,
        DMObjectKind_ParameterVariation,
        DMObjectKind_Path,
        DMObjectKind_SupplierLink,
        DMObjectKind_UserSignal,
        DMObjects_Project,
        DM_BOARD,
        DM_BOARD_STRATEGY,
        DM_COMPONENT_SCOPE_CLASS,
        DM_CUSTOM_ECO,
        DM_ENGINEERING_CHANGE_ORDER,
        DM_INFORMATION_CATEGORY,
        DM_INFORMATION_OBJECT,
        DM_LIB_PACKAGE_SRC,
        DM_MANUFACTURER_PART_ORDER,
        DM_NCL,
        DM_NET_SCOPE_CLASS,
        DM_PARAMETER_VARIATION,
        DM_PCB_LAYER_STACK,
        DM_PLACEMENT_SET,
        DM_RELEASE,
        DM_RS_STACKUP_OBJECT,
        DM_SCH_LIB_COMPONENT,
        DM_SCH_PROJECT,
        DM_SDENTRY_CLASS,
        DM_SDPORT_CLASS,
        DM_SHEET,
        DM_SPLIT_PLANE,
        DM_SYSTEM_DESIGN,
        DM_SYSTEM_DESIGN_OPTION,
        DM_TEMPLATE,
        DM_VIA_STYLE,
        cIWSDocument,
        eComponentMapping,
        eFileObject_SchDoc,
        eNetItem,
        ePCBObject_ConstraintSet,
        ePCBObject_RoomChannel,
        ePCBObject_RoomComponentClass,
        ePCBObject_RoomMember,
        ePCBObject_RuleClear,
        ePCBObject_RuleScope,
        ePCBObject_RuleSetSubRule,
        ePCBObject_RuleSmdToCornerObj,
        ePCBObject_RuleWidth,
        eSystemDesignObject_Module,
        eSystemDesignObject_Project,
        eSystemDesignObject_System,
        // Another version's kinds (part 168, differences) with no declared kind of the same meaning.
        eSchLogicalObject,
        ePcbSchLogicalObject,
        eSchSheetPort,
        ePcbLibCompDef,
        ePcbAddMember,
        ePcbChannel,
        ePcbChannelClassMember,
        eParameterSet,
        eVariant,
        eMovedSchObjects,
        eDMExtraObjectKind,
        // The lines part 170 displays when highlighting, with no declared kind either.
        eIdLine,
        // The object kinds the workspace manager's comparators (165) name and no member above means.
        eClassObject,
        eClassObjectFromToClass,
        eClassObjectSignalIntegrityClass,
        eComponentObject,
        eFromTo,
        eGenericObject,
        eGenericPCBObject,
        eOpenPcb_Pad,
        eViewConfiguration,
        // The ActiveBOM server's (004) name for the free documents project.
        WS_FREE_DOCUMENTS_PROJECT = eIdProjectFreeDocuments,
        // Part 137's name of no workspace object: the abstract object.
        evwoNone = eIdAbstractObject,

	    // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
	    Default = eIdProjectFreeDocuments,
        // Another version's kinds of cross-reference texts (139's project content tracker counts
        // the texts of each kind), after the last id.
        eWOB_ComponentCrossRefSheetName = eViewConfiguration + 1,
        eWOB_NetCrossSheetName,
        // Part 086's kinds with no declared kind of the same meaning: flexible PCB and generic
        // projects, and the kind of a violation object that stands for no real object.
        cFlexiblePcbProject,
        cGenericProject,
        eFakeDevice,
        // Part 138's kinds with no declared kind of the same meaning: harness entries of ports and
        // sheet symbols, the signal nodes of harness and sheet entries, a sub-project's target
        // file, and the electronics system design's key components and pin configurations.
        ePortHarnessEntry,
        eSheetHarnessEntry,
        eSignalNodeHarnessEntry,
        eSignalNodeSheetEntry,
        eTarget,
        eKeyComponent,
        eEsdPinConfiguration,
        // The net item kinds 167's workspace manager tells apart with no declared kind of their own: short
        // circuit directives and the two net tie component kinds.
        kWorkspaceObjectIdShortCircuit,
        kWorkspaceObjectIdNetTie_BOM,
        kWorkspaceObjectIdNetTie_NoBOM,
        // Part 143's kind of a classification (a project of that kind is given no new sheets).
        eWSObject_ClassificationId,
        // Part 085's name for the free documents project (documents of no real project).
        eWOT_ImplicitProject = eIdProjectFreeDocuments,
	};
/// <summary>
/// Bounds of the enum, used for range checks and iteration over the ids.
/// </summary>
public static class TWorkspaceObjectIdConsts
{
    public const TWorkspaceObjectId First = TWorkspaceObjectId.eIdAbstractObject;
    /// <summary>
    /// Must be updated whenever a member is appended after eIdSDConnectionDefinition, or the range
    /// silently drops the new ids.
    /// </summary>
    public const TWorkspaceObjectId Last = TWorkspaceObjectId.eWSObject_ClassificationId;
}
