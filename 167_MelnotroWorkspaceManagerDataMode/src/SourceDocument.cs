/*
 * Models one design document in a project's workspace tree. It holds the compiled object lists
 * (nets, parts, components, buses, rules, classes and more), rebuilds them through Reset, Compile
 * and Elaborate, and raises design-rule violations about them. A logical document can be copied
 * into physical documents, one per sheet instance, by CreatePhysicalDocument and
 * ConvertChildObjectsToPhysicalDocuments. Those copies then get channel-specific designators, net
 * names, room names and sheet numbers from format strings with $ placeholders. ScrapCompile runs
 * Reset, Compile, Elaborate and AutoNumberNets in order, and between steps can poll the Windows
 * message queue so the user can abort. The remaining members link the model to the host client:
 * opening, showing and saving documents, display names, icons, context menus, and forwarding the
 * vault file-less and read-only interfaces to helper objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Melnotro.WorkspaceManager.WS;
using Melnotro.WorkspaceManager.Core;
using Melnotro.Dxp.Classes;
using Melnotro.DotNetSupport;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using DXP;
using DXP.Enums;
using static DXP.Types;
using EDMS_UtilitiesInterfaces;
using Pcbtypes;
using rt_basic;
using rt_basicext;
using RT_Analytics;
using RT_AnalyticsSch;
using RT_Block;
using RT_ClientServerInterface;
using RT_CtxExplorer;
using RT_CtxObjects;
using RT_CtxRules;
using RT_LogicalDocument;
using RT_OdbOutput;
using RT_Toolchain;
using Rt_TreeListAdapter;
using Rt_UnifiedDataModel;
using RT_Violation;
using RT_Workspace;
using WS_BasicDeclarations;
using WS_Interfaces;
using TDocumentMode = WS_BasicDeclarations.TDocumentMode;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal partial class SourceDocument : Connective, IVaultFileless, IReadonlySupportDocument
    {
        /// <summary>
        /// Context menu names returned by ContextMenuName. A document missing in storage gets the
        /// missing-files menu even while it is being edited in the vault, and the vault file-less
        /// menu wins over the plain document menu.
        /// </summary>
        public const string MNWorkspaceManagerMenuDocumentVaultFileless = "MNWorkspaceManagerMenu_DocumentVaultFileless";
        public const string MNWorkspaceManagerMenuMissingFiles = "MNWorkspaceManagerMenu_MissingFiles";
        public const string MNWorkspaceManagerMenuDocument = "MNWorkspaceManagerMenu_Document";

        /// <summary>
        /// Name of the part parameter whose value UpdatePhysicalParameters copies into
        /// Part.PartType on documents instantiated by sheet symbols.
        /// </summary>
        private const string SystemParameterComment = "Comment";

        /// <summary>
        /// Backing field of FullPath. It is written through the setter so that FileName and
        /// fIsModel stay derived from it.
        /// </summary>
        private string fFullPath;
        /// <summary>
        /// Owning project held as a Connective. Many members cast it to Project, so anything
        /// assigned here is expected to be a Project wherever those members run; SetProject is the
        /// virtual hook for changes.
        /// </summary>
        protected Connective fProject;
        /// <summary>
        /// Read and written only while EDP.RtUtils.ManageMissingFiles() returns true; see
        /// IsMissingInStorage.
        /// </summary>
        private bool fIsMissingInStorage;
        /// <summary>
        /// Case-insensitive, sorted list from full net name to Net. NetSearchList_Create builds it
        /// and NetSearchList_Clear sets it back to null, so code outside that pair finds it null.
        /// </summary>
        public DXP.TStringList NetsSortedByName;
        protected DateTime dateModified;
        /// <summary>
        /// Time of the last successful scrap compile that was not a spatial analysis. It stays at
        /// DateTime.MinValue until then, so a new document reports ScrapCompiled() as false.
        /// </summary>
        protected DateTime dateScrapCompiled;
        protected DateTime todoCompiledDate;
        /// <summary>
        /// When false, Elaborate returns before CheckComponentModels. It starts true.
        /// </summary>
        protected bool fRequireChecks;
        /// <summary>
        /// Path for which fDocKind was last computed. DocumentKind recomputes only when FullPath
        /// differs from it, so an empty FullPath never triggers a computation.
        /// </summary>
        private string fLastFullPath;
        /// <summary>
        /// Cached result of DocumentKind; empty until the first computation.
        /// </summary>
        private string fDocKind;
        /// <summary>
        /// Sub-kind of the document. In this file it is filled only by the library-mode branch of
        /// DocumentKind; it starts as UNDEF_DOCSUBKIND and is read by GetState_DocDisplayName and
        /// IsODBTEXTDocument.
        /// </summary>
        private string fDocSubKind;
        /// <summary>
        /// Bus prefixes found on net labels, ports, sheet entries and cross-sheet connectors. It is
        /// null when none were found, and IsValidBusPrefix treats null as an empty set.
        /// </summary>
        private HashSet<string> fBusPrefixList;
        /// <summary>
        /// Copied from ScrapCompile's allowAbort. While it is false, CheckScrapAborted returns
        /// false without polling.
        /// </summary>
        private bool fAllowScrapAbort;
        /// <summary>
        /// Sticky abort result. Once input has been seen it stays true, so every later
        /// CheckScrapAborted call in the same scrap compile returns true without polling again;
        /// ScrapCompile clears it at the start of each run.
        /// </summary>
        private bool fCheckScrapAborted;
        /// <summary>
        /// Tick count of the last message-queue poll. CheckScrapAborted skips a poll made less than
        /// 2 ticks after it.
        /// </summary>
        private long fLastCheckScrapAborted;
        /// <summary>
        /// Set only while SpatialAnalysis runs. It switches CheckScrapAborted from
        /// keyboard-plus-click polling to a mouse range that starts one message number lower.
        /// </summary>
        private bool fAbortOnMouseMove;
        /// <summary>
        /// Derived from FullPath in the setter by EDP.RtEdmsUtils.IsFileLessFileModel, and returned
        /// by IsModel.
        /// </summary>
        private bool fIsModel;
        /// <summary>
        /// Cached icon index; -1 means ImageIndex has not computed it yet.
        /// </summary>
        private int fImageIndex;
        /// <summary>
        /// Static, so one analytics interface is shared by every SourceDocument. GetAnalyticsSch
        /// fills it on first use.
        /// </summary>
        private static IAnalyticsSch fAnalyticsSch;

        /// <summary>
        /// Assigning the same string (ordinal comparison) does nothing. A new value refreshes
        /// FileName and fIsModel, but not the vault file-less info, which the constructor and
        /// Refresh update.
        /// </summary>
        public string FullPath
        {
            get => fFullPath;
            set
            {
                if (string.Equals(fFullPath, value))
                    return;

                fFullPath = value;
                // Path.GetFileName keeps the extension, so a path ending in sheets\amp.src gives
                // amp.src; this name is what the tree, list view and error messages show.
                FileName = Path.GetFileName(fFullPath);
                fIsModel = EDP.RtEdmsUtils.IsFileLessFileModel(fFullPath);
            }
        }

        public string FileName { get; private set; }

        /// <summary>
        /// Assigned through TrySetDocumentID, which can refuse an ID already registered in the
        /// project's logical document list.
        /// </summary>
        public string DocumentID { get; private set; }

        /// <summary>
        /// Read-only, and set to 0 by the file-path constructor.
        /// </summary>
        public int CurrentInstanceNumber { get; }

        /// <summary>
        /// Determines the project the document belongs to
        /// </summary>
        public Connective Project
        {
            get => fProject;
            set => SetProject(value);
        }

        /// <summary>
        /// Sheet symbols that instantiate this physical document, filled by
        /// ConvertChildObjectsToPhysicalDocuments. A non-empty list makes UpdatePhysicalParameters
        /// recalculate part, bus and net parameter values.
        /// </summary>
        public ConnectiveList ParentSheetSymbols { get; private set; }

        /// <summary>
        /// Gated by EDP.RtUtils.ManageMissingFiles(). While it returns false, the getter reports
        /// false and the setter drops the value, so a flag set while the option is off is lost
        /// rather than kept for later.
        /// </summary>
        public bool IsMissingInStorage
        {
            get
            {
                if (!EDP.RtUtils.ManageMissingFiles())
                    return false;

                return fIsMissingInStorage;
            }
            set
            {
                if (!EDP.RtUtils.ManageMissingFiles())
                    return;

                fIsMissingInStorage = value;
            }
        }

        /// <summary>
        /// Depth in the sheet hierarchy assigned by SetIndentLevel, with the root at the level
        /// passed in and each child one more. GetRoomNameForChannel uses its parity for the mixed
        /// naming style.
        /// </summary>
        public int IndentLevel { get; set; }


        /// <summary>
        /// Contains only at top level logical document
        /// </summary>
        public ConnectiveList DifferentialPairs { get; private set; }

        /// <summary>
        /// For internal usage only / determines whether a scrap compile is running currently
        /// </summary>
        public bool RunningScrapCompile { get; private set; }


        /// <summary>
        /// For internal usage only / determines whether a components only compile is running currently
        /// </summary>
        public bool RunningCompOnlyCompile { get; private set; }

        /// <summary>
        /// Room name computed by CalculateDesignatorPaths from GetRoomNameForChannel.
        /// OpenAndFocusDocument passes it to the client to activate the matching physical document.
        /// </summary>
        public string PhysicalRoomName { get; set; }
        /// <summary>
        /// Instance name of a physical copy: the sheet symbol's physical designator, the part's
        /// physical designator, or the file name without extension for the top document. It is
        /// empty on logical documents.
        /// </summary>
        public string PhysicalInstanceName { get; protected set; }
        /// <summary>
        /// Channel index copied from the instantiating sheet symbol. Several naming methods switch
        /// to PhysicalDocumentIndex when it is 0.
        /// </summary>
        public int ChannelIndex { get; private set; }
        /// <summary>
        /// 0 on a logical document. On a physical copy it is the 1-based position among its logical
        /// document's copies at the time it was created.
        /// </summary>
        public int PhysicalDocumentIndex { get; private set; }
        /// <summary>
        /// Starts as unknown. Library mode changes how DocumentKind resolves the kind.
        /// </summary>
        public TDocumentMode DocumentMode { get; set; }
        public ConnectiveList Nets { get; private set; }
        public ConnectiveList HarnessNets { get; private set; }
        public ConnectiveList Ports { get; private set; }
        public ConnectiveList CrossSheetConnectors { get; private set; }
        public ConnectiveList Buses { get; private set; }
        public ConnectiveList UniqueComponents { get; private set; }
        public ConnectiveList Parts { get; private set; }
        public ConnectiveList SystemObjects { get; private set; }
        public ConnectiveList SheetSymbols { get; private set; }
        public ConnectiveList DiagramHierarchyObjects { get; private set; }
        public ConnectiveList PinPairs { get; private set; }
        public ConnectiveList ConstraintGroups { get; private set; }
        /// <summary>
        /// On a physical copy, the logical document it was made from; null on documents built by
        /// the file-path constructor until assigned.
        /// </summary>
        public SourceDocument LogicalDocument { get; set; }
        /// <summary>
        /// Number of physical copies made from this logical document so far.
        /// </summary>
        public int PhysicalDocumentCount => PhysicalDocuments.Count;
        public ConnectiveList PhysicalDocuments { get; private set; }
        /// <summary>
        /// Physical document one level up in the instance tree; null on the top document. The path
        /// and name builders walk this chain up to the root.
        /// </summary>
        public SourceDocument PhysicalDocumentParent { get; private set; }
        public ConnectiveList Components { get; private set; }
        public ConnectiveList VHDLEntities { get; private set; }
        /// <summary>
        /// Child documents of this physical document, filled while the hierarchy is expanded;
        /// SetIndentLevel and UpdatePhysicalParameters recurse through it.
        /// </summary>
        public ConnectiveList ChildDocuments { get; private set; }
        public ConnectiveList ParentDocuments { get; private set; }
        public ConnectiveList Rules { get; private set; }
        public ConnectiveList HarnessConnectors { get; private set; }
        public ConnectiveList TextFrames { get; private set; }
        public ConnectiveList Blankets { get; private set; }
        public ConnectiveList ChannelClasses { get; private set; }
        public ConnectiveList ComponentClasses { get; private set; }
        public ConnectiveList Rooms { get; private set; }
        public ConnectiveList NetClasses { get; private set; }
        public ConnectiveList ClassClusters { get; private set; }
        public ConnectiveList DifferentialPairClasses { get; private set; }
        public ConnectiveList Parts_Annotate { get; private set; }
        public ConnectiveList UniqueParts { get; private set; }
        public ConnectiveList XSignalClasses { get; private set; }
        public ConnectiveList XNets { get; private set; }
        public ConnectiveList XNetClasses { get; private set; }
        public ConnectiveList SavedHiddenNets { get; private set; }
        public ConnectiveList RawHarnessConnectorInstances { get; private set; }
        /// <summary>
        /// Source time read by GetCompileTime at the last compile. DateTime.MinValue makes the next
        /// SetCompileRequirements see a difference.
        /// </summary>
        public DateTime FileModifiedTimeAtLastCompile { get; set; }
        public bool IsRequired { get; set; }
        /// <summary>
        /// Starts true. SetCompileRequirements can set it to true but does not set it back to
        /// false.
        /// </summary>
        public bool RequiresCompile { get; set; }
        public DocClassGenerationOptions ClassGenerationOptions { get; private set; }
        public bool CompilationMasked { get; set; }
        /// <summary>
        /// Backslash-joined instance names (and, below, unique IDs) from the top physical document
        /// down to this one, built by SetPathForPhysicalDocument.
        /// </summary>
        public string PhysicalInstancePath { get; private set; }
        public string PhysicalInstanceUniqueId { get; private set; }
        public string PhysicalInstanceUniqueIdPath { get; private set; }
        /// <summary>
        /// Suffix GetRoomNameForChannel uses for non-channel copies. A value of 0 with ChannelIndex
        /// 0 makes it return the plain instance name.
        /// </summary>
        public int UniqueInstanceIndex { get; set; }
        public string ChannelPrefix { get; private set; }
        /// <summary>
        /// True only on documents made by CreatePhysicalDocument; it selects the physical branch of
        /// Reset.
        /// </summary>
        public bool IsPhysicalDocument { get; private set; }

        public Structure Structure { get; private set; }

        public DocumentAnnotationOptions AnnotationOptions { get; private set; }
        public bool DoLibraryUpdate { get; set; }
        public bool DoDatabaseUpdate { get; set; }

        public string ItemRevisionGUID { get; set; }

        public string OriginalDocumentHash { get; set; }

        /// <summary>
        /// Represents the virtual file info container which is attached to a vault-based file-less document.
        /// </summary>
        public IVaultFileless VaultFileless { get; private set; }

        public string DisplayName { get; set; }

        public ReuseBlocks ReuseBlocks { get; private set; }
        public List<IConstraintManagerData> ConstraintManagerDatas { get; private set; }

        public SignalManager SignalManager { get; private set; }
        public bool ShowCompileInfo { get; set; }

        public ClearancesMatrix ClearancesMatrix { get; private set; }
        public ClearancesMatrix SameClearancesMatrix { get; private set; }

        public bool RunningSpatialAnalysis { get; private set; }
        public bool ForceAddParameters { get; private set; }
        public bool HarnessDirectionsInferred { get; set; }
        public int SheetSizeX { get; set; }
        public int SheetSizeY { get; set; }
        public int SheetZonesX { get; set; }
        public int SheetZonesY { get; set; }
        public int OldSheetNumber { get; set; }
        public int OldSheetCount { get; set; }
        /// <summary>
        /// Cache for FindMatchingVariantComponentFor. It exists only between
        /// MatchingVariantComponentList_Create and MatchingVariantComponentList_Clear, and null
        /// turns caching off.
        /// </summary>
        public Dictionary<Part, Part> MatchingVariantComponents { get; private set; }
        public bool SkipSaving { get; set; }

        /// <summary>
        /// Recomputed on every read; see GetState_PhysicalDocumentNumber and
        /// GetState_PhysicalSheetNumber.
        /// </summary>
        public string PhysicalDocumentNumber => GetState_PhysicalDocumentNumber();
        public string PhysicalSheetNumber => GetState_PhysicalSheetNumber();
        /// <summary>
        /// Unlike IsMissingInStorage, this asks the project (or the storage when there is no
        /// Project) on each read.
        /// </summary>
        public bool IsMissing => GetIsMissing();
        /// <summary>
        /// True only for a vault file-less document that is being edited, is modified and belongs
        /// to the enterprise vault; see GetCanSaveToServer.
        /// </summary>
        public bool CanSaveToServer => GetCanSaveToServer();
        public object SearchPathForModelLibary { get; set; }

        public SourceDocument(Connective aProject, string aFullPath) : base(null)
        {
            // -1 makes ImageIndex compute the icon on its first call.
            fImageIndex = -1;
            RunningScrapCompile = false;
            RunningCompOnlyCompile = false;
            ForceAddParameters = false;
            DocumentMode = TDocumentMode.eDocumentMode_Unknown;
            LogicalDocument = null;
            OldSheetNumber = 0;
            OldSheetCount = 0;
            CurrentInstanceNumber = 0;
            fProject = aProject;
            ObjectKind = TWorkspaceObjectId.eWorkspaceObject_Document;
            fIsModel = false;
            // fFullPath is cleared before FullPath is assigned, so the setter sees a change and
            // derives FileName and fIsModel. With an empty aFullPath the setter returns early and
            // both keep the defaults set here.
            fFullPath = string.Empty;
            FileName = string.Empty;
            FullPath = aFullPath;
            IsRequired = false;
            RequiresCompile = true;
            fRequireChecks = true;
            fDocKind = string.Empty;
            // Marker value that stays until DocumentKind resolves a library document.
            fDocSubKind = "UNDEF_DOCSUBKIND";
            fLastFullPath = string.Empty;
            SheetSizeX = 1150;
            SheetSizeY = 760;
            SheetZonesX = 4;
            SheetZonesY = 4;
            IsPhysicalDocument = false;
            UniqueInstanceIndex = 0;
            SearchPathForModelLibary = null;

            CompilationMasked = false;

            AnnotationOptions = new DocumentAnnotationOptions();

            ClassGenerationOptions = new DocClassGenerationOptions();

            ChildDocuments = new ConnectiveList(this);
            ParentDocuments = new ConnectiveList(this);
            // Sorted lists get a comparer and a duplicate policy. Most accept duplicates;
            // UniqueComponents (compared by design item ID) and SavedHiddenNets (compared by
            // pointer) use dupIgnore, so a second component with an equal design item ID, or the
            // same net added twice, is ignored under that policy.
            ParentSheetSymbols = new ConnectiveList(this, InstanceUtils.CompareSheetSymbolNames, DXP.Types.TDuplicates.dupAccept, 10, 50);
            Parts = new ConnectiveList(this, InstanceUtils.ComparePartNamesAndPartNumbers, DXP.Types.TDuplicates.dupAccept, 10,
                50);
            Parts_Annotate = new ConnectiveList(this, InstanceUtils.ComparePartNamesAndPartNumbers, DXP.Types.TDuplicates.dupAccept, 10, 50);

            Components = new ConnectiveList(this, InstanceUtils.CompareComponentNames, DXP.Types.TDuplicates.dupAccept, 10, 50);
            UniqueComponents = new ConnectiveList(this, InstanceUtils.CompareComponentDesignItemIDs,
                DXP.Types.TDuplicates.dupIgnore, 10, 50);
            ReuseBlocks = new ReuseBlocks(this);
            Ports = new ConnectiveList(this, BasicUtils.CompareNetItemsByObjectKind, DXP.Types.TDuplicates.dupAccept, 10, 50);
            CrossSheetConnectors =
                new ConnectiveList(this, BasicUtils.CompareNetItemsByObjectKind, DXP.Types.TDuplicates.dupAccept, 10, 50);
            SheetSymbols = new ConnectiveList(this, InstanceUtils.CompareSheetSymbolNames, DXP.Types.TDuplicates.dupAccept, 10,
                50);
            HarnessConnectors = new ConnectiveList(this, InstanceUtils.CompareSheetSymbolNames, DXP.Types.TDuplicates.dupAccept,
                10, 50);
            TextFrames = new ConnectiveList(this);
            UniqueParts = new ConnectiveList(this);

            Nets = new ConnectiveList(this, DocumentUtils.CompareNetNames, DXP.Types.TDuplicates.dupAccept, 10, 50);
            HarnessNets = new ConnectiveList(this, DocumentUtils.CompareNetNames, DXP.Types.TDuplicates.dupAccept, 10, 50);
            Buses = new ConnectiveList(this, DocumentUtils.CompareBusNames, DXP.Types.TDuplicates.dupAccept, 10, 50);
            ConstraintGroups = new ConnectiveList(this, ConstraintUtils.CompareConstraintGroups, DXP.Types.TDuplicates.dupAccept,
                10, 50);
            SavedHiddenNets = new ConnectiveList(this, BasicUtils.ComparePointers, DXP.Types.TDuplicates.dupIgnore, 10, 50);
            RawHarnessConnectorInstances = new ConnectiveList(this);
            PhysicalDocuments = new ConnectiveList(this);

            DiagramHierarchyObjects = new ConnectiveList(this, InstanceUtils.CompareDiagramHierObjectsNames,
                DXP.Types.TDuplicates.dupAccept, 10, 50);
            SystemObjects = new ConnectiveList(this, BasicUtils.ComparePointers, DXP.Types.TDuplicates.dupAccept, 10, 50);

            PhysicalInstanceUniqueIdPath = string.Empty;
            PhysicalInstancePath = string.Empty;
            PhysicalInstanceName = string.Empty;
            PhysicalRoomName = string.Empty;
            PhysicalInstanceUniqueId = string.Empty;
            PhysicalDocumentParent = null;

            Rules = new ConnectiveList(this, BasicUtils.CompareRules, DXP.Types.TDuplicates.dupAccept, 10, 50);
            ChannelClasses = new ConnectiveList(this, BasicUtils.CompareClasses, DXP.Types.TDuplicates.dupAccept, 10, 50);
            ComponentClasses = new ConnectiveList(this, BasicUtils.CompareClasses, DXP.Types.TDuplicates.dupAccept, 10, 50);
            NetClasses = new ConnectiveList(this, BasicUtils.CompareClasses, DXP.Types.TDuplicates.dupAccept, 10, 50);
            DifferentialPairClasses = new ConnectiveList(this, BasicUtils.CompareClasses, DXP.Types.TDuplicates.dupAccept, 10, 50);
            // DifferentialPairs is sorted with the class comparer. BuildDifferentialPairObjects
            // searches it with a probe object that carries only a ClassId.
            DifferentialPairs = new ConnectiveList(this, BasicUtils.CompareClasses, DXP.Types.TDuplicates.dupAccept, 10, 50);
            Rooms = new ConnectiveList(this, BasicUtils.CompareRooms, DXP.Types.TDuplicates.dupAccept, 10, 50);
            XSignalClasses = new ConnectiveList(this, BasicUtils.CompareClasses, DXP.Types.TDuplicates.dupAccept, 10, 50);
            PinPairs = new ConnectiveList(this, BasicUtils.ComparePinPairs, DXP.Types.TDuplicates.dupAccept, 10, 50);
            XNets = new ConnectiveList(this, BasicUtils.CompareClasses, DXP.Types.TDuplicates.dupAccept, 10, 50);
            XNetClasses = new ConnectiveList(this, BasicUtils.CompareClasses, DXP.Types.TDuplicates.dupAccept, 10, 50);
            VHDLEntities = new ConnectiveList(this, BasicUtils.CompareVHDLEntities, DXP.Types.TDuplicates.dupAccept, 10, 50);
            Blankets = new ConnectiveList(this);

            ConstraintManagerDatas = new List<IConstraintManagerData>();

            ClassClusters = new ConnectiveList(this, BasicUtils.CompareClasses, DXP.Types.TDuplicates.dupAccept, 10, 50);
            IndentLevel = 0;
            FileModifiedTimeAtLastCompile = DateTime.MinValue;
            PhysicalDocumentIndex = 0;
            NetsSortedByName = null;
            ChannelIndex = 0;
            ChannelPrefix = string.Empty;
            DoLibraryUpdate = true;
            DoDatabaseUpdate = true;

            // dateModified starts at construction time while dateScrapCompiled stays at MinValue.
            // So a new document needs a scrap compile, and ScrapCompile with forceCompile false
            // still compiles it.
            dateModified = DateTime.Now;
            dateScrapCompiled = DateTime.MinValue;
            todoCompiledDate = DateTime.MinValue;

            SignalManager = new SignalManager(this);
            HarnessDirectionsInferred = true;
            ItemRevisionGUID = string.Empty;
            Structure = new Structure();
            // Created after FullPath is assigned because Refresh is passed the path set above.
            VaultFileless = EDP.RtEdmsUtils.CreateVaultFileless();
            VaultFileless.Refresh(FullPath);
            DisplayName = string.Empty;
            OriginalDocumentHash = string.Empty;
            SkipSaving = false;
            // Two clearance matrices, the second built with the flag set to true. Reset clears the
            // scopes and rules of both.
            ClearancesMatrix = new ClearancesMatrix(this, false);
            SameClearancesMatrix = new ClearancesMatrix(this, true);
        }

        /// <summary>
        /// Unlike the file-path constructor, this one creates none of the lists, helpers or
        /// defaults at this level; only the base constructor runs, with the project and the source
        /// object.
        /// </summary>
        public SourceDocument(Connective aProject, Connective aSource) : base(aProject, aSource)
        {
        }

        /// <summary>
        /// Violations are removed only on an explicit dispose (disposing true), and before the base
        /// class releases its own state.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                RemoveViolationsForDocument();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the workspace tree a SourceDocumentAdapter bound to this document.
        /// </summary>
        protected override IAdapter DoCreateAdapter()
        {
            return new SourceDocumentAdapter(this);
        }

        /// <summary>
        /// Virtual hook behind the Project setter; the base version only stores the value.
        /// </summary>
        protected virtual void SetProject(Connective value)
        {
            fProject = value;
        }

        /// <summary>
        /// Returns the document kind for the current path and caches it. The kind is recomputed
        /// only when FullPath has changed since the last call. Library documents ask the client,
        /// which also reports a sub-kind; all others are classified from the path alone.
        /// </summary>
        public string DocumentKind()
        {
            if (!string.Equals(FullPath, fLastFullPath))
            {
                fLastFullPath = FullPath;

                if (DocumentMode == TDocumentMode.eDocumentMode_Library)
                {
                    string subKind = fDocSubKind;
                    // The client resolves the kind from the path and returns the sub-kind through
                    // the ref argument; the current sub-kind is passed in and the returned one is
                    // stored.
                    fDocKind = GlobalVars.Client.GetDocumentKindFromDocumentPathEx(FullPath, ref subKind);
                    fDocSubKind = subKind;
                }
                else
                {
                    fDocKind = BasicUtils.GetDocumentKindFromFullPath(FullPath, false);
                }

                // A PICKATASK kind is reported as HTML.
                if (StringUtils.SameText(fDocKind, "PICKATASK"))
                    fDocKind = "HTML";
            }
            return fDocKind;
        }

        /// <summary>
        /// Sets DocumentID, refusing it only when the project already holds the ID for another
        /// document. If Project is not a Project (including null) the ID is taken without any
        /// check.
        /// </summary>
        public bool TrySetDocumentID(string aDocumentID)
        {
            if (!(Project is Project))
            {
                DocumentID = aDocumentID;
                return true;
            }

            LogicalDocumentList documentList = ((Project)Project).LogicalDocuments;
            // Registration is tried only when this document is already in the project's
            // LogicalDocuments. A document not yet listed takes the ID without a uniqueness check,
            // and a failed registration leaves DocumentID unchanged.
            if (documentList.IndexOf(this) != -1 && !documentList.TryRegisterDocumentID(aDocumentID, this))
                return false;

            DocumentID = aDocumentID;
            return true;
        }

        /// <summary>
        /// Renames the net items of this physical document for its channel, or appends the sheet
        /// number to local nets, depending on where the document sits in the hierarchy. Nets are
        /// refreshed with SetCalculatedFields after their items change.
        /// </summary>
        public void CalculateNetItemPaths()
        {
            void ProcessNet(object item)
            {
                if (item is Net net)
                {
                    net.NetItems.ForEach(ProcessNetItem);
                    net.RemovedNetItems.ForEach(ProcessNetItem);
                    net.RemovedHarnessEntries.ForEach(ProcessNetItem);
                    net.SetCalculatedFields();
                }
            }

            void ProcessNetItem(object item)
            {
                var netItem = (NetItem)item;
                // The pre-channel ID is saved first so it survives the renaming below. Sheet
                // entries keep their logical ID.
                netItem.IDWithoutChannel = netItem.ID;
                if (netItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry)
                    return;
                // Power objects are renamed only when forced local or when the project flattens in
                // strict hierarchical mode; otherwise they keep their name.
                if (netItem.ObjectKind == TWorkspaceObjectId.eIdPowerObject && !netItem.IsForcedLocal && ((Project)Project).GetFlattenMode() != TFlattenMode.eFlatten_Hierarchical_Strict)
                    return;

                TDiffPairNetType netType = TDiffPairNetType.eNTUnknown;
                BasicUtils.ExtractIDAndDiffPairType(netItem.ID, out string name, out netType);
                // For differential pair members the polarity suffix is split off, the base name
                // goes through the channel format, and ReBuildNetItemID adds _P or _N back so the
                // suffix stays at the end. Example: if the base name is DATA and the channel
                // format turns it into DATA_B, a positive member ends up as DATA_B_P.
                if (netType == TDiffPairNetType.eNTPositiveNet || netType == TDiffPairNetType.eNTNegativeNet)
                {
                    netItem.ID = name;
                    netItem.ID = GetNetItemNameForChannel(netItem, this, ((Project)Project).ChannelDesignatorFormat);
                    ReBuildNetItemID(netItem, string.Empty, netItem.ID, netType);
                }
                else
                {
                    netItem.ID = GetNetItemNameForChannel(netItem, this, ((Project)Project).ChannelDesignatorFormat);
                }
            }

            // A non-empty designator path means this document sits at or below a repeated level,
            // so every net item is renamed per channel. Otherwise the project option may append
            // the sheet number to local nets; the two branches are exclusive.
            if (!string.IsNullOrEmpty(GetDesignatorPath_AsNames()))
            {
                Nets.ForEach(ProcessNet);
                HarnessNets.ForEach(ProcessNet);
            }
            else if (((Project)Project).AppendSheetNumberToLocalNets)
            {
                AppendSheetNumberToLocalNets();
            }
        }
        /// <summary>
        /// Logical documents (PhysicalDocumentIndex 0) keep the ID. For physical copies the
        /// net-item placeholders are filled first, then the document placeholders, and a format
        /// that collapses to empty falls back to the ID. Example: ID CLK with format
        /// $Component_$ChannelAlpha on a copy whose alpha is B gives CLK_B.
        /// </summary>
        public static string GetNetItemNameForChannel(NetItem netItem, SourceDocument document, string formatString)
        {
            string result = netItem.ID;

            if (document.PhysicalDocumentIndex > 0)
            {
                result = ReplaceStringsForNetItem(netItem, formatString);
                BasicUtils.ObjectSupports(document, out IDocument doc);
                result = ReplaceStringsForDocument(doc, result);

                // if nothing was put in because of blank format string return original designator.
                if (string.IsNullOrEmpty(result))
                    result = netItem.ID;
            }
            return result;
        }
        
        /// <summary>
        /// Rebuilds an ID from a base, an optional suffix and a pair type. Example: base DATA,
        /// suffix 3 and a positive type give DATA_3_P; an empty suffix adds no underscore, and a
        /// non-pair type gives DATA_3.
        /// </summary>
        private static void ReBuildNetItemID(NetItem aNetItem, string aNetSuffix, string aNetItemID, TDiffPairNetType aDiffPairType)
        {
            if (!string.IsNullOrEmpty(aNetSuffix))
                aNetItemID += "_" + aNetSuffix;


            switch (aDiffPairType)
            {
                case TDiffPairNetType.eNTPositiveNet:
                    aNetItem.ID = aNetItemID + "_P";
                    break;

                case TDiffPairNetType.eNTNegativeNet:
                    aNetItem.ID = aNetItemID + "_N";
                    break;

                default:
                    aNetItem.ID = aNetItemID;
                    break;
            }
        }

        /// <summary>
        /// Exact, case-sensitive HashSet lookup. It returns false before FillBusPrefixList has
        /// found any prefix.
        /// </summary>
        public bool IsValidBusPrefix(string prefix)
        {
            return fBusPrefixList?.Contains(prefix) ?? false;
        }

        /// <summary>
        /// Walks from this document up the PhysicalDocumentParent chain and prepends the instance
        /// name of each level whose logical document has more than one physical copy, joined by the
        /// project's ChannelRoomLevelSeperator. Levels with a single copy add nothing. Example: a
        /// copy named Ch2 under a repeated parent named Amp1 gives Amp1, the separator, then Ch2.
        /// An empty result means no repeated level at or above this document.
        /// </summary>
        public string GetDesignatorPath_AsNames()
        {
            string result = string.Empty;

            var doc = this;
            do
            {
                if (doc.LogicalDocument != null && doc.LogicalDocument.PhysicalDocumentCount > 1)
                {
                    if (!string.IsNullOrEmpty(result))
                        result = ((Project)Project).ChannelRoomLevelSeperator + result;

                    result = doc.PhysicalInstanceName + result;
                }

                doc = doc.PhysicalDocumentParent;

            } while (doc != null);

            return result;
        }
        /// <summary>
        /// Appends the sheet number to the IDs of net items in local nets that are not bus members.
        /// Nothing happens when the SheetNumber parameter is missing or empty. Example: SheetNumber
        /// 4 turns RESET into RESET_4, and a positive pair member CLK into CLK_4_P. Each changed
        /// net then runs SetCalculatedFields.
        /// </summary>
        public void AppendSheetNumberToLocalNets()
        {
            Parameter sheetNumberParameter = GetParameterByName("SheetNumber");

            if (sheetNumberParameter != null)
            {
                string netSuffix = sheetNumberParameter.Value;

                if (!string.IsNullOrEmpty(netSuffix))
                {
                    Nets.ForEach((object item) =>
                    {
                        if (item is Net net && net.IsLocal() && !net.MemberOfBus())
                        {
                            net.NetItems.ForEach((object item) =>
                            {
                                var netItem = (NetItem)item;
                                if (netItem.ObjectKind != TWorkspaceObjectId.eIdSheetEntry && netItem.ObjectKind != TWorkspaceObjectId.eIdSheetEntry)
                                {
                                    BasicUtils.ExtractIDAndDiffPairType(netItem.ID, out string name, out TDiffPairNetType netType);
                                    ReBuildNetItemID(netItem, netSuffix, name, netType);
                                }
                            });
                            net.SetCalculatedFields();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// $Component is a prefix of the two longer tokens, so $ComponentPrefix and $ComponentIndex
        /// are replaced first; the other order would leave Prefix or Index text behind. The prefix
        /// token and the bare token both become the full ID, and the index token becomes empty.
        /// string.Replace here is ordinal and case-sensitive, unlike the sheet symbol and part
        /// versions.
        /// </summary>
        private static string ReplaceStringsForNetItem(NetItem netItem, string formatString)
        {
            return formatString.Replace("$ComponentPrefix", netItem.ID).Replace("$ComponentIndex", string.Empty).Replace("$Component", netItem.ID);
        }

        private static string ReplaceStringsForDocument(IDocument document, string formatString)
        {
            // Analyze formatName for elements to replace
            string channelIndex = null;
            // Fills the document-level placeholders of a format. Every placeholder whose value is
            // empty is first cut out together with its leading separators, then the remaining ones
            // are replaced. Example: with an empty channel index, X_$ChannelIndex becomes X rather
            // than X_. The channel values come from CalculateChannelNames, the rest from the
            // IDocument and IWSM_Document calls.
            string channelAlpha = null;
            string channelPrefix = null;
            var doc = document as IWSM_Document;

            CalculateChannelNames(document, formatString, ref channelIndex, ref channelAlpha, ref channelPrefix);

            string formatStr = formatString;

            if (string.IsNullOrEmpty(document.DM_PhysicalRoomName()))
                formatStr = DeleteNamingElement(formatStr, "$RoomName");
            if (string.IsNullOrEmpty(channelPrefix))
                formatStr = DeleteNamingElement(formatStr, "$ChannelPrefix");
            if (string.IsNullOrEmpty(channelIndex))
                formatStr = DeleteNamingElement(formatStr, "$ChannelIndex");
            if (string.IsNullOrEmpty(channelAlpha))
                formatStr = DeleteNamingElement(formatStr, "$ChannelAlpha");
            if (string.IsNullOrEmpty(document.DM_PhysicalInstanceName()))
                formatStr = DeleteNamingElement(formatStr, "$SheetDesignator");
            if (string.IsNullOrEmpty(doc.PhysicalSheetNumber()))
                formatStr = DeleteNamingElement(formatStr, "$SheetNumber");
            if (string.IsNullOrEmpty(doc.PhysicalDocumentNumber()))
                formatStr = DeleteNamingElement(formatStr, "$DocumentNumber");

            // Placeholders deleted above no longer occur, so only those with a value are replaced
            // here; the replacements are ordinal and case-sensitive.
            return formatStr.Replace("$RoomName", document.DM_PhysicalRoomName()).Replace("$ChannelPrefix", channelPrefix).Replace("$ChannelIndex", channelIndex).Replace("$ChannelAlpha", channelAlpha).Replace("$SheetDesignator", document.DM_PhysicalInstanceName()).Replace("$SheetNumber", doc.PhysicalSheetNumber()).Replace("$DocumentNumber", doc.PhysicalDocumentNumber());
        }

        /// <summary>
        /// Removes every occurrence of aNamingElement together with the separators in front of it,
        /// so a format keeps no dangling separator for an empty value. The scan starts one
        /// character before the element. Each non-alphanumeric character found there widens the
        /// cut to include it, so the cut stops at the nearest letter or digit. With
        /// "U_-$RoomName" and "$RoomName" the result is "U". With "X$RoomName" it is "X".
        /// </summary>
        public static string DeleteNamingElement(string aFormatString, string aNamingElement)
        {
            // Only ASCII letters and digits stop the backward scan. Every other character,
            // including '_', '-', '.', spaces and non-ASCII letters, is treated as a separator and
            // removed with the element.
            bool IsAlphaNumeric(char i)
            {
                return ((i >= 'a' && i <= 'z') || (i >= 'A' && i <= 'Z') || (i >= '0' && i <= '9'));
            }

            // Search for naming element that needs to be changed
            var format = aFormatString;

            // IndexOf(string) is case-sensitive. Each pass searches again from the start because
            // the removal shifts later positions.
            int index = format.IndexOf(aNamingElement);
            
            while (index >= 0)
            {
                int count = aNamingElement.Length;
                // index and count grow together, so Remove cuts from the first separator through
                // the end of the element. An element at position 0 has nothing before it and is
                // removed alone.
                for (int i = index - 1; i >= 0; i--)
                {
                    if (IsAlphaNumeric(format[i]))
                        break;

                    index--;
                    count++;
                }
                format = format.Remove(index, count);
                index = format.IndexOf(aNamingElement);
            }

            return format;
        }

        /// <summary>
        /// Computes the channel index, letter and prefix for a document's name format. All three
        /// start empty and stay empty when the document's project has no IProjectProperties.
        /// Letters add the index to 65, the ASCII code of 'A', so index 1 gives A and index 3 gives
        /// C.
        /// </summary>
        public static void CalculateChannelNames(IDocument aDocument, string aFormatString, ref string aChannelIndex, ref string aChannelAlpha, ref string aChannelPrefix)
        {
            aChannelIndex = string.Empty;
            aChannelAlpha = string.Empty;
            aChannelPrefix = string.Empty;

            var projProps = aDocument.DM_Project() as IProjectProperties;
            if (projProps == null)
                return;

            int docChannel = aDocument.DM_ChannelIndex();
            int noChannelIndex = projProps.DM_GetNoChannelIndex();

            // A non-channel document whose logical document has at most one physical copy is not
            // repeated, so it gets no channel names at all.
            if (docChannel <= noChannelIndex && aDocument.DM_LogicalDocument().DM_PhysicalDocumentCount() <= 1)
            {
                aChannelIndex = string.Empty;
                aChannelAlpha = string.Empty;
                aChannelPrefix = string.Empty;
                return;
            }

            // Non-channel but repeated: index and letter come from the copy's physical document
            // index, so the second copy gives 2 and B, with the document's channel prefix.
            if (docChannel <= noChannelIndex)
            {
                aChannelPrefix = aDocument.DM_ChannelPrefix();
                int indexNum = DMObjectHelper.PhysicalDocumentIndex(aDocument as IWSM_Document);
                aChannelIndex = indexNum.ToString();
                aChannelAlpha = ((char)(indexNum + 65 - 1)).ToString();
            }
            else
            {
                // Channel documents with $RoomName in the format use the channel index itself.
                // Under the new sheet-symbol indexing the letter is one higher, so channel 1 gives
                // B there and A otherwise. Without $RoomName the physical document index is used,
                // as for non-channel copies.
                if (aFormatString.IndexOf("$RoomName") >= 0)
                {
                    aChannelPrefix = aDocument.DM_ChannelPrefix();
                    aChannelIndex = docChannel.ToString();
                    if (projProps.DM_GetNewIndexingOfSheetSymbols())
                    {
                        aChannelAlpha = ((char)(docChannel + 65)).ToString();
                    }
                    else
                    {
                        aChannelAlpha = ((char)(docChannel + 65 - 1)).ToString();
                    }
                }
                else
                {
                    aChannelPrefix = aDocument.DM_ChannelPrefix();
                    int indexNum = DMObjectHelper.PhysicalDocumentIndex(aDocument as IWSM_Document);
                    aChannelIndex = indexNum.ToString();
                    aChannelAlpha = ((char)(indexNum + 65 - 1)).ToString();
                }
            }
        }

        public virtual bool SmartLoad()
        {
            // This expects to be overridden, this version assumes the document has already been loaded
            return true;
        }

        /// <summary>
        /// Reports nets with exactly one pin that also carry another net item or at least one line.
        /// A lone pin with nothing else attached is not reported.
        /// </summary>
        public virtual void CheckSinglePinNets()
        {
            Nets.ForEach( (object item) =>
                {
                    if (item is Net net && (net.Pins().Count == 1) && ((net.CountOfNonPinItems() > 0) || (net.Lines.Count > 0)))
                    {
                        CreateViolations.CreateViolation_SinglePinNet(this, net);
                    }
                });
        }

        /// <summary>
        /// Walks every pin of every component. A pin with a non-empty ExternalNetName is reported
        /// when it has no physical owner net or when the value differs from that net's full name by
        /// ordinal, case-sensitive comparison; pins without the parameter are ignored.
        /// </summary>
        public virtual void CheckUnsynchronizedSchAndExternalNetNames()
        {
            void CheckPin(Pin aPin)
            {
                string pinText = aPin.GetStringParameterValue("ExternalNetName");
                Net net = aPin.OwnerNetPhysical;
                if (!string.IsNullOrEmpty(pinText))
                {
                    if (net == null || !string.Equals(pinText, net.GetState_FullNetName()))
                    {
                        CreateViolations.CreateViolation_UnsynchronizedSchAndExternalNetNames(this, aPin, net, pinText);
                    }
                }
            }

            for (int i = 0, count = Components.Count; i < count; i++)
            {
                var component = (FullComponent)Components[i];
                if (component != null)
                {
                    for (int j = 0, count_j = component.PinArray.Count; j < count_j; j++)
                    {
                        var pin = (Pin)component.PinArray[j];
                        if (pin != null)
                            CheckPin(pin);
                    }
                }
            }
        }
        /// <summary>
        /// Delegates the no-driving-source check to each ordinary net; harness nets are not checked
        /// here.
        /// </summary>
        public virtual void CheckNetsWithNoDrivingSource()
        {
            void ProcessNet(object item)
            {
                if (item is Net net)
                    net.CheckNetForNoDrivingSource();
            }

            Nets.ForEach(ProcessNet);
        }

        /// <summary>
        /// Skipped when there is no project or duplicates are set to no-report. The
        /// case-insensitive sorted list puts equal names side by side, so only neighbours are
        /// compared: three nets named VCC, vcc and Vcc give two violations, for pairs 1-2 and 2-3.
        /// The search list is released at the end.
        /// </summary>
        public virtual void CheckDuplicateNetNames()
        {
            if (Project == null)
                return;
            if (((Project)Project).ErrorLevels[(int)TErrorKind.eDuplicates] == TErrorLevel.eErrorLevelNoReport)
                return;

            NetSearchList_Create(false);

            // count is Count - 1 so that i + 1 stays in range; with zero or one net the loop does
            // not run.
            for (int i = 0, count = NetsSortedByName.Count - 1; i < count; i++)
            {
                if (StringUtils.SameText(NetsSortedByName.Strings[i], NetsSortedByName.Strings[i + 1]))
                {
                    CreateViolations.CreateViolation_DuplicateNets(this, (Net)NetsSortedByName.Objects[i],
                        (Net)NetsSortedByName.Objects[i + 1]);
                }
            }

            NetSearchList_Clear();
        }

        /// <summary>
        /// Returns early without a project or when all three differential-pair error kinds are set
        /// to no-report; otherwise only the enabled kinds go into the set given to each pair. Each
        /// pair then checks and generates its errors, nets used by several pairs are reported, and
        /// the misconnection checker runs last. A document without pairs gets none of these checks.
        /// </summary>
        public virtual void CheckDifferentialPairs()
        {
            void GenerateDiffPairErrors(object item)
            {
                ((DifferentialPair)item).GenerateErrors();
            }

            if (Project == null)
                return;
            if (((Project)Project).ErrorLevels[(int)TErrorKind.eDifferentialPairsNonSchematicNetViolation] == TErrorLevel.eErrorLevelNoReport &&
                ((Project)Project).ErrorLevels[(int)TErrorKind.eDifferentialPairsInvalidNetViolation] == TErrorLevel.eErrorLevelNoReport &&
                ((Project)Project).ErrorLevels[(int)TErrorKind.eDifferentialPairsNetsNotInSameComponentViolation] == TErrorLevel.eErrorLevelNoReport)
                return;
            var errorChecks = new TErrorKindSet();
            if (((Project)Project).ErrorLevels[(int)TErrorKind.eDifferentialPairsNonSchematicNetViolation] != TErrorLevel.eErrorLevelNoReport)
                errorChecks.Set(TErrorKind.eDifferentialPairsNonSchematicNetViolation);
            if (((Project)Project).ErrorLevels[(int)TErrorKind.eDifferentialPairsInvalidNetViolation] != TErrorLevel.eErrorLevelNoReport)
                errorChecks.Set(TErrorKind.eDifferentialPairsInvalidNetViolation);
            if (((Project)Project).ErrorLevels[(int)TErrorKind.eDifferentialPairsNetsNotInSameComponentViolation] != TErrorLevel.eErrorLevelNoReport)
                errorChecks.Set(TErrorKind.eDifferentialPairsNetsNotInSameComponentViolation);

            if (DifferentialPairs != null && DifferentialPairs.Count > 0)
            {
                // CheckErrors fills this list with net names mapped to pairs. It is sorted with
                // duplicates accepted, so all pairs sharing a net name sit next to each other, and
                // case-sensitive, so names differing only in case count as different nets here.
                DXP.TStringList multipleNets = new DXP.TStringList();
                multipleNets.CaseSensitive = true;
                multipleNets.Duplicates = DXP.Types.TDuplicates.dupAccept;
                multipleNets.Sorted = true;

                DifferentialPairs.ForEach((object item) =>
                {
                    var pair = (DifferentialPair)item;
                    pair.SetErrorsToCheck(errorChecks);
                    pair.CheckErrors(multipleNets);
                });

                DifferentialPairs.ForEach(GenerateDiffPairErrors);

                // Produce the error for having a net in multiple differential pairs
                void GenerateViolationPairsInMultiplePairs(TStringList aNets)
                {
                    // Groups runs of equal names: empty holds the previous name and diffPairs the
                    // class IDs of the current run. When the name changes, a finished run with
                    // more than one pair is reported. Example: entries A with P1, A with P2 and B
                    // with P3 report net A with [P1] [P2], while B's single pair is not reported.
                    // The check after the loop covers the last run.
                    var diffPairs = new TStringList();
                    string lastName = null;
                    string empty = string.Empty;
                    TLocation lastLocation = default;
                    for (int i = 0, count = aNets.Count; i < count; i++)
                    {
                        lastName = aNets.Strings[i];
                        var pair = (DifferentialPair)aNets.Objects[i];
                        lastLocation = pair.Location;
                        if (!StringUtils.SameText(lastName, empty))
                        {
                            if (i > 0 && diffPairs.Count > 1)
                            {
                                string error = "Net [" + empty + "] is used in more than one differential pair objects : ";
                                for (int j = 0, count_j = diffPairs.Count; j < count_j; j++)
                                {
                                    error = error + "[" + diffPairs[j] + "] ";
                                }

                                CreateViolations.CreateViolation_DifferentialPairSameNetInMultiplePairs(this, lastLocation, error);
                            }

                            diffPairs.Clear();
                        }

                        diffPairs.Add(pair.ClassId);
                        empty = lastName;
                    }

                    if (diffPairs.Count > 1)
                    {
                        string error = "Net [" + lastName + "] is used in more than one differential pair objects : ";
                        for (int i = 0, count = diffPairs.Count; i < count; i++)
                        {
                            error = error + "[" + diffPairs[i] + "] ";
                        }

                        CreateViolations.CreateViolation_DifferentialPairSameNetInMultiplePairs(this, lastLocation, error);
                    }
                }

                GenerateViolationPairsInMultiplePairs(multipleNets);
                
                DiffPairsConnectionChecker.CheckForMisconnectedDifferentialPairs(this);
            }
        }
        /// <summary>
        /// Must be paired with NetSearchList_Clear. With buildPinLists each net also initializes
        /// its search IDs, which Clear releases again.
        /// </summary>
        public void NetSearchList_Create(bool buildPinLists)
        {
            NetsSortedByName = new DXP.TStringList();
            NetsSortedByName.Sorted = true;
            NetsSortedByName.Duplicates = DXP.Types.TDuplicates.dupAccept;
            NetsSortedByName.CaseSensitive = false;
            Nets.ForEach((object item) =>
             {
                 var net = (Net)item;
                 if (buildPinLists)
                     net.SearchIDs_Initialize();
                 NetsSortedByName.AddObject(net.GetState_FullNetName(), net);
             });
        }

        /// <summary>
        /// Does nothing unless the list exists. Then it drops the list and clears the search IDs of
        /// each net, whether or not Create initialized them.
        /// </summary>
        public void NetSearchList_Clear()
        {
            void ProcessNet(object item)
            {
                ((Net)item).SearchIDs_Clear();
            }
            if (NetsSortedByName != null)
            {
                NetsSortedByName = null;
                Nets.ForEach(ProcessNet);
            }
        }
        /// <summary>
        /// Does nothing in this class; virtual so a derived document can add syntax checks.
        /// </summary>
        public virtual void CheckSyntax()
        {
        }
        public virtual void GetAllHarnessDefinitions_FromHarnessFile()
        {
        }
        /// <summary>
        /// The base compile only stores the time returned by GetCompileTime in
        /// FileModifiedTimeAtLastCompile.
        /// </summary>
        public virtual void Compile()
        {
            UpdateCompileModifiedDate();
        }
        protected void UpdateCompileModifiedDate()
        {
            FileModifiedTimeAtLastCompile = GetCompileTime();
        }

        /// <summary>
        /// An open document is timed by dateModified, its last in-memory change; a closed one by
        /// the file's last write time. File.GetLastWriteTime does not throw for a missing file; it
        /// returns a fixed early time, which still differs from DateTime.MinValue.
        /// </summary>
        protected DateTime GetCompileTime()
        {
            if (DocumentIsLoaded())
            {
                return dateModified;
            }

            return File.GetLastWriteTime(FullPath);
        }

        /// <summary>
        /// Asks the agile client API whether the path is open; DocumentIsLoadedInClient asks the
        /// regular client instead.
        /// </summary>
        public virtual bool DocumentIsLoaded()
        {
            return GlobalVars.ClientAPIAgile.IsDocumentOpen(FullPath);
        }
        public virtual void CheckHarnessInstances()
        {
        }
        /// <summary>
        /// Builds the derived structures in a fixed order: net item lists, bus prefixes, bus
        /// fields, port and cross-sheet lists, buses, components, generic bus range parameters,
        /// differential pairs and system objects, then component model checks. Later steps read
        /// what earlier ones built, such as bus prefixes read from net items after their lists are
        /// rebuilt, and system objects read from components. After every step an abort check may
        /// call BasicUtils.Abort; ScrapCompile catches OperationCanceledException around this
        /// sequence.
        /// </summary>
        public virtual void Elaborate(TCompileMode aCompileMode = TCompileMode.eCompile_All)
        {
            BuildNetItemLists();
            if (CheckScrapAborted())
                BasicUtils.Abort();
            FillBusPrefixList();
            if (CheckScrapAborted())
                BasicUtils.Abort();
            BuildCalculateBusFields();
            if (CheckScrapAborted())
                BasicUtils.Abort();
            BuildSheetPortAndCrossConnectorLists();
            if (CheckScrapAborted())
                BasicUtils.Abort();
            BuildBusObjects();
            if (CheckScrapAborted())
                BasicUtils.Abort();
            BuildComponentObjects();
            if (CheckScrapAborted())
                BasicUtils.Abort();
            BuildParametersForGenericBusIndices();
            if (CheckScrapAborted())
                BasicUtils.Abort();
            BuildDifferentialPairObjects();
            if (CheckScrapAborted())
                BasicUtils.Abort();
            UpdateSystemObjectsList();
            if (CheckScrapAborted())
                BasicUtils.Abort();
            // Without fRequireChecks elaboration stops here, so component models are not checked.
            if (!fRequireChecks)
                return;
            CheckComponentModels();
            if (CheckScrapAborted())
                BasicUtils.Abort();
        }

        /// <summary>
        /// Returns false outside a scrap compile or when aborting is not allowed, and true once an
        /// abort has been seen. A call made within 2 ticks of the previous poll returns the stored
        /// flag, which is false at that point. Otherwise it peeks the Windows message queue with
        /// flag 0, so the messages stay queued for the application, and records any input found.
        /// </summary>
        public bool CheckScrapAborted()
        {
            if (!RunningScrapCompile)
                return false;

            if (!fAllowScrapAbort)
                return false;

            if (fCheckScrapAborted)
                return true;
            bool inputPending = fCheckScrapAborted;
            if (DateTime.Now.Ticks - fLastCheckScrapAborted < 2L)
                return inputPending;

            WindowsAPI.MSG msg = new WindowsAPI.MSG();
            fLastCheckScrapAborted = DateTime.Now.Ticks;
            // Keyboard messages are checked only when fAbortOnMouseMove is false. In that mode the
            // mouse range below starts at 512 instead of 513, so one more message number counts as
            // abort input.
            if (!fAbortOnMouseMove)
            {
                // Peek for key-down or key-up messages
                inputPending = WindowsAPI.PeekMessage(ref msg, IntPtr.Zero, 256U, 265U, 0U);
                if (inputPending)
                {
                    fCheckScrapAborted = true;
                    return inputPending;
                }
            }
            // Check for mouse messages
            inputPending = fAbortOnMouseMove ? WindowsAPI.PeekMessage(ref msg, IntPtr.Zero, 512U, 526U, 0U) : WindowsAPI.PeekMessage(ref msg, IntPtr.Zero, 513U, 526U, 0U);
            if (inputPending)
            {
                fCheckScrapAborted = true;
                return inputPending;
            }
            return inputPending;
        }
        /// <summary>
        /// Rebuilds the item lists of both ordinary and harness nets.
        /// </summary>
        public void BuildNetItemLists()
        {
            void ProcessNet(object item)
            {
                if (item is Net net)
                    net.BuildNetItemLists();
            }

            Nets.ForEach(ProcessNet);
            HarnessNets.ForEach(ProcessNet);
        }
        public void FillBusPrefixList()
        {
            FillBusPrefixList(Nets);
        }
        /// <summary>
        /// Recomputes fBusPrefixList from scratch for the given nets. Prefixes come only from net
        /// labels, ports, sheet entries and cross-sheet connectors, and empty prefixes are skipped.
        /// The set is created at the first prefix, so a document without any keeps it null. The
        /// abort check runs per net item.
        /// </summary>
        public void FillBusPrefixList(ConnectiveList busNets)
        {
            fBusPrefixList = null;
            busNets.ForEach((object item) =>
             {
                 if (item is Net net)
                 {
                     net.NetItems.ForEach((object item) =>
                      {
                          if (CheckScrapAborted())
                              BasicUtils.Abort();
                          if (item is NetItem netItem)
                          {
                              var objType = netItem.ObjectKind;
                              if (objType == TWorkspaceObjectId.eIdNetLabel || objType == TWorkspaceObjectId.eIdPort || objType == TWorkspaceObjectId.eIdSheetEntry || objType == TWorkspaceObjectId.eIdCrossSheet)
                              {
                                  string prefix = BasicUtils.GetBusPrefixFromId(netItem.ID);
                                  if (!string.IsNullOrEmpty(prefix))
                                  {
                                      if (fBusPrefixList == null)
                                          fBusPrefixList = new HashSet<string>();
                                      fBusPrefixList.Add(prefix);
                                  }
                              }
                          }
                      });
                 }
             });
        }
        /// <summary>
        /// Only ordinary nets are recalculated here; harness nets are not.
        /// </summary>
        public void BuildCalculateBusFields()
        {
            void ProcessNet(object item)
            {
                if (item is Net net)
                    net.SetCalculatedFields();
            }

            Nets.ForEach(ProcessNet);
        }
        /// <summary>
        /// Clears and refills the document's Ports and CrossSheetConnectors from every ordinary and
        /// harness net, rebuilding each net's item lists before reading its Ports() and
        /// CrossSheets().
        /// </summary>
        public void BuildSheetPortAndCrossConnectorLists()
        {
            void ProcessNet(object item)
            {
                if (item is Net net)
                {
                    net.BuildNetItemLists();
                    net.Ports().ForEach((object item) =>
                     {
                         if (item is Port port)
                             Ports.Add(port);
                     });
                    net.CrossSheets().ForEach((object item) =>
                     {
                         if (item is CrossSheet crossSheet)
                             CrossSheetConnectors.Add(crossSheet);
                     });
                }
            }

            CrossSheetConnectors.DeleteAll();
            Ports.DeleteAll();

            Nets.ForEach(ProcessNet);
            HarnessNets.ForEach(ProcessNet);
        }
        /// <summary>
        /// Buses are emptied and rebuilt by BusStructureCreator from this document.
        /// </summary>
        public void BuildBusObjects()
        {
            Buses.DeleteAll();
            var busCreator = new BusStructureCreator(this);
            busCreator.Run();
        }
        /// <summary>
        /// Groups Parts into FullComponents, links pin pairs to those components, then merges pins,
        /// parameters and implementations from the sub-parts and assigns channel offsets.
        /// </summary>
        public void BuildComponentObjects()
        {
            FullComponent FindComponentForPart(Part aPart, ComponentSearchList aComponentSearchList)
            {
                // True when the candidate already holds a sub-part with the same PartID, so a
                // second copy of the same part number starts a new component instead of joining
                // this one.
                bool SubPartUsedAlready(FullComponent aComponent)
                {
                    for (int i = 0, count = aComponent.SubParts.Count; i < count; i++)
                    {
                        if (((Part)aComponent.SubParts[i]).PartID == aPart.PartID)
                        {
                            return true;
                        }
                    }

                    return false;
                }

                var list = aComponentSearchList.FindComponentsForPart(aPart);
                if (list == null)
                    return null;

                // Parts on device sheets carry the device sheet path. Parts elsewhere get an empty
                // path, so for two such parts this criterion matches.
                string aPartDeviceSheetPath = CalculatePartDeviceSheetPath((Project)Project, aPart);

                for (int i = 0, count = list.Count; i < count; i++)
                {
                    FullComponent fullComponent = list[i];
                    string componentSheetPath;
                    // A candidate without sub-parts is treated as lying on the part's own path.
                    if (fullComponent.SubParts.Count == 0)
                    {
                        componentSheetPath = aPartDeviceSheetPath;
                    }
                    else
                    {
                        componentSheetPath = CalculatePartDeviceSheetPath((Project)Project, (Part)fullComponent.SubParts[0]);
                    }
                    // A candidate is taken only if all four agree: device sheet path,
                    // MaxPartCount, DesignItemID (case-insensitive), and no sub-part with this
                    // PartID yet. The first match in the search list's order wins.
                    if (StringUtils.SameText(componentSheetPath, aPartDeviceSheetPath) && fullComponent.MaxPartCount == aPart.MaxPartCount && StringUtils.SameText(fullComponent.DesignItemID, aPart.DesignItemID) && !SubPartUsedAlready(fullComponent))
                        return fullComponent;
                }
                return null;
            }

            // Components are rebuilt from Parts on each call. A part joins the first matching
            // component, or founds a new one when none matches or its designator still contains
            // '?'; a new component copies the part and is registered in the search list. Example:
            // two un-annotated parts U? always make two components, while part 1 and part 2 of one
            // two-part device join one component if the search list offers it as a candidate.
            Components.DeleteAll();
            UniqueComponents.DeleteAll();
            var componentSearchList = new ComponentSearchList();
            for (int i = 0, iCount = Parts.Count; i < iCount; i++)
            {
                var part = (Part)Parts[i];
                if (CheckScrapAborted())
                    BasicUtils.Abort();
                if (part != null)
                {
                    FullComponent fullComponent = FindComponentForPart(part, componentSearchList);
                    if (fullComponent == null || part.LogicalDesignator.IndexOf("?") >= 0)
                    {
                        fullComponent = new FullComponent(this);
                        fullComponent.CopyFromPart(part);
                        Components.Add(fullComponent);
                        componentSearchList.AddComponent(fullComponent);
                    }
                    fullComponent.SubParts.Add(part);
                    // The component's UniqueIdName follows the sub-part added last.
                    CopyUniqueIdBetweenSubPartAndMasterPart(fullComponent, part);
                }
            }

            // Pin pairs are switched from parts to components only after every component exists.
            FillPinPairsWithComponents(componentSearchList);

            // Second pass: each component is added to UniqueComponents (subject to its duplicate
            // policy) and merges pins, parameters and implementations from its sub-parts.
            for (int i = 0, iCount = Components.Count; i < iCount; i++)
            {
                if (CheckScrapAborted())
                    BasicUtils.Abort();
                var component = (FullComponent)Components[i];
                UniqueComponents.Add(component);
                component.MergePinsFromSubParts();
                component.MergeParametersFromSubParts();
                component.MergeImplementationsFromSubParts();
                // In the flattened document a component takes the channel offset of its first
                // sub-part. Elsewhere every sub-part gets the component's position in Components
                // as its offset, so the sub-parts of the fourth component get 3.
                if (ObjectKind == TWorkspaceObjectId.eIdDocumentCylelorNetlist)
                {
                    if (component.SubParts.Count > 0)
                    {
                        var part = (Part)component.SubParts[0];
                        component.ChannelOffset = part.ChannelOffset;
                    }
                }
                else
                {
                    for (int j = 0, count_j = component.SubParts.Count; j < count_j; j++)
                    {
                        ((Part)component.SubParts[j]).ChannelOffset = i;
                    }
                }
            }
        }

        /// <summary>
        /// For net labels, ports, sheet entries and cross-sheet connectors whose range text is set
        /// but whose numeric range value is -1, adds a document parameter named Range1 or Range2
        /// holding that text. Other net item kinds and ranges with a numeric value add nothing.
        /// </summary>
        public void BuildParametersForGenericBusIndices()
        {
            Nets.ForEach(item =>
            {
                if (item is Net net)
                {
                    net.NetItems.ForEach(item =>
                    {
                        if (item is NetItem netItem)
                        {
                            var objType = netItem.ObjectKind;
                            if (objType == TWorkspaceObjectId.eIdNetLabel ||
                                objType == TWorkspaceObjectId.eIdPort ||
                                objType == TWorkspaceObjectId.eIdSheetEntry ||
                                objType == TWorkspaceObjectId.eIdCrossSheet)
                            {
                                if (!string.IsNullOrEmpty(netItem.Range1) && netItem.RangeValue1 == -1)
                                    AddParameter("Range1", netItem.Range1, TParameterKind.eParameterKind_String);
                                if (!string.IsNullOrEmpty(netItem.Range2) && netItem.RangeValue2 == -1)
                                    AddParameter("Range2", netItem.Range2, TParameterKind.eParameterKind_String);
                            }
                        }
                    });
                }
            });
        }
        /// <summary>
        /// Assigns each net carrying a DifferentialPair parameter to a pair keyed by its base name,
        /// creating the pair on first use, then builds every pair in the list.
        /// </summary>
        public void BuildDifferentialPairObjects()
        {
            // Find-or-create by ClassId: a throwaway probe with only ClassId set is searched in
            // the sorted DifferentialPairs. On a miss a new pair is added; on a hit the existing
            // pair at index i is returned.
            DifferentialPair WithName(string aDiffPairID)
            {
                DifferentialPair result;
                var testDifferentialPair = new DifferentialPair(this);
                int i = 0;
                testDifferentialPair.ClassId = aDiffPairID;
                if (!DifferentialPairs.Find(testDifferentialPair, ref i))
                {
                    result = new DifferentialPair(this);
                    result.ClassId = aDiffPairID;
                    DifferentialPairs.Add(result);
                }
                else
                    result = (DifferentialPair)DifferentialPairs[i];
                return result;
            }

            Nets.ForEach((item) =>
             {
                 if (item is not Net net)
                     return;
                 // FirstThat stops at the first parameter for which the callback returns true, so
                 // a net with several DifferentialPair parameters is added to a pair only once.
                 net.Parameters.FirstThat((object item) =>
                  {
                      bool IsDifferentialPair = false;
                      if (item is Parameter diffPairParameter && StringUtils.SameText(diffPairParameter.Name, "DifferentialPair"))
                      {
                          TDiffPairNetType netType = TDiffPairNetType.eNTUnknown;
                          // Bus elements use GetState_NetName and then append BusIndex, so a base
                          // name D with bus index 3 gives D3; other nets use GetState_FullNetName.
                          // The polarity found by ExtractIDAndDiffPairType goes to AddNetParameter
                          // as the net type.
                          var netID = net.IsBusElement ? net.GetState_NetName() : net.GetState_FullNetName();
                          BasicUtils.ExtractIDAndDiffPairType(netID, out string id, out netType);
                          if (net.IsBusElement)
                              id = id + net.BusIndex.ToString();
                          DifferentialPair differentialPair = WithName(id);
                          if (differentialPair != null)
                          {
                              differentialPair.AddNetParameter(net, diffPairParameter, netType);
                              IsDifferentialPair = true;
                          }
                      }
                      return IsDifferentialPair;
                  });
             });

            // Build each of the differential pairs
            DifferentialPairs.ForEach(item =>
            {
                if (item is DifferentialPair differentialPair)
                    differentialPair.Build();
            });
        }

        // Used to create separate lists of design items based on system parameter set to block or connector
        protected void UpdateSystemObjectsList()
        {
            // Skipped during a scrap compile. Objects are appended rather than replacing the list;
            // Reset empties SystemObjects.
            if (RunningScrapCompile)
                return;

            Components.ForEach((object aItem) =>
                {
                    var component = (FullComponent)aItem;
                    Parameter SystemParameter = component.GetParameterByName("System");
                    if (SystemParameter == null)
                        return;
                    // A component with System set to Block is added itself; with System set to
                    // Connector each of its pins is added instead. Matching is case-insensitive,
                    // and other values add nothing.
                    if (StringUtils.SameText(SystemParameter.Value, "Block"))
                        SystemObjects.Add(component);
                    else if (StringUtils.SameText(SystemParameter.Value, "Connector"))
                        component.PinArray.ForEach((object item) => { SystemObjects.Add(item); });
                });

            SheetSymbols.ForEach((object aItem) =>
                {
                    var sheetSymbol = (Connective)aItem;
                    Parameter SystemParameter = sheetSymbol.GetParameterByName("System");
                    if (SystemParameter == null)
                        return;

                    if (StringUtils.SameText(SystemParameter.Value, "Block"))
                        SystemObjects.Add(sheetSymbol);
                });

            DiagramHierarchyObjects.ForEach((object aItem) =>
                {
                    var diagramHierObj = (DiagramHierarchyObject)aItem;
                    Parameter SystemParameter = diagramHierObj.GetParameterByName("System");
                    if (SystemParameter == null)
                        return;

                    if (StringUtils.SameText(SystemParameter.Value, "Block"))
                        SystemObjects.Add(diagramHierObj);

                    // A diagram object's connectors are examined whether or not the object itself
                    // is a block.
                    diagramHierObj.Connectors.ForEach((object item) =>
                    {
                        var diagConnector = (DiagramConnector)item;
                        Parameter ConnSysParameter = diagConnector.GetParameterByName("System");
                        if (ConnSysParameter == null)
                            return;
                        if (!StringUtils.SameText(ConnSysParameter.Value, "Connector"))
                            return;

                        // PinMap is split on ';' only (StrictDelimiter, so spaces do not split
                        // it). IndexOfName compares the part before '=' in each entry,
                        // case-insensitively, with the pin's SourceHandle.
                        var mappedPins = new TStringList();
                        mappedPins.CaseSensitive = false;
                        mappedPins.Duplicates = DXP.Types.TDuplicates.dupIgnore;
                        mappedPins.Sorted = true;
                        mappedPins.Delimiter = ';';
                        mappedPins.StrictDelimiter = true;
                        mappedPins.DelimitedText = diagConnector.PinMap;

                        diagConnector.DiagramObject.Pins.ForEach((object item) =>
                        {
                            var diagPin = (DiagramPin)item;
                            if (mappedPins.IndexOfName(diagPin.SourceHandle) >= 0)
                                SystemObjects.Add(diagPin);
                        });
                    });
                });
        }

        /// <summary>
        /// Skipped during a scrap compile; otherwise each full component checks its models.
        /// </summary>
        public virtual void CheckComponentModels()
        {
            void ProcessComponent(object item)
            {
                if (item is FullComponent component)
                    component.CheckModels();
            }

            if (RunningScrapCompile)
                return;
            Components.ForEach(ProcessComponent);
        }

        /// <summary>
        /// Returns the owner document's path when it is a device sheet, otherwise its logical
        /// document's path when that one is a device sheet, otherwise an empty string.
        /// </summary>
        private static string CalculatePartDeviceSheetPath(Project aProject, Part aPart)
        {
            var partOwnerDocument = (SourceDocument)aPart.OwnerDocument;
            if (aProject.LogicalDocuments.IsDeviceSheet(partOwnerDocument))
            {
                return partOwnerDocument.FullPath;
            }

            if (aProject.LogicalDocuments.IsDeviceSheet(partOwnerDocument.LogicalDocument))
            {
                return partOwnerDocument.LogicalDocument.FullPath;
            }

            return string.Empty;
        }

        private static void CopyUniqueIdBetweenSubPartAndMasterPart(Part component, Part subPart)
        {
            component.UniqueIdName = subPart.UniqueIdName;
        }

        /// <summary>
        /// Replaces part references in each pin pair with the component whose UniqueId equals the
        /// part's. A part without such a component is removed with no replacement. The inner loop
        /// runs backwards so that deleting and inserting at j leaves the lower, not yet visited
        /// indexes where they are.
        /// </summary>
        public void FillPinPairsWithComponents(ComponentSearchList componentSearchList)
        {
            for (int i = 0, iCount = PinPairs.Count; i < iCount; i++)
            {
                var pinPair = (PinPair)PinPairs[i];
                for (int j = pinPair.PinPairPrimitives.Count - 1; j >= 0; j--)
                {
                    var connective = (Connective)pinPair.PinPairPrimitives[j];
                    if (connective.ObjectKind == TWorkspaceObjectId.eIdPart)
                    {
                        pinPair.PinPairPrimitives.Delete(j);
                        var part = (Part)connective;
                        var aFullComponentList = componentSearchList.FindComponentsForPart(part);
                        if (aFullComponentList != null)
                        {
                            for (int k = 0, kCount = aFullComponentList.Count; k < kCount; k++)
                            {
                                var fullComponent = aFullComponentList[k];
                                if (string.Equals(fullComponent.UniqueId, part.UniqueId))
                                {
                                    pinPair.PinPairPrimitives.Insert(j, fullComponent);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A ref parameter cannot be captured by a lambda, so the counter goes through a local copy
        /// and is written back. Numbering continues from the incoming value: starting at 5 with
        /// three nets gives 6, 7 and 8 and leaves 8; entries that are not nets take no number.
        /// </summary>
        public void AutoNumberNets(ref int netNumber)
        {
            int tempNetNumber = netNumber;
            Nets.ForEach((object item) =>
             {
                 if (item is Net net)
                    net.NetIndex_Flat = ++tempNetNumber;
             });
            netNumber = tempNetNumber;
        }
        /// <summary>
        /// IDs are gathered first and then sorted case-insensitively so equal IDs become
        /// neighbours. Each neighbouring equal pair is one violation, so three equal IDs give two.
        /// </summary>
        public virtual void CheckDuplicateUniqueIDs()
        {
            var stringList = new TStringList();
            GatherUniqueIDs(stringList);
            stringList.CaseSensitive = false;
            stringList.Sort();
            for (int i = 1, count = stringList.Count; i < count; i++)
            {
                if (StringUtils.SameText(stringList[i - 1], stringList[i]))
                    CreateViolations.CreateViolation_DuplicateUniqueIDs(this, (Connective)stringList.Objects[i - 1], (Connective)stringList.Objects[i]);
            }
        }
        /// <summary>
        /// Inferred parts are left out; sheet symbols and diagram hierarchy objects are always
        /// included. Virtual, so a derived document can add further sources.
        /// </summary>
        public virtual void GatherUniqueIDs(TStrings ids)
        {
            for (int i = 0, count = Parts.Count; i < count; i++)
            {
                var part = (Part)Parts[i];
                if (!part.IsInferredObject)
                    ids.AddObject(part.UniqueIdName, part);
            }
            for (int i = 0, count = SheetSymbols.Count; i < count; i++)
            {
                var sheetSymbol = (SheetSymbol)SheetSymbols[i];
                ids.AddObject(sheetSymbol.UniqueIdName, sheetSymbol);
            }
            for (int i = 0, count = DiagramHierarchyObjects.Count; i < count; i++)
            {
                var diagramHierarchyObject = (DiagramHierarchyObject)DiagramHierarchyObjects[i];
                ids.AddObject(diagramHierarchyObject.UniqueIdName, diagramHierarchyObject);
            }
        }
        /// <summary>
        /// Every net without net items has its slot set to null, and Pack then closes the gaps. In
        /// the flattened document, such a net that also has no removed items and no parameters
        /// first has its lines, removed harness entries and saved directives cleared.
        /// </summary>
        public virtual void RemoveRedundantNets()
        {
            for (int i = 0, count = Nets.Count; i < count; i++)
            {
                var item = (Net)Nets[i];
                if (item != null && item.NetItems.Count <= 0)
                {
                    if (item.RemovedNetItems.Count == 0 && item.Parameters.Count == 0)
                    {
                        if (ObjectKind == TWorkspaceObjectId.eIdDocumentCylelorNetlist)
                        {
                            item.Lines.DeleteAll();
                            item.RemovedHarnessEntries.DeleteAll();
                            item.SavedDirectives.DeleteAll();
                        }
                        item = null;
                    }
                    Nets[i] = null;
                }
            }
            Nets.Pack();
        }

        public DateTime UpdateDateModified()
        {
            DateTime result = dateModified;
            dateModified = DateTime.Now;
            return result;
        }
        public virtual DateTime GetState_DateModified()
        {
            return dateModified;
        }
        /// <summary>
        /// Saves only a document that is valid in storage and open in the client, through the
        /// load/save manager with the Binary argument; otherwise it returns false without saving.
        /// </summary>
        public virtual bool SaveDocument()
        {
            if (RtUtils.DocumentIsValidInStorage(FullPath))
            {
                var serverDoc = GlobalVars.Client.GetDocumentByPath(FullPath);
                if (serverDoc != null)
                {
                    return DelphiServiceConcentrator.Instance.LoadSaveManager().SaveSingleDocument(serverDoc, "Binary");
                }
            }
            return false;
        }
        /// <summary>
        /// Sets RequiresCompile when forced or when the source time differs from the one stored at
        /// the last compile, and stores the new time. It does not clear RequiresCompile.
        /// </summary>
        public void SetCompileRequirements(bool forceCompile = false)
        {
            DateTime fileModifiedDate = GetCompileTime();
            if (forceCompile || fileModifiedDate != FileModifiedTimeAtLastCompile)
            {
                RequiresCompile = true;
                FileModifiedTimeAtLastCompile = fileModifiedDate;
            }
        }

        public virtual void GetAllDeviceSheetPaths(TStrings paths)
        {
        }

        /// <summary>
        /// The base version always reports out of date, so BringUpToDate recompiles every time
        /// unless a derived class overrides it.
        /// </summary>
        public virtual bool CompileIsOutOfDate()
        {
            return true;
        }

        /// <summary>
        /// Opens the document in the client when it is not there yet, then runs Reset, Compile and
        /// Elaborate. It returns true whenever the compile was out of date, even if the document
        /// could not be opened and nothing was compiled.
        /// </summary>
        public virtual bool BringUpToDate()
        {
            if (CompileIsOutOfDate())
            {
                var serverDocument = GlobalVars.Client.GetDocumentByPath(FullPath);
                if (serverDocument == null)
                    serverDocument = GlobalVars.Client.OpenDocument(DocumentKind(), FullPath);
                if (serverDocument != null)
                {
                    Reset();
                    Compile();
                    Elaborate();
                }
                return true;
            }

            return false;
        }

        public virtual void FindAllHarnessConnectorInstances(ConnectiveList aList, string aHarnessID)
        {
        }
        /// <summary>
        /// Assigns depth-first indent levels to this document and its children. aUsedDocuments
        /// holds the documents on the current recursion path with their level; meeting a document
        /// again at another level is a cycle, reported against its first parent, and that branch
        /// stops. Entries are removed as the recursion unwinds, so a sheet used by two sibling
        /// branches is not taken for a cycle. Example: A at 0 has child B at 1 whose child is A
        /// again; A is found with 0 instead of 2 and a circular dependency violation is raised.
        /// </summary>
        public void SetIndentLevel(int aIndentLevel, Dictionary<Connective, int> aUsedDocuments)
        {
            bool mustRemoveThisDocument = false;
            if (aUsedDocuments.TryGetValue(this, out int existingIndentLevel))
            {
                if (existingIndentLevel != aIndentLevel)
                {
                    if (ParentDocuments.Count > 0)
                        CreateViolations.CreateViolation_CircularDocumentDependency(this, (Connective)ParentDocuments[0]);
                    return;
                }
            }
            else
            {
                aUsedDocuments[this] = aIndentLevel;
                mustRemoveThisDocument = true;
            }

            IndentLevel = aIndentLevel;
            ChildDocuments.ForEach((object item) =>
            {
                // A document that lists itself as its own child is skipped.
                if (item is SourceDocument childDocument && childDocument != this)
                    childDocument.SetIndentLevel(aIndentLevel + 1, aUsedDocuments);
            });
            if (mustRemoveThisDocument)
                aUsedDocuments.Remove(this);
        }
        /// <summary>
        /// Example: a document named Ch1 under Amp under Top gets Top\Amp\Ch1. The top document
        /// from CreatePhysicalDocument_TopDocument has an empty unique ID, so the unique ID path
        /// starts with a backslash, as in \U1\U2.
        /// </summary>
        public void SetPathForPhysicalDocument()
        {
            string path = PhysicalInstanceName;
            var parentDocument = this;
            while (parentDocument.PhysicalDocumentParent != null)
            {
                parentDocument = parentDocument.PhysicalDocumentParent;
                path = parentDocument.PhysicalInstanceName + "\\" + path;
            }
            PhysicalInstancePath = path;
            path = PhysicalInstanceUniqueId;
            parentDocument = this;
            while (parentDocument.PhysicalDocumentParent != null)
            {
                parentDocument = parentDocument.PhysicalDocumentParent;
                path = parentDocument.PhysicalInstanceUniqueId + "\\" + path;
            }
            PhysicalInstanceUniqueIdPath = path;
        }
        /// <summary>
        /// Sets the room name first, then gives each part the instance paths and its channel
        /// designator; sheet symbols are renamed only when the document lies under a repeated
        /// level. It reads the paths that SetPathForPhysicalDocument sets.
        /// </summary>
        public void CalculateDesignatorPaths()
        {
            PhysicalRoomName = GetRoomNameForChannel();

            Parts.ForEach((object item) =>
             {
                 if (item is Part part)
                 {
                     part.PhysicalPath = PhysicalInstancePath;
                     part.UniqueIdPath = PhysicalInstanceUniqueIdPath;
                     CalculatePartDesignator(part);
                 }
             });

            if (!string.IsNullOrEmpty(GetDesignatorPath_AsNames()))
            {
                SheetSymbols.ForEach((object item) =>
                {
                    if (item is SheetSymbol sheetSymbol)
                        sheetSymbol.CalculatedDesignator = GetSheetSymbolDesignatorForChannel(sheetSymbol, this, ((Project)Project).ChannelDesignatorFormat);
                });
            }
        }
        /// <summary>
        /// A designator written as a formula is evaluated by the part; any other goes through the
        /// project's channel designator format.
        /// </summary>
        private void CalculatePartDesignator(Part aPart)
        {
            if (aPart.IsFormulaString(aPart.LogicalDesignator))
            {
                aPart.CalculatedDesignator = aPart.CalculateFormula(aPart.LogicalDesignator);
            }
            else
            {
                aPart.CalculatedDesignator = GetDesignatorForChannel(aPart, this, ((Project)Project).ChannelDesignatorFormat);
            }
        }

        /// <summary>
        /// Same pattern as GetNetItemNameForChannel, with the sheet symbol placeholders matched
        /// case-insensitively.
        /// </summary>
        private static string GetSheetSymbolDesignatorForChannel(SheetSymbol sheetSymbol, SourceDocument document, string formatString)
        {
            string result = sheetSymbol.LogicalDesignator;

            // if it's logical, result will just be logical designator i.e. do nothing
            if (document.PhysicalDocumentIndex > 0)
            {
                result = ReplaceStringsForSheetSymbol(sheetSymbol, formatString);
                BasicUtils.ObjectSupports(document, out IDocument doc);
                result = ReplaceStringsForDocument(doc, result);

                // if nothing was put in because of blank format string return original designator.
                if (string.IsNullOrEmpty(result))
                    result = sheetSymbol.LogicalDesignator;
            }
            return result;
        }

        /// <summary>
        /// A non-channel document keeps its instance name when it is its logical document's only
        /// copy or has UniqueInstanceIndex 0. The flat styles use a single level: ChannelPrefix CH
        /// with physical index 3 gives CH3 (numeric) or CHC (alpha), and a non-channel copy appends
        /// UniqueInstanceIndex to its instance name instead. The path styles join one piece per
        /// repeated level, root first, with the project's ChannelRoomLevelSeperator.
        /// </summary>
        public string GetRoomNameForChannel()
        {
            string result = PhysicalInstanceName;
            if (ChannelIndex == 0)
            {
                if (LogicalDocument.PhysicalDocumentCount <= 1)
                    return PhysicalInstanceName;
                if (UniqueInstanceIndex == 0)
                    return PhysicalInstanceName;
            }
            
            if (ChannelRoomNamingStyle() == TChannelRoomNamingStyle.eChannelRoomNamingStyle_FlatNumericWithNames)
            {
                if (ChannelIndex > 0)
                    result = ChannelPrefix + PhysicalDocumentIndex.ToString();
                else
                    result = PhysicalInstanceName + UniqueInstanceIndex.ToString();
            }
            else if (ChannelRoomNamingStyle() == TChannelRoomNamingStyle.eChannelRoomNamingStyle_FlatAlphaWithNames)
            {
                if (ChannelIndex > 0)
                    result = ChannelPrefix + (char)(PhysicalDocumentIndex + 65 - 1);
                else
                    result = PhysicalInstanceName + (char)(UniqueInstanceIndex + 65 - 1);
            }
            else
            {
                // The mixed style alternates letters and digits between repeated levels, starting
                // at this document with a letter when IndentLevel is even and a digit when odd.
                // Only contributing levels flip the choice. Example: this level has prefix Amp and
                // index 2 at IndentLevel 2, and its repeated parent has prefix Board and index 1;
                // the result is Board1, the separator, then AmpB.
                bool firstNumberIsIndex = IndentLevel % 2 == 0;
                result = string.Empty;
                var doc = this;
                do
                {
                    if (doc.LogicalDocument != null && doc.LogicalDocument.PhysicalDocumentCount > 1)
                    {
                        string indexDigit;
                        string indexChar;
                        string prefix;
                        // Channel levels use their channel index and prefix; other copies use
                        // their physical document index and instance name.
                        if (doc.ChannelIndex > 0)
                        {
                            indexDigit = doc.ChannelIndex.ToString();
                            indexChar = ((char)(doc.ChannelIndex + 65 - 1)).ToString();
                            prefix = doc.ChannelPrefix;
                        }
                        else
                        {
                            indexDigit = doc.PhysicalDocumentIndex.ToString();
                            indexChar = ((char)(doc.PhysicalDocumentIndex + 65 - 1)).ToString();
                            prefix = doc.PhysicalInstanceName;
                        }
                        switch (ChannelRoomNamingStyle())
                        {
                            case TChannelRoomNamingStyle.eChannelRoomNamingStyle_NumericNamePath:
                                if (!string.IsNullOrEmpty(result))
                                    result = ((Project)Project).ChannelRoomLevelSeperator + result;
                                result = prefix + indexDigit + result;
                                break;
                            case TChannelRoomNamingStyle.eChannelRoomNamingStyle_AlphaNamePath:
                                if (!string.IsNullOrEmpty(result))
                                    result = ((Project)Project).ChannelRoomLevelSeperator + result;
                                result = prefix + indexChar + result;
                                break;
                            case TChannelRoomNamingStyle.eChannelRoomNamingStyle_MixedNamePath:
                                if (!string.IsNullOrEmpty(result))
                                    result = ((Project)Project).ChannelRoomLevelSeperator + result;
                                if (firstNumberIsIndex)
                                    result = prefix + indexChar + result;
                                else
                                    result = prefix + indexDigit + result;
                                break;
                        }
                        firstNumberIsIndex = !firstNumberIsIndex;
                    }
                    doc = doc.PhysicalDocumentParent;
                } while (doc != null);
            }
            return result;
        }

        /// <summary>
        /// The logical designator is kept unless the part has a VHDL entity or the document lies
        /// under a repeated level, and it is also kept on logical documents (PhysicalDocumentIndex
        /// 0).
        /// </summary>
        private static string GetDesignatorForChannel(Part part, SourceDocument document, string formatString)
        {
            string result = part.LogicalDesignator;
            if (part.VHDLEntity != null || !string.IsNullOrEmpty(document.GetDesignatorPath_AsNames()))
            {
                if (document.PhysicalDocumentIndex > 0)
                {
                    BasicUtils.ObjectSupports(part, out IPart irtlPart);
                    BasicUtils.ObjectSupports(document, out IDocument doc);
                    result = GetPartPhysicalDesignatorForFormatString(irtlPart, doc, formatString);
                }
            }

            return result;
        }

        /// <summary>
        /// Same token order as the net item version, but matched case-insensitively, so $component
        /// also matches.
        /// </summary>
        private static string ReplaceStringsForSheetSymbol(SheetSymbol sheetSymbol, string formatString)
        {
            return formatString.Replace("$ComponentPrefix", sheetSymbol.LogicalDesignator, StringComparison.OrdinalIgnoreCase).Replace("$ComponentIndex", string.Empty, StringComparison.OrdinalIgnoreCase).Replace("$Component", sheetSymbol.LogicalDesignator, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads the naming style from the owning Project on each call.
        /// </summary>
        public TChannelRoomNamingStyle ChannelRoomNamingStyle()
        {
            return ((Project)Project).ChannelRoomNamingStyle;
        }

        /// <summary>
        /// Splits the designator into leading text and trailing digits, fills the part
        /// placeholders, then the document placeholders, and falls back to the logical designator
        /// when nothing is left. Example: R12 with $ComponentPrefix$ChannelIndex$ComponentIndex on
        /// channel index 2 gives R, then 2, then 12, that is R212.
        /// </summary>
        private static string GetPartPhysicalDesignatorForFormatString(IPart aPart, IDocument aDocument, string aFormatString)
        {
            string aPrefix = null;
            string aIndex = null;

            SplitStringIntoStringAndNumber(aPart.DM_LogicalDesignator(), ref aPrefix, ref aIndex);

            string newDes = ReplaceStringsForPart(aPart, aPrefix, aIndex, aFormatString);

            newDes = ReplaceStringsForDocument(aDocument, newDes);

            // If nothing was put in because of blank format string, or system parameter not defined etc, return original designator.
            if (string.IsNullOrEmpty(newDes))
                newDes = aPart.DM_LogicalDesignator();

            return newDes;
        }

        /// <summary>
        /// Moves the trailing ASCII digits into digitString. R12 gives R and 12; U1A gives U1A and
        /// an empty string because A is not a digit; 123 gives an empty string and 123.
        /// </summary>
        private static void SplitStringIntoStringAndNumber(string s, ref string alphaString, ref string digitString)
        {
            digitString = string.Empty;
            while ((s.Length > 0) && (s[s.Length - 1] >= '0' && s[s.Length - 1] <= '9'))
            {
                digitString = s[s.Length - 1] + digitString;
                s = s.Remove(s.Length - 1);
            }
            alphaString = s;
        }

        /// <summary>
        /// Part placeholders whose value is empty are cut with their leading separators before
        /// replacing. Example: U1A has no trailing digits, so $ComponentIndex is deleted and
        /// $ComponentPrefix becomes U1A.
        /// </summary>
        private static string ReplaceStringsForPart(IPart part, string aPrefix, string aIndex, string formatString)
        {
            string newDes = formatString;

            if (string.IsNullOrEmpty(aPrefix))
                newDes = DeleteNamingElement(newDes, "$ComponentPrefix");
            if (string.IsNullOrEmpty(aIndex))
                newDes = DeleteNamingElement(newDes, "$ComponentIndex");
            if (string.IsNullOrEmpty(part.DM_LogicalDesignator()))
                newDes = DeleteNamingElement(newDes, "$Component");

            return newDes.Replace("$ComponentPrefix", aPrefix, StringComparison.OrdinalIgnoreCase).Replace("$ComponentIndex", aIndex, StringComparison.OrdinalIgnoreCase).Replace("$Component", part.DM_LogicalDesignator(), StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Removes inferred variant parts whose variation does not fit their unique ID and takes
        /// their pins out of all nets. Indices are collected first and the parts are set to nil
        /// instead of deleted, so every collected position stays valid until the single Pack in the
        /// finally block.
        /// </summary>
        public void CheckRemoveWrongAlternateParts()
        {
            // Only inferred parts with a variation ID and a unique ID are examined. A single-part
            // device is wrong when its VariationUniqueId differs, case-insensitively, from its
            // unique ID without the variant. Sub-parts of multi-part devices are not judged here;
            // they are sorted into unmatched parts and matched unique IDs for the second pass.
            bool IsWrongAlternatePart(Part aPart, List<Part> aUnmatchedSubParts, TStringList aMatchedSubPartsUniqueIDs)
            {
                if (aPart != null && aPart.IsInferredObject && !string.IsNullOrEmpty(aPart.VariationUniqueId) &&
                    aPart.HasUniqueId)
                {
                    if (aPart.MaxPartCount > 1)
                    {
                        if (!StringUtils.SameText(aPart.VariationUniqueId,
                                Functions.CopyUniqueIdWithoutVariant(aPart.UniqueId)))
                        {
                            aUnmatchedSubParts.Add(aPart);
                        }
                        else
                        {
                            aMatchedSubPartsUniqueIDs.Add(aPart.UniqueId);
                        }
                    }
                    else if (!StringUtils.SameText(aPart.VariationUniqueId,
                                 Functions.CopyUniqueIdWithoutVariant(aPart.UniqueId)))
                    {
                        return true;
                    }
                }

                return false;
            }

            // For every net, removes the part's pins from both the live and the removed item
            // lists, and packs only the lists that changed. Pins with neither a logical nor a
            // physical owner net are skipped.
            void RemovePinsFromNets(Part aPart)
            {
                Nets.ForEach((object item) =>
                {
                    var net = item as Net;
                    if (net == null)
                        return;

                    int itemCount = 0;
                    int removedItemCount = 0;
                    aPart.PinArray.ForEach(y =>
                    {
                        if (!(y is Pin pin))
                            return;

                        if (pin == null || (pin.OwnerNetLogical == null && pin.OwnerNetPhysical == null))
                            return;

                        if (net.RemoveNetItem(pin, false))
                            itemCount++;

                        if (net.RemovedNetItems.Remove(pin) != -1)
                            removedItemCount++;
                    });

                    if (itemCount > 0)
                        net.NetItems.Pack();

                    if (removedItemCount > 0)
                        net.RemovedNetItems.Pack();
                });
            }

            int deletedCount = 0;
            List<Part> unmatchedSubParts = new();
            TStringList matchedSubPartsUniqueIDs = new();
            List<int> wrongAlternateParts = new();
            try
            {
                int index = 0;
                for (int i = 0, count = Parts.Count; i < count; i++)
                {
                    if (IsWrongAlternatePart((Part)Parts[i], unmatchedSubParts, matchedSubPartsUniqueIDs))
                        wrongAlternateParts.Add(i);
                }

                // An unmatched sub-part stays when a matched sub-part has the unique ID built from
                // this part's variation ID, '@', and its own variant; otherwise it is looked up in
                // Parts and queued for removal as well.
                for (int i = 0, count = unmatchedSubParts.Count; i < count; i++)
                {
                    Part part = unmatchedSubParts[i];
                    string testString = part.VariationUniqueId + "@" + Functions.CopyVariantWithoutUniqueId(part.UniqueId);
                    if (matchedSubPartsUniqueIDs.IndexOf(testString) == -1)
                    {
                        if (Parts.Find(part, ref index))
                            wrongAlternateParts.Add(index);
                    }
                }

                for (int i = 0, count = wrongAlternateParts.Count; i < count; i++)
                {
                    index = wrongAlternateParts[i];
                    var wrongPart = (Part)Parts[index];
                    RemovePinsFromNets(wrongPart);
                    deletedCount++;
                    Parts.SetItemToNil(index);
                    wrongPart = null;
                }
            }
            finally
            {
                if (deletedCount > 0)
                    Parts.Pack();
                unmatchedSubParts = null;
                matchedSubPartsUniqueIDs = null;
                wrongAlternateParts = null;
            }
        }
        /// <summary>
        /// Creates an empty document with the same project, path and object kind. Virtual, so a
        /// derived class can return its own type.
        /// </summary>
        public virtual SourceDocument Replicate()
        {
            return new SourceDocument(Project, FullPath) { ObjectKind = ObjectKind };
        }
        /// <summary>
        /// Makes one physical copy of this logical document and registers it in PhysicalDocuments.
        /// PhysicalDocumentIndex is the count before adding plus one, so copies are numbered 1, 2,
        /// 3 in creation order. Channel index, prefix and indent are inherited from the logical
        /// document and may be overwritten by the caller, as ConvertChildObjectsToPhysicalDocuments
        /// does; the room name is left empty for CalculateDesignatorPaths.
        /// </summary>
        public SourceDocument CreatePhysicalDocument(SourceDocument parentPhysicalDocument, string newInstanceUniqueId, string newInstanceName)
        {
            var newPhysicalDocument = Replicate();
            newPhysicalDocument.ReplicateParameterListFrom(this);
            newPhysicalDocument.LogicalDocument = this;
            newPhysicalDocument.IsPhysicalDocument = true;
            newPhysicalDocument.PhysicalDocumentIndex = PhysicalDocumentCount + 1;
            newPhysicalDocument.ChannelIndex = ChannelIndex;
            newPhysicalDocument.ChannelPrefix = ChannelPrefix;
            newPhysicalDocument.IndentLevel = IndentLevel;
            newPhysicalDocument.ImportContentsFromLogicalDocument(this);
            newPhysicalDocument.PhysicalInstanceName = newInstanceName;
            newPhysicalDocument.PhysicalRoomName = string.Empty;
            newPhysicalDocument.PhysicalInstanceUniqueId = newInstanceUniqueId;
            newPhysicalDocument.PhysicalDocumentParent = parentPhysicalDocument;
            PhysicalDocuments.Add(newPhysicalDocument);
            return newPhysicalDocument;
        }
        /// <summary>
        /// The top copy has no parent, an empty unique ID, and the file name without extension as
        /// its instance name.
        /// </summary>
        public SourceDocument CreatePhysicalDocument_TopDocument()
        {
            return CreatePhysicalDocument(null, string.Empty, Path.GetFileNameWithoutExtension(FileName));
        }
        /// <summary>
        /// Copies the logical document's objects into this physical document. Nets are replicated
        /// before parts and sheet symbols are relinked, because relinking reads NetReplicate on
        /// each pin's and entry's logical net to find its copy; a pin whose logical net has no copy
        /// is left without a net. The bus section step runs last for the same reason. A null
        /// logicalDocument copies nothing.
        /// </summary>
        public virtual void ImportContentsFromLogicalDocument(SourceDocument logicalDocument)
        {
            if (logicalDocument != null)
            {
                logicalDocument.Rules.ForEach((object item) =>
                {
                    if (item is LogicalRule rule)
                        Rules.Add(rule.Replicate(this));
                });

                logicalDocument.Nets.ForEach((object item) =>
                {
                    if (item is Net net)
                        Nets.Add(net.Replicate(this, false, false));
                });
                logicalDocument.HarnessNets.ForEach((object item) =>
                {
                    if (item is Net net)
                        HarnessNets.Add(net.Replicate(this, false, false));
                });

                logicalDocument.Parts.ForEach((object item) =>
                {
                    if (item is Part part)
                        Parts.Add(part.Replicate(this));
                });
                logicalDocument.SheetSymbols.ForEach((object item) =>
                {
                    if (item is SheetSymbol sheetSymbol)
                        SheetSymbols.Add(sheetSymbol.Replicate(this));
                });
                logicalDocument.VHDLEntities.ForEach((object item) =>
                {
                    if (item is VHDLEntity vhdlEntity)
                        VHDLEntities.Add(vhdlEntity.Replicate(this));
                });
                logicalDocument.HarnessConnectors.ForEach((object item) =>
                {
                    if (item is HarnessConnectorInstance harnessConnInstance)
                        HarnessConnectors.Add(harnessConnInstance.Replicate(this));
                });

                logicalDocument.DiagramHierarchyObjects.ForEach((object item) =>
                {
                    if (item is DiagramHierarchyObject diagramHierarchyObject)
                        DiagramHierarchyObjects.Add(diagramHierarchyObject.Replicate(this));
                });

                // update to make sure net items are pointing to new replicated nets
                Parts.ForEach(AddPinsToNewNets);
                SheetSymbols.ForEach(AddSheetEntrysToNewNets);

                logicalDocument.TextFrames.ForEach((object item) =>
                {
                    if (item is TextFrame textFrame)
                        TextFrames.Add(textFrame.Replicate(this));
                });
                logicalDocument.Blankets.ForEach((object item) =>
                {
                    if (item is SpatialBlanket blanket)
                        Blankets.Add(blanket.Replicate(this));
                });

                logicalDocument.Nets.ForEach(UpdatePhysicalBusSectionsSubwires);
            }


            // Each replicated pin is pointed at its replicated part, loses its physical owner net,
            // and is added to the copy of its logical net when one exists.
            void AddPinsToNewNets(object item)
            {
                if (item is not Part part)
                    return;
                part.PinArray.ForEach(c =>
                {
                    if (c is Pin pin)
                    {
                        pin.Part = part;
                        pin.OwnerNetPhysical = null;
                        if (pin.OwnerNetLogical != null && pin.OwnerNetLogical.NetReplicate != null)
                        {
                            pin.OwnerNetLogical.NetReplicate!.AddNetItem(pin);
                        }
                    }
                });
            }

            void AddSheetEntrysToNewNets(object item)
            {
                if (item is not SheetSymbol sheetSymbol)
                    return;
                sheetSymbol.SheetEntrys.ForEach(ProcessSheetEntry);
                sheetSymbol.RemovedSheetEntries.ForEach(ProcessSheetEntry);
                return;

                // Same relinking for sheet entries, both the live ones and those on the removed
                // list.
                void ProcessSheetEntry(object item)
                {
                    if (item is SheetEntry entry)
                    {
                        entry.SheetSymbol = sheetSymbol;
                        entry.OwnerNetPhysical = null;
                        if (entry.OwnerNetLogical != null && entry.OwnerNetLogical.NetReplicate != null)
                        {
                            entry.OwnerNetLogical.NetReplicate!.AddNetItem(entry);
                        }
                    }
                }
            }
            // Rebuilds the bus section structure among the copies: each copied sub-wire is added
            // to the copied bus section and gets it as its parent. Sub-wires whose net has no copy
            // are skipped.
            void UpdatePhysicalBusSectionsSubwires(object item)
            {
                if (item is Net net && net.SubWires.Count > 0 && net.NetReplicate != null)
                {
                    Net nrBs = net.NetReplicate!;
                    for (int i = 0, count = net.SubWires.Count; i < count; i++)
                    {
                        var nrNet = (Net)net.SubWires[i];
                        if (nrNet.NetReplicate != null)
                        {
                            Net nrNetSubWire = nrNet.NetReplicate!;
                            nrBs.SubWires.Add(nrNetSubWire);
                            nrNetSubWire.BusSectionParent = nrBs;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recursively expands the sheet hierarchy below this physical document. This document is
        /// added to targetDocumentList; each child sheet of each sheet symbol, and each part's
        /// child project sheet, gets a physical copy linked to this one, and the recursion
        /// continues one level deeper. Sheet symbols and parts end up pointing at the copies
        /// instead of the logical child sheets.
        /// </summary>
        public virtual void ConvertChildObjectsToPhysicalDocuments(ConnectiveList targetDocumentList, Dictionary<Connective, int> aUsedDocuments, int aLevel)
        {
            targetDocumentList.Add(this);
            SheetSymbols.ForEach((object item) =>
                {
                    if (item is not SheetSymbol sheetSymbol)
                        return;

                    var newChildSheets = new ConnectiveList();
                    for (int i = 0, count1 = sheetSymbol.ChildSheets.Count; i < count1; i++)
                    {
                        var childDocument = (SourceDocument)sheetSymbol.ChildSheets[i];
                        bool removeChildDocumentFromList = false;
                        // Same cycle guard as SetIndentLevel: a child already on the current path
                        // at another level ends the loop over this symbol's child sheets, so it
                        // and any later child sheet get no copy, and the symbol keeps only the
                        // copies made so far.
                        if (aUsedDocuments.TryGetValue(childDocument, out int existingIndentLevel))
                        {
                            if (existingIndentLevel != aLevel)
                            {
                                break;
                            }
                        }
                        else
                        {
                            aUsedDocuments[childDocument] = aLevel;
                            removeChildDocumentFromList = true;
                        }

                        SourceDocument childPhysicalDocument =
                            childDocument.CreatePhysicalDocument_SheetSymbol(this, sheetSymbol);
                        if (childPhysicalDocument != null)
                        {
                            newChildSheets.Add(childPhysicalDocument);
                            // The copy takes the channel index and prefix from the sheet symbol,
                            // replacing the values CreatePhysicalDocument inherited from the
                            // logical document.
                            childPhysicalDocument.ChannelIndex = sheetSymbol.ChannelIndex;
                            childPhysicalDocument.ChannelPrefix = sheetSymbol.ChannelPrefix;
                            childPhysicalDocument.ParentSheetSymbols.Add(sheetSymbol);
                            childPhysicalDocument.ParentDocuments.Add(sheetSymbol.OwnerDocument);
                            sheetSymbol.CopyBlanketDirectivesToSheetSymbols(childPhysicalDocument);
                            sheetSymbol.CopyParametersFromBlanketDirectivesToNets(childPhysicalDocument);
                            ChildDocuments.Add(childPhysicalDocument);
                            childPhysicalDocument.ConvertChildObjectsToPhysicalDocuments(targetDocumentList, aUsedDocuments, aLevel + 1);
                        }

                        if (removeChildDocumentFromList)
                            aUsedDocuments.Remove(childDocument);
                    }

                    // The symbol's child sheet list is swapped for the physical copies.
                    sheetSymbol.ChildSheets.DeleteAll();
                    sheetSymbol.ChildSheets.ImportContentsFromAnotherList(newChildSheets);
                    newChildSheets = null;
                });

            // Part child sheets are expanded without the cycle guard, and the part is repointed to
            // its copy.
            Parts.ForEach((object item) =>
                {
                    if (item is Part part && (part.ChildProjectSheet != null))
                    {
                        var childDocument = (SourceDocument)part.ChildProjectSheet;
                        SourceDocument childPhysicalDocument =
                            childDocument.CreatePhysicalDocument_Part(this, part);
                        if (childPhysicalDocument != null)
                        {
                            ChildDocuments.Add(childPhysicalDocument);
                            part.ChildProjectSheet = childPhysicalDocument;
                            childPhysicalDocument.ConvertChildObjectsToPhysicalDocuments(targetDocumentList, aUsedDocuments, aLevel + 1);
                        }
                    }
                });
        }

        /// <summary>
        /// Uses the sheet symbol's unique ID name and physical designator as the instance ID and
        /// name.
        /// </summary>
        public virtual SourceDocument CreatePhysicalDocument_SheetSymbol(SourceDocument parentPhysicalDocument, SheetSymbol sheetSymbol)
        {
            return CreatePhysicalDocument(parentPhysicalDocument, sheetSymbol.UniqueIdName, sheetSymbol.PhysicalDesignator());
        }
        public virtual SourceDocument CreatePhysicalDocument_Part(SourceDocument parentPhysicalDocument, Part part)
        {
            return CreatePhysicalDocument(parentPhysicalDocument, part.UniqueIdName, part.PhysicalDesignator);
        }
        /// <summary>
        /// For a document instantiated by sheet symbols, recomputes every part, bus and net
        /// parameter value and sets each part's PartType from its Comment parameter. It then fills
        /// the sheet number and sheet count system parameters, gathers parameter variations, and
        /// repeats all of this for each child document.
        /// </summary>
        public void UpdatePhysicalParameters()
        {
            if (ParentSheetSymbols.Count > 0)
            {
                for (int i = 0, count = Parts.Count; i < count; i++)
                {
                    var part = (Part)Parts[i];
                    for (int j = 0, count_j = part.Parameters.Count; j < count_j; j++)
                    {
                        var param = (Parameter)part.Parameters[j];
                        param.Value = part.CalculateParameterValue(param);
                    }

                    var partTypeParameter = part.GetParameterByName(SystemParameterComment);
                    if (partTypeParameter != null)
                        part.PartType = partTypeParameter.Value;
                }

                for (int i = 0, count = Buses.Count; i < count; i++)
                {
                    var bus = (Bus)Buses[i];
                    for (int j = 0, count_j = bus.Parameters.Count; j < count_j; j++)
                    {
                        var param = (Parameter)bus.Parameters[j];
                        param.Value = bus.CalculateParameterValue(param);
                    }
                }

                for (int i = 0, count = Nets.Count; i < count; i++)
                {
                    var net = (Net)Nets[i];
                    for (int j = 0, count_j = net.Parameters.Count; j < count_j; j++)
                    {
                        var param = (Parameter)net.Parameters[j];
                        param.Value = net.CalculateParameterValue(param);
                    }
                }
            }

            // The sheet number comes from the annotation manager's record for this file and unique
            // ID path when one exists; otherwise the sheet index path is appended. Example:
            // SheetNumber 3 with index path 2.1 becomes 3.2.1, and an empty index path leaves it
            // unchanged.
            var sheetNumberParameter = GetParameterByName(RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_SheetNum]);
            if (sheetNumberParameter != null)
            {
                SheetNumberRecord sheetNumberRecord = ((Project)Project)!.AnnotationManager.FindSheetNumberRecord(
                    FileName, PhysicalInstanceUniqueIdPath);
                if (sheetNumberRecord == null)
                {
                    string sheetIndexPath = CalculatePhysicalSheetIndexPath(this);
                    if (!string.IsNullOrEmpty(sheetIndexPath))
                        sheetNumberParameter.Value = sheetNumberParameter.Value + "." +
                                                     sheetIndexPath;
                }
                else
                    sheetNumberParameter.Value = sheetNumberRecord.SheetNumber;
            }

            // Sheet count is the number of the project's physical documents.
            var sheetCountParameter = GetParameterByName(RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_SheetCount]);
            if (sheetCountParameter != null)
            {
                sheetCountParameter.Value = ((Project)Project).PhysicalDocuments.Count.ToString();
            }

            GatherParameterVariations();

            for (int i = 0, count = ChildDocuments.Count; i < count; i++)
                ((SourceDocument)ChildDocuments[i]).UpdatePhysicalParameters();
        }

        /// <summary>
        /// Builds a dotted index path from the root down. A level uses its ChannelIndex; a
        /// non-channel level uses its 1-based position among the parent's children with the same
        /// file path (case-insensitive), and a level at 0 adds nothing. Example: a parent with an
        /// empty path has three children from one file; the second gives 2, and a single child
        /// under it gives 2.1.
        /// </summary>
        static string CalculatePhysicalSheetIndexPath(SourceDocument aDocument)
        {
            SourceDocument parentDocument = aDocument.PhysicalDocumentParent;
            string result;
            if (parentDocument != null)
            {
                result = CalculatePhysicalSheetIndexPath(parentDocument);
            }
            else
                result = string.Empty;

            int docIndex = aDocument.ChannelIndex;
            if (docIndex == 0 && parentDocument != null)
            {
                int count = 0;
                for (int i = 0, iCount = parentDocument.ChildDocuments.Count; i < iCount; i++)
                {
                    var doc = (SourceDocument)parentDocument.ChildDocuments[i];
                    if (StringUtils.SameText(doc.FullPath, aDocument.FullPath))
                    {
                        count++;
                        if (doc == aDocument)
                            docIndex = count;
                    }
                }
                // Directly below a level with an empty path, a file used only once gets no number,
                // so a unique sheet under the top document is not numbered.
                if (string.IsNullOrEmpty(result) && (count <= 1))
                    docIndex = 0;
            }

            if (docIndex > 0)
            {
                if (!string.IsNullOrEmpty(result))
                    result = result + ".";
                return result + docIndex.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Empty hook called by UpdatePhysicalParameters after the sheet parameters are set.
        /// </summary>
        protected virtual void GatherParameterVariations()
        {
        }
        /// <summary>
        /// Points every item of the ordinary and harness nets at its net as physical owner;
        /// ResetOwnerNetsForNetItems_Flattened undoes this.
        /// </summary>
        public void SetOwnerNetsForNetItems_Flattened()
        {
            void ProcessNet(object item)
            {
                Net net = item as Net;
                if (net == null)
                    return;
                
                net?.NetItems.ForEach((object item) =>
                {
                    if (item is NetItem netItem)
                        netItem.OwnerNetPhysical = net;
                });
            }

            Nets.ForEach(ProcessNet);
            HarnessNets.ForEach(ProcessNet);
        }

        public void ResetOwnerNetsForNetItems_Flattened()
        {
            void ProcessNet(object item)
            {
                var net = item as Net;
                if (net == null)
                    return;

                net.NetItems.ForEach(ProcessNetItem);
            }
            void ProcessNetItem(object item)
            {
                var netItem = item as NetItem;
                if (netItem != null)
                    netItem.OwnerNetPhysical = null;
            }

            Nets.ForEach(ProcessNet);
            HarnessNets.ForEach(ProcessNet);
        }

        /// <summary>
        /// Clears LinkName on diagram connectors, sheet entries, the pins of built components, and
        /// ports. Pins of parts not yet grouped into Components are not visited.
        /// </summary>
        public void ResetSheetSymbolLinkNames()
        {
            void ProcessDiagramHierObject(object item)
            {
                if (item is DiagramHierarchyObject diagramHierObject)
                    diagramHierObject.Connectors.ForEach(ProcessConnector);
            }
            void ProcessSheetSymbol(object item)
            {
                if (item is SheetSymbol SheetSymbol)
                    SheetSymbol.SheetEntrys.ForEach(ProcessSheetEntry);
            }
            void ProcessComponent(object item)
            {
                if (item is FullComponent fullComponent)
                    fullComponent.PinArray.ForEach(ProcessPin);
            }
            void ProcessPort(object item)
            {
                if (item is Port port)
                    port.LinkName = null;
            }

            void ProcessConnector(object item)
            {
                if (item is DiagramConnector diagramConnector)
                    diagramConnector.LinkName = null;
            }
            void ProcessSheetEntry(object item)
            {
                if (item is SheetEntry sheetEntry)
                    sheetEntry.LinkName = null;
            }
            void ProcessPin(object item)
            {
                if (item is Pin pin)
                    pin.LinkName = null;
            }

            DiagramHierarchyObjects.ForEach(ProcessDiagramHierObject);
            SheetSymbols.ForEach(ProcessSheetSymbol);
            Components.ForEach(ProcessComponent);
            Ports.ForEach(ProcessPort);
        }

        /// <summary>
        /// Asks the regular client whether the path is open, unlike DocumentIsLoaded, which asks
        /// the agile client API.
        /// </summary>
        public bool DocumentIsLoadedInClient()
        {
            return GlobalVars.Client.IsDocumentOpen(FullPath);
        }
        /// <summary>
        /// Points every item of the ordinary and harness nets at its net as logical owner.
        /// ImportContentsFromLogicalDocument follows these links to relink copied pins and entries.
        /// </summary>
        public void SetOwnerNetsForNetItems_Hierarchical()
        {
            void ProcessNet(object item)
            {
                if (item is Net net)
                {
                    net.NetItems.ForEach((object item) =>
                    {
                        if (item is NetItem netItem)
                            netItem.OwnerNetLogical = net;
                    });
                }
            }

            Nets.ForEach(ProcessNet);
            HarnessNets.ForEach(ProcessNet);
        }

        /// <summary>
        /// Only nets that actually removed temporary connectors rebuild their item lists.
        /// </summary>
        public void RemoveTemporaryConnectors()
        {
            void ProcessNet(object item)
            {
                if (item is Net net && net.RemoveTemporaryConnectors())
                    net.BuildNetItemLists();
            }

            Nets.ForEach(ProcessNet);
        }
        /// <summary>
        /// Strips the net labels from nets consisting only of net labels; the nets themselves stay
        /// in Nets.
        /// </summary>
        public void RemoveUnconnectedNetLabels()
        {
            for (int i = 0, count = Nets.Count; i < count; i++)
            {
                var item = (Net)Nets[i];
                if (item != null && item.ContainsOnlyNetLabels())
                {
                    item.RemoveNetLabels();
                }
            }
        }

        /// <summary>
        /// Closes the document in the client if the client has it; otherwise does nothing.
        /// </summary>
        public virtual void Close()
        {
            IServerDocument document = GetServerDocumentFromClient();
            if (document == null)
                return;

            GlobalVars.Client.CloseDocument(document);
        }

        protected IServerDocument GetServerDocumentFromClient()
        {
            return GlobalVars.Client.GetDocumentByPath(FullPath);
        }

        /// <summary>
        /// Decided by the document class registered for the path, not by DocumentKind.
        /// </summary>
        public bool IsLibrary()
        {
            return BasicUtils.IsDocumentOfClass(FullPath, "LibraryDocument");
        }
        /// <summary>
        /// Opens the document if needed and shows it in the client, inside analytics tracking
        /// brackets whose End calls run in finally blocks, so each Begin is matched even when
        /// opening throws. It returns false for a document missing in storage or one the client
        /// still has no document for. isSch reads the cached fDocKind, so it is false until
        /// DocumentKind has run.
        /// </summary>
        public virtual bool OpenAndFocusDocument()
        {
            if (IsMissingInStorage)
                return false;

            bool isSch = StringUtils.SameText(fDocKind, "SCH");
            IAnalyticsSch analyticsSCH = EDP.GlobalVars.EDPWorkspace as IAnalyticsSch;
            analyticsSCH.OpenDocumentTracker().BulkBegin();
            analyticsSCH.OpenDocumentTracker().SingleBegin(!isSch);
            try
            {
                if (!DocumentIsLoaded())
                {
                    if (isSch)
                        analyticsSCH.DocumentTracker().TrackBegin(TDocumentTrackScope.dts_Open);
                    try
                    {
                        DelphiServiceConcentrator.Instance.LoadSaveManager().OpenSingleDocumentAndReportStatistics(FullPath, false, false, true, string.Empty);
                    }
                    finally
                    {
                        if (isSch)
                            analyticsSCH.DocumentTracker().TrackEnd();
                    }
                }
                IServerDocument serverDocument = GlobalVars.Client.GetDocumentByPath(FullPath);
                bool result = serverDocument != null;                               
                if (result)
                {
                    // A vault file-less document being edited shows its computed display name.
                    // Otherwise a non-empty DisplayName is applied, and the client keeps its own
                    // name when both are absent.
                    if (serverDocument is IServerDocument2 serverDocument2)
                    {
                        if (VaultFileless.GetIsEditing())
                        {
                            serverDocument2.SetDisplayName(GetState_DocDisplayName());
                        }
                        else if (!String.IsNullOrEmpty(DisplayName))
                        {
                            serverDocument2.SetDisplayName(DisplayName);
                        }
                    }

                    if (isSch)
                        analyticsSCH.DocumentTracker().TrackBegin(TDocumentTrackScope.dts_Focus);
                    try
                    {
                        GlobalVars.Client.ShowDocument(serverDocument);
                    }
                    finally
                    {
                        if (isSch)
                            analyticsSCH.DocumentTracker().TrackEnd();
                    }

                    // A logical document in the client is switched to the physical copy whose room
                    // name matches this document's.
                    if (serverDocument is ILogicalDocument manager)
                        manager.SetActivePhysicalDocument(PhysicalRoomName);
                }

                return result;
            }
            finally
            {
                analyticsSCH.OpenDocumentTracker().SingleEnd(!isSch);
                analyticsSCH.OpenDocumentTracker().BulkEnd();
            }
        }

        /// <summary>
        /// Order of precedence: the vault file-less editing name, then the special forms for ODB
        /// text and WebApp documents, then the client's display name (when useServerDoc2 is true),
        /// DisplayName, and finally FileName.
        /// </summary>
        public string GetState_DocDisplayName(bool useServerDoc2 = true)
        {
            string result;
            if (GetVaultFileLessEditingDocDisplayName(out result))
            {
                return result;
            }

            if (string.Equals(fDocSubKind, "ODB_TEXT"))
            {
                // With a project, the name is the path relative to the project's OutputPath,
                // lowercased. Without one, the directory is cut at the first ..\odb\
                // (case-insensitive) and joined with the file name, and FileName is used when that
                // marker is absent.
                if (Project != null)
                {
                    string dir = RtUtils.GetDirectoryName(FullPath);
                    result = Path.Combine(PathCompat.GetRelativePath(((Project)Project).OutputPath, dir), FileName)
                        .ToLower();
                }
                else
                {
                    string arc = null;
                    string dir = null;
                    string fil = null;
                    Melnotro.Dxp.Classes.VFSAPI.VFS_ProcessPath(FullPath, ref arc, ref dir, ref fil);
                    int p = dir.IndexOf("..\\odb\\", StringComparison.OrdinalIgnoreCase);
                    if (p >= 0)
                    {
                        dir = dir[p..];
                        result = Path.Combine(dir, fil);
                    }
                    else
                        result = FileName;
                }
            }
            else if (string.Equals(DocumentKind(), "WebApp"))
            {
                // Every .view in the path becomes an opening parenthesis and a closing one is
                // appended, so apps\Dash.view gives apps\Dash ().
                result = FullPath.Replace(".view", " (", StringComparison.OrdinalIgnoreCase) + ")";
            }
            else
            {
                if (useServerDoc2)
                {
                    if (GetServerDocumentFromClient() is IServerDocument2 sDoc2)
                        result = sDoc2.GetDisplayName();
                }
                if (string.IsNullOrEmpty(result))
                    result = DisplayName;
                if (string.IsNullOrEmpty(result)) 
                    result = FileName;
            }
            return result;
        }

        /// <summary>
        /// Reports whether the document is being edited in the vault, and only then fills the name,
        /// falling back from the client's name to DisplayName, the vault display name and the
        /// revision HRID. The name can still end up empty.
        /// </summary>
        private bool GetVaultFileLessEditingDocDisplayName(out string aDocDisplayName)
        {
            aDocDisplayName = String.Empty;
            bool editing = VaultFileless.GetIsEditing();
            if (editing)
            {
                if (GetServerDocumentFromClient() is IServerDocument2 sDoc2)
                    aDocDisplayName = sDoc2.GetDisplayName();

                if (String.IsNullOrEmpty(aDocDisplayName))
                    aDocDisplayName = DisplayName;

                if (String.IsNullOrEmpty(aDocDisplayName))
                    aDocDisplayName = VaultFileless.GetDisplayName();

                if (String.IsNullOrEmpty(aDocDisplayName))
                    aDocDisplayName = VaultFileless.GetRevisionHRID();
            }
            return editing;
        }

        public virtual bool InvalidateOnClose()
        {
            return true;
        }
        public virtual void DocumentLoaded()
        {
        }

        /// <summary>
        /// Resetting the compile time makes the next SetCompileRequirements see a change and
        /// request a compile.
        /// </summary>
        public virtual void DocumentUnloaded()
        {
            ClearCompileModifiedDate();
        }
        public virtual void ResetDuplicateIDs()
        {
        }
        public virtual void DocumentPathChanged(string oldPath)
        {
        }
        public void ClearCompileModifiedDate()
        {
            FileModifiedTimeAtLastCompile = DateTime.MinValue;
        }
        /// <summary>
        /// Null without a project; otherwise read from fProject cast to Project.
        /// </summary>
        public IUnifiedDataModel DataModel => Project == null ? null : ((Project)fProject).DataModel;
        public virtual void CheckNetItemConnections()
        {
            void ProcessNet(object item)
            {
                if (item is Net net)
                    net.CheckNetItemConnections(false);
            }

            Nets.ForEach(ProcessNet);
        }
        /// <summary>
        /// Nets with a bus prefix or range error are skipped here.
        /// </summary>
        public virtual void CheckBusFields()
        {
            void ProcessNet(object item)
            {
                if (item is Net net && !net.BusPrefixAndRangeError())
                    net.CheckBusFields();
            }

            Nets.ForEach(ProcessNet);
        }
        public virtual void CheckSheetSymbols()
        {
            void ProcessSheetSymbol(object item)
            {
                if (item is SheetSymbol sheetSymbol)
                    sheetSymbol.CheckDuplicateSheetEntries();
            }

            SheetSymbols.ForEach(ProcessSheetSymbol);
        }
        /// <summary>
        /// Turns Rule parameters into LogicalRules in Rules, taken from nets, cross-sheet
        /// connectors among their live and removed items, components and their pins, sheet symbols,
        /// diagram hierarchy objects, and the document itself.
        /// </summary>
        public void CreateLogicalRulesFromParameters()
        {
            // Look everywhere. Simplest approach.
            void ProcessConnective(object item)
            {
                if (item is not Connective connective)
                    return;
                CreateRulesForObject(connective);
            }

            Nets.ForEach((object item) =>
            {
                if (item is not Net net)
                    return;
                CreateRulesForObject(net);
                net.NetItems.ForEach(CreateRulesForNetItem);
                net.RemovedNetItems.ForEach(CreateRulesForNetItem);
            });
            Components.ForEach((object item) =>
            {
                if (item is not FullComponent component)
                    return;
                CreateRulesForObject(component);
                component.PinArray.ForEach((object e) =>
                {
                    if (e is not Pin pin)
                        return;
                    CreateRulesForObject(pin);
                });
            });
            SheetSymbols.ForEach(ProcessConnective);
            DiagramHierarchyObjects.ForEach(ProcessConnective);

            CreateRulesForObject(this);
        }
        /// <summary>
        /// Returns null for a null part, and the owner document for a part of kind eIdPart.
        /// </summary>
        public static SourceDocument GetOriginalOwnerDocumentForPart(Part part)
        {
            if (part == null)
                return null;

            SourceDocument result = null;

            if (part.ObjectKind == TWorkspaceObjectId.eIdPart)
                result = (SourceDocument)part.OwnerDocument;
            else if (part.ObjectKind == TWorkspaceObjectId.eIdPart)
            {
                var comp = (FullComponent)part;
                if (comp.SubParts.Count > 0)
                    return (SourceDocument)((Part)comp.SubParts[0]).OwnerDocument;
            }

            return result;
        }
        /// <summary>
        /// Each parameter named Rule (case-insensitive) is decoded and parsed into attributes, and
        /// one without a readable RuleKind is skipped. The non-required rule attributes, PcbType
        /// and Unit are removed, Name and ClassNames move into the rule's own fields with
        /// ClassNames split on ';', and the remaining attributes become the rule's attribute text.
        /// Scope 1 is the object's rule scope and scope 2 is All. A failure for one parameter is
        /// logged as an error against FileName, and the loop goes on with the next one.
        /// </summary>
        public void CreateRulesForObject(Connective connective)
        {
            for (int i = 0, count = connective.Parameters.Count; i < count; i++)
            {
                var parameter = (Parameter)connective.Parameters[i];
                if (!StringUtils.SameText(parameter.Name, "Rule"))
                    continue;
                try
                {
                    string rule = Melnotro.Edp.Classes.StringParameters.ParameterUtils.DecodeParameterString(parameter.RawText);
                    var attributeList = new ParameterList(rule);
                    RT_PCB.TRuleKind ruleKind = default;
                    if (!GetState_ParameterRuleKind(rule, "RuleKind", ref ruleKind))
                        continue;
                    ReaderPCBUtils.RemoveNonRequiredParametersForRule(attributeList);
                    attributeList.RemoveParameter("PcbType");
                    attributeList.RemoveParameter("Unit");

                    var logicalRule = new LogicalRule(this, ruleKind);
                    // The inner catch only rethrows; the outer catch turns the exception into the
                    // logged error message.
                    try
                    {
                        logicalRule.Scope1Expression = connective.GetState_RuleScope();
                        logicalRule.Scope2Expression = "All";
                        string stringValue = null;
                        if (attributeList.GetParameterAsString("Name", ref stringValue))
                        {
                            attributeList.RemoveParameter("Name");
                            logicalRule.RuleName = stringValue;
                        }
                        if (attributeList.GetParameterAsString("ClassNames", ref stringValue))
                        {
                            attributeList.RemoveParameter("ClassNames");
                            logicalRule.NetClasses = stringValue.Split(';');
                        }
                        logicalRule.Description = parameter.Description;
                        logicalRule.Attributes = attributeList.ToString();
                        logicalRule.UniqueId = parameter.UniqueId;
                        logicalRule.DefinedByLogicalDocument = true;
                        ReaderPCBUtils.TryToFixRuleFieldsByPCBRule(logicalRule, null);
                        Rules.Add(logicalRule);
                    }
                    catch
                    {
                        logicalRule = null;
                        throw;
                    }
                }
                catch (Exception E)
                {
                    WorkspaceUtils.AddErrorMessage(E.Message, FileName, TErrorLevel.eErrorLevelError, false);
                }
            }
        }

        /// <summary>
        /// Among net items, only ports whose kind is a cross-sheet connector get rules.
        /// </summary>
        private void CreateRulesForNetItem(object item)
        {
            if (item is not Port port)
                return;
            if (port.ObjectKind == TWorkspaceObjectId.eIdCrossSheet)
                CreateRulesForObject(port);
        }

        /// <summary>
        /// The ECO calls go to the client document for this path when it implements IECO; otherwise
        /// Begin and End do nothing and AddObject returns false.
        /// </summary>
        public virtual void ECO_Begin()
        {
            ECO_GetInterface()?.DM_Begin();
        }

        public virtual void ECO_End()
        {
            ECO_GetInterface()?.DM_End();
        }

        public virtual bool ECO_AddObject(TECO_Mode mode, IDMObject referenceObject)
        {
            return ECO_GetInterface()?.DM_AddObject(mode, referenceObject) ?? false;
        }

        public virtual void DocumentPropertiesChanged(string fullPath)
        {
        }
        public IECO ECO_GetInterface()
        {
            return GlobalVars.Client.GetDocumentByPath(FullPath) as IECO;
        }

        /// <summary>
        /// Reset runs first because it frees and clears the lists; only after that are the
        /// references dropped.
        /// </summary>
        protected virtual void FinalizeInstance()
        {
            Reset();

            Nets = null;
            HarnessNets = null;
            Buses = null;
            ConstraintGroups = null;
            Parts = null;
            Parts_Annotate = null;
            Components = null;
            UniqueComponents = null;
            SheetSymbols = null;
            HarnessConnectors = null;
            DiagramHierarchyObjects = null;
            SystemObjects = null;
            TextFrames = null;
            ChildDocuments = null;
            ParentDocuments = null;
            ParentSheetSymbols = null;
            UniqueParts = null;

            Ports = null;
            CrossSheetConnectors = null;
            ComponentClasses = null;
            NetClasses = null;
            DifferentialPairClasses = null;
            DifferentialPairs = null;
            Rooms = null;
            XSignalClasses = null;

            PinPairs = null;
            XNets = null;
            XNetClasses = null;
            SavedHiddenNets = null;
            VHDLEntities = null;
            RawHarnessConnectorInstances = null;
            Blankets = null;
            ClassClusters = null;
            ConstraintManagerDatas = null;
            AnnotationOptions = null;
            ClassGenerationOptions = null;
            Rules = null;
            ChannelClasses = null;
            SignalManager = null;
            fBusPrefixList = null;
            Structure = null;
            PhysicalDocuments = null;
        }

        /// <summary>
        /// Null when the document is not valid in storage, the client has no document for the path,
        /// or that document does not support read-only.
        /// </summary>
        protected virtual IReadonlySupportDocument GetReadonlySupportDocument()
        {
            return ServerDocument() is IReadonlySupportDocument doc ? doc : null;
        }

        /// <summary>
        /// Opens the path through the load/save manager and reports whether a document came back.
        /// </summary>
        public virtual bool LoadDocument()
        {
            return DelphiServiceConcentrator.Instance.LoadSaveManager().OpenSingleDocument(FullPath, false, false, true, string.Empty) != null;
        }

        /// <summary>
        /// True when the agile client returns a non-empty module name for the open document.
        /// </summary>
        public virtual bool ServerModuleIsLoaded()
        {
            return !string.IsNullOrEmpty(ServerName());
        }

        /// <summary>
        /// Empty when the document is not open in the agile client or no module name is reported.
        /// </summary>
        public string ServerName()
        {
            IServerDocument document = GlobalVars.ClientAPIAgile.GetDocumentByPath(FullPath);
            if (document != null)
                return GlobalVars.ClientAPIAgile.GetServerModuleNameByDoc(document) ?? string.Empty;
            return string.Empty;
        }
        public virtual void CompileComponentsOnly()
        {
        }

        public virtual void Export_ToHDL(string fileName)
        {
        }

        public virtual void ReportHarnessDefinitionConflict(string aHarnessID)
        {
        }

        public virtual int SpatialAnalysisForTest()
        {
            return 0;
        }

        public virtual bool GetRequiredCapabilities(ICapabilityList aCapabilities)
        {
            return GetCapabilitiesFromParts(aCapabilities);
        }

        /// <summary>
        /// Adds the capability for each component's configurator name; a component whose
        /// configurator is WB_ASP (case-insensitive) also adds the toolchain capability named in
        /// the code. Always returns true.
        /// </summary>
        protected bool GetCapabilitiesFromParts(ICapabilityList aCapabilities)
        {
            for (int i = 0, count = Components.Count; i < count; i++)
            {
                var component = (Part)Components[i];
                if (!string.IsNullOrEmpty(component.ConfiguratorName))
                {
                    aCapabilities.AddFromString(EDP.RtToolchainUtils.GetCapabilityForConfiguratorName(component.ConfiguratorName));
                }
                if (StringUtils.SameText(component.ConfiguratorName, "WB_ASP"))
                {
                    aCapabilities.AddFromString(EDP.RtToolchainUtils.GetToolchainCapability("TASKING CHC"));
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the signal manager over this document; Reset clears it again.
        /// </summary>
        public void AnalyzeSignals()
        {
            SignalManager.Run();
        }

        public virtual string ModelKind()
        {
            return DocumentKind();
        }
        public virtual bool IsModel()
        {
            return fIsModel;
        }
        public void AddPart(Part part)
        {
            Parts.Add(part);
        }

        /// <summary>
        /// Computed once and cached in fImageIndex. The object-kind table gives the default index;
        /// when that is 62 the document kind decides instead, except that a vault file-less
        /// document being edited with one of two specific content type GUIDs gets the fixed index
        /// 377 or 378.
        /// </summary>
        public override int ImageIndex()
        {
            int result = fImageIndex;
            if (result >= 0)
                return result;
            result = WMBasicTypes.ImageIndicesForObjects[(int)ObjectKind];
            if (result == 62)
            {
                if ((VaultFileless != null) && VaultFileless.GetIsEditing())
                {
                    if (StringUtils.SameText(VaultFileless.GetContentTypeGUID(),
                            "CC117CB3-AF0B-42E0-B518-02199C8E4578"))
                    {
                        result = 377;
                    }
                    else if (StringUtils.SameText(VaultFileless.GetContentTypeGUID(),
                                 "4C32A6FB-76E4-4546-9F6E-F7C2A6A7B4A2"))
                    {
                        result = 378;
                    }
                    else
                    {
                        result = DMObjectHelper.GetImageIndexFromDocumentKind(DocumentKind(), false);
                    }
                }
                else
                {
                    result = DMObjectHelper.GetImageIndexFromDocumentKind(DocumentKind(), false);
                }
            }

            fImageIndex = result;
            return result;
        }

        /// <summary>
        /// Clears all compiled state before a recompile, starting with signals and violations. The
        /// flattened document empties its nets and removes list entries with DeleteAll; physical
        /// copies and normal documents call FreeAll, and the normal document also frees its class
        /// lists, annotation parts and saved hidden nets. The block after the branches is shared by
        /// all kinds, and base.Reset runs last.
        /// </summary>
        public override void Reset()
        {
            // Empties the net's item, line, parameter, removed and directive lists; the net object
            // stays in Nets until the later Nets.DeleteAll.
            void DestroyFlattenedNet(object item)
            {
                if (item is Net net)
                {
                    net.NetItems.DeleteAll();
                    net.Lines.DeleteAll();
                    net.Parameters.DeleteAll();
                    net.RemovedNetItems.DeleteAll();
                    net.RemovedHarnessEntries.DeleteAll();
                    net.SavedDirectives.DeleteAll();
                    net = null;
                }
            }

            SignalManager.Reset();
            RemoveViolationsForDocument();

            if (ObjectKind == TWorkspaceObjectId.eIdDocumentCylelorNetlist)
            {
                // flattened document
                Nets.ForEach(DestroyFlattenedNet);
                HarnessNets.ForEach(DestroyFlattenedNet);
                ChannelClasses.FreeAll();
                ComponentClasses.FreeAll();
                NetClasses.FreeAll();
                DifferentialPairClasses.FreeAll();
                DifferentialPairs.FreeAll();
                Rooms.FreeAll();
                XSignalClasses.FreeAll();
                PinPairs.FreeAll();
                XNets.FreeAll();
                XNetClasses.FreeAll();
                Rules.FreeAll();
                ClassClusters.FreeAll();

                Nets.DeleteAll();
                HarnessNets.DeleteAll();
                Parameters.DeleteAll();
                Parts.DeleteAll();
                SheetSymbols.DeleteAll();
                HarnessConnectors.DeleteAll();
                DiagramHierarchyObjects.DeleteAll();
                TextFrames.DeleteAll();
                Rooms.DeleteAll();
                XSignalClasses.DeleteAll();
                PinPairs.DeleteAll();
                XNets.DeleteAll();
                XNetClasses.DeleteAll();
                RawHarnessConnectorInstances.DeleteAll();
                Blankets.DeleteAll();
            }
            else if (IsPhysicalDocument)
            {
                DifferentialPairs.FreeAll();
                Parameters.FreeAll();
                Rules.FreeAll();

                Nets.FreeAll();
                HarnessNets.FreeAll();

                Parts.FreeAll();
                SheetSymbols.FreeAll();
                HarnessConnectors.FreeAll();
                DiagramHierarchyObjects.FreeAll();
                VHDLEntities.FreeAll();
                RawHarnessConnectorInstances.FreeAll();
                TextFrames.FreeAll();
                Blankets.FreeAll();
                // Class clusters of a physical copy get DeleteAll instead of FreeAll.
                ClassClusters.DeleteAll();
            }
            else
            {
                // full normal document
                ComponentClasses.FreeAll();
                ChannelClasses.FreeAll();
                NetClasses.FreeAll();
                DifferentialPairClasses.FreeAll();
                DifferentialPairs.FreeAll();
                Rooms.FreeAll();
                XSignalClasses.FreeAll();
                PinPairs.FreeAll();
                XNets.FreeAll();
                XNetClasses.FreeAll();
                Parameters.FreeAll();
                Rules.FreeAll();
                Blankets.FreeAll();
                ClassClusters.FreeAll();

                Nets.FreeAll();
                HarnessNets.FreeAll();

                Parts.FreeAll();
                Parts_Annotate.FreeAll();

                SheetSymbols.FreeAll();
                HarnessConnectors.FreeAll();
                DiagramHierarchyObjects.FreeAll();
                TextFrames.FreeAll();
                VHDLEntities.FreeAll();
                RawHarnessConnectorInstances.FreeAll();
                SavedHiddenNets.FreeAll();
            }
            // The lists derived by Elaborate are emptied for every kind of document.
            Ports.DeleteAll();
            CrossSheetConnectors.DeleteAll();

            UniqueParts.DeleteAll();
            UniqueComponents.DeleteAll();
            VHDLEntities.DeleteAll();
            ParentSheetSymbols.DeleteAll();
            SystemObjects.DeleteAll();
            ConstraintManagerDatas.Clear();

            Buses.FreeAll();
            ConstraintGroups.FreeAll();
            ReuseBlocks.Items.Clear();
            Components.FreeAll();

            Structure.Clear();
            PhysicalDocuments.Clear();
            fBusPrefixList = null;
            ClearancesMatrix.Scopes.Clear();
            ClearancesMatrix.Rules.FreeAll();
            SameClearancesMatrix.Scopes.Clear();
            SameClearancesMatrix.Rules.FreeAll();

            base.Reset();
        }
        /// <summary>
        /// Editing a document's properties means opening and focusing it; the result is true even
        /// if that fails.
        /// </summary>
        public override bool DoEditProperties()
        {
            bool result = true;
            OpenAndFocusDocument();
            return result;
        }

        /// <summary>
        /// The document itself is invalidated first, then every object list it holds.
        /// </summary>
        public override void InvalidateForNavigation()
        {
            void ProcessConnective(object item)
            {
                if (item is Connective conn)
                    conn.InvalidateForNavigation();
            }

            base.InvalidateForNavigation();
            Ports.ForEach(ProcessConnective);
            CrossSheetConnectors.ForEach(ProcessConnective);
            Components.ForEach(ProcessConnective);
            UniqueComponents.ForEach(ProcessConnective);
            Buses.ForEach(ProcessConnective);
            ConstraintGroups.ForEach(ProcessConnective);
            UniqueParts.ForEach(ProcessConnective);
            Parts.ForEach(ProcessConnective);
            SheetSymbols.ForEach(ProcessConnective);
            HarnessConnectors.ForEach(ProcessConnective);
            DiagramHierarchyObjects.ForEach(ProcessConnective);
            Nets.ForEach(ProcessConnective);
            HarnessNets.ForEach(ProcessConnective);
            TextFrames.ForEach(ProcessConnective);
            Rules.ForEach(ProcessConnective);
            ChannelClasses.ForEach(ProcessConnective);
            ComponentClasses.ForEach(ProcessConnective);
            NetClasses.ForEach(ProcessConnective);
            DifferentialPairClasses.ForEach(ProcessConnective);
            DifferentialPairs.ForEach(ProcessConnective);
            Rooms.ForEach(ProcessConnective);
            XSignalClasses.ForEach(ProcessConnective);
            PinPairs.ForEach(ProcessConnective);
            XNets.ForEach(ProcessConnective);
            XNetClasses.ForEach(ProcessConnective);
            VHDLEntities.ForEach(ProcessConnective);
            Blankets.ForEach(ProcessConnective);
        }

        /// <summary>
        /// Returns the context menu name to show when right clicking on the object.
        /// </summary>
        /// <returns>string</returns>
        public override string ContextMenuName()
        {
            if (IsMissingInStorage)
                return MNWorkspaceManagerMenuMissingFiles;

            if (VaultFileless != null && VaultFileless.GetIsEditing())
                return MNWorkspaceManagerMenuDocumentVaultFileless;

            return MNWorkspaceManagerMenuDocument;
        }
        /// <summary>
        /// Null when the path is not valid in storage, so the client is not asked for such
        /// documents.
        /// </summary>
        public override IServerDocument ServerDocument()
        {
            if (RtUtils.DocumentIsValidInStorage(FullPath))
                return GlobalVars.Client.GetDocumentByPath(FullPath);
            return null;
        }
        /// <summary>
        /// Physical copies show their instance name with the file name in parentheses, such as Ch1
        /// (filter.src); documents without an instance name show just the file name.
        /// </summary>
        public override string GetState_TreeDescriptorString()
        {
            if (!string.IsNullOrEmpty(PhysicalInstanceName))
                return PhysicalInstanceName + " (" + FileName + ")";
            return FileName;
        }
        public override string GetState_OwnerDocumentName()
        {
            return FileName;
        }
        public override void DoCrossProbe()
        {
            DoCrossProbeForObject(this);
        }
        /// <summary>
        /// Pinned messages are cleared when this file is the project release document. The
        /// document's messages are kept during a scrap compile and cleared otherwise, and
        /// violations on this sheet are removed through the project's violation manager when there
        /// is a project.
        /// </summary>
        public virtual void RemoveViolationsForDocument()
        {
            if (BasicUtils.TheWorkspace.DocumentIsProjectRelease(FileName))
                BasicUtils.TheWorkspace.MessagesManager.ClearPinnedMessages();

            if (!RunningScrapCompile)
                BasicUtils.TheWorkspace.MessagesManager.ClearMessagesForDocument(FullPath);

            ((Project)Project)?.ViolationManager.RemoveViolationsBySheet(this);
        }
        /// <summary>
        /// For an inferred variant part, finds the non-inferred component without a variant whose
        /// unique ID equals the part's ID without its variant (case-insensitively) and whose
        /// footprint matches. Results, including null, are cached while MatchingVariantComponents
        /// exists. A part whose unique ID carries no variant returns null without searching or
        /// caching.
        /// </summary>
        public Part FindMatchingVariantComponentFor(Part aPart)
        {
            if (!aPart.IsInferredObject)
                return null;

            if (MatchingVariantComponents != null && MatchingVariantComponents.TryGetValue(aPart, out Part match))
                return match;

            string UIDWithoutVariant = Functions.CopyUniqueIdWithoutVariant(aPart.UniqueId);
            // part has no variation compared to the other variations, so no need to check
            if (string.Equals(UIDWithoutVariant, aPart.UniqueId))
                return null;

            Part result = null;
            for (int i = 0, iCount = Components.Count; i < iCount; i++)
            {
                match = (Part)Components[i];
                if (match == aPart || match.IsInferredObject)
                    continue;
                // check if match is variant of same part
                string MatchUIDAndVariation = Functions.CopyUniqueIdWithoutVariant(match.UniqueId);
                // Components whose own unique ID carries a variant are skipped.
                if (!string.Equals(MatchUIDAndVariation, match.UniqueId))
                    continue;
                // comparing copies of the string because of variants are formed in the end of the UID separated by '@'
                // and UID without variation won't match

                if (!StringUtils.SameText(MatchUIDAndVariation, UIDWithoutVariant))
                    continue;

                // must have the same footprint

                if (StringUtils.SameText(match.Footprint(), aPart.Footprint()))
                {
                    result = match;
                    break;
                }
            }

            MatchingVariantComponents?.Add(aPart, result);

            return result;
        }
        public virtual void EnsureIdle()
        {
        }

        /// <summary>
        /// Adds a node for this document and, under it, one node per channel class.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode)
        {
            ITreeNode sheetNode = BasicUtils.AddTreeNode(treeView, treeNode, GetState_TreeDescriptorString(),
                ImageIndex(), this);
            ChannelClasses.ForEach((object item) =>
            {
                if (item is ChannelClass channelClass)
                    channelClass.Export_ToTreeView(treeView, sheetNode);
            });
            return sheetNode;
        }


        /// <summary>
        /// Adds the document's identity, instance paths, channel data and object counts as rows
        /// after the base rows.
        /// </summary>
        public override void Export_ToListView(ITree listView)
        {
            base.Export_ToListView(listView);
            BasicUtils.AddListViewParameter(listView, "FileName", FileName);
            BasicUtils.AddListViewParameter(listView, "FullPath", FullPath);
            BasicUtils.AddListViewParameter(listView, "Physical Instance Name", PhysicalInstanceName);
            BasicUtils.AddListViewParameter(listView, "Physical Room Name", PhysicalRoomName);
            BasicUtils.AddListViewParameter(listView, "Physical Instance Path", PhysicalInstancePath);
            BasicUtils.AddListViewParameter(listView, "Physical Instance Unique Id", PhysicalInstanceUniqueId);
            BasicUtils.AddListViewParameter(listView, "Physical Instance UniqueId Path", PhysicalInstanceUniqueIdPath);
            BasicUtils.AddListViewParameter(listView, "Channel Prefix", ChannelPrefix);
            BasicUtils.AddListViewParameter(listView, "Channel Index", ChannelIndex.ToString());
            BasicUtils.AddListViewParameter(listView, "Physical Document Count", PhysicalDocumentCount.ToString());
            BasicUtils.AddListViewParameter(listView, "Sheet Indent", IndentLevel.ToString());
            BasicUtils.AddListViewParameter(listView, "Net Count", Nets.Count.ToString());
            BasicUtils.AddListViewParameter(listView, "Bus Count", Buses.Count.ToString());
            BasicUtils.AddListViewParameter(listView, "Constraint Count", ConstraintGroups.Count.ToString());
            BasicUtils.AddListViewParameter(listView, "Port Count", Ports.Count.ToString());
            BasicUtils.AddListViewParameter(listView, "Offsheet Connector Count", CrossSheetConnectors.Count.ToString());
            BasicUtils.AddListViewParameter(listView, "Part Count", Parts.Count.ToString());
            BasicUtils.AddListViewParameter(listView, "Sheet Symbol Count", SheetSymbols.Count.ToString());
            BasicUtils.AddListViewParameter(listView, "Text Frame Count", TextFrames.Count.ToString());
            BasicUtils.AddListViewParameter(listView, "Harness Connector Count", HarnessConnectors.Count.ToString());
            BasicUtils.AddListViewParameter(listView, "Diagram Module and Harness Count",
                DiagramHierarchyObjects.Count.ToString());
        }
        /// <summary>
        /// Binds the node to this document with the file name as text and the cached icon for both
        /// states.
        /// </summary>
        public override void Export_ToTreeListItem(ITree grid, ITreeNode node)
        {
            node.SetData(this);
            node.SetString(0, FileName);
            node.SetImageIndex(ImageIndex());
            node.SetSelectedIndex(ImageIndex());
        }
        /// <summary>
        /// Compiles the whole project with this document as the starting point, returning false
        /// only when there is no project. Messages are cleared and batched between BeginUpdate and
        /// EndUpdate, the project's violation manager is reset, and this project becomes the
        /// workspace's current project before MainCompile runs.
        /// </summary>
        public bool DoCompile()
        {
            if (Project == null)
                return false;

            DXP.Utils.StatusBarPushStatus();

            BasicUtils.TheWorkspace.MessagesManager.BeginUpdate();
            BasicUtils.TheWorkspace.MessagesManager.ClearMessages();
            ((Project)Project).ResetViolationManagerForCompile();
            BasicUtils.TheWorkspace.CurrentProject = (Project)Project;
            try
            {
                ((Project)Project).MainCompile(TCompileMode.eCompile_All, this, false);
            }
            finally
            {
                BasicUtils.TheWorkspace.MessagesManager.EndUpdate();
            }
            ((Project)Project).Compile_UpdatePanelViews();
            DXP.Utils.StatusBarPopStatus();

            return true;
        }

        public bool IsPrimaryImplementationDocument()
        {
            return DocumentMode == TDocumentMode.eDocumentMode_PrimaryImplementationDocument;
        }

        /// <summary>
        /// True for the flattened document or for a vault file-less document being edited.
        /// </summary>
        public bool IsVirtualDocument()
        {
            return ObjectKind == TWorkspaceObjectId.eIdDocumentFlattened || VaultFileless.GetIsEditing();
        }
        /// <summary>
        /// Out of date when the in-memory modification time is newer than the last scrap compile
        /// or, failing that, when the client document's file modified date (an OLE Automation date)
        /// is.
        /// </summary>
        public bool NeedsScrapCompile()
        {
            bool result = dateModified > dateScrapCompiled;
            if (!result)
            {
                var document = ServerDocument();
                if (document != null)
                    result = DateTime.FromOADate(document.GetFileModifiedDate()) > dateScrapCompiled;
            }
            return result;
        }

        /// <summary>
        /// ??= assigns only while the field is null, so a null result is tried again on the next
        /// call, while a found interface is reused by all documents.
        /// </summary>
        public static IAnalyticsSch GetAnalyticsSch()
        {
            fAnalyticsSch ??= DMObjectHelper.GetAnalyticsSch() as IAnalyticsSch;
            return fAnalyticsSch;
        }
        /// <summary>
        /// It is also done when the compiler is asked to do a spatial analysis.
        /// </summary>
        /// <param name="forceCompile"></param> false means compile only if document has been modified since last compile. True means always compile.
        /// <param name="allowAbort"></param> true means allow user to abort the compile by either pressing a key or using the mouse
        /// <returns>True means compiled (or was already compiled), false means user aborted the compile</returns>
        public bool ScrapCompile(bool forceCompile, bool allowAbort)
        {
            // Abort state is reset for this run; fAllowScrapAbort decides whether
            // CheckScrapAborted polls at all.
            fCheckScrapAborted = false;
            fAllowScrapAbort = allowAbort;
            bool result = true;
            // Already compiled and not forced: returns true without tracking or notifications.
            if (ScrapCompiled() && !forceCompile)
                return result;
            string docFullPath = FullPath;
            GetAnalyticsSch()?.ScrapTracker().ScrapBegin(docFullPath, forceCompile, allowAbort,
                RunningSpatialAnalysis);
            try
            {
                var serverDoc = GlobalVars.Client.GetDocumentByPath(FullPath);
                // A document the client has not opened returns true without compiling; the
                // analytics end call still runs from the outer finally.
                if (serverDoc == null)
                    return result;

                result = false;
                int nextNetNumber = 0;
                // Violation messages are hidden while the compile runs and turned back on in the
                // finally block. RunningScrapCompile activates CheckScrapAborted and makes the
                // system object list, component model checks and document message clearing skip
                // their work.
                if (Project != null)
                    ((Project)Project).ViolationManager.DisplayMessages = false;
                RunningScrapCompile = true;
                // Notifications 16 and 17 bracket the compile for listeners, except during spatial
                // analysis.
                if (!RunningSpatialAnalysis)
                    GlobalVars.Client.BroadcastNotification(new DocumentNotification(16, serverDoc, null));

                try
                {
                    DXP.Utils.StatusBarPushStatus();
                    try
                    {
                        Reset();
                        if (CheckScrapAborted())
                            BasicUtils.Abort();
                        Compile();
                        if (CheckScrapAborted())
                            BasicUtils.Abort();
                        Elaborate();
                        if (CheckScrapAborted())
                            BasicUtils.Abort();
                        // The counter starts at 0, so the nets of this document get indices 1 to
                        // n.
                        AutoNumberNets(ref nextNetNumber);
                        if (CheckScrapAborted())
                            BasicUtils.Abort();
                        result = true;
                    }
                    catch (OperationCanceledException)
                    {
                        // An abort leaves partly built lists behind, so Reset clears them and the
                        // result stays false.
                        Reset();
                    }
                    finally
                    {
                        DXP.Utils.StatusBarPopStatus();
                    }

                    // Spatial analysis runs do not mark the document as scrap compiled, so the
                    // next ordinary request still compiles it.
                    if (result && !RunningSpatialAnalysis)
                        dateScrapCompiled = DateTime.Now;
                }
                finally
                {
                    RunningScrapCompile = false;
                    if (Project != null)
                        ((Project)Project).ViolationManager.DisplayMessages = true;
                    if (!RunningSpatialAnalysis)
                        GlobalVars.Client.BroadcastNotification(new DocumentNotification(17, serverDoc, null));
                }
            }
            finally
            {
                GetAnalyticsSch()?.ScrapTracker().ScrapEnd(docFullPath, fCheckScrapAborted);
            }
            return result;
        }
        public bool ScrapCompiled()
        {
            return dateModified <= dateScrapCompiled;
        }
        /// <summary>
        /// Applies ForceAddParameters from the options string for this compile only and restores
        /// the previous value afterwards; options without the key leave it unchanged.
        /// </summary>
        public bool ScrapCompileWithOptions(bool forceCompile, bool allowAbort, string aOptions)
        {
            bool oldForceAddParameters = ForceAddParameters;
            var parameterList = new ParameterList(aOptions);
            bool forceAddParameters = false;
            if (parameterList.GetParameterValueAsBool("ForceAddParameters", ref forceAddParameters))
                ForceAddParameters = forceAddParameters;

            bool result = ScrapCompile(forceCompile, allowAbort);
            ForceAddParameters = oldForceAddParameters;
            return result;
        }

        /// <summary>
        /// Runs a scrap compile flagged as spatial analysis, optionally with mouse movement as
        /// abort input; both flags are cleared in the finally block.
        /// </summary>
        public bool SpatialAnalysis(bool forceCompile, bool allowAbort, bool abortOnMouseMove)
        {
            RunningSpatialAnalysis = true;
            fAbortOnMouseMove = abortOnMouseMove;
            try
            {
                // One queued message numbered 512 is removed first (last argument 1), so a message
                // already waiting is not counted by the first poll of the compile.
                if (fAbortOnMouseMove)
                {
                    WindowsAPI.MSG msg = new WindowsAPI.MSG();
                    WindowsAPI.PeekMessage(ref msg, IntPtr.Zero, 512U, 512U, 1U);
                }

                return ScrapCompile(forceCompile, allowAbort);
            }
            finally
            {
                RunningSpatialAnalysis = false;
                fAbortOnMouseMove = false;
            }
        }

        /// <summary>
        /// Example: DocumentNumber D7 with index path 2.1 gives D7.2.1; without a DocumentNumber
        /// value the index path is returned alone, and with an empty path the number alone.
        /// </summary>
        private string GetState_PhysicalDocumentNumber()
        {
            var result = CalculatePhysicalSheetIndexPath(this);
            var documentNumberParameter = GetParameterByName("DocumentNumber");
            if ((documentNumberParameter != null) && !string.IsNullOrEmpty(documentNumberParameter.Value))
            {
                if (string.IsNullOrEmpty(result))
                {
                    result = documentNumberParameter.Value;
                }
                else
                {
                    result = documentNumberParameter.Value + "." + result;
                }
            }

            return result;
        }

        /// <summary>
        /// Empty when the document has no SheetNumber parameter.
        /// </summary>
        private string GetState_PhysicalSheetNumber()
        {
            var sheetNumberParameter = GetParameterByName("SheetNumber");
            if (sheetNumberParameter == null)
                return "";
            return sheetNumberParameter.Value;
        }

        /// <summary>
        /// Reads the cached kind and sub-kind, so it is true only after DocumentKind has classified
        /// the path; in this file fDocSubKind is set only for library documents.
        /// </summary>
        public bool IsODBTEXTDocument()
        {
            return string.Equals(fDocKind, "TEXT") && string.Equals(fDocSubKind, "ODB_TEXT");
        }

        /// <summary>
        /// Indicates that a Documents has it's file missing.
        /// </summary>
        private bool GetIsMissing()
        {
            // The project decides when there is one; otherwise the document is missing when its
            // path is not valid in storage.
            return Project is Project project ? project.DocumentIsMissing(this) : !RtUtils.DocumentIsValidInStorage(FullPath);
        }

        /// <summary>
        /// Requires the document to be open and shown in the client; a document loaded in the
        /// background counts as not open.
        /// </summary>
        public virtual bool DocumentIsOpen()
        {
            IServerDocument document = GlobalVars.Client.GetDocumentByPath(FullPath);
            return ((document != null) && document.GetIsShown());
        }

        public bool DocumentIsControlPanel()
        {
            return BasicUtils.IsDocumentOfClass(FullPath, "ControlPanel") || BasicUtils.IsDocumentOfClass(FullPath, "WebApp");
        }
        /// <summary>
        /// Returns the ODB output's default folder name when this is an ODB text document in a
        /// project whose directory contains that name (case-insensitive); otherwise an empty
        /// string.
        /// </summary>
        public string GetTargetName()
        {
            if (Project == null || !IsODBTEXTDocument())
                return string.Empty;

            PredefinedOutput predefinedOutput = OutputUtils.OutputManager.GetPredefinedOutputByName("ODB");
            if (predefinedOutput != null && RtUtils.GetDirectoryName(FullPath).Contains(predefinedOutput.DefaultFolderName(), StringComparison.OrdinalIgnoreCase))
                return predefinedOutput.DefaultFolderName();

            return string.Empty;
        }

        /// <summary>
        /// The vault GUID is compared case-insensitively with the enterprise vault GUID.
        /// </summary>
        private bool GetCanSaveToServer()
        {
            return VaultFileless != null && VaultFileless.GetIsEditing() && VaultFileless.GetIsModified() && StringUtils.SameText(VaultFileless.GetVaultGUID(), WorkspaceUtils.EnterpriseVaultGUID());
        }

        /// <summary>
        /// Loads the document if the client does not have it, and returns true without compiling
        /// when that fails. Otherwise it runs CompileComponentsOnly with violation messages hidden
        /// and RunningCompOnlyCompile set, both restored in finally blocks.
        /// </summary>
        public bool DoCompileComponentsOnly()
        {
            if (GlobalVars.Client.GetDocumentByPath(FullPath) == null)
            {
                if (!LoadDocument())
                    return true;

                if (GlobalVars.Client.GetDocumentByPath(FullPath) == null)
                    return true;
            }

            if (Project != null)
                ((Project)Project).ViolationManager.DisplayMessages = false;
            try
            {
                RunningCompOnlyCompile = true;
                DXP.Utils.StatusBarPushStatus();
                try
                {
                    CompileComponentsOnly();
                    return true;
                }
                finally
                {
                    DXP.Utils.StatusBarPopStatus();
                }
            }
            finally
            {
                RunningCompOnlyCompile = false;
                if (Project != null)
                    ((Project)Project).ViolationManager.DisplayMessages = true;
            }
        }
        /// <summary>
        /// Turns on the variant match cache for FindMatchingVariantComponentFor, keeping an
        /// existing one; MatchingVariantComponentList_Clear discards it.
        /// </summary>
        public void MatchingVariantComponentList_Create()
        {
            if (MatchingVariantComponents == null)
            {
                MatchingVariantComponents = new Dictionary<Part, Part>();
            }
        }
        public void MatchingVariantComponentList_Clear()
        {
            MatchingVariantComponents = null;
        }
        /// <summary>
        /// Shows the document properties dialog and returns its result.
        /// </summary>
        public bool Import_FromUser_Options()
        {
            BasicUtils.ObjectSupports(this, out IDocument doc);
            return BasicUtils.TheWorkspace.DialogManager.RunDocumentPropertiesForm(doc);
        }

        /// <summary>
        /// On idle the document tries to save itself.
        /// </summary>
        public virtual void HandleApplicationIdle()
        {
            TryToSave();
        }

        /// <summary>
        /// True when the client has the document open and it implements IToDoDocument.
        /// </summary>
        public bool SupportsToDo()
        {
            IServerDocument doc = GlobalVars.Client.GetDocumentByPath(FullPath);
            return doc != null && doc is IToDoDocument;
        }

        /// <summary>
        /// Out of date while the last to-do compile time is earlier than the last in-memory change.
        /// </summary>
        public virtual bool ToDoCompileIsOutOfDate()
        {
            return todoCompiledDate < dateModified;
        }

        public double UpdateToDoCompiledDate()
        {
            return DateTime.Now.ToOADate();
        }

        /// <summary>
        /// The IVaultFileless members from here on forward to the helper created in the
        /// constructor.
        /// </summary>
        public bool GetIsClone()
        {
            return VaultFileless.GetIsClone();
        }

        public void SetIsClone(bool argValue)
        {
            VaultFileless.SetIsClone(argValue);
        }

        public bool GetIsEditing()
        {
            return VaultFileless.GetIsEditing();
        }

        public bool GetIsLocked()
        {
            return VaultFileless.GetIsLocked();
        }

        public bool GetIsModified()
        {
            return VaultFileless.GetIsModified();
        }

        public void SetIsModified(bool argValue)
        {
            VaultFileless.SetIsModified(argValue);
        }

        public bool GetIsLocalEditsOnly()
        {
            return VaultFileless.GetIsLocalEditsOnly();
        }

        public string GetItemGUID()
        {
            return VaultFileless.GetItemGUID();
        }

        public string GetLockGroupGUID()
        {
            return VaultFileless.GetLockGroupGUID();
        }

        public string GetRevisionGUID()
        {
            return VaultFileless.GetRevisionGUID();
        }

        public string GetRevisionHRID()
        {
            return VaultFileless.GetRevisionHRID();
        }

        public string GetVaultGUID()
        {
            return VaultFileless.GetVaultGUID();
        }

        public string GetVaultHRID()
        {
            return VaultFileless.GetVaultHRID();
        }

        public string GetContentTypeGUID()
        {
            return VaultFileless.GetContentTypeGUID();
        }

        public string GetDisplayName()
        {
            return VaultFileless.GetDisplayName();
        }

        public void Refresh(string argFullPathname)
        {
            VaultFileless.Refresh(argFullPathname);
        }

        public void LinkToItemAndRevision(string argItemGUID, string argRevisionGUID)
        {
            VaultFileless.LinkToItemAndRevision(argItemGUID, argRevisionGUID);
        }

        /// <summary>
        /// Read-only state lives on the client document. Without a supporting document, setting
        /// does nothing and reading returns false.
        /// </summary>
        public void SetReadOnly(bool argValue)
        {
            GetReadonlySupportDocument()?.SetReadOnly(argValue);
        }

        public bool GetReadOnly()
        {
            return GetReadonlySupportDocument()?.GetReadOnly() ?? false;
        }
    }
}
