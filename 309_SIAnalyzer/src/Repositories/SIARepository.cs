/*
 * Manages one opened signal-integrity document and ties it to its PCB board. LoadDocument reads
 * the document from a zip archive or plain JSON, and Initialize binds it to the dependency
 * container and board and sets its output directories. LoadDocumentData then fills the document's
 * data from the board's layer stack, after which selection and constraint edits apply to it and
 * SaveDocument writes it back as a zip. Messenger and ReportImageCacheService resolve lazily from
 * the container stored by Initialize, so anything that notifies needs Initialize to have run
 * first. Most constraint edits do nothing unless the document is synchronized, and they end by
 * sending a DocumentModifiedMessage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using DXP;
using EDP;
using Infrastructure.Messaging.Interfaces;
using Newtonsoft.Json;
using PCB;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.ValueObjects;
using SIAnalyzer.Contracts.Helpers;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.Contracts.Services;
using SIAnalyzer.DataModel.Objects;
using SIAnalyzer.Engine.Keysight;
using SIAnalyzer.Services;
using SIAnalyzer.UI.Messages;
using SIAnalyzer.UI.Properties;
using SIAnalyzer.UI.Helpers;
using static SIAnalyzer.DataModel.Objects.SimSpecificationDataModel;
using SIAnalyzer.DataModel.SimulationResultsProcessing;
using SIAnalyzer.Serialization;

namespace SIAnalyzer.Repositories
{
    /// <summary>
    /// Repository to manage all operations and data base on one opened document.
    /// Each document has own repository.
    /// </summary>
    public partial class SIARepository : ISIARepository, IDisposable
    {
        /// <summary>
        /// Wraps a LocalUserSpecificationsProvider built in the constructor. It feeds the loader's
        /// document converter and every synchronization check, and it is disposed in Dispose.
        /// </summary>
        private readonly SpecificationsProvider specificationsProvider;
        private readonly ISimulationLogger logger;

        /// <summary>
        /// Set only by Initialize, and only when both a document and a board are present; null
        /// until then.
        /// </summary>
        private RT_PCB.IPCB_Board board;
        /// <summary>
        /// Both origins are read once in Initialize and are not refreshed if the board's origin
        /// changes later.
        /// </summary>
        private int boardXOrigin;
        private int boardYOrigin;
        /// <summary>
        /// Assigned by Initialize even when it returns early. It is the source for the lazily
        /// resolved services and is disposed in Dispose when it implements IDisposable.
        /// </summary>
        private IContainer container;
        private IMessenger messenger;
        private IReportImageCacheService reportImageCacheService;
        private const string DimmAllExpression = "Not All";
        private readonly ITdrCalculator tdrCalculator;
        private readonly HeatmapMeshFactory heatmapMeshFactory = new HeatmapMeshFactory();
        private readonly List<INetConstraintsWrapperDataModel> netsHeatmapDisplayed =
            new List<INetConstraintsWrapperDataModel>();

        /// <summary>
        /// Maps an int key to the processed result section and the net model it belongs to.
        /// </summary>
        private readonly Dictionary<int, (ProcessedResultSection section, INetConstraintsWrapperDataModel model)>
            heatmapMeshLookup =
                new Dictionary<int, (ProcessedResultSection section, INetConstraintsWrapperDataModel model)>();

        /// <summary>
        /// The probe, legend and section id lists are kept apart so each kind can be tracked
        /// separately.
        /// </summary>
        private readonly List<int> displayedProbeMeshIds = new List<int>();
        private readonly List<int> displayedLegendMeshIds = new List<int>();
        private readonly List<int> displayedSectionMeshIds = new List<int>();
        private HeatmapClickProcessor heatmapClickProcessor;
        private HeatMapType? displayedHeatMapType;
        private bool addingProbeInProgerss;
        private CancellationTokenSource analyzeCancellationTokenSource;

        /// <summary>
        /// Subscribing here means user-specification changes reach this repository for its whole
        /// lifetime; Dispose releases the provider.
        /// </summary>
        public SIARepository(ISimulationLogger logger, IDispatcherService dispatcherService, ITdrCalculator tdrCalculator)
        {
            this.logger = logger;
            var provider = new LocalUserSpecificationsProvider(dispatcherService);
            specificationsProvider = new SpecificationsProvider(provider);
            specificationsProvider.UserSpecificationsChanged += SpecificationsProviderOnUserSpecificationsChanged;
            this.tdrCalculator = tdrCalculator;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Disposes the provider first, then the container, which also disposes anything it
            // resolved and owns.
            specificationsProvider?.Dispose();
            (container as IDisposable)?.Dispose();
        }

        /// <summary>
        /// A cached non-null instance is returned directly. If TryResolve fails the result is null
        /// and resolution is retried on the next access. Callers use ?. so a missing messenger
        /// silently skips notifications.
        /// </summary>
        protected IMessenger Messenger => messenger ?? (container.TryResolve(out messenger) ? messenger : null);

        /// <summary>
        /// Same lazy resolve-and-cache pattern as Messenger; returns null when the container cannot
        /// supply the service.
        /// </summary>
        public IReportImageCacheService ReportImageCacheService => reportImageCacheService ??
                                                                   (container.TryResolve(out reportImageCacheService)
                                                                       ? reportImageCacheService
                                                                       : null);

        public RT_PCB.IPCB_Board Board => board;

        public int BoardXOrigin => boardXOrigin;

        public int BoardYOrigin => boardYOrigin;

        /// <summary>
        /// Assigned by LoadDocument when a file is read; the internal setter lets other code in the
        /// assembly supply a new document instead.
        /// </summary>
        internal SIADocument DocumentInternal { get; set; }
        public ISIADocument Document => DocumentInternal;

        public bool IsLoading { get; private set; }
        public string LoadingMessage { get; private set; }

        /// <summary>
        /// A null or empty message clears the indication; any other text turns it on. The event
        /// carries a null sender and null args, so listeners must read IsLoading and LoadingMessage
        /// themselves.
        /// </summary>
        private void ChangeLoadingIndication(string message)
        {
            IsLoading = !string.IsNullOrEmpty(message);
            LoadingMessage = message;
            LoadingIndicationChanged?.Invoke(null, null);
        }

        public event EventHandler LoadingIndicationChanged;

        /// <summary>
        /// Notifies about modified states.
        /// <remarks>
        ///     Such events should be raised always on main thread.
        /// </remarks>
        /// </summary>
        public event EventHandler IsSynchronizedChanged
        {
            // Handlers attach to the current document object, so DocumentInternal must be non-null
            // when subscribing. If LoadDocument later replaces the document, existing handlers
            // stay on the old one.
            add => DocumentInternal.IsSynchronizedChanged += value;
            remove => DocumentInternal.IsSynchronizedChanged -= value;
        }

        /// <summary>
        /// Writes the document as a zip holding its images and one JSON entry. A read-only document
        /// is never written.
        /// </summary>
        public void SaveDocument(string filePath)
        {
            if (DocumentInternal.IsReadOnly)
            {
                return;
            }

            // The board checksum is refreshed only for a synchronized document. GetPcbControlSum
            // can return null, which then overwrites any earlier sum.
            if (DocumentInternal.IsSynchronized)
            {
                string sum = GetPcbControlSum();
                DocumentInternal.BoardFileControlSum = sum;
            }

            // FileMode.Create truncates an existing file, so the archive always starts empty.
            using (Stream fileStream = new FileStream(filePath, FileMode.Create))
            using (var archive = new ZipArchive(fileStream, ZipArchiveMode.Create))
            {
                DocumentInternal.SaveImages(archive);
                // The JSON entry is named after the target file; for example, saving to
                // "D:\work\Board.sik" creates the entry "Board.json".
                using (Stream documentDataStream = archive.CreateEntry(Path.ChangeExtension(Path.GetFileName(filePath), "json")).Open())
                using (var writer = new StreamWriter(documentDataStream))
                {
                    var settings = new JsonSerializer { Formatting = Formatting.Indented };
                    settings.Serialize(writer, DocumentInternal, typeof(SIADocument));
                }
            }

            // The stored path always ends in ".sik", whatever extension filePath had; for example,
            // "D:\work\Board.zip" is recorded as "D:\work\Board.sik".
            DocumentInternal.FullDocumentFilePath = Path.ChangeExtension(filePath, ".sik");
            // false marks the document as no longer modified once the save has finished.
            Messenger?.Send(new DocumentModifiedMessage(this, false));
        }

        /// <summary>
        /// Returns the MD5 of the board file only when that file is open in the workspace, has no
        /// unsaved edits, and exists on disk; otherwise returns null. This keeps a hash of stale
        /// disk content from being recorded while the board has pending changes.
        /// </summary>
        private string GetPcbControlSum()
        {
            string pcbPath = board.GetState_FileName();
            IServerDocument pcbIntDoc = DxpHelper.GetDocumentByPath(pcbPath);
            string pcbControlSum = null;
            if (pcbIntDoc != null && !pcbIntDoc.GetModified() && File.Exists(pcbPath))
            {
                //Calculate control hash the same as a Checksum from design explorer board's propertirs calculate.
                pcbControlSum = Utils.GetFileMD5Hash(pcbPath);
            }

            return pcbControlSum;
        }

        /// <summary>
        /// Accepts either a zip archive holding a ".json" entry or a bare JSON file. If the archive
        /// opens but has no ".json" entry, First throws InvalidOperationException, which is not
        /// caught here.
        /// </summary>
        public void LoadDocument(string filePath)
        {
            using (FileStream inputStream = File.Open(filePath, FileMode.Open))
            {
                ZipArchive archive = null;
                Stream fileStream = null;
                try
                {
                    try
                    {
                        archive = new ZipArchive(inputStream, ZipArchiveMode.Read);
                        fileStream = archive.Entries.First(e => e.FullName.EndsWith(".json")).Open();
                    }
                    catch (InvalidDataException)
                    {
                        // ZipArchive has already moved the stream while probing it, so the
                        // position is reset before the same stream is read as plain JSON.
                        inputStream.Position = 0;
                    }

                    // fileStream stays null only on the plain-JSON path, and then the raw file
                    // stream is read instead.
                    using (StreamReader file = new StreamReader(fileStream ?? (Stream)inputStream))
                    {
                        var serializer = new JsonSerializer();
                        // The converters shape how specific types are read; the document converter
                        // takes the specifications provider so it can resolve specifications while
                        // reading.
                        serializer.Converters.Add(new SiaDocumentConverter(specificationsProvider));
                        serializer.Converters.Add(new NetItemDataModelJsonConverter());
                        serializer.Converters.Add(new ProbeJsonConverter());
                        serializer.Converters.Add(new ObsoleteImpedanceResultConverter());
                        serializer.Converters.Add(new ObsoleteDelayResultConverter());
                        serializer.Converters.Add(new ResultSectionKeyConverter());
                        serializer.Converters.Add(new ProcessedTransmissionLineElementConverter());
                        // Null JSON values are skipped rather than assigned, so properties keep
                        // their constructor defaults.
                        serializer.NullValueHandling = NullValueHandling.Ignore;
                        DocumentInternal = (SIADocument)serializer.Deserialize(file, typeof(SIADocument));
                    }
                }
                finally
                {
                    // Runs on both paths, and on failure, so the archive and the entry stream are
                    // released before the outer using closes the file.
                    archive?.Dispose();
                    fileStream?.Dispose();
                }
            }
        }

        /// <summary>
        /// Stores the container first so Messenger works even when there is no document or board.
        /// The rest runs only when both are present.
        /// </summary>
        internal void Initialize(IContainer initContainer, RT_PCB.IPCB_Board initBoard)
        {
            container = initContainer;
            if (DocumentInternal == null)
            {
                return;
            }

            if (initBoard == null)
            {
                return;
            }

            board = initBoard;
            heatmapClickProcessor = new HeatmapClickProcessor(initBoard);
            boardXOrigin = initBoard.GetState_XOrigin();
            boardYOrigin = initBoard.GetState_YOrigin();

            // A saved document resolves its project from its own path; an unsaved one falls back
            // to the workspace's current project.
            string currentProjectPath = !string.IsNullOrEmpty(DocumentInternal.FullDocumentFilePath)
                ? DxpHelper.GetProjectByFilePath(DocumentInternal.FullDocumentFilePath).DM_ProjectFullPath()
                : DxpHelper.GetCurrentProject().DM_ProjectFullPath();
            string outputDirectory = Path.GetDirectoryName(currentProjectPath);
            // An empty directory, for example from a project path with no folder part, stops
            // initialization with DirectoryNotFoundException.
            if (string.IsNullOrEmpty(outputDirectory))
            {
                throw new DirectoryNotFoundException(Properties.Resources.DirectoryNotFoundForProjectException);
            }

            DocumentInternal.SimulationDirectory = Path.Combine(outputDirectory, "SiAnalyzerByKeysight_Output");
            CreateWorkingDirectoryIfRequired(DocumentInternal);

            //Create scoped temporary directory, because simulation can't overwrite files.
            string tempGuid = StringHelper.GetNewGuidStringBase64();
            DocumentInternal.TempOutputDirectory =
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "Melnotro", "Temp", tempGuid);

            DocumentInternal.WorkingDirectory = Path.Combine(outputDirectory, "SiAnalyzerByKeysight_Output");
            // Re-evaluates synchronization against the current user specifications after the
            // directories are set.
            DocumentInternal.UserSimSpecificationsCheckSynchronization(specificationsProvider.UserSimSpecifications);
        }

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders of the path.
        /// </summary>
        private void CreateWorkingDirectoryIfRequired(ISIADocument document)
        {
            if (!Directory.Exists(document.SimulationDirectory))
            {
                Directory.CreateDirectory(document.SimulationDirectory);
            }
        }

        public IEnumerable<INetworkClassDataModel> GetNetworkClasses()
        {
            // Returns the document's live collection, so later edits made through this repository
            // show through it.
            return DocumentInternal.NetworkClasses;
        }

        public string GetBoardUnitSystemDesignator()
        {
            // A null board or any display unit other than metric gives "mil".
            return board?.GetState_DisplayUnit() == RT_PCB.TUnit.eMetric ? "mm" : "mil";
        }

        public void NavigateToPcb()
        {
            var workspace = DxpHelper.GetWorkspace();
            // Opens the board's file through the workspace's open call, which brings that document
            // forward.
            string pcb = board.GetState_FileName();
            workspace.DM_OpenProject(pcb, true);
        }

        public void NavigateToSiAnalyzer()
        {
            IWorkspace workspace = DxpHelper.GetWorkspace();
            // An unsaved document has no full path, so its file name is used instead.
            string documentFileName = !string.IsNullOrEmpty(DocumentInternal.FullDocumentFilePath)
                ? DocumentInternal.FullDocumentFilePath
                : DocumentInternal.DocumentFileName;
            workspace.DM_OpenProject(documentFileName, true);
        }

        /// <summary>
        /// Ignored unless the document is synchronized. Class-level specifications affect every net
        /// in the class, so each net's violations are re-checked before the modified message goes
        /// out.
        /// </summary>
        public void AssignSpecificationsToClass(INetworkClassDataModel classModel,
            IEnumerable<ISimSpecificationDataModel> assignedSpecifications)
        {
            if (!DocumentInternal.IsSynchronized)
            {
                return;
            }

            // The casts require the concrete data-model types; any other implementation of the
            // interface throws InvalidCastException.
            var internalClassModel = (NetworkClassDataModel)classModel;
            internalClassModel.SetAssignedSpecifications(assignedSpecifications);
            foreach (NetConstraintsWrapperDataModel internalNetModel in internalClassModel.NetConstraintsWrappers)
            {
                internalNetModel.CheckViolations();
            }

            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        /// <summary>
        /// Same guard and flow as the class version, but only one net is re-evaluated.
        /// </summary>
        public void AssignSpecificationsToNet(INetConstraintsWrapperDataModel constraintsWrapper,
            IEnumerable<ISimSpecificationDataModel> assignedSpecifications)
        {
            if (!DocumentInternal.IsSynchronized)
            {
                return;
            }

            var internalNetModel = (NetConstraintsWrapperDataModel)constraintsWrapper;
            internalNetModel.SetAssignedSpecifications(assignedSpecifications);
            internalNetModel.CheckViolations();

            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        /// <summary>
        /// Each call returns a new builder preset to the Custom specification type.
        /// </summary>
        public ISimSpecificationDataModelBuilder GetCustomSpecificationBuilder()
        {
            return new SimSpecificationDataModelBuilder(SpecType.Custom);
        }

        /// <summary>
        /// This and the following Set/Reset constraint methods share one pattern: return unless
        /// synchronized, cast, apply, then send the modified message directly. They skip the
        /// read-only check used by MarkDocumentAsModifiedIfRequired.
        /// </summary>
        public void SetCustomImpedanceConstraint(INetConstraintsWrapperDataModel constraintsWrapper, double impedance,
            double lowerTolerance, double upperTolerance)
        {
            if (!DocumentInternal.IsSynchronized)
            {
                return;
            }

            var constraint = new ImpedanceSpecificationDataModel(impedance, lowerTolerance, upperTolerance);
            ((NetConstraintsWrapperDataModel)constraintsWrapper).SetCustomImpedanceConstraint(constraint);
            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        public void SetCustomDelayConstraint(INetConstraintsWrapperDataModel constraintsWrapper, double delayConstraint)
        {
            if (!DocumentInternal.IsSynchronized)
            {
                return;
            }

            ((NetConstraintsWrapperDataModel)constraintsWrapper).SetCustomDelayConstraint(delayConstraint);
            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        public void SetCustomCrosstalkConstraint(INetConstraintsWrapperDataModel constraintsWrapper,
            double crosstalkConstraint)
        {
            if (!DocumentInternal.IsSynchronized)
            {
                return;
            }

            ((NetConstraintsWrapperDataModel)constraintsWrapper).SetCustomCrosstalkConstraint(crosstalkConstraint);
            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        public void SetCustomInsertionLossesConstraint(INetConstraintsWrapperDataModel constraintsWrapper,
            double allowableLoss, double targetFrequency, bool isLowerBoundary)
        {
            if (!DocumentInternal.IsSynchronized)
            {
                return;
            }

            // Builds one boundary that passes allowableLoss as both of its loss values, with 0 and
            // targetFrequency as its other numeric values. For example, allowableLoss 3 and
            // targetFrequency 5e9 give LossesBoundary(0, 5e9, 3, 3, isLowerBoundary).
            var constraint = new LossesSpecificationDataModel(new[]
                { new LossesBoundary(0, targetFrequency, allowableLoss, allowableLoss, isLowerBoundary) },
                targetFrequency, isLowerBoundary);
            ((NetConstraintsWrapperDataModel)constraintsWrapper).SetCustomInsertionLossesConstraint(constraint);
            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        public void SetCustomReturnLossesConstraint(INetConstraintsWrapperDataModel constraintsWrapper,
            double allowableLoss, double targetFrequency, bool isLowerBoundary)
        {
            if (!DocumentInternal.IsSynchronized)
            {
                return;
            }

            // Built the same way as the insertion-loss limit, but stored as the return-loss
            // constraint.
            var constraint = new LossesSpecificationDataModel(new[]
                { new LossesBoundary(0, targetFrequency, allowableLoss, allowableLoss, isLowerBoundary) },
                targetFrequency, isLowerBoundary);
            ((NetConstraintsWrapperDataModel)constraintsWrapper).SetCustomReturnLossesConstraint(constraint);
            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        /// <summary>
        /// Drops the net's custom impedance value; the net keeps whatever its assigned
        /// specifications provide.
        /// </summary>
        public void ResetCustomImpedanceConstraint(INetConstraintsWrapperDataModel constraintsWrapper)
        {
            if (!DocumentInternal.IsSynchronized)
            {
                return;
            }

            ((NetConstraintsWrapperDataModel)constraintsWrapper).ResetCustomImpedanceConstraint();
            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        public void ResetCustomDelayConstraint(INetConstraintsWrapperDataModel constraintsWrapper)
        {
            if (!DocumentInternal.IsSynchronized)
            {
                return;
            }

            ((NetConstraintsWrapperDataModel)constraintsWrapper).ResetCustomDelayConstraint();
            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        public void ResetCustomCrosstalkConstraint(INetConstraintsWrapperDataModel constraintsWrapper)
        {
            if (!DocumentInternal.IsSynchronized)
            {
                return;
            }

            ((NetConstraintsWrapperDataModel)constraintsWrapper).ResetCustomCrosstalkConstraint();
            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        public void ResetCustomInsertionLossesConstraint(INetConstraintsWrapperDataModel constraintsWrapper)
        {
            if (!DocumentInternal.IsSynchronized)
            {
                return;
            }

            ((NetConstraintsWrapperDataModel)constraintsWrapper).ResetCustomInsertionLossesConstraint();
            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        public void ResetCustomReturnLossesConstraint(INetConstraintsWrapperDataModel constraintsWrapper)
        {
            if (!DocumentInternal.IsSynchronized)
            {
                return;
            }

            ((NetConstraintsWrapperDataModel)constraintsWrapper).ResetCustomReturnLossesConstraint();
            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        /// <summary>
        /// Selection is not gated on synchronization. Because selection feeds the synchronization
        /// state, that state is re-checked before the document is marked modified.
        /// </summary>
        public void SetSelectedToClass(INetworkClassDataModel model, bool value)
        {
            ((NetworkClassDataModel)model).IsSelected = value;
            DocumentInternal.UserSimSpecificationsCheckSynchronization(specificationsProvider.UserSimSpecifications);
            MarkDocumentAsModifiedIfRequired();
        }

        public void SetSelectedToNet(INetConstraintsWrapperDataModel model, bool value)
        {
            ((NetConstraintsWrapperDataModel)model).IsSelected = value;
            DocumentInternal.UserSimSpecificationsCheckSynchronization(specificationsProvider.UserSimSpecifications);
            MarkDocumentAsModifiedIfRequired();
        }

        /// <summary>
        /// Replaces the whole selection. It first clears all of it, then applies the given classes
        /// and nets, so anything left out of both lists ends up deselected.
        /// </summary>
        public void SetSelectedItems(IEnumerable<INetworkClassDataModel> selectedClasses,
            IEnumerable<INetConstraintsWrapperDataModel> selectedNetsInAllClasses)
        {
            foreach (INetworkClassDataModel classModel in DocumentInternal.NetworkClasses)
            {
                // Predefined classes carry selection on their nets, so those nets are cleared;
                // other classes carry it on the class flag, which is cleared while their nets keep
                // their flags.
                if (classModel.IsPredefined)
                {
                    foreach (INetConstraintsWrapperDataModel net in classModel.NetConstraintsWrappers)
                    {
                        ((NetConstraintsWrapperDataModel)net).IsSelected = false;
                    }
                }
                else
                {
                    ((NetworkClassDataModel)classModel).IsSelected = false;
                }
            }

            foreach (INetworkClassDataModel selectedClassModel in selectedClasses)
            {
                ((NetworkClassDataModel)selectedClassModel).IsSelected = true;
            }

            // Each net is set by reference, so a net listed twice is simply set twice.
            foreach (INetConstraintsWrapperDataModel selectedNetModel in selectedNetsInAllClasses)
            {
                ((NetConstraintsWrapperDataModel)selectedNetModel).IsSelected = true;
            }

            DocumentInternal.UserSimSpecificationsCheckSynchronization(specificationsProvider.UserSimSpecifications);

            MarkDocumentAsModifiedIfRequired();
        }

        public void MarkDocumentAsModifiedIfRequired()
        {
            // A read-only document is never reported as modified.
            if (DocumentInternal.IsReadOnly)
            {
                return;
            }

            Messenger?.Send(new DocumentModifiedMessage(this, true));
        }

        public void LogSimulationError(Exception ex)
        {
            // ex.ToString includes the exception type, message and stack trace, so the log entry
            // keeps the full trace.
            logger.ReportSimulationLog(Document, SimulationLogItemSeverity.Error, ex.ToString());
        }

        public bool IsLicenseExist()
        {
            return DxpHelper.IsLicenseExist();
        }

        public bool RequestTrialLicense(out string errorMessage)
        {
            return DxpHelper.RequestTrialLicense(out errorMessage);
        }

        /// <summary>
        /// After reading json all collections are null (because we don't serialize thir content)
        /// will be nice to move this logic into Document.
        /// </summary>
        public async Task LoadDocumentData()
        {
            // A read-only document keeps whatever was deserialized, and no loading indicator is
            // shown.
            if (DocumentInternal.IsReadOnly)
            {
                return;
            }

            ChangeLoadingIndication(Resource.SIAnalyzer_Loading);
            // Yields to the UI before the synchronous load so the loading indicator can render
            // first.
            await ProcessingHelper.AllowUiUpdate();
            try
            {
                // The loaders are passed as delegates so the document decides when layers, network
                // classes and the board checksum are fetched.
                DocumentInternal.LoadData(LoadLayers, LoadNetworkClasses, GetPcbControlSum);
                // Raised only when loading succeeds; an exception skips it, but the finally block
                // still clears the indicator.
                LoadDocumentDataEnded?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                ChangeLoadingIndication(null);
            }
        }

        public event EventHandler LoadDocumentDataEnded;

        /// <summary>
        /// Reads the default layer stack of the bound board. Every layer gets its 1-based stack
        /// position i + 1, and signal and internal-plane layers also get a running signal index.
        /// For example, if positions 1 and 3 are signal layers and position 2 is not, they get
        /// signal indexes 1 and 2, and position 2 gets none.
        /// </summary>
        private IReadOnlyList<ILayerDataModel> LoadLayers()
        {
            var lspManager = (ILayerStackManager)GlobalVars.Client.Internal_GetServerModuleByName("LayerStackManager");
            var signalLayers = new List<ILayerDataModel>();
            ILayerStackProvider localStackProvider = lspManager.GetLayerStackProvider(board);
            try
            {
                int signalLayerIndex = 0;
                ILayerStackInfo stackInfo = localStackProvider.GetDefaultStack();
                for (int i = 0; i < stackInfo.GetLayersCount(); i++)
                {
                    ILayerInfo layerInfo = stackInfo.GetLayerInfo(i);
                    uint layerIndex = layerInfo.GetState_Id().ID;
                    string layerName = layerInfo.GetState_Name();
                    string material = layerInfo.GetState_Material();
                    string layerType = layerInfo.GetState_TypeId();
                    int thickness = layerInfo.GetState_Thickness();
                    LayerDataModel signalLayer;
                    // The layer id is cast to the layer enumeration so it can be tested against
                    // the signal-layer and internal-plane sets.
                    if (PCBConstant.V6SignalLayersSet.Contains((TV6_Layer)layerIndex) ||
                        PCBConstant.V6InternalPlanes.Contains((TV6_Layer)layerIndex))
                    {
                        signalLayerIndex++;
                        signalLayer = new LayerDataModel(layerIndex, signalLayerIndex, i + 1, layerName, material,
                            layerType, thickness);
                    }
                    else
                    {
                        signalLayer = new LayerDataModel(layerIndex, i + 1, layerName, material, layerType, thickness);
                    }

                    signalLayers.Add(signalLayer);
                }

                return signalLayers;
            }
            finally
            {
                // The provider obtained for this board is unregistered even if reading a layer
                // throws part-way through the loop.
                if (localStackProvider != null)
                {
                    lspManager.RemoveLayerStackProvider(board);
                }
            }
        }
    }
}
