/*
 * Wraps one schematic document so compilation code can query it through the DM document interface,
 * answering from its SchematicData, the project structure and the schematic server. Parent and
 * child schematic lists, and the component list, are built lazily on first use. The part list is
 * read only after component collection has been forced, so it holds whatever that collection added
 * through AddPartAdapter. The second constructor makes an adapter that shares every list and cache
 * with an existing one. DM_Compile discards the component result and empties the part list so the
 * next query collects them again, while scrap compile and DM_DocumentLoaded bring the file into
 * the loaded models through COM wrappers.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Utils;
using DMObjectInteraction.Interfaces;
using NLog;
using RT_ClientServerInterface;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using Rt_UnifiedDataModel;

namespace Melnotro.Sch.Compilation.Adapters
{
    /// <summary>
    /// Derived classes supply the parent schematic lookup, the component collection and the part
    /// ordering; everything else is answered here from the shared SchematicData.
    /// </summary>
    public abstract class DocumentAdapter : DocumentBaseAdapter
    {
        /// <summary>
        /// HResult matched in the exception filter of DM_DocumentLoaded, so that only an
        /// ArgumentException carrying this code is handled there.
        /// </summary>
        private const int ArgumentExceptionInvalidOleVariantTypeResult = unchecked((int)0x80070057);
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public readonly SchematicData Schematic;
        /// <summary>
        /// The child and parent lists are each computed once, on first access through the DM_*Count
        /// methods, and are then shared with every adapter built by the sharing constructor.
        /// </summary>
        protected readonly Lazy<IReadOnlyList<SchematicEntryInfo>> ParentSchematics;
        protected readonly Lazy<IReadOnlyList<SchematicEntryInfo>> ChildSchematics;
        protected readonly Lazy<IReadOnlyList<SchematicEntryInfo>> ChildSchematicsIgnoreScope;

        /// <summary>
        /// Filled from outside through AddParentSheetSymbol and read by index, so its order is the
        /// order in which symbols were added.
        /// </summary>
        protected readonly List<SheetSymbolAdapter> ParentSheetSymbols = new List<SheetSymbolAdapter>();

        private readonly List<PartAdapter> partAdapters = new List<PartAdapter>();
        private readonly SignalManagerAdapter signalManagerAdapter;
        /// <summary>
        /// Not readonly because DM_Compile replaces it with a fresh Lazy. An adapter made by the
        /// sharing constructor keeps the Lazy it copied, so it does not see a later replacement.
        /// </summary>
        private Lazy<IReadOnlyList<ComponentAdapter>> componentAdapters;
        /// <summary>
        /// Parts that are not inferred objects; stays null until the first annotate query builds
        /// it.
        /// </summary>
        private List<PartAdapter> partAnnotateAdapters;

        protected abstract IReadOnlyList<SchematicEntryInfo> ParentSchematicsFactory();

        internal abstract IReadOnlyList<ComponentAdapter> CollectComponentAdapters();

        internal abstract void SortPartAdapters();

        /// <summary>
        /// The factories are passed as method groups and not called here, so the abstract
        /// ParentSchematicsFactory and CollectComponentAdapters only run on first access, after the
        /// derived constructor has finished.
        /// </summary>
        protected DocumentAdapter(Layer3Id id, IProjectAdapter project, SchematicData schematic) : base(id, project)
        {
            Schematic = schematic;

            ParentSchematics = new Lazy<IReadOnlyList<SchematicEntryInfo>>(ParentSchematicsFactory);
            ChildSchematics = new Lazy<IReadOnlyList<SchematicEntryInfo>>(ChildSchematicsFactory);
            ChildSchematicsIgnoreScope = new Lazy<IReadOnlyList<SchematicEntryInfo>>(ChildSchematicsIgnoreScopeFactory);

            signalManagerAdapter = new SignalManagerAdapter(Layer3Id.Create(), this);
            componentAdapters = new Lazy<IReadOnlyList<ComponentAdapter>>(CollectComponentAdapters);
        }

        /// <summary>
        /// Copies references rather than contents, so both adapters work on the same part list,
        /// sheet symbol list, signal manager and lazies. A part added through one is visible
        /// through the other.
        /// </summary>
        protected DocumentAdapter(Layer3Id id, DocumentAdapter document) : base(id, document)
        {
            Schematic = document.Schematic;
            ParentSchematics = document.ParentSchematics;
            ChildSchematics = document.ChildSchematics;
            ChildSchematicsIgnoreScope = document.ChildSchematicsIgnoreScope;
            ParentSheetSymbols = document.ParentSheetSymbols;
            partAdapters = document.partAdapters;
            signalManagerAdapter = document.signalManagerAdapter;
            componentAdapters = document.componentAdapters;
            partAnnotateAdapters = document.partAnnotateAdapters;
        }

        /// <summary>
        /// Gathers the schematic's own parameters, applying override values, and then adds two
        /// system parameters. It evaluates the whole set and turns each result into a sorted
        /// ParameterAdapter.
        /// </summary>
        protected override IReadOnlyList<ParameterAdapter> CollectParameterAdapters()
        {
            ParametersCollector parameterCollector = new ParametersCollector(TObjectId.eSchDocument,
                GetCompilationType());

            foreach (Parameter schematicDataParam in Schematic.Parameters)
            {
                ParameterInfo parameter = new ParameterInfo(schematicDataParam);
                // When an override value exists for this parameter and document, it replaces the
                // stored value before the parameter is collected.
                if (DocumentAdapterUtils.TryGetParameterOverrideValue(schematicDataParam, this,
                        out string currentValue))
                {
                    parameter.SetValue(currentValue);
                }

                parameterCollector.TryAdd(schematicDataParam.Name, parameter);
            }

            //Collect System Global Parameters
            parameterCollector.TryAdd("Application_BuildNumber",
                DocumentAdapterUtils.CreateParameterInfo("Application_BuildNumber",
                    this));
            parameterCollector.TryAdd("ProjectName",
                DocumentAdapterUtils.CreateParameterInfo("ProjectName", this));

            // Evaluation runs on the complete map, so expressions can refer to both document and
            // system parameters.
            DocumentAdapterUtils.EvaluateParameters(parameterCollector, this);

            List<ParameterAdapter> parameterAdapters = new List<ParameterAdapter>();
            foreach (ParameterInfo parameterInfo in parameterCollector.Map.Values)
            {
                string parameterName = parameterInfo.Name;
                // Non-directive parameters are always added. A directive parameter is skipped when
                // an adapter with the same name and value already exists, so two identical
                // directive entries produce a single adapter.
                if (!ParameterUtils.IsDirectiveParameterName(parameterName) ||
                    parameterAdapters.All(param => !param.AreSameByNameValue(parameterName, parameterInfo.Value)))
                {
                    parameterAdapters.Add(new ParameterAdapter(Layer3Id.Create(), parameterInfo, this, null));
                }
            }

            // Sorting gives callers a fixed order that does not depend on map iteration.
            parameterAdapters.Sort(Comparisons.ParameterAdapterComparison);
            return parameterAdapters;
        }

        /// <summary>
        /// Returns an empty list when the source object is not a sheet; otherwise it returns one
        /// adapter per text frame outside masked areas.
        /// </summary>
        protected override IReadOnlyList<TextFrameAdapter> CollectTextFrameAdapters()
        {
            List<TextFrameAdapter> textFrameAdapters = new List<TextFrameAdapter>();
            if (GetSourceObject() is not ISchDataSheet sheetData)
            {
                return textFrameAdapters;
            }

            foreach (ISchDataTextFrame textFrameData in Layer1Utils.GetObjects<ISchDataTextFrame>(sheetData,
                         textFrameData =>
                             textFrameData.GetObjectID() == TObjectId.eTextFrame))
            {
                // The frame's bounds run from its location to its corner, and a frame whose box
                // the schematic reports as masked is left out.
                if (Schematic.IsMasked(new Box2(textFrameData.GetLocation().ToPoint(),
                        textFrameData.GetCorner().ToPoint())))
                {
                    continue;
                }

                textFrameAdapters.Add(new TextFrameAdapter(Layer3Id.Create(), textFrameData.GetText(),
                    textFrameData.TextReferenceItems(), this));
            }

            return textFrameAdapters;
        }

        /// <summary>
        /// Works like CollectTextFrameAdapters but for notes: an empty list for a non-sheet source,
        /// and masked notes skipped.
        /// </summary>
        protected override IReadOnlyList<NoteAdapter> CollectNoteAdapters()
        {
            List<NoteAdapter> noteAdapters = new List<NoteAdapter>();
            if (GetSourceObject() is not ISchDataSheet sheetData)
            {
                return noteAdapters;
            }

            foreach (ISchDataNote noteData in Layer1Utils.GetObjects<ISchDataNote>(sheetData,
                         noteData => noteData.GetObjectID() == TObjectId.eNote))
            {
                if (Schematic.IsMasked(new Box2(noteData.GetLocation().ToPoint(),
                        noteData.GetCorner().ToPoint())))
                {
                    continue;
                }

                noteAdapters.Add(new NoteAdapter(Layer3Id.Create(), noteData.GetText(), noteData.TextReferenceItems(),
                    this));
            }

            return noteAdapters;
        }

        /// <summary>
        /// Passing false asks the project structure for children within scope. The IgnoreScope
        /// variant below passes true.
        /// </summary>
        private IReadOnlyList<SchematicEntryInfo> ChildSchematicsFactory()
        {
            return Project.ProjectStructure.GetSchematicChildSchematicsInfos(Schematic.Id, false);
        }

        private IReadOnlyList<SchematicEntryInfo> ChildSchematicsIgnoreScopeFactory()
        {
            return Project.ProjectStructure.GetSchematicChildSchematicsInfos(Schematic.Id, true);
        }

        internal void AddPartAdapter(PartAdapter partAdapter)
        {
            partAdapters.Add(partAdapter);
        }

        protected void SortPartAdapters(Comparison<PartAdapter> partsComparer)
        {
            partAdapters.Sort(partsComparer);
        }

        public void AddParentSheetSymbol(SheetSymbolAdapter sheetSymbol)
        {
            ParentSheetSymbols.Add(sheetSymbol);
        }

        /// <summary>
        /// Forces component collection before the part list is read, so the part list reflects what
        /// that collection added.
        /// </summary>
        private void InitPartsIfNeeded()
        {
            if (!componentAdapters.IsValueCreated)
            {
                _ = componentAdapters.Value;
            }
        }

        /// <summary>
        /// Smart-loads the original document through a wrapper that is disposed right away, then
        /// blocks until loading finishes, and only then asks the dynamic compilator to finalize. It
        /// returns true whether or not the document was found.
        /// </summary>
        private bool ScrapCompile()
        {
            string documentPath = DM_FullPath();
            using (ComWrapperExt<IDocument> documentWrapper = new ComWrapperExt<IDocument>(
                       GetOriginalDocument(documentPath), DM_Project()))
            {
                documentWrapper.Value?.DM_SmartLoad();
            }
            WaitForDocumentLoading();
            IoCProvider.Resolve<ISchDynamicCompilatorExt>().FinalizeScrapCompile(documentPath);
            return true;
        }

        /// <summary>
        /// Returns null when there is no DM project, and ScrapCompile's null-conditional call then
        /// skips loading.
        /// </summary>
        protected IDocument GetOriginalDocument(string documentPath)
        {
            IProject project = DM_Project();
            return project?.DM_GetOriginalDocumentFromPath(documentPath);
        }

        private void WaitForDocumentLoading()
        {
            // Waits at most one minute for the loading of this document's path.
            Project.ProjectData.Synchronization.WaitForDocumentLoading(DM_FullPath(), TimeSpan.FromMinutes(1));
        }

        #region ids impl

        /// <summary>
        /// Base ordering decides first; only on a tie are file names compared alphanumerically.
        /// </summary>
        public static int Compare(DocumentAdapter document1, DocumentAdapter document2)
        {
            int baseResult = BaseAdapter.Compare(document1, document2);
            if (baseResult != 0)
            {
                return baseResult;
            }

            return AlphaNumericComparatorFast.CompareStr(document1.DM_FileName(), document2.DM_FileName());
        }

        #endregion

        #region DM implementation

        public override string DM_SchHandle()
        {
            return Schematic.SchHandle;
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdDocumentSCH;
        }

        public override ISchDataObject GetSourceObject()
        {
            return Schematic.SchData;
        }

        public override ICoreObject GetCoreObject()
        {
            return Schematic;
        }

        public override string DM_FullPath()
        {
            return Schematic.GetFilePath();
        }

        public override string DM_FileName()
        {
            return Schematic.GetFileName();
        }

        /// <summary>
        /// A document counts as loaded when the schematic server returns a document for this full
        /// path. With no server, the null-conditional call gives null and the result is false.
        /// </summary>
        public override bool DM_DocumentIsLoaded()
        {
            ISch_ServerInterface schServerInterface = SCH.GlobalVars.SchServer;
            using ComWrapperExt<ISch_Document> schServerDocInterface =
                new(schServerInterface?.GetSchDocumentByPath(DM_FullPath()), schServerInterface);

            return schServerDocInterface.Value is not null;
        }

        /// <summary>
        /// Returns true at once if already loaded, and false when no workspace is registered.
        /// Otherwise it opens the path through the workspace and reports the loaded state checked
        /// afterwards.
        /// </summary>
        public override bool DM_LoadDocument()
        {
            if (DM_DocumentIsLoaded())
            {
                return true;
            }

            IWorkspace workspace = IoCProvider.ResolveOptional<IWorkspace>();
            if (workspace == null)
            {
                return false;
            }

            using (new ComWrapperExt<IProject>(workspace.DM_OpenProject(DM_FullPath(), false), workspace))
            {
                return DM_DocumentIsLoaded();
            }
        }

        /// <summary>
        /// No bounds check is done here, so an index outside the range of ParentSheetSymbols makes
        /// the list throw.
        /// </summary>
        public override ISheetSymbol DM_ParentSheetSymbols(int argIndex)
        {
            return ParentSheetSymbols[argIndex];
        }

        /// <summary>
        /// Reading Value runs CollectComponentAdapters the first time.
        /// </summary>
        public override IComponent DM_Components(int argIndex)
        {
            return componentAdapters.Value[argIndex];
        }

        public override IPart DM_Parts(int argIndex)
        {
            InitPartsIfNeeded();
            return partAdapters[argIndex];
        }

        /// <summary>
        /// Excluding inferred parts gives the list used for annotation. Its indices differ from
        /// DM_Parts once any inferred part exists.
        /// </summary>
        public override IPart DM_PartsAnnotate(int argIndex)
        {
            if (partAnnotateAdapters == null)
            {
                InitPartsIfNeeded();
                partAnnotateAdapters = partAdapters.Where(p => !p.DM_IsInferredObject()).ToList();
            }

            return partAnnotateAdapters[argIndex];
        }

        /// <summary>
        /// Rules, class, cluster and room accessors return null here, and their count methods
        /// return 0, so callers iterating by count never call these.
        /// </summary>
        public override IRule DM_Rules(int argIndex)
        {
            return null;
        }

        public override IObjectClass DM_ChannelClasses(int argIndex)
        {
            return null;
        }

        public override IComponentClass DM_ComponentClasses(int argIndex)
        {
            return null;
        }

        public override IObjectClass DM_NetClasses(int argIndex)
        {
            return null;
        }

        public override IObjectClassCluster DM_ClassClusters(int argIndex)
        {
            return null;
        }

        public override IRoom DM_Rooms(int argIndex)
        {
            return null;
        }

        /// <summary>
        /// Each count reads its lazy, so the first count call triggers the project structure query.
        /// </summary>
        public override int DM_ChildDocumentCount()
        {
            return ChildSchematics.Value.Count;
        }

        public override int DM_ChildDocumentCountIgnoreScope()
        {
            return ChildSchematicsIgnoreScope.Value.Count;
        }

        public override int DM_ParentDocumentCount()
        {
            return ParentSchematics.Value.Count;
        }

        public override int DM_ParentSheetSymbolCount()
        {
            return ParentSheetSymbols.Count;
        }

        public override int DM_ComponentCount()
        {
            return componentAdapters.Value.Count;
        }

        /// <summary>
        /// Forces component collection so the count includes parts added during it.
        /// </summary>
        public override int DM_PartCount()
        {
            InitPartsIfNeeded();
            return partAdapters.Count;
        }

        public override int DM_PartAnnotateCount()
        {
            if (partAnnotateAdapters == null)
            {
                InitPartsIfNeeded();
                partAnnotateAdapters = partAdapters.Where(p => !p.DM_IsInferredObject()).ToList();
            }

            return partAnnotateAdapters.Count;
        }

        public override int DM_RuleCount()
        {
            return 0;
        }

        public override int DM_ChannelClassCount()
        {
            return 0;
        }

        public override int DM_ComponentClassCount()
        {
            return 0;
        }

        public override int DM_NetClassCount()
        {
            return 0;
        }

        public override int DM_ClassClusterCount()
        {
            return 0;
        }

        public override int DM_RoomCount()
        {
            return 0;
        }

        /// <summary>
        /// A new Lazy makes the next component access collect again. Emptying the part list keeps
        /// the next collection from adding to entries left from the previous one.
        /// </summary>
        public override bool DM_Compile()
        {
            componentAdapters = new Lazy<IReadOnlyList<ComponentAdapter>>(CollectComponentAdapters);
            partAdapters.Clear();
            return true;
        }

        /// <summary>
        /// The force flag plays no part here; this call and DM_ScrapCompileWithOptions both use the
        /// same ScrapCompile path.
        /// </summary>
        public override bool DM_ScrapCompile(bool argForceCompile)
        {
            return ScrapCompile();
        }

        public override IViolation DM_CreateViolation(TErrorKind argErrorKind, string argErrorString)
        {
            // Error kinds in the connection-matrix set take their level from the matrix at the
            // expansion/expansion cell; any other kind uses the level configured for that kind.
            TErrorLevel errorLevel =
                RT_Workspace.Consts.cErrorKindSetUseConnectionMatrix.Contains(argErrorKind)
                    ? Project.ViolationsManager.GetErrorLevelByConnectionCode(TConnectionCode.eCC_Expansion,
                        TConnectionCode.eCC_Expansion)
                    : Project.ViolationsManager.GetErrorLevelByErrorKind(argErrorKind);
            return new ViolationAdapter(Id, this, Project.ViolationsManager, argErrorKind, errorLevel, argErrorString,
                TConnectionCode.eCC_Expansion, TConnectionCode.eCC_Expansion, false);
        }

        public override ISignalManager DM_SignalManager()
        {
            return signalManagerAdapter;
        }

        public override bool DM_ScrapCompileWithOptions(bool argForceCompile, string argOptions)
        {
            return ScrapCompile();
        }

        /// <summary>
        /// Only a sheet source carries an item revision GUID; for anything else the getter returns
        /// null and the setter does nothing.
        /// </summary>
        public override string DM_GetItemRevisionGUID()
        {
            if (GetSourceObject() is ISchDataSheet sheetData)
            {
                return sheetData.GetItemRevisionGUID().GetValueToReturn();
            }

            return null;
        }

        public override void DM_SetItemRevisionGUID(string argS)
        {
            if (GetSourceObject() is ISchDataSheet sheetData)
            {
                sheetData.SetItemRevisionGUID(argS);
            }
        }

        /// <summary>
        /// A scrap compile is reported as needed exactly while the project still marks this path as
        /// loading.
        /// </summary>
        public override bool DM_NeedsScrapCompile()
        {
            return Project.ProjectData.Synchronization.IsDocumentLoading(DM_FullPath());
        }

        public override bool DM_SpatialAnalysis(bool argForce, bool argAllowAbort, bool argAbortOnMouseMove)
        {
            IoCProvider.Resolve<ISchDynamicCompilatorExt>().PerformSpatialAnalysis(DM_FullPath());
            return true;
        }

        public override string DM_DocumentID()
        {
            return Schematic.GetUniqueId();
        }

        /// <summary>
        /// False when there is no compilator instance or it provides no object helper.
        /// </summary>
        public override bool DM_IsDocumentFileLessEditing()
        {
            if (SchCompilator.Instance?.GetIDMObjectHelper() is IDMObjectHelper objHelper)
            {
                return objHelper.Document_IsFileLessEditing(this);
            }

            return false;
        }

        /// <summary>
        /// Makes sure the unified data model holds this file. It does nothing while that model is
        /// still loading the path, and it reloads by path when the model cannot confirm that its
        /// document for this ID is the same file.
        /// </summary>
        public override void DM_DocumentLoaded()
        {
            using ComWrapperExt<IUnifiedDataModel> unifiedDataModelWrapperExt =
                new(Project.GetDataModel(), Project);
            if (unifiedDataModelWrapperExt.Value == null)
            {
                return;
            }

            if (unifiedDataModelWrapperExt.Value.InDocumentLoading(DM_FullPath()))
            {
                // During document loading collection document information will be incomplete, so we can't rely on it yet
                return;
            }

            // An empty or null document ID cannot be matched, so it goes straight to the reload
            // below.
            bool isDocumentEqual = !string.IsNullOrEmpty(DM_DocumentID());
            if (isDocumentEqual)
            {
                try
                {
                    // The model must know the ID and have an ISch_Document whose name equals this
                    // full path, ignoring case. For example, a known ID whose document reports
                    // another path still leads to a reload.
                    if (unifiedDataModelWrapperExt.Value.SupportsDocument(DM_DocumentID(),
                            typeof(ISch_Document).GUID, out object objDocument))
                    {
                        using ComWrapperExt<ISch_Document> docComWrap = new(objDocument as ISch_Document,
                            unifiedDataModelWrapperExt);
                        isDocumentEqual = docComWrap.Value.GetState_DocumentName()
                            .Equals(DM_FullPath(), StringComparison.OrdinalIgnoreCase);
                    }
                    else
                    {
                        isDocumentEqual = false;
                    }
                }
                catch (Exception ex) when (ex is InvalidOleVariantTypeException or ArgumentException
                                               { HResult: ArgumentExceptionInvalidOleVariantTypeResult })
                {
                    Logger.Warn(ex, "DocumentAdaptter.DM_DocumentLoaded");
                    isDocumentEqual = false;
                }
            }

            if (!isDocumentEqual)
            {
                // Reloading by path replaces whatever the model held for a missing or mismatched
                // document.
                unifiedDataModelWrapperExt.Value.LoadDocumentByPath(DM_FullPath());
            }
        }

        public override IObjectClass DM_DifferentialPairClasses(int argIndex)
        {
            return null;
        }

        public override int DM_DifferentialPairClassCount()
        {
            return 0;
        }

        public override bool DM_IsDeviceSheet()
        {
            return Schematic.IsDeviceSheet;
        }

        public override IReuseBlocks DM_ReuseBlocks()
        {
            return null;
        }

        #endregion
    }
}
