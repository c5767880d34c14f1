/*
 * Integer and string constants under image-index and image-name names, grouped by area with plain
 * section comments. The integers are not a sequence: many names share one value and the ranges
 * have gaps, so a value cannot be mapped back to a single name. Some shared values are written as
 * literals and others as references to another constant. Only the referenced ones follow their
 * target when it changes. The strings at the end are names rather than positions, and related
 * names differ only by a suffix.
 */
namespace Images
{
    /// <summary>
    /// Every member is a const, so C# compiles each value into any calling assembly. Changing a
    /// number here does not reach callers until those callers are rebuilt.
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// -1 is the only negative value in the class, so it cannot collide with any real position
        /// defined here.
        /// </summary>
        public const int cNoImageIndex = -1;
        public const int cImageIndexProject = 60;
        public const int cImageIndexProjectCompile = 210;
        /// <summary>
        /// 6 is written as a literal for five names: this one, cImageIndexFreeDocumentsProject,
        /// cImageIndexConnectiveList, cImageIndexErrorList and cImageIndexFolder_NoError. Changing
        /// one of them does not move the others.
        /// </summary>
        public const int cImageFolder = 6;
        public const int cImageOpenDocument = 68;
        public const int cImageCloseDocument = 69;
        public const int cImageNewFromExistingDocument = 70;
        public const int cImageParts = 40;
        public const int cImageGenericParts = 59;
        public const int cImageIndexVHDL = 44;
        /// <summary>
        /// The two workspace values 54 and 55 are adjacent, and 56 is used next by the PCB project
        /// constants.
        /// </summary>
        public const int cImageIndexWorkspace = 54;
        public const int cImageIndexWorkspace2 = 55;
        public const int cImageIndexPcbLayer = 51;
        public const int cImageIndexEmptySection = 9;
        /// <summary>
        /// This block uses 262 and 264 to 267. The value 263 belongs to cImageIndexManagedOutputJob
        /// further down, so the block is not one contiguous run.
        /// </summary>
        public const int cImageIndexCamJob = 262;
        public const int cImageIndexPcbLayerSet = 264;
        public const int cImageIndexIteratedPcbLayer = 265;
        public const int cImageIndexPrintoutSet = 266;
        public const int cImageIndexDrillPrintoutSet = 267;

        public const int cImageIndexFreeDocumentsProject = 6;
        public const int cImageIndexPCBProject = 56;
        /// <summary>
        /// Shares 56 with cImageIndexPCBProject as a separate literal rather than by reference, so
        /// each must be edited on its own.
        /// </summary>
        public const int cImageIndexCSPCBProject = 56;
        public const int cImageIndexEmbeddedProject = 58;

        /// <summary>
        /// cImageSearch is 38, while cImageIndexSearch further down is 254. The two similar names
        /// give different values.
        /// </summary>
        public const int cImageSearch = 38;
        public const int cImageSearchSelected = 39;

        public const int cImageIndexPCB = 52;
        public const int cImageIndexSitus = 75;
        public const int cImageIndexPCBVariant = 53;
        public const int cImageIndexPCBConfiguration = 208;

        public const int cImageIndexParameter = 24;

        public const int cImageIndexDocumentList = 26;

        /// <summary>
        /// 351 is given to both the server and virtual parameter names, and any lookup keyed by the
        /// value cannot tell them apart.
        /// </summary>
        public const int cImageIndexServerParameter = 351;
        public const int cImageIndexVirtualParameter = 351;
        /// <summary>
        /// 62 appears three times: here, for cImageIndexTextFile, and for
        /// cVcsImageNotInVersionControl.
        /// </summary>
        public const int cImageIndexGenericDocument = 62;
        public const int cImageIndexTextFile = 62;
        public const int cImageIndexGenericDocuments = 215;

        public const int cImageIndexSheetSymbolList = 30;
        public const int cImageIndexPartList = 32;
        public const int cImageIndexPinList = 5;
        public const int cImageIndexTextFrameList = 28;
        public const int cImageIndexWave = 25;
        /// <summary>
        /// Tick and cross take 3 and 4. The value 4 is reused as a literal by the connective,
        /// violation, modification and difference names, and 3 is reused by cImageIndexRoom.
        /// </summary>
        public const int cImageIndexTick = 3;
        public const int cImageIndexCross = 4;
        public const int cImageIndexAuto = 180;

        /// <summary>
        /// Connective and ConnectiveList (4 and 6) repeat values already used by cross and folder.
        /// </summary>
        public const int cImageIndexConnective = 4;
        public const int cImageIndexConnectiveList = 6;

        public const int cImageIndexFlattenedHierarchy = 115;

        /// <summary>
        /// 8 is the most shared value in the class. It is used by cross-sheet group,
        /// implementation, component map manager, variant manager, VHDL entity, difference list and
        /// cImageIndexFolder_Error.
        /// </summary>
        public const int cImageIndexCrossSheetGroup = 8;
        public const int cImageIndexNet = 1;
        public const int cImageIndexBus = 21;
        /// <summary>
        /// 2 is shared by part, sub-part, component mapping and rule.
        /// </summary>
        public const int cImageIndexPart = 2;
        public const int cImageIndexDatabasePart = 145;
        public const int cImageIndexComponent = 20;
        public const int cImageIndexPcbFootprint = 253;
        /// <summary>
        /// Footprint and deleted footprint both resolve to 36. cImageIndexPcbFootprint is a
        /// different value, 253.
        /// </summary>
        public const int cImageIndexFootprint = 36;
        public const int cImageIndexPCB3D = 106;
        public const int cImageIndexDeletedFootprint = 36;
        public const int cImageIndexSubPart = 2;
        public const int cImageIndexImplementation = 8;
        public const int cImageIndexSheetSymbol = 13;
        public const int cImageIndexOffSheetSheetSymbol = 88;
        public const int cImageIndexTextFrame = 18;
        public const int cImageIndexNote = 136;
        public const int cImageIndexPin = 19;
        public const int cImageIndexPad = 41;
        public const int cImageIndexHiddenName = 19;
        public const int cImageIndexNetLabel = 22;
        public const int cImageIndexHyperlink = 260;
        public const int cImageIndexPowerObject = 16;
        public const int cImageIndexPort = 17;
        public const int cImageIndexCrossSheetConnector = 91;
        public const int cImageIndexSheetEntry = 14;
        public const int cImageIndexViolation = 4;
        public const int cImageIndexComponentMapping = 2;
        public const int cImageIndexComponentMapManager = 8;
        public const int cImageIndexVariantManager = 8;
        public const int cImageIndexVHDLEntity = 8;
        public const int cImageIndexModification = 4;
        public const int cImageIndexModificationList = 9;
        public const int cImageIndexDifference = 4;
        public const int cImageIndexDifferenceList = 8;
        public const int cImageIndexNetParameter = 24;
        /// <summary>
        /// 15 is shared by every processor name in this section and the next two, and also by
        /// cImageIndexSchematicSheet and cImageIndexOpenBusDocument.
        /// </summary>
        public const int cImageIndexSchematicSheetProcessor = 15;
        public const int cImageIndexSchematicLibraryProcessor = 15;
        public const int CImageIndexEdifDocumentProcessor = 15;
        public const int cImageIndexEdifLibraryProcessor = 15;
        public const int CImageIndexCUPLDocumentProcessor = 63;
        public const int cImageIndexSimModel = 217;
        public const int cImageIndexScriptDocumentProcessor = 65;
        public const int cImageIndexScriptDocument = 326;
        /// <summary>
        /// 65 is shared with cImageIndexScriptDocumentProcessor. cImageIndexScriptDocument uses 326
        /// instead.
        /// </summary>
        public const int cImageIndexBOMTemplateDocument = 65;
        public const int cImageIndexProjectTemplateDocument = 321;
        public const int cImageIndexProjectDocument = 327;
        public const int cImageIndexDatasheetDocument = 324;
        /// <summary>
        /// The values from 321 to 334 are spread across this section and the catalog section
        /// further down. Examples are 320 and 323 for catalogs, 328 for the project folder and 335
        /// for the draftsman template catalog.
        /// </summary>
        public const int cImageIndexLayerStack = 332;
        public const int cImageIndexDraftsmanDocumentTemplate = 333;
        public const int cImageIndexDraftsmanSheetTemplate = 334;
        public const int cImageIndexProjectReviewPackage = 341;

        public const int CImageIndexVHDLDocumentProcessor = 15;
        public const int CImageIndexVHDLModelLibraryProcessor = 15;

        public const int cImageIndexNetlistFileProcessor = 15;
        public const int cImageIndexBoardProcessor = 15;
        public const int cImageIndexAdvSimDocumentProcessor = 15;

        public const int cImageIndexSpatialAnalyser = 15;
        public const int cImageIndexBusSection = 92;
        public const int cImageIndexBusElement = 34;
        public const int cImageIndexErrorList = 6;

        public const int cImageIndexSpatialLine = 1;

        /// <summary>
        /// 7 is shared by the component, net and differential-pair class names and by
        /// cImageIndexFolder_Warning. The differential pair itself uses 337.
        /// </summary>
        public const int cImageIndexComponentClass = 7;
        public const int cImageIndexNetClass = 7;
        public const int cImageIndexDifferentialPair = 337;
        public const int cImageIndexDifferentialPairClass = 7;
        public const int cImageIndexRule = 2;
        public const int cImageIndexRoom = 3;

        public const int cImageIndexHarnessConnector = 148;
        public const int cImageIndexHarnessEntry = 149;

        /// <summary>
        /// The folder severities run upward as 6, 7, 8, 9 for no error, warning, error and fatal.
        /// Suppressed is 258, outside that run.
        /// </summary>
        public const int cImageIndexFolder_NoError = 6;
        public const int cImageIndexFolder_Warning = 7;
        public const int cImageIndexFolder_Error = 8;
        public const int cImageIndexFolder_Fatal = 9;
        public const int cImageIndexFolder_Suppressed = 258;

        /// <summary>
        /// The marker severities follow the same order as the folders, at 71 to 74. Suppressed is
        /// 259, next to the folder's 258.
        /// </summary>
        public const int cImageIndexMarker_NoError = 71;
        public const int cImageIndexMarker_Warning = 72;
        public const int cImageIndexMarker_Error = 73;
        public const int cImageIndexMarker_Fatal = 74;
        public const int cImageIndexMarker_Suppressed = 259;

        public const int cImageIndexGeneratedPage = 33;
        /// <summary>
        /// PrintView shares 61 with cImageIndexOutput, and PrinterJob shares 67 with
        /// cImageIndexOutputJobsCatalog. The disabled print view is 261.
        /// </summary>
        public const int cImageIndexPrintView = 61;
        public const int cImageIndexPrintViewDisabled = 261;
        public const int cImageIndexPrinterJob = 67;
        public const int cImageIndexPrinter = 49;
        public const int cImageIndexOutput = 61;
        public const int cImageIndexOutputJobsCatalog = 67;
        public const int cImageIndexManagedOutputJob = 263;

        /// <summary>
        /// The off-sheet names run 77 to 84, then 93 and 101. The gaps are filled by other names,
        /// for example 88, 91 and 92 for the off-sheet sheet symbol, the cross-sheet connector and
        /// the bus section.
        /// </summary>
        public const int cImageIndexOffSheetPart = 77;
        public const int cImageIndexOffSheetBus = 78;
        public const int cImageIndexOffSheetNet = 79;
        public const int cImageIndexOffsheetPin = 80;
        public const int cImageIndexOffsheetPort = 81;
        public const int cImageIndexOffSheetSheetEntry = 82;
        public const int cImageIndexOffSheetNetLabel = 83;
        public const int cImageIndexOffSheetPowerObject = 84;
        public const int cImageIndexOffSheetBusSection = 93;
        public const int cImageIndexOffSheetCrossSheet = 101;

        public const int cImageIndexDownArrow = 89;
        public const int cImageIndexDownArrow_Highlight = 90;
        public const int cImageIndexDatabase = 94;

        public const int cImageIndexTableLink = 96;
        public const int cImageIndexTableLinkSelected = 97;

        public const int cImageIndexRedMinus = 98;
        public const int cImageIndexGreenPlus = 99;

        public const int cImageIndexCompiledIntegratedLibrary = 100;

        public const int cImageIndexBlueTriangle = 102;

        public const int cImageIndexGrayTriangle = 103;
        public const int cImageIndexGrayMinus = 104;
        public const int cImageIndexGrayPlus = 105;

        public const int cImageIndexHardDevice = 107;

        public const int cImageIndexProjectVariant = 108;

        public const int cImageIndexSearchError = 110;
        public const int cImageIndexFindInFiles = 111;
        public const int cImageIndexReplaceInFiles = 112;

        public const int cImageIndexViewsDocuments = 113;
        /// <summary>
        /// 114 is also assigned to cImageIndexUnifiedLibrary, so the views panel and unified
        /// library names give the same value.
        /// </summary>
        public const int cImageIndexViewsPanels = 114;
        /// <summary>
        /// 115 is also assigned to cImageIndexFlattenedHierarchy.
        /// </summary>
        public const int cImageIndexViewsControlPanels = 115;

        public const int cImageIndexFadedCross = 116;

        public const int cImageIndexBlueTick = 117;

        /// <summary>
        /// Constraint reuses 24, the value of cImageIndexParameter and cImageIndexNetParameter. The
        /// constraint file has its own value, 119.
        /// </summary>
        public const int cImageIndexConstraint = 24;
        public const int cImageIndexConstraintFile = 119;

        public const int cImageIndexConfiguration = 121;

        public const int cImageIndexHarnessDefinition = 147;

        /// <summary>
        /// 137 is also cImageIndexPCBComponentMask, so the harness error and component mask names
        /// collide.
        /// </summary>
        public const int cImageIndexHarnessError = 137;

        public const int cImageIndexSheetEntryPortLink = 120;

        public const int cImageIndexSchematicSheet = 15;

        public const int cImageIndexOpenBusDocument = 15;

        public const int cImageIndexNoERC = 23;

        public const int cImageIndexRemoveSchParameter = 23;
        public const int cImageIndexOrangeExclamation = 122;

        public const int cImageIndexConnectedCopperAmber = 123;
        public const int cImageIndexConnectedCopperGreen = 124;
        public const int cImageIndexConnectedCopperRed = 125;
        public const int cImageIndexConnectedCopperYellow = 126;


        /// <summary>
        /// The primitives take 127 to 135 and the masks 137 to 144. The value 136 between them is
        /// cImageIndexNote.
        /// </summary>
        public const int cImageIndexPCBArc = 127;
        public const int cImageIndexPCBComp = 128;
        public const int cImageIndexPCBFill = 129;
        public const int cImageIndexPCBFreePrimitives = 130;
        public const int cImageIndexPCBPad = 131;
        public const int cImageIndexPCBRegion = 132;
        public const int cImageIndexPCBPoly = 133;
        public const int cImageIndexPCBTrack = 134;
        public const int cImageIndexPCBVia = 135;
        public const int cImageIndexPCBComponentMask = 137;
        public const int cImageIndexPCBPadMask = 138;
        public const int cImageIndexPCBTrackMask = 139;
        public const int cImageIndexPCBFillMask = 140;
        public const int cImageIndexPCBPolygonMask = 141;
        public const int cImageIndexPCBViaMask = 142;
        public const int cImageIndexPCBArcMask = 143;
        public const int cImageIndexPCBTextMask = 144;
        /// <summary>
        /// The floor shadow jumps to 207, outside the run of the primitive and mask values above.
        /// </summary>
        public const int cImageIndexPCBFloorShadow = 207;

        public const int cImageIndexGreenRecycle = 146;
        public const int cImageIndexOrangeQuestion = 150;

        public const int cImageIndexDeviceSheet = 151;
        public const int cImageIndexDeviceSheetFolder = 152;
        public const int cImageIndexHighLevelCodeEntry = 153;
        /// <summary>
        /// Symbol, routine and memory all resolve to 155. Entry is 153, and 154 is taken by
        /// cImageIndexPDF.
        /// </summary>
        public const int cImageIndexHighLevelCodeSymbol = 155;
        public const int cImageIndexHighLevelCodeRoutine = 155;
        public const int cImageIndexHighLevelCodeMemory = 155;
        public const int cImageIndexRelease = 11;
        public const int cImageIndexPDF = 154;
        public const int cImageIndexFiles = 42;
        public const int cImageIndexPublishToWeb = 156;
        public const int cImageIndexMultimedia = 209;

        // solution services

        public const int cImageIndexRevision = 157;
        /// <summary>
        /// Revision and history take 157 and 158. Those sit directly below the first
        /// version-control value, 160, with 159 used by cImageIndexHarnessDefinitionProblem.
        /// </summary>
        public const int cImageIndexHistory = 158;

        // doc-processor connector icons
        public const int cImageIndexCynovioConnector = 268;

        // link to URL icon
        public const int cImageIndexCynovioUrl = 269;

        // deploy link icon
        public const int cImageIndexDeployUrl = 270;

        // text document library
        public const int cImageIndexRichText = 271;
        /// <summary>
        /// The rich text and text document library values are adjacent, 271 and 272, following the
        /// connector, URL and deploy values 268 to 270.
        /// </summary>
        public const int cImageIndexTextDocumentLibrary = 272;

        // content cart
        public const int cImageIndexContentCart = 276;

        // shared folder
        public const int cImageIndexSharedFolder = 205;

        // Binary Catalog
        public const int cImageIndexBinaryCatalog = 286;

        // 3D Library
        public const int cImageIndex3dLibrary = 302;

        // Reuse Block
        public const int cImageIndexDesignReuseBlocksCatalog = 313;

        //Schematic Snippets
        public const int cImageIndexSchematicSnippetsCatalog = 379;
        /// <summary>
        /// The schematic and PCB snippet catalogs are 379 and 380. The matching single-snippet
        /// names further down are 377 and 378.
        /// </summary>
        public const int cImageIndexPCBSnippetsCatalog = 380;

        // Harness
        public const int cImageIndexHarnessCable = 386;
        /// <summary>
        /// The harness values are not contiguous. They run 386 to 392, then 396 to 399 and 404,
        /// with 393 to 395 and 400 to 403 given to constraint-manager and version-control names.
        /// </summary>
        public const int cImageIndexHarnessTap = 387;
        public const int cImageIndexHarnessSplice = 388;
        public const int cImageIndexHarnessShield = 389;
        public const int cImageIndexHarnessShieldConnection = 390;
        public const int cImageIndexHarnessTwist = 391;
        public const int cImageIndexHarnessBundle = 392;
        public const int cImageIndexHarnessLayoutConnectionPoint = 396;
        public const int cImageIndexHarnessLayoutLabel = 397;
        public const int cImageIndexHarnessLayoutCovering = 404;
        public const int cImageIndexHarnessNoConnect = 398;
        public const int cImageIndexHarnessWire = 399;

        public const int cImageIndexQuestion = 374;

        //ConstraintManger
        public const int cImageIndexClearancesMatrix = 393;
        /// <summary>
        /// The value 394 and the three after it belong to names spelled with a doubled x. Those
        /// names are used exactly as written.
        /// </summary>
        public const int cImageIndexxSignal = 394;
        public const int cImageIndexxSignalClass = 395;
        public const int cImageIndexxNet = 401;
        public const int cImageIndexxNetClass = 402;

        public const int cImageIndexConstraintManagerPCB = 403;
        public const int cImageIndexConstraintManagerSCH = 405;
        public const int cImageIndexConstraintManagerData = 406;
        /// <summary>
        /// The solution project and system design entry, 407 and 408, are the highest values in the
        /// class.
        /// </summary>
        public const int cImageIndexSolutionProject = 407;
        public const int cImageIndexSystemDesignEntry = 408;


        //Unified Library Icon
        public const int cImageIndexUnifiedLibrary = 114;
        /// <summary>
        /// The name is spelled with "Imgae" and must be referenced with that exact spelling.
        /// </summary>
        public const int cImgaeIndexComponentCategory = 118;

        public const int cImageIndex_SupplierPart = 182;
        public const int cImageIndex_Factory = 183;
        public const int cImageIndex_Warehouse = 184;
        public const int cImageIndex_Coin = 185;
        public const int cImageIndex_Coins = 186;

        /// <summary>
        /// The country-suffixed values run 187 to 198 in declaration order. Names added later use
        /// 314, 338 to 340 and 360 to 363, so the values do not follow alphabetical order.
        /// </summary>
        public const int cImageIndex_US = 187;
        public const int cImageIndex_AU = 188;
        public const int cImageIndex_CH = 189;
        public const int cImageIndex_CN = 190;
        public const int cImageIndex_DK = 191;
        public const int cImageIndex_EU = 192;
        public const int cImageIndex_UK = 193;
        public const int cImageIndex_HK = 194;
        public const int cImageIndex_JP = 195;
        public const int cImageIndex_KR = 196;
        public const int cImageIndex_RU = 314;
        public const int cImageIndex_SE = 197;
        public const int cImageIndex_TW = 198;
        public const int cImageIndex_CA = 338;
        public const int cImageIndex_NZ = 339;
        public const int cImageIndex_SG = 340;
        public const int cImageIndex_IN = 360;
        public const int cImageIndex_PL = 361;
        public const int cImageIndex_UA = 362;
        public const int cImageIndex_VN = 363;

        /// <summary>
        /// The four lifecycle values 199 to 202 are consecutive, in the order design, prototype,
        /// production, end of life.
        /// </summary>
        public const int cImageIndex_InDesign = 199;
        public const int cImageIndex_InPrototype = 200;
        public const int cImageIndex_Production = 201;
        public const int cImageIndex_EndOfLife = 202;

        public const int cImageIndex_SoftwareUpdate = 204;

        public const int cImageIndexFPGAProject = 57;

        public const int cImageIndexHarnessDefinitionProblem = 159;

        /// <summary>
        /// The version-control values mostly sit in 160 to 177, with gaps. Later states were given
        /// values up to 400, and one reuses 62.
        /// </summary>
        public const int cVcsImageNoModification = 160;
        public const int cVcsImageModified = 161;
        public const int cVcsImageOutOfDate = 162;
        public const int cVcsImageConflict = 163;
        /// <summary>
        /// Defined by reference to cVcsImageConflict, so it always equals 163 and follows any
        /// change to that constant automatically.
        /// </summary>
        public const int cVcsImageInconsistent = cVcsImageConflict;
        public const int cVcsImageCheckedOutByMe = 164;
        public const int cVcsImageLockedBySomeoneElse = 167;
        public const int cVcsImageLockedByMe = 168;
        public const int cVcsImageModifiedAndLockedByMe = 169;
        public const int cVcsImageModifiedAndLockedBySomeoneElse = 373;
        public const int cVcsImageScheduledForDeletion = 175;
        /// <summary>
        /// Likewise tied to cVcsImageScheduledForDeletion, so missing and scheduled-for-deletion
        /// can never differ.
        /// </summary>
        public const int cVcsImageMissing = cVcsImageScheduledForDeletion;
        public const int cVcsImageScheduledForAddition = 176;
        public const int cVcsImageRefreshing = 177;
        /// <summary>
        /// 62 is the same literal as cImageIndexGenericDocument and cImageIndexTextFile.
        /// </summary>
        public const int cVcsImageNotInVersionControl = 62;
        public const int cVcsImageImport = 211;
        public const int cVcsImageTag = 212;
        public const int cVcsImageSavingToCloud = 371;
        public const int cVcsImagePublicFile = 372;
        public const int cVcsImageUpdated = 342;
        public const int cVcsImageMerged = 343;
        public const int cVcsImageLocalConflict = 400;

        // sync
        public const int cSyncImageSynchronized = 344;
        /// <summary>
        /// The sync states take the consecutive values 344 to 349, from synchronized through
        /// offline.
        /// </summary>
        public const int cSyncImageSynchronizing = 345;
        public const int cSyncImageOutOfDate = 346;
        public const int cSyncImageConflict = 347;
        public const int cSyncImageAccessDenied = 348;
        public const int cSyncImageOffline = 349;

        public const int cImageIndexOpenFileModified = 178;
        public const int cImageIndexOpenFile = 179;

        /// <summary>
        /// cImageIndex_User equals cImageIndexUser (297), and cImageIndex_Group equals
        /// cImageIndexRole (295), though each is written as its own literal.
        /// </summary>
        public const int cImageIndex_User = 297;
        public const int cImageIndex_Group = 295;

        public const int cImageIndex_LabFeature = 206;
        public const int cImageIndex_Owner = 299;
        public const int cImageIndex_Public = 298;
        public const int cImageIndex_Collaborator = 306;

        // Release item & revision.
        public const int cImageIndexReleasedItem = 213;
        public const int cImageIndexReleasedItemRevision = 214;

        // Release vault
        public const int cImageIndexReleaseVault = 216;

        // Release vault category/folder
        public const int cImageIndexReleaseVaultCategory = 218;
        /// <summary>
        /// Category and folder both resolve to 218.
        /// </summary>
        public const int cImageIndexReleaseVaultFolder = 218;
        public const int cImageIndexPreferences = 10;

        /// <summary>
        /// Active, inactive and error for the server are 352, 353 and 356. The workspace trio below
        /// is 354, 355 and 357, so the two error values come after both active/inactive pairs.
        /// </summary>
        public const int cImageIndexServerActive = 352;
        public const int cImageIndexServerInactive = 353;
        public const int cImageIndexServerError = 356;

        public const int cImageIndexWorkspaceActive = 354;
        public const int cImageIndexWorkspaceInactive = 355;
        public const int cImageIndexWorkspaceError = 357;

        public const int cImageIndexReleaseWorkspace = 364;

        public const int cImageIndexSharedWithMeActive = 358;
        public const int cImageIndexSharedWithMeInactive = 359;

        public const int cImageIndexTaskManagement = 365;

        /// <summary>
        /// Cloud connected and disconnected are 366 and 367, while the server connected value is
        /// 375. The save-to variants below follow the same split at 368, 369 and 376.
        /// </summary>
        public const int cImageIndexCloudConnected = 366;
        public const int cImageIndexCloudDisconnected = 367;
        public const int cImageIndexServerConnected = 375;

        public const int cImageIndexSaveToCloudConnected = 368;
        public const int cImageIndexSaveToCloudDisconnected = 369;
        public const int cImageIndexSaveToServerConnected = 376;

        public const int cImageIndexMoreActions = 370;

        public const int cImageIndexMelnotroComponent = 247;

        public const int cImageIndexPcbComponent = 246;

        public const int cImageIndexSymbol = 245;

        public const int cImageIndexSimulationModel = 232;

        public const int cImageIndexSIModel = 242;

        public const int cImageIndexPCBDocument = 228;

        public const int cImageIndexSchSheet = 230;

        public const int cImageIndexSchTemplate = 308;

        public const int cImageIndexOpenBus = 223;

        public const int cImageIndexPartChoiceList = 257;

        public const int cImageIndexCynovioPackage = 248;

        public const int cImageIndexWebResource = 249;

        public const int cImageIndexWebItem = 252;

        public const int cImageIndexPCBDesign = 227;

        public const int cImageIndexFpgaDesign = 222;

        public const int cImageIndexEmbeddedDesign = 221;

        public const int cImageIndexCynovioXAppDesign = 250;

        public const int cImageIndexPCBBlank = 225;

        public const int cImageIndexPCBAssembly = 224;


        public const int cImageIndexCynovioXAppImage = 251;
        /// <summary>
        /// Defined by reference, so it always takes the value of cImageIndexCynovioXAppImage.
        /// </summary>
        public const int cImageIndexCynovioXAppSet = cImageIndexCynovioXAppImage;

        public const int cImageIndexUnknownContentType = 273;

        public const int cImageIndexPreferencesContentType = 275;

        public const int cImageIndexBinaryFile = 285;

        /// <summary>
        /// Roles and role are 294 and 295, and users and user are 296 and 297. Role and user repeat
        /// values given earlier to the underscore-named group and user constants.
        /// </summary>
        public const int cImageIndexRoles = 294;
        public const int cImageIndexRole = 295;

        public const int cImageIndexUsers = 296;
        public const int cImageIndexUser = 297;

        /// <summary>
        /// 300 is also cImageApprovalRequestFolder.
        /// </summary>
        public const int cImageIndexReleaseItem = 300;

        public const int cImageIndex3dModel = 301;

        public const int cImageIndexCmpTemplate = 307;

        public const int cImageIndexReuseBlock = 312;

        public const int cImageIndexSchematicSnippet = 377;

        public const int cImageIndexPCBSnippet = 378;

        // Harness
        public const int cImageIndexHarnessWiring = 381;
        public const int cImageIndexHarnessLayout = 382;

        // Integrations
        public const int cImageIndexIntegrations = 383;

        // Paid parts info
        public const int cImageIndexPaidPartInfo = 384;

        // Managed BOM
        public const int cImageIndexManagedBom = 385;

        public const int cImageIndexSchematicSheetsCatalog = 239;
        public const int cImageIndexDesignTemplatesCatalog = 240;
        public const int cImageIndexSchTemplatesCatalog = 255;
        public const int cImageIndexComponentLibrary = 219;
        public const int cImageIndexPCBComponentLibrary = 226;
        public const int cImageIndexSymbolLibrary = 234;
        public const int cImageIndexSimulationLibrary = 231;
        public const int cImageIndexSignalIntegrityModelsLibrary = 256;
        public const int cImageIndexWebContentLibrary = 235;
        public const int cImageIndexPreferencesCatalog = 274;

        // Template Document Library.
        public const int cImageIndexBOMTemplateCatalog = 330;
        public const int cImageIndexProjectTemplateCatalog = 320;
        public const int cImageIndexProjectCatalog = 329;

        // Project folder
        public const int cImageIndexProjectFolder = 328;
        public const int cImageIndexScriptCatalog = 325;
        public const int cImageIndexDatasheetCatalog = 323;
        public const int cImageIndexLayerStackCatalog = 331;
        public const int cImageIndexDraftsmanTemplateCatalog = 335;
        public const int cImageIndexComponentTemplateCatalog = 336;

        public const int cImageIndexDesignContentZone = 220;
        public const int cImageIndexComponentManagementZone = 238;
        public const int cImageIndexPluginZone = 241;
        public const int cImageIndexProductionReleaseZone = 229;
        public const int cImageIndexWebApplicationDeploymentZone = 236;
        public const int cImageIndexCynovioPackageZone = 237;
        public const int cImageIndexGenericSharedFolder = 233;
        /// <summary>
        /// 241 is written as a literal that matches cImageIndexPluginZone. The data class zone
        /// below references this constant, so all three names give 241.
        /// </summary>
        public const int cImageIndexDeviceClassZone = 241;
        public const int cImageIndexDataClassZone = cImageIndexDeviceClassZone;
        public const int cImageIndexComponentType = 350;

        public const int cImageIndexRedCross = 243;
        public const int cImageIndexBlackCross = 244;

        /// <summary>
        /// 254 here against 38 for cImageSearch near the top: the two search names are different
        /// values.
        /// </summary>
        public const int cImageIndexSearch = 254;

        public const int cImageIndexLockedItems = 283;
        public const int cImageIndexFileLessComponentsCategory = 284;

        // Approval Request.
        public const int cImageApprovalRequestFolder = 300;

        /// <summary>
        /// The four diagram values (316, 317, 319, 322) skip 318, 320 and 321. Those three are used
        /// by other names in this class.
        /// </summary>
        public const int cImageIndexTag = 315;
        public const int cImageIndexSLDiagramModule = 316;
        public const int cImageIndexSLDiagramModuleList = 317;
        public const int cImageIndexSLDiagramConnector = 319;
        public const int cImageIndexSLDiagramHarness = 322;

        /// <summary>
        /// Unlike the integers above, these are string names. Connected and disconnected forms
        /// differ only by the "-Disconnected" suffix, and server forms by "-Server", or by the word
        /// Server in place of Cloud for the comment names.
        /// </summary>
        public const string cImageNameCloudConnected = "Cloud";
        public const string cImageNameCloudDisconnected = "Cloud-Disconnected";
        public const string cImageNameCloudReleaseToVaultConnected = "ReleaseToVault";
        public const string cImageNameServerReleaseToVaultConnected = "ReleaseToVault-Server";
        public const string cImageNameCloudReleaseToVaultDisconnected = "ReleaseToVault-Disconnected";
        public const string cImageNameCloudCancelReleaseToVault = "CancelReleaseToVault";
        public const string cImageNameServerCancelReleaseToVault = "CancelReleaseToVault-Server";
        public const string cImageNameCloudNewComponentConnected = "NewComponent";
        public const string cImageNameServerNewComponentConnected = "NewComponent-Server";
        public const string cImageNameNewComponentDisconnected = "NewComponent-Disconnected";
        public const string cImageNameCloudCommentConnected = "CloudComment";
        public const string cImageNameServerCommentConnected = "ServerComment";
        public const string cImageNameCloudCommentDisconnected = "CloudComment-Disconnected";

        /// <summary>
        /// The bare server name has no connected or disconnected variant among these strings.
        /// </summary>
        public const string cImageNameServer = "Server";
    }
}
