/*
 * Holds a design project's state and default settings, and keeps its document lists and tree views
 * in step while documents change. The constructor fills every list, per-kind level table and
 * option with defaults, and registers the project for client notifications only at the very end;
 * Dispose undoes that registration and releases the variant manager, the write-access check and
 * the release copy. Batch edits go through BeginUpdate and EndUpdate, which share the nesting
 * counter fUpdateCount and the flag fModifiedInUpdate so that Updated runs once, after the
 * outermost EndUpdate. UpdateMissingFiles moves documents between LogicalDocuments and
 * MissingFiles inside such a batch, and GetDocumentFromPathInclMissing searches those lists
 * together with the generated and control panel lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.WorkspaceManager.Core;
using ProjectServices.Interfaces;
using Melnotro.Dxp.Interfaces;
using RT_Workspace;
using RT_ClientServerInterface;
using Rt_EDMS;
using Rt_UnifiedDataModel;
using Rt_Schematic;
using CMOpR = EDMS_UtilitiesInterfaces;
using WS_Interfaces;
using WS_BasicDeclarations;
using RT_VcsInterfaces;
using Melnotro.Dxp.Classes;
using System.Threading.Tasks;
using System.Threading;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal partial class Project : Connective, CMOpR.IVaultFileless, RT_ClientServerInterface.INotificationHandler
    {
        /// <summary>
        /// The constructor copies these two defaults into XNetsSourceDestinationPrefixes and
        /// XNetsDiscretesPrefixes; each is a comma-and-space separated list of prefixes.
        /// </summary>
        public const String DefaultXNetsSourceDestinationPrefixes = "U, X";
        public const String DefaultXNetsDiscretesPrefixes = "R, L, C, VD";
        public const String FileVersion = "1.0";
        /// <summary>
        /// The constructor assigns this value to the int property SystemDataModelBaselineVersion,
        /// and the sbyte widens implicitly.
        /// </summary>
        public const sbyte DefaultSystemDataModelBaselineVersion = 0;

        #region Properties
        /// <summary>
        /// Indexed by (int)TErrorKind and sized to 165 by the constructor before
        /// SetDefaultErrorLevels fills it. UpdateSchObjectErrorFields indexes it twice, once with
        /// the incoming kind and once with the graphical object's current kind, so both values must
        /// fall inside the array.
        /// </summary>
        public TErrorLevel[] ErrorLevels { get; set; }
        /// <summary>
        /// Indexed by (int)TModificationKind; the constructor allocates 171 slots and switches on
        /// each kind from 0 through eModification_ChangeHarnessComponent.
        /// </summary>
        public Changes.Interfaces.TModificationLevel[] ModificationLevels { get; set; }
        public TDifferenceCheckLevel[] DifferenceLevels { get; set; }

        /// <summary>
        /// A 17 by 17 table that ProjectUtils.SetState_DefaultCrossConnectionArray fills with
        /// defaults. The getter returns the array itself, not a copy, so any caller that writes
        /// into it changes this project's levels.
        /// </summary>
        private TErrorLevel[,] errorLevelsForConnections;
        public TErrorLevel[,] ErrorLevelsForConnections
        {
            get
            {
                return errorLevelsForConnections;
            }
        }

        /// <summary>
        /// Built once in the constructor over the LogicalDocuments list and never replaced, because
        /// the property has no setter. UpdateSchObjectErrorFields resolves schematic handles
        /// through it.
        /// </summary>
        public IUnifiedDataModel DataModel { get; }
        public ViolationManager ViolationManager { get; private set; }
        public Boolean AutoSheetNumbering { get; set; }
        public ConnectiveList Configurations { get; private set; }
        /// <summary>
        /// Stays null until AddDefaultStuff picks configuration 0 as the default.
        /// </summary>
        protected Configuration fDefaultConfiguration { get; set; }
        public DXP.TStringList OwnedProjects { get; private set; }
        public CMOpR.IVaultFileless VaultFileless { get; }

        public Boolean CrossRefFollowFromMainSettings { get; set; }
        public TCrossRefSheetStyle CrossRefSheetStyle { get; set; }
        public TCrossRefLocationStyle CrossRefLocationStyle { get; set; }
        public TCrossRefPorts CrossRefPorts { get; set; }
        public Boolean CrossRefCrossSheets { get; set; }
        public Boolean CrossRefSheetEntries { get; set; }

        public Object FVCSProject { get; set; }
        public RT_CommonInterfaces.IOptionsStorage FOptionStorage { get; }

        public TErrorLevel DuplicateUniqueIDsErrorLevelToExport { get; private set; }

        public Boolean CrossProbingSuspended { get; private set; }
        public ConnectiveList ControlPanelDocuments { get; private set; }
        public ConnectiveList GeneratedDocuments { get; private set; }
        public LogicalDocumentList LogicalDocuments { get; private set; }
        public ConnectiveList FoundLibraries { get; private set; }
        public ConnectiveList PhysicalDocuments { get; private set; }
        public ConnectiveList MissingFiles { get; private set; }
        public ConnectiveList SearchPaths { get; private set; }
        public ConnectiveList DeviceSheetFolders { get; private set; }
        public ConnectiveList ExternalParameters { get; private set; }
        public SourceDocument TopLevelLogicalDocument { get; private set; }
        public SourceDocument TopLevelPhysicalDocument { get; private set; }
        public DocumentFlattened DocumentFlattened { get; private set; }
        public ToDoManager ToDoManager { get; private set; }
        public Differences.Interfaces.IDifferenceManager DifferenceManager { get; private set; }
        public AnnotateOptions ProjectAnnotateOptions { get; private set; }
        public PrjClassGenerationOptions ProjectClassGenOptions { get; private set; }
        public AnnotationManager AnnotationManager { get; private set; }
        public String RelativeLogFolderPath { get; private set; }
        public String RelativeReleasesFolder { get; private set; }
        public String ReleaseVaultName { get; set; }
        public String ChannelDesignatorFormat { get; set; }
        public String ChannelRoomLevelSeperator { get; set; }
        public TChannelRoomNamingStyle ChannelRoomNamingStyle { get; set; }
        public String UserID { get; set; }
        public Boolean TimeStampedOutputFolder { get; set; }
        public Boolean ArchiveProject { get; set; }
        public Boolean SeparateFolderForEachOutput { get; set; }
        public Boolean OpenOutputs { get; set; }
        public String TemplateLocationPath { get; set; }
        public Boolean PinSwapBy_Netlabel { get; set; }
        public Boolean PinSwapBy_Pin { get; set; }
        public Boolean AllowPortNetNames { get; set; }
        public Boolean AllowSheetEntryNetNames { get; set; }
        public TFlattenMode HierarchyMode { get; set; }
        public Boolean AppendSheetNumberToLocalNets { get; set; }
        public Boolean NetlistSinglePinNets { get; set; }
        public List<TDiffPairSuffix> DiffPairSuffixes { get; private set; }
        public Boolean ReorderDocumentsOnCompile { get; set; }
        public Boolean ExportDocumentsToTreeViewOnCompile { get; set; }
        public TFSMCodingStyle_DropDownList FSMCodingStyle { get; set; }
        public TFSMEncodingStyle_DropDownList FSMEncodingStyle { get; set; }
        public Boolean DefaultPcbCylelor { get; set; }
        public Boolean DefaultPcbPcad { get; set; }
        public ProjectStructure Structure { get; private set; }
        public Dictionary<String, String> ParameterManagerCustomColumnOrder { get; private set; }
        /// <summary>
        /// Dispose calls DM_Destroy on this manager and then clears it, so the manager is torn down
        /// at most once per project.
        /// </summary>
        public IVariantManager FVariantManager { get; private set; }

        /// <summary>
        /// Both accessors delegate to the Get and Set methods. The constructor assigns "" through
        /// this setter, so SetRelativeOutputPath already runs during construction.
        /// </summary>
        public String RelativeOutputPath
        {
            get { return GetRelativeOutputPath(); }
            set { SetRelativeOutputPath(value); }
        }
        #endregion

        /// <summary>
        /// Starts with a space and holds one {0} placeholder for string.Format, so the text reads
        /// on directly after the document name that precedes it.
        /// </summary>
        const string DocMissingInStorageWarn = " could not be found. It remains in the project {0} but has been marked as missing.";
        const string ProcessNameCompile = "Compile";
        private const sbyte UndefinedAutoCrossReferences = -1;
        private const string ProjectReleaseNamingTemplates = "ProjectReleaseNamingTemplates";
        private const string ProjectReleaseNamings = "ProjectReleaseNamings";

        #region Private variables
        public const String ReleaseFileId = "Release";
        public const String PrimaryFileId = "Design";

        /// <summary>
        /// Starts out null and is created on first read of GetDDMObjectsCache.
        /// </summary>
        private DDMObjectsCache fDDMObjectsCache;
        #endregion

        #region Constructors, Destructors, and Helper Methods
        /// <summary>
        /// Starts with no owner connective. Objects are created in dependency order: fDelphiHelper
        /// comes before anything that needs the tree views, LogicalDocuments before the DataModel
        /// that wraps it, and the level arrays before their defaults are filled. The notification
        /// handler is registered last, after SetServerDocument has run.
        /// </summary>
        public Project(IServerDocument aServerDocument = null)
            : base((Connective)null)
        {
            fImageIndex = -1;
            fCompileDocumentKinds = new DXP.TStringList();
            fLogicalDocumentKinds = new DXP.TStringList();
            // Lookups in the list of logical document kinds ignore case, so two kinds that differ
            // only in letter case match each other.
            fLogicalDocumentKinds.CaseSensitive = false;
            fDefaultConfiguration = null;
            fScrapDocuments = new DXP.TStringList();
            // A sorted list with dupIgnore silently skips a name that is already present, so each
            // scrap document is held once.
            fScrapDocuments.Sorted = true;
            fScrapDocuments.Duplicates = DXP.Types.TDuplicates.dupIgnore;

            fDocumentStructure = null;
            fInUpdateFromLibrary = false;
            // Counts nested compilations, starting from none.
            fInCompilationCount = 0;

            // Starting at zero means the first BeginUpdate is treated as the outermost one and
            // clears fModifiedInUpdate.
            fUpdateCount = 0;
            
            FOptionStorage = new ProjectOptionStorage(this);
            compMappings = null;
            fUniqueIdsMappings = new Dictionary<String, String>();
            fIsLoading = false;
            IsInternalEditing = false;

            fImageIndexHasChanged = false;

            fISRSaveMode = WS_Interfaces.TISRSaveMode.smNormal;

            
            StoreLocalPath = true;

            IsConverting = false;

            IsActive = true;

            UpdatePhysicalSheetsRequired = false;

            var aDelphiObjectFactory = DelphiServiceConcentrator.Instance.DelphiObjectFactory();
            // BeginUpdate and EndUpdate reach the three tree views through this helper, so it has
            // to exist before any batch update.
            fDelphiHelper = aDelphiObjectFactory.CreateProjectDelphiHelper(ProjectAdapter());

            // Only indices 0 through (int)eModification_ChangeHarnessComponent are set to On; any
            // slot above that kind keeps the enum's default value.
            ModificationLevels = new Changes.Interfaces.TModificationLevel[171];
            for (TModificationKind ModifyIndex = 0; ModifyIndex <= TModificationKind.eModification_ChangeHarnessComponent; ModifyIndex++)
            {
                ModificationLevels[(int)ModifyIndex] = Changes.Interfaces.TModificationLevel.eModificationLevel_On;
            }

            // Same pattern as above: 95 slots, and every kind up to eDifference_HarnessComponent
            // is set to eDifferenceCheck_On.
            DifferenceLevels = new TDifferenceCheckLevel[95];
            for (TDifferenceKind dkDiffKind = 0; dkDiffKind <= TDifferenceKind.eDifference_HarnessComponent; dkDiffKind++)
            {
                DifferenceLevels[(int)dkDiffKind] = TDifferenceCheckLevel.eDifferenceCheck_On;
            }

            // The array must be allocated before SetDefaultErrorLevels writes into it.
            ErrorLevels = new TErrorLevel[165];
            SetDefaultErrorLevels();

            errorLevelsForConnections = new TErrorLevel[17, 17];
            // The array is passed by ref, so the helper can fill the table or swap in a new one.
            ProjectUtils.SetState_DefaultCrossConnectionArray(ref errorLevelsForConnections);

            CreateComparisonOptions();

            CrossProbingSuspended = false;

            ObjectKind = TWorkspaceObjectId.eWorkspaceObject_Project;
            // Sorted by DocumentUtils.CompareDocuments with dupIgnore, so a document that compares
            // equal to one already in the list is not added again. The same holds for
            // GeneratedDocuments and MissingFiles.
            ControlPanelDocuments = new ConnectiveList(null, new DXP.Types.CompareFunction(DocumentUtils.CompareDocuments), DXP.Types.TDuplicates.dupIgnore, 10, 50);
            GeneratedDocuments = new ConnectiveList(null, new DXP.Types.CompareFunction(DocumentUtils.CompareDocuments), DXP.Types.TDuplicates.dupIgnore, 10, 50);
            // Has no compare function; GetConfiguration reads this list by position, and
            // AddDefaultStuff treats position 0 as the default.
            Configurations = new ConnectiveList(null, null, DXP.Types.TDuplicates.dupIgnore, 10, 50);
            LogicalDocuments = new LogicalDocumentList(ProjectAdapter());
            // FoundLibraries and PhysicalDocuments use dupAccept, so unlike the lists above they
            // can hold entries that compare equal.
            FoundLibraries = new ConnectiveList(null, new DXP.Types.CompareFunction(DocumentUtils.CompareDocuments), DXP.Types.TDuplicates.dupAccept, 10, 50);
            PhysicalDocuments = new ConnectiveList(null, new DXP.Types.CompareFunction(DocumentUtils.CompareDocuments), DXP.Types.TDuplicates.dupAccept, 10, 50);
            MissingFiles = new ConnectiveList(null, new DXP.Types.CompareFunction(DocumentUtils.CompareDocuments), DXP.Types.TDuplicates.dupIgnore, 10, 50);
            SearchPaths = new ConnectiveList();
            DeviceSheetFolders = new ConnectiveList();
            ExternalParameters = new ConnectiveList();


            // Must come after LogicalDocuments is created, because the data model is built over
            // that list object.
            DataModel = new UnifiedDataModel(
                LogicalDocuments
            );
            TopLevelLogicalDocument = null;
            TopLevelPhysicalDocument = null;
            DocumentFlattened = null;
            ViolationManager = new ViolationManager(this);
            ToDoManager = new ToDoManager(this);
            // Resolved through the IoC container, so the difference service must be registered
            // before any Project is constructed.
            DifferenceManager = Core.IoCProvider.Resolve<Differences.Interfaces.IDifferenceService>().CreateDocumentDifferenceManager();
            ProjectAnnotateOptions = new AnnotateOptions();
            ProjectClassGenOptions = new PrjClassGenerationOptions();
            AnnotationManager = new AnnotationManager(this);

            // Goes through the RelativeOutputPath setter, not straight to a field.
            RelativeOutputPath = "";
            RelativeLogFolderPath = "";
            RelativeReleasesFolder = "";
            ReleaseVaultName = "";
            ChannelDesignatorFormat = "$Component_$RoomName";
            ChannelRoomLevelSeperator = "_";
            ChannelRoomNamingStyle = TChannelRoomNamingStyle.eChannelRoomNamingStyle_FlatNumericWithNames;

            UserID = "0xFFFFFFFF";
            TimeStampedOutputFolder = false;
            ArchiveProject = false;
            SeparateFolderForEachOutput = false;
            OpenOutputs = true;
            TemplateLocationPath = "";
            PinSwapBy_Netlabel = true;
            PinSwapBy_Pin = true;
            AllowPortNetNames = false;
            AllowSheetEntryNetNames = true;
            HierarchyMode = TFlattenMode.eFlatten_Smart;
            AppendSheetNumberToLocalNets = false;
            NetlistSinglePinNets = false;
            CrossRefSheetStyle = ProjectUtils.GetDefaultCrossRefSheetStyle();
            CrossRefLocationStyle = ProjectUtils.GetDefaultCrossRefLocationStyle();
            // The flags are combined with bitwise OR, so cross references cover both sheet entries
            // and ports.
            CrossRefPorts = TCrossRefPorts.eCrossRefPortsSheetEntry | TCrossRefPorts.eCrossRefPortsPorts;
            CrossRefCrossSheets = true;
            CrossRefSheetEntries = false;
            CrossRefFollowFromMainSettings = true;

            DiffPairSuffixes = new List<TDiffPairSuffix>();

            ReorderDocumentsOnCompile = true;
            ExportDocumentsToTreeViewOnCompile = true;
            FSMCodingStyle = TFSMCodingStyle_DropDownList.Coding_UserDefined;
            FSMEncodingStyle = TFSMEncodingStyle_DropDownList.Encoding_UserDefined;

            IsVirtualBomDocumentRemoved = false;

            var aWorkspacePref = IoCProvider.Resolve<IWorkspacePreferences>();
            // When the workspace preference reports dpkCylelor, only DefaultPcbCylelor is set.
            if( aWorkspacePref.GetDefaultPcbKind() == TDefaultPcbKind.dpkCylelor )
            {
                DefaultPcbCylelor = true;
                DefaultPcbPcad = false;
            }
            else
            {
                // For any kind other than Cylelor99, at most one of these flags is true, and both
                // stay false for other kinds.
                DefaultPcbCylelor = aWorkspacePref.GetDefaultPcbKind() == TDefaultPcbKind.dpkCylelor;
                // In this branch DefaultPcbPcad is true only when the preference reports dpkPcad.
                DefaultPcbPcad   = aWorkspacePref.GetDefaultPcbKind() == TDefaultPcbKind.dpkPcad;
            }

            fNavigationHighlighter = null;
            fNavigationCrossprober = null;
            fNavigationHistory = null;

            Structure = new ProjectStructure(this);
            // Both options objects are built from the project adapter, so they are tied to this
            // project.
            DatabaseUpdateOptions = DelphiServiceConcentrator.Instance.DatabaseUpdateManager().CreateDatabaseUpdateProjectOptions(ProjectAdapter());
            LibUpdateOptions = DelphiServiceConcentrator.Instance.DatabaseUpdateManager().CreateLibraryUpdateProjectOptions(ProjectAdapter());

            OwnedProjects = new DXP.TStringList();
            // DateTime.MinValue is earlier than any real compile time.
            DateCompiled = DateTime.MinValue;

            fDateModified = DateTime.Now;

            fSmartPDFConfiguration = null;

            //V5.5 settings
            NameNetsHierarchically = false;
            PowerPortNamesTakePriority = false;
            AutoSheetNumbering = false;
            // Starts at 1, not the UndefinedAutoCrossReferences value of -1.
            AutoCrossReferences = 1;
            NewIndexingOfSheetSymbols = true;
            XNetsSourceDestinationPrefixes = DefaultXNetsSourceDestinationPrefixes;
            XNetsDiscretesPrefixes = DefaultXNetsDiscretesPrefixes;
            fConstraintManagerFlow = false;

            SystemDataModelBaselineVersion = DefaultSystemDataModelBaselineVersion;

            PushECOToAnnotationFile = true;
            DeviceSheetsNeedUpdatingWhenVaultsReady = false;

            // The GUID fields start as empty strings rather than null.
            ItemRevisionGUID = "";

            fHarnessDefinitions = new HarnessDefinitions_Project(this);

            ReportSuppressedErrorsInMessages = false;

            ManagedOutputJobs = new RevisionReferenceList();

            ManagedProjectGUID = "";
            OfflineProjectGUID = "";
            TemplateLink = "";
            VaultGUID = "";
            ItemGUID = "";
            RevisionGUID = "";

            fIncludeDesignInRelease = false;
            IsShared = false;
            fReleaseZipPath = "";
            fReleaseFolderPath = "";
            fReleaseMode = TProjectReleaseMode.eprmNone;

            //v6.6
            ManagedParameters = new ParametersList((Connective)null);
            fDDMObjectsCache = null;
            ParameterManagerCustomColumnOrder = new Dictionary<String, String>();

            // The resolver is handed a delegate to FullPathProjectFolder, not the path itself, so
            // the project folder is read each time the resolver asks for it.
            fSpecialStringResolver = Core.DelphiServiceConcentrator.Instance.ProjectSpecialStringResolver(new StringFunction(FullPathProjectFolder));

            VaultFileless = EDP.RtEdmsUtils.CreateVaultFileless();

            // The server document is attached before the notification filter is registered. The
            // filter limits incoming notifications to ISystemNotification with the given code, and
            // Dispose unregisters the handler.
            SetServerDocument(aServerDocument);
            DXP.NotificationFilter aFilter = new DXP.NotificationFilter();
            aFilter.WithCode(4);
            aFilter.WithNotification(typeof(ISystemNotification).GUID);
            DXP.GlobalVars.Client.RegisterFilteredNotificationHandler(this, aFilter.ToString());

            fReportFactory = new ReportFactory(null);
        }

        /// <summary>
        /// All managed cleanup runs only when disposing is true. The variant manager is destroyed,
        /// the notification handler is unregistered inside ThreadSynchronize.Exec, the write-access
        /// check is cancelled and the release copy is reset, and base.Dispose always runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (FVariantManager != null)
                {
                    FVariantManager.DM_Destroy();
                    FVariantManager = null;
                }

                ThreadSynchronize.Exec(() =>
                {
                    DXP.GlobalVars.Client.UnregisterNotificationHandler(this);
                });

                CancelCheckWriteAccessTask();

                ResetReleaseProjectCopy();
            }
            
            base.Dispose(disposing);
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new ProjectAdapter(this);
        }

        /// <summary>
        /// Shows an error kind on a schematic object. It returns early if schematic preferences are
        /// unavailable, the kind is eUndefinedKind, or the handle does not resolve to an
        /// ISch_GraphicalObject.
        /// </summary>
        public void UpdateSchObjectErrorFields(String schHandle, TErrorKind errorKind, Boolean suppressed)
        {
            ISch_Preferences SchPreferences = SCH.GlobalVars.SchServerAgile?.GetState_SchPreferences();

            if ((SchPreferences != null) && (errorKind != TErrorKind.eUndefinedKind))
            {
                if (!DataModel.SupportsInterface(schHandle, out Object Object) || !(Object is ISch_GraphicalObject))
                {
                    return;
                }
                var pGraphical = Object as ISch_GraphicalObject;

                // The new level is compared with the level mapped from the object's current kind.
                // The object's kind, color and display are replaced only if the new level is not
                // lower, its level is set to display, and the error is not suppressed. An equal
                // level therefore overwrites the current kind, and a lower one leaves it in place.
                TErrorLevel errorLevel = ErrorLevels[(int)errorKind];
                if ((errorLevel >= ErrorLevels[(int)pGraphical.GetState_ErrorKind()]) &&
                         SchPreferences.Get_ViolationDisplayByLevel(errorLevel) && !suppressed)
                {
                    pGraphical.SetState_ErrorKind(errorKind);
                    pGraphical.SetState_ErrorColor(SchPreferences.Get_ViolationColorByLevel(errorLevel));
                    pGraphical.SetState_DisplayError(SchPreferences.Get_ViolationDisplayByLevel(errorLevel));
                }

                // The text is built even when the marker above was not changed, so the object can
                // receive the error string without a change to its displayed kind.
                String ErrorString = RT_ClientServerInterface.Consts.cErrorLevelStrings[errorLevel] + ": " + WorkspaceUtils.GetViolationTypeDescription(errorKind);

                // A suppressed error is recorded with a "Suppressed " prefix and false. An
                // unsuppressed Warning or Error is recorded with true, Info with false, and any
                // other level adds no string.
                if (suppressed)
                {
                    pGraphical.AddErrorString("Suppressed " + ErrorString, false);
                }
                else
                {
                    if ((errorLevel == TErrorLevel.eErrorLevelWarning) || (errorLevel == TErrorLevel.eErrorLevelError))
                    {
                        pGraphical.AddErrorString(ErrorString, true);
                    }
                    else
                    {
                        if (errorLevel == TErrorLevel.eLevelInfo)
                        {
                            pGraphical.AddErrorString(ErrorString, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the variants document and drops the library reference. The document path is
        /// aFileName with "Variants" appended and no separator, so "Proj.PrjPcb" becomes
        /// "Proj.PrjPcbVariants". The reference is cleared even if no open document matches that
        /// path.
        /// </summary>
        public void Shutdown(String aFileName)
        {
            // Close and Release Variant Library document
            if (fVariantSchLibrary != null)
            {
                IClient Client = DXP.GlobalVars.Client;

                IServerDocument Document = Client.GetDocumentByPath(aFileName + "Variants");
                if (Document != null)
                {
                    Client.CloseDocument(Document);
                }
                fVariantSchLibrary = null;
            }
        }

        /// <summary>
        /// Returns String.Empty when there is no server document or its file name is null.
        /// </summary>
        public virtual String ProjectFullPath()
        {
            return ServerDocument()?.GetFileName() ?? String.Empty;
        }
        #endregion

        #region Configuration methods
        /// <summary>
        /// Adds the default configuration only when the project has none. If no default has been
        /// chosen yet, the first configuration becomes the default, so a loaded project with three
        /// configurations and no default ends up with index 0.
        /// </summary>
        public virtual void AddDefaultStuff(Boolean newProject = false)
        {
            if (Configurations.Count == 0)
            {
                AddDefaultConfigurations();
            }

            if (fDefaultConfiguration == null && GetConfigurationCount() > 0)
            {
                fDefaultConfiguration = GetConfiguration(0);
            }
        }

        public virtual void AddDefaultConfigurations()
        {
            AddConfiguration(GetNameForNewDefaultConfiguration());
        }

        public Int32 GetConfigurationCount()
        {
            return Configurations.Count;
        }

        /// <summary>
        /// Any index outside 0..Count-1, for example -1 or Count, gives null instead of throwing.
        /// </summary>
        public Configuration GetConfiguration(Int32 index)
        {
            Configuration aResult = null;

            if ((index >= 0) && (index < Configurations.Count))
            {
                aResult = (Configuration)Configurations[index];
            }

            return aResult;
        }

        /// <summary>
        /// The instance is created through the virtual CreateConfiguration, so a derived project
        /// can supply its own Configuration type, and it is then added to Configurations.
        /// </summary>
        public virtual Configuration AddConfiguration(String name)
        {
            Configuration aConfig = CreateConfiguration(this, name);
            Configurations.Add(aConfig);
            return aConfig;
        }

        protected virtual Configuration CreateConfiguration(Connective aOwnerProject, String aName)
        {
            return new Configuration(aOwnerProject, aName);
        }

        public virtual String GetNameForNewDefaultConfiguration()
        {
            return "Default - All Constraints";
        }
        #endregion

        #region Document Updating
        /// <summary>
        /// Increments a nesting counter and starts a batch on each of the three tree views that
        /// exist (a zero handle is skipped). Only the outermost call clears fModifiedInUpdate.
        /// Every call must be paired with EndUpdate, or the counter and the tree adapters stay in
        /// batch mode.
        /// </summary>
        public void BeginUpdate()
        {
            if (fUpdateCount == 0)
            {
                fModifiedInUpdate = false;
            }
            fUpdateCount = fUpdateCount + 1;
            { IntPtr Client_ = fDelphiHelper.GetTreeView_PhysicalHierarchy(); if (Client_ != IntPtr.Zero) { fDelphiHelper.GetTreeAdapter(Client_)?.BeginUpdate(); } };
            { IntPtr Client_ = fDelphiHelper.GetTreeView_Differences(); if (Client_ != IntPtr.Zero) { fDelphiHelper.GetTreeAdapter(Client_)?.BeginUpdate(); } };
            { IntPtr Client_ = fDelphiHelper.GetTreeView_Violations(); if (Client_ != IntPtr.Zero) { fDelphiHelper.GetTreeAdapter(Client_)?.BeginUpdate(); } };
        }

        /// <summary>
        /// Ends the tree batches and decrements the counter. Updated runs only when the counter
        /// returns to zero with fModifiedInUpdate set: Begin, Begin, End, End moves the counter 1,
        /// 2, 1, 0, and Updated fires only on the last call.
        /// </summary>
        public void EndUpdate()
        {
            { IntPtr Client_ = fDelphiHelper.GetTreeView_PhysicalHierarchy(); if (Client_ != IntPtr.Zero) { fDelphiHelper.GetTreeAdapter(Client_)?.EndUpdate(); } };
            { IntPtr Client_ = fDelphiHelper.GetTreeView_Differences(); if (Client_ != IntPtr.Zero) { fDelphiHelper.GetTreeAdapter(Client_)?.EndUpdate(); } };
            { IntPtr Client_ = fDelphiHelper.GetTreeView_Violations(); if (Client_ != IntPtr.Zero) { fDelphiHelper.GetTreeAdapter(Client_)?.EndUpdate(); } };

            fUpdateCount = fUpdateCount - 1;

            if ((fUpdateCount == 0) && fModifiedInUpdate)
            {
                Updated();
            }
        }

        /// <summary>
        /// Makes two passes inside an update batch; the finally block guarantees EndUpdate even if
        /// a storage check throws.
        /// </summary>
        public void UpdateMissingFiles()
        {
            BeginUpdate();
            try
            {
                int i = 0;
                // The index advances only when nothing was removed, because a removal shifts the
                // next document into slot i. For [A, B, C] with B missing, B is removed at i=1 and
                // C is then checked at i=1.
                while (i < LogicalDocuments.Count)
                {
                    var aDocument = LogicalDocuments[i];
                    if (!DXP.RtUtils.DocumentIsValidInStorage(aDocument.FullPath))
                    {
                        LogicalDocuments.RemoveDocument(aDocument);
                        MissingFiles.Add(aDocument);
                        SetModified();
                    }
                    else
                    {
                        ++i;
                    }
                }

                // The second pass also covers documents that the first pass just moved into
                // MissingFiles. Each path is rewritten through GetLoadPathForDocument before it is
                // tested, so a document that is still missing keeps the rewritten path.
                i = 0;
                while (i < MissingFiles.Count)
                {
                    SourceDocument aDocument = (SourceDocument)MissingFiles[i];
                    aDocument.FullPath = GetLoadPathForDocument(aDocument.FullPath);
                    if (DXP.RtUtils.DocumentIsValidInStorage(aDocument.FullPath))
                    {
                        LogicalDocuments.AddProjectDocument(aDocument);
                        MissingFiles.Remove(aDocument);
                        SetModified();
                    }
                    else
                    {
                        ++i;
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        //V8
        public SourceDocument GetDocumentFromPathInclMissing(String documentPath)
        {
            if (!EDP.RtUtils.ManageMissingFiles())
            {
                return GetDocumentFromPath(documentPath);
            }

            // Each loop reads its count once at the start; the lists are only read here.
            for (int i = 0, c = LogicalDocuments.AllDocumentCount(); i < c; i++)
            {
                SourceDocument aDocument = LogicalDocuments.AllDocuments(i);
                if (DXP.StringUtils.SameText(aDocument.FullPath, documentPath))
                {
                    return aDocument;
                }
            }
            for (int i = 0, c = GeneratedDocuments.Count; i < c; i++)
            {
                SourceDocument aDocument = (SourceDocument)GeneratedDocuments[i];
                if (DXP.StringUtils.SameText(aDocument.FullPath, documentPath))
                {
                    return aDocument;
                }
            }
            for (int i = 0, c = ControlPanelDocuments.Count; i < c; i++)
            {
                SourceDocument aDocument = (SourceDocument)ControlPanelDocuments[i];
                if (DXP.StringUtils.SameText(aDocument.FullPath, documentPath))
                {
                    return aDocument;
                }
            }
            for (int i = 0, c = MissingFiles.Count; i < c; i++)
            {
                SourceDocument aDocument = (SourceDocument)MissingFiles[i];
                if (DXP.StringUtils.SameText(aDocument.FullPath, documentPath))
                {
                    return aDocument;
                }
            }
            return null;
        }
        #endregion

        #region Document List Loading
        /// <summary>
        /// Section name used for the parameter manager's custom column order.
        /// </summary>
        const string SectionColOrder = "Parameter Manager Custom Column Order";
        #endregion

        /// <summary>
        /// Shutdown clears this field after closing the matching variants document.
        /// </summary>
        private ISch_Lib fVariantSchLibrary;
        private IServerDocument fServerDocument;
        /// <summary>
        /// Created on first read and then reused for the rest of the project's life.
        /// </summary>
        public DDMObjectsCache GetDDMObjectsCache
        {
            get
            {
                if (fDDMObjectsCache == null)
                    fDDMObjectsCache = new DDMObjectsCache(this);
                return fDDMObjectsCache;
            }
        }

        //v6.7
        public String ManagedProjectGUID { get; set; }
        public String PrefsVaultGUID { get; set; }
        public String PrefsRevisionGUID { get; set; }
        public String VcsMigrated { get; set; }
        public bool IsShared { get; set; }
        public bool IsActive { get; set; }
        public String VaultGUID { get; set; }
        public String RevisionGUID { get; private set; }
        /// <summary>
        /// Reads come from fReleaseFolderPath, and writes go through SetReleaseFolderPath instead
        /// of setting the field directly. ReleaseMode and ReleaseZipPath below follow the same
        /// pattern.
        /// </summary>
        public String ReleaseFolderPath
        {
            get { return fReleaseFolderPath; }
            set { SetReleaseFolderPath(value); }
        }
        public TProjectReleaseMode ReleaseMode
        {
            get { return fReleaseMode; }
            set { SetReleaseMode(value); }
        }
        public String ReleaseNamings { get; set; }
        public String ReleaseNamingTemplates { get; set; }
        public String ReleaseZipPath
        {
            get { return fReleaseZipPath; }
            set { SetReleaseZipPath(value); }
        }

        //v7.0.6
        public Project ReleaseProjectCopy
        {
            get { return fReleaseProjectCopy; }
            set { SetReleaseProjectCopy(value); }
        }

        //v8.8
        public bool IsEnableConflictNotifications { get; private set; }

        // v9.5
        public ReportFactory ReportFactory
        {
            get { return GetReportFactory(); }
        }

        public String TemplateLink { get; set; }
        public String OfflineProjectGUID { get; set; }
        public IWSM_IniFileImportExport DatabaseUpdateOptions { get; private set; }
        public IWSM_IniFileImportExport LibUpdateOptions { get; private set; }
        public String LogFolderPath
        {
            get { return GetLogFolderPath(); }
            set { SetLogFolderPath(value); }
        }
        public bool StoreLocalPath { get; set; }
        public DateTime DateCompiled { get; private set; }
        public bool NameNetsHierarchically { get; set; }
        public bool PowerPortNamesTakePriority { get; set; }
        public Int32 AutoCrossReferences { get; set; }
        public bool NewIndexingOfSheetSymbols { get; set; }
        public String XNetsSourceDestinationPrefixes { get; set; }
        public String XNetsDiscretesPrefixes { get; set; }
        public bool UpdatePhysicalSheetsRequired { get; set; }
        public RT_CommonInterfaces.IStrings DocumentKindsToDisplay { get; set; }
        public bool PushECOToAnnotationFile { get; set; }
        public bool DeviceSheetsNeedUpdatingWhenVaultsReady { get; private set; }
        public String ItemRevisionGUID { get; set; }
        public bool IsInternalEditing { get; set; }
        public bool ReportSuppressedErrorsInMessages { get; set; }
        public RevisionReferenceList ManagedOutputJobs { get; set; }
        public bool IsVirtualBomDocumentRemoved { get; private set; }
        public ParametersList ManagedParameters { get; private set; }

        public String ItemGUID { get; private set; }
        public bool IsConverting { get; set; }

        public int SystemDataModelBaselineVersion { get; set; }

        /// <summary>
        /// Cleared by the outermost BeginUpdate and tested by the EndUpdate that brings
        /// fUpdateCount back to zero.
        /// </summary>
        private bool fModifiedInUpdate;
        private int fIgnoreUpdateCount = 0;
        private Int32 fInCompilationCount;
        /// <summary>
        /// The BeginUpdate nesting depth; it must return to zero for Updated to run.
        /// </summary>
        private Int32 fUpdateCount;
        private int fViewUpdateCount = 0;

        private ComponentMappings compMappings;
        private Int32 fImageIndex;
        private Dictionary<String, String> fUniqueIdsMappings;
        private bool fIsLoading;

        protected DXP.TStringList fCompileDocumentKinds { get; set; }

        public RT_VcsInterfaces.IVcsProject VCSProject
        {
            // The "as" cast gives null when FVCSProject is unset or does not implement
            // IVcsProject.
            get { return FVCSProject as IVcsProject; }
        }

        private DXP.TStringList fLogicalDocumentKinds;
        private DXP.TStringList fScrapDocuments;

        /// <summary>
        /// Static, so every Project instance shares this one map from string keys to mutexes.
        /// </summary>
        private static Dictionary<string, System.Threading.Mutex> projectLocks;
        private DocumentStructure fDocumentStructure;

        protected String fReleaseFolderPath;
        protected TProjectReleaseMode fReleaseMode;
        protected String fReleaseZipPath;
        protected Project fReleaseProjectCopy;

        protected bool fInUpdateFromLibrary { get; set; }

        protected IProjectDelphiHelper fDelphiHelper { get; }

        private WS_Interfaces.TISRSaveMode fISRSaveMode;
        private List<Comparators.Interfaces.IComparisonOption> fComparisonOptions;
        public bool IncludeDesignInRelease
        {
            get { return fIncludeDesignInRelease; }
            set { SetIncludeDesignInRelease(value); }
        }

        private WS_Interfaces.IISRClient fISRClient;
        private bool fImageIndexHasChanged;

        public WS_Interfaces.IISRClient ISRClient
        {
            get { return fISRClient; }
        }

        private DelphiObjects_Interfaces.IProjectSpecialStringResolver fSpecialStringResolver;

        private INavigationHighlighter fNavigationHighlighter;
        private INavigationCrossProber fNavigationCrossprober;
        private INavigationHistory fNavigationHistory;
        private DateTime fDateModified;
        private OutputConfiguration fSmartPDFConfiguration;
        private bool fConstraintManagerFlow;
        private HarnessDefinitions_Project fHarnessDefinitions;
        private bool fIncludeDesignInRelease;
        private TVCSStatusSet fVCSAllStatuses;
        private IEDMS_NotificationService fNotificationService;
        private bool fIsHidden;
        private OutputGroup[] fOutputJobs = new OutputGroup[10];

        // V9.11
        private ReportFactory fReportFactory;
        /// <summary>
        /// Dispose calls CancelCheckWriteAccessTask, which works with the task and its cancellation
        /// source so the check can be stopped during teardown.
        /// </summary>
        private Task fCheckWriteAccessTask;
        private CancellationTokenSource fCheckWriteAccessCancellationSource;
        private IECO fECO;
        private bool fHasWriteAccess;
        private bool fHasWriteAccessChecked;

        /// <summary>
        /// Both accessors delegate to the Get and Set methods instead of a stored field.
        /// </summary>
        public bool IsConstraintManagerFlowEnabled
        {
            get { return GetIsConstraintManagerFlowEnabled(); }
            set { SetIsConstraintManagerFlowEnabled(value); }
        }
    }
}
