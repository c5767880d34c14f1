/*
 * Holds one analysis document's layers, nets, cross-signals and network classes, and saves a
 * selected subset of them to JSON. The JSON constructor rebuilds the lookups from saved data. It
 * links items to layers and nets and drops wrappers whose elements no longer validate, then
 * computes processed results and violations. LoadData later merges fresh board data. When the
 * board no longer matches, it rebuilds everything, carrying user settings over and marking old
 * results outdated; otherwise it keeps existing ordinary classes, refreshes the predefined one and
 * adds new ones. A separate group of methods tracks user simulation specifications that differ
 * from local copies and swaps them in on request.
 */
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.DataModel.SimulationResultsProcessing;
using SIAnalyzer.Properties;
using SIAnalyzer.Repositories;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;

namespace SIAnalyzer.DataModel.Objects
{
    internal class SIADocument : ISIADocument, IDisposable
    {
        /// <summary>
        /// These names are shared by the JsonProperty attributes below, so changing one changes the
        /// saved file format.
        /// </summary>
        public const string NetworkClassesJsonPropertyName = "NetworkClasses";
        public const string AssignedUserSimSpecificationsJsonPropertyName = "AssignedUserSimSpecifications";
        public const string LayersJsonPropertyName = "Layers";
        public const string NetsDictionaryJsonPropertyName = "NetsDictionary";
        public const string SignalsDictionaryJsonPropertyName = "SignalsDictionary";
        public const string IdJsonPropertyName = "Id";
        public const string BoardDocumentIdJsonPropertyName = "BoardDocumentId";
        public const string BoardFileControlSumJsonPropertyName = "BoardFileControlSum";

        /// <summary>
        /// Holds every class, selected or not; only those passing the SelectedNetworkClasses filter
        /// are written on save.
        /// </summary>
        private readonly List<INetworkClassDataModel> networkClasses = new List<INetworkClassDataModel>();
        /// <summary>
        /// Nets keyed by Id; holds the primary nets, while the partner halves of differential pairs
        /// live in negativeNetsDictionary.
        /// </summary>
        private readonly Dictionary<string, INetDataModel> netsDictionary = new Dictionary<string, INetDataModel>();
        /// <summary>
        /// Partner nets (DiffPairNet) of differential nets, kept apart because partner signals are
        /// validated and loaded against this dictionary rather than the primary one.
        /// </summary>
        private readonly Dictionary<string, INetDataModel> negativeNetsDictionary = new Dictionary<string, INetDataModel>();
        /// <summary>
        /// Only signals that passed validation in the constructor, or that LoadClassContent
        /// registered, are held here.
        /// </summary>
        private readonly Dictionary<string, IXSignalDataModel> signalsDictionary = new Dictionary<string, IXSignalDataModel>();
        private readonly List<ILayerDataModel> layers = new List<ILayerDataModel>();

        /// <summary>
        /// True only after the parameterless constructor; passed to loadNetworkClasses on the first
        /// LoadData and then cleared.
        /// </summary>
        private bool isNewDocument;

        /// <summary>
        /// Maps a specification Id to the pair (document copy, local copy), where the local copy is
        /// null when no local specification has that Id. An empty map means specifications are
        /// synchronized.
        /// </summary>
        private Dictionary<string, (ISimSpecificationDataModel, ISimSpecificationDataModel)> nonSynchronizedSpecificationPairs = new Dictionary<string, (ISimSpecificationDataModel, ISimSpecificationDataModel)>();

        /// <summary>
        /// Starts true; the setter clears BoardFileControlSum when this becomes false, which forces
        /// the next LoadData to rebuild.
        /// </summary>
        private bool isSynchronized = true;

        #region Not Serializible Fields

        /// <summary>
        /// Raised by the IsSynchronized setter with a null sender and null arguments, only when the
        /// value actually changes.
        /// </summary>
        public event EventHandler? IsSynchronizedChanged;

        /// <summary>
        /// Raised only when the set of unsynchronized specification Ids changes, not when their
        /// contents change.
        /// </summary>
        public event EventHandler? IsSpecificationsSynchronizedChanged;

        #endregion Not Serializible Fields

        #region Serializible Fields

        /// <summary>
        /// Only user specifications reachable from saved classes are written: a predefined class
        /// contributes those of its selected wrappers, any other class its own assignments.
        /// Distinct keeps a specification shared by several classes from being written twice.
        /// </summary>
        [JsonProperty(AssignedUserSimSpecificationsJsonPropertyName)]
        public IEnumerable<ISimSpecificationDataModel> AssignedUserSimSpecifications =>
            SelectedNetworkClasses.SelectMany(c =>
            {
                // An ordinary class contributes only its own assignments here; assignments on its
                // wrappers are not gathered.
                if (!c.IsPredefined)
                {
                    return c.AssignedSpecifications;
                }

                return c.NetConstraintsWrappers
                    .Where(n => n.IsSelected)
                    .SelectMany(n => n.AssignedSpecifications);
            }).Where(s => s.SpecificationType == SpecType.User).Distinct();

        [JsonIgnore]
        public IReadOnlyList<INetworkClassDataModel> NetworkClasses => networkClasses;

        /// <summary>
        /// A predefined class counts as selected when any of its wrappers is selected, regardless
        /// of its own IsSelected; other classes use IsSelected. Unselected classes are therefore
        /// dropped from the saved file.
        /// </summary>
        [JsonProperty(NetworkClassesJsonPropertyName)]
        public IEnumerable<INetworkClassDataModel> SelectedNetworkClasses => networkClasses.Where(c => c.IsPredefined ? c.NetConstraintsWrappers.Any(w => w.IsSelected) : c.IsSelected);

        [JsonProperty(LayersJsonPropertyName)]
        public IReadOnlyList<ILayerDataModel> Layers => layers;

        /// <summary>
        /// Collects nets reachable from the selected wrappers of selected classes. A signal wrapper
        /// contributes its Owners nets, and a net wrapper contributes the net itself. Distinct
        /// removes repeats of the same object, since ToDictionary throws on a repeated Id.
        /// </summary>
        [JsonProperty(NetsDictionaryJsonPropertyName)]
        public IReadOnlyDictionary<string, INetDataModel> NetsDictionaryWithProcessedResult =>
            SelectedNetworkClasses.Cast<NetworkClassDataModel>()
            .SelectMany(c => c.SelectedNetConstraintsWrappers)
            .SelectMany(w => w.WrappedObject.ElementType != NetElementType.Net ? ((XSignalDataModel)w.WrappedObject).Owners : Enumerable.Repeat(w.WrappedObject, 1))
            .Distinct()
            .Cast<INetDataModel>()
            .ToDictionary(n => n.Id);

        /// <summary>
        /// Every loaded net, not just those written by NetsDictionaryWithProcessedResult.
        /// </summary>
        [JsonIgnore]
        public IReadOnlyDictionary<string, INetDataModel> NetsDictionary => netsDictionary;

        [JsonIgnore]
        public IReadOnlyDictionary<string, INetDataModel> NegativeNetsDictionary => negativeNetsDictionary;

        /// <summary>
        /// Only wrappers whose ElementType is XSignal contribute, and each contributes the signal
        /// object itself rather than its owner nets.
        /// </summary>
        [JsonProperty(SignalsDictionaryJsonPropertyName)]
        public IReadOnlyDictionary<string, IXSignalDataModel> SignalsDictionaryWithProcessedResult =>
            SelectedNetworkClasses.Cast<NetworkClassDataModel>()
            .SelectMany(c => c.SelectedNetConstraintsWrappers)
            .Where(w => w.ElementType == NetElementType.XSignal)
            .Select(w => w.WrappedObject)
            .Distinct()
            .Cast<IXSignalDataModel>()
            .ToDictionary(n => n.Id);

        [JsonIgnore]
        public IReadOnlyDictionary<string, IXSignalDataModel> SignalsDictionary => signalsDictionary;

        /// <summary>
        /// Set to a new Guid by the parameterless constructor or restored from JSON.
        /// </summary>
        [JsonProperty(IdJsonPropertyName)]
        public string Id { get; internal set; }

        [JsonIgnore]
        public bool IsReadOnly { get; set; } = false;

        [JsonIgnore]
        public string? FullDocumentFilePath { get; internal set; }

        [JsonIgnore]
        public string? BoardFileName { get; internal set; }

        [JsonProperty(BoardDocumentIdJsonPropertyName)]
        public string BoardDocumentId { get; internal set; }

        /// <summary>
        /// Without a saved path, the name is derived from the board file: a BoardFileName of
        /// "board.pcb" gives "board.sik". A null BoardFileName makes GetFileNameWithoutExtension
        /// return null, leaving just ".sik".
        /// </summary>
        [JsonIgnore]
        public string DocumentFileName =>
            string.IsNullOrEmpty(FullDocumentFilePath)
            ? Path.GetFileNameWithoutExtension(BoardFileName) + ".sik"
            : Path.GetFileName(FullDocumentFilePath);

        /// <summary>
        /// Uses the same fallback to the board name, without extension, inserted into the
        /// SIAFromOtherSourceDoc resource format.
        /// </summary>
        [JsonIgnore]
        public string DisplayName =>
            string.Format(Resources.SIAFromOtherSourceDoc, string.IsNullOrEmpty(FullDocumentFilePath)
            ? Path.GetFileNameWithoutExtension(BoardFileName)
            : Path.GetFileNameWithoutExtension(FullDocumentFilePath));

        [JsonIgnore]
        public string? SimulationDirectory { get; internal set; }

        [JsonIgnore]
        public string? WorkingDirectory { get; set; }

        /// <summary>
        /// Removed recursively by Dispose.
        /// </summary>
        [JsonIgnore]
        public string? TempOutputDirectory { get; internal set; }

        [JsonIgnore]
        public bool IsSynchronized
        {
            get => isSynchronized;

            // Does nothing when the value is unchanged, so the event fires only on real
            // transitions.
            set
            {
                if (isSynchronized != value)
                {
                    isSynchronized = value;
                    if (!isSynchronized)
                    {
                        BoardFileControlSum = null;
                    }
                    IsSynchronizedChanged?.Invoke(null, null);
                }
            }
        }

        /// <summary>
        /// Derived from the pending pairs that UserSimSpecificationsCheckSynchronization last
        /// computed.
        /// </summary>
        [JsonIgnore]
        public bool IsSpecificationsSynchronized => !nonSynchronizedSpecificationPairs.Any();

        /// <summary>
        /// Compared against the current board checksum in LoadData; a null value always forces a
        /// rebuild there.
        /// </summary>
        [JsonProperty(BoardFileControlSumJsonPropertyName)]
        public string BoardFileControlSum { get; set; }

        #endregion Serializible Fields

        /// <summary>
        /// Called by Json.NET with the deserialized collections. The order of steps matters. Layers
        /// come first so net items can bind to them, and nets come before signals because signals
        /// validate against the net dictionaries. Signals come before classes because wrappers
        /// validate against the signal dictionary. Processed results and violations come last, once
        /// everything is linked.
        /// </summary>
        [JsonConstructor]
        public SIADocument(SpecificationsProvider specificationsProvider, IEnumerable<NetworkClassDataModel> networkClasses, IEnumerable<SimSpecificationDataModel> assignedUserSimSpecifications, IEnumerable<LayerDataModel> layers, Dictionary<string, NetDataModel> netsDictionary, Dictionary<string, XSignalDataModel> signalsDictionary, string id, string boardDocumentId, string boardFileControlSum)
        {
            // Layers must be in place before any LoadData call on a net item below.
            this.layers.AddRange(layers);

            foreach (var kvp in netsDictionary)
            {
                this.netsDictionary.Add(kvp.Key, kvp.Value);

                if (kvp.Value.Items != null)
                {
                    foreach (var item in kvp.Value.Items)
                    {
                        ((NetItemDataModel)item).LoadData(this.layers);
                    }
                }

                // A partner net is registered once; the ContainsKey check keeps Add from throwing
                // when the partner Id is already present.
                if (kvp.Value.IsDifferentialPair && !negativeNetsDictionary.ContainsKey(kvp.Value.DiffPairNet!.Id))
                {
                    negativeNetsDictionary.Add(kvp.Value.DiffPairNet.Id, (INetDataModel)kvp.Value.DiffPairNet);

                    if (kvp.Value.DiffPairNet.Items != null)
                    {
                        foreach (var item in kvp.Value.DiffPairNet.Items)
                        {
                            ((NetItemDataModel)item).LoadData(this.layers);
                        }
                    }
                }
            }
            // A signal is kept only if it validates against the primary nets and, for a
            // differential pair, its partner validates against the partner nets. Failing signals
            // are dropped without error.
            foreach (var kvp in signalsDictionary)
            {
                if (kvp.Value.IsValid(this.netsDictionary))
                {
                    if (!kvp.Value.IsDifferentialPair || ((XSignalDataModel)kvp.Value.DiffPairNet!).IsValid(negativeNetsDictionary))
                    {
                        this.signalsDictionary.Add(kvp.Key, kvp.Value);
                        // Runs after the signal is added; a differential partner is then bound to
                        // the partner nets, not the primary ones.
                        kvp.Value.LoadData(this.netsDictionary);
                        if (kvp.Value.IsDifferentialPair)
                        {
                            ((XSignalDataModel)kvp.Value.DiffPairNet!).LoadData(negativeNetsDictionary);
                        }
                    }
                }
            }

            this.networkClasses.AddRange(networkClasses);

            // Built-in specifications plus saved user ones, keyed by Name; a null list (property
            // absent in JSON) yields built-ins only. ToDictionary throws if a user specification
            // shares a name with a built-in or another user specification.
            var specs = (assignedUserSimSpecifications == null
                ? specificationsProvider.BuiltInSimSpecifications
                : specificationsProvider.BuiltInSimSpecifications.Concat(assignedUserSimSpecifications))
                .ToDictionary(s => s.Name);

            foreach (NetworkClassDataModel c in this.networkClasses)
            {
                // The class resolves its specifications from the name lookup before its wrappers
                // are examined.
                c.LoadData(specs);
                // Invalid wrappers are gathered and removed after the loop, because removing them
                // inside it would change the collection being enumerated.
                var wrappersWithInvalidElements = new List<NetConstraintsWrapperDataModel>();
                foreach (NetConstraintsWrapperDataModel wrapper in c.NetConstraintsWrappers)
                {
                    if (!wrapper.IsValid(c, this.signalsDictionary))
                    {
                        wrappersWithInvalidElements.Add(wrapper);
                    }
                    else
                    {
                        // Only valid wrappers are loaded, using the nets, signals and
                        // specifications prepared above.
                        wrapper.LoadData(c, specificationsProvider, this.netsDictionary, this.signalsDictionary, specs);
                    }
                }
                foreach (NetConstraintsWrapperDataModel wrapperWithInvalidElements in wrappersWithInvalidElements)
                {
                    c.RemoveNetElement(wrapperWithInvalidElements);
                }
            }

            Id = id;
            BoardDocumentId = boardDocumentId;
            BoardFileControlSum = boardFileControlSum;

            // Processed results are computed only after every signal's nets have been loaded.
            foreach (var signal in this.signalsDictionary.Values)
            {
                ((XSignalDataModel)signal).TryCalculateProcessedResult();
            }

            // Violation checks come last, since they depend on loaded specifications and processed
            // results.
            foreach (var c in this.networkClasses)
            {
                foreach (var wrapper in c.NetConstraintsWrappers)
                {
                    ((NetConstraintsWrapperDataModel)wrapper).CheckViolations();
                }
            }
        }

        /// <summary>
        /// Writes screenshots of every class, selected or not, and of all their wrappers. The
        /// newArchive reference is passed by ref so SaveImage can open a second archive on demand
        /// and share it across images; the finally block disposes it exactly once.
        /// FullDocumentFilePath must already be set.
        /// </summary>
        public void SaveImages(ZipArchive archive)
        {
            ZipArchive? newArchive = null;
            try
            {
                foreach (var c in networkClasses)
                {
                    foreach (PcbScreenshotImage img in c.Images.Cast<PcbScreenshotImage>())
                    {
                        img.SaveImage(archive, ref newArchive, FullDocumentFilePath!);
                    }

                    foreach (var w in c.NetConstraintsWrappers)
                    {
                        foreach (PcbScreenshotImage img in w.Images.Cast<PcbScreenshotImage>())
                        {
                            img.SaveImage(archive, ref newArchive, FullDocumentFilePath!);
                        }
                    }
                }
            }
            finally
            {
                newArchive?.Dispose();
            }
        }

        public void LoadImages(ITreeElement treeElement)
        {
            // An unsaved document has no archive to read images from, so nothing is loaded.
            if (FullDocumentFilePath == null)
            {
                return;
            }

            // The archive is opened lazily by the first LoadImage call through the ref parameter,
            // then reused and disposed once in finally.
            ZipArchive? archive = null;
            try
            {
                foreach (PcbScreenshotImage img in treeElement.Images.Cast<PcbScreenshotImage>())
                {
                    img.LoadImage(ref archive, FullDocumentFilePath);
                }

                // For a class, images of all its wrappers are loaded too; any other tree element
                // loads only its own images.
                if (treeElement is INetworkClassDataModel c)
                {
                    foreach (var w in c.NetConstraintsWrappers)
                    {
                        foreach (PcbScreenshotImage img in w.Images.Cast<PcbScreenshotImage>())
                        {
                            img.LoadImage(ref archive, FullDocumentFilePath);
                        }
                    }
                }
            }
            finally
            {
                archive?.Dispose();
            }
        }

        /// <summary>
        /// Used for a brand-new document, which gets a fresh Guid and asks loadNetworkClasses for
        /// new-document data on its first LoadData.
        /// </summary>
        public SIADocument()
        {
            this.Id = Guid.NewGuid().ToString();
            this.isNewDocument = true;
        }

        #region Synchronization

        /// <summary>
        /// Compares each assigned user specification with the local one of the same Id, using
        /// object.Equals, so the result depends on the specification type's Equals. A missing local
        /// copy compares unequal to a non-null specification and is stored as a null partner.
        /// ToDictionary throws if two local specifications share an Id.
        /// </summary>
        internal void UserSimSpecificationsCheckSynchronization(IEnumerable<ISimSpecificationDataModel> localSpecifications)
        {
            var localUserSpecsDict = localSpecifications.ToDictionary(s => s.Id);

            var tempNonSynchronizedSpecificationPairs = new Dictionary<string, (ISimSpecificationDataModel, ISimSpecificationDataModel)>();
            foreach (var spec in AssignedUserSimSpecifications)
            {
                if(spec.SpecificationType == SpecType.User)
                {
                    localUserSpecsDict.TryGetValue(spec.Id, out var localSpec);
                    if (!object.Equals(spec, localSpec))
                    {
                        tempNonSynchronizedSpecificationPairs.Add(spec.Id, (spec, localSpec!));
                    }
                }                
            }
            // Fires only when the set of Ids changes. For example, {A} to {B} has equal counts but
            // a new key, so it fires; {A,B} to {A} differs in count, so it fires; {A} to {A} with
            // changed contents does not fire.
            var newSpecsRequireResolution = tempNonSynchronizedSpecificationPairs.Count != nonSynchronizedSpecificationPairs.Count
                || tempNonSynchronizedSpecificationPairs.Any(p => !nonSynchronizedSpecificationPairs.ContainsKey(p.Key));
            // The map is replaced even when no event fires, so the pairs always reflect the latest
            // comparison.
            nonSynchronizedSpecificationPairs = tempNonSynchronizedSpecificationPairs;
            
            if(newSpecsRequireResolution)
            {
                IsSpecificationsSynchronizedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns the Values view of the current map; a later check replaces the map rather than
        /// changing it, so a caller's enumeration keeps the earlier pairs.
        /// </summary>
        public IEnumerable<(ISimSpecificationDataModel, ISimSpecificationDataModel)> GetSpecificationsToResolve() => nonSynchronizedSpecificationPairs.Values;

        /// <summary>
        /// Swaps assigned specifications for those in newSpecsDict and rechecks each wrapper's
        /// violations right after its swap. The pending pairs are left as they are; only
        /// UserSimSpecificationsCheckSynchronization recomputes them.
        /// </summary>
        internal void SynchronizeUserSpecifications(Dictionary<string, ISimSpecificationDataModel> newSpecsDict)
        {
            foreach (NetworkClassDataModel networkClass in networkClasses.Cast<NetworkClassDataModel>())
            {
                // A predefined class keeps no assignments of its own here, so only its wrappers
                // are updated.
                if (networkClass.IsPredefined)
                {
                    foreach (NetConstraintsWrapperDataModel wrapper in networkClass.NetConstraintsWrappers.Cast<NetConstraintsWrapperDataModel>())
                    {
                        wrapper.ReplaceAssignedSpecifications(newSpecsDict);
                        wrapper.CheckViolations();
                    }
                }
                else
                {
                    networkClass.ReplaceAssignedSpecifications(newSpecsDict);
                    foreach (NetConstraintsWrapperDataModel wrapper in networkClass.NetConstraintsWrappers.Cast<NetConstraintsWrapperDataModel>())
                    {
                        wrapper.ReplaceAssignedSpecifications(newSpecsDict);
                        wrapper.CheckViolations();
                    }
                }
            }
        }

        public bool GetIsSynchronizationRequired(ISimSpecificationDataModel spec) => nonSynchronizedSpecificationPairs.ContainsKey(spec.Id);
        /// <summary>
        /// Decides whether the document must be rebuilt from the board. That happens when it is
        /// flagged unsynchronized, has no checksum, has a checksum different from the board's, or
        /// holds invalid geometry. getPcbControlSum is called only when the first two checks pass.
        /// For example, a saved checksum "X" against a board checksum "Y" triggers a rebuild.
        /// </summary>
        public void LoadData(
            Func<IReadOnlyList<ILayerDataModel>> loadLayers,
            Func<bool, IReadOnlyList<NetworkClassDataModel>> loadNetworkClasses,
            Func<string> getPcbControlSum)
        {
            var judgeSynced = !IsSynchronized || BoardFileControlSum == null || !BoardFileControlSum.Equals(getPcbControlSum());
            if (!judgeSynced)
            {
                judgeSynced = IsInvalidDocumentState();
            }

            if (judgeSynced)
            {
                var newLayers = loadLayers();
                LoadLayers(newLayers);
            }

            // Always called, even without a rebuild, so new classes can be merged; isNewDocument
            // is true only on the first call.
            IReadOnlyList<NetworkClassDataModel> netClasses = loadNetworkClasses(isNewDocument);
            isNewDocument = false;

            if (judgeSynced)
            {
                LoadNetClassesWithOverwriting(netClasses);
            }
            else
            {
                CompleteClassesDataWithoutOverwriting(netClasses);
            }

            // Marks the document synchronized afterwards, raising IsSynchronizedChanged if it had
            // been false.
            IsSynchronized = true;
        }

        /// <summary>
        /// True when any primary or partner net has a transmission-line item with negative width,
        /// or any via item lacks a high or low layer.
        /// </summary>
        private bool IsInvalidDocumentState() => netsDictionary.Values.Concat(negativeNetsDictionary.Values).Any(n =>
                                                            n.ItemsTransmissionLine != null &&
                                                            n.ItemsTransmissionLine.Any(i => i is INetLineItemDataModel li && li.Width < 0))
                                                || netsDictionary.Values.Concat(negativeNetsDictionary.Values).Where(n => n.Items != null).SelectMany(n => n.Items!).Any(i => i is NetViaItemDataModel via && (!via.ViaId.LayerHigh.HasValue || !via.ViaId.LayerLow.HasValue));

        /// <summary>
        /// Replaces contents in place, so the list returned by Layers stays the same object.
        /// </summary>
        private void LoadLayers(IReadOnlyList<ILayerDataModel> newLayers)
        {
            layers.Clear();
            layers.AddRange(newLayers);
        }

        /// <summary>
        /// Snapshots old classes, nets and signals by Id before clearing, so each new class can
        /// inherit settings and outdated results. Primary and partner nets go into one snapshot,
        /// which throws if an Id appears in both.
        /// </summary>
        private void LoadNetClassesWithOverwriting(IEnumerable<NetworkClassDataModel> netClasses)
        {
            var oldNetClassesDict = networkClasses.Cast<NetworkClassDataModel>().ToDictionary(c => c.Id);
            var oldNetDictionary = netsDictionary.Concat(negativeNetsDictionary)
                .Select(p => p.Value)
                .Cast<NetDataModel>()
                .ToDictionary(c => c.Id);
            var oldSignalDictionary = signalsDictionary.Select(p => p.Value)
                .Cast<XSignalDataModel>()
                .ToDictionary(c => c.Id);

            networkClasses.Clear();
            netsDictionary.Clear();
            negativeNetsDictionary.Clear();
            signalsDictionary.Clear();

            // Every new class refills the dictionaries through LoadClassContent; classes absent
            // from the new list are dropped with their data.
            foreach (var newClass in netClasses)
            {
                LoadClassContent(newClass, oldNetClassesDict, oldNetDictionary, oldSignalDictionary);
                networkClasses.Add(newClass);
            }
        }

        private void CompleteClassesDataWithoutOverwriting(IEnumerable<NetworkClassDataModel> netClasses)
        {
            // Only the first predefined class is taken as the one to refresh.
            var oldPredefinedClass = (NetworkClassDataModel?)networkClasses.FirstOrDefault(c => c.IsPredefined);
            // Holds the Ids of existing ordinary classes; new classes with these Ids are skipped,
            // so the existing objects and their settings stay untouched.
            var newPredefinedClassesIds = new HashSet<string>(networkClasses.Where(c => !c.IsPredefined).Select(c => c.Id));

            // Removing a null item from a List does nothing, so a document without a predefined
            // class is handled.
            networkClasses.Remove(oldPredefinedClass!);

            foreach (var newClass in netClasses)
            {
                if (!newPredefinedClassesIds.Contains(newClass.Id))
                {
                    // The refreshed predefined class reuses matching old wrapper objects.
                    if (oldPredefinedClass != null && oldPredefinedClass.Id == newClass.Id)
                    {
                        CompletePredefinedClass(newClass, oldPredefinedClass);
                    }
                    else
                    {
                        // Other new classes are registered without inheriting any earlier data.
                        LoadClassContent(newClass, previouslyExistedClassesToPreserveData: null, previouslyExistedNetsToPreserveData: null, previouslyExistedSignalsToPreserveData: null);
                    }

                    networkClasses.Add(newClass);
                }
            }
        }

        private void LoadClassContent(
            NetworkClassDataModel networkClassDataModel,
            Dictionary<string, NetworkClassDataModel>? previouslyExistedClassesToPreserveData,
            Dictionary<string, NetDataModel>? previouslyExistedNetsToPreserveData,
            Dictionary<string, XSignalDataModel>? previouslyExistedSignalsToPreserveData)
        {
            // When an old class with the same Id exists, its settings are copied first, and its
            // wrappers are matched by Id below.
            NetworkClassDataModel? oldClass = null;
            if (previouslyExistedClassesToPreserveData != null && previouslyExistedClassesToPreserveData.TryGetValue(networkClassDataModel.Id, out oldClass))
            {
                PreserveOldClassData(networkClassDataModel, oldClass);
            }

            foreach (NetConstraintsWrapperDataModel newWrapper in networkClassDataModel.NetConstraintsWrappers.Cast<NetConstraintsWrapperDataModel>())
            {
                if (oldClass != null)
                {
                    if (oldClass.NetConstraintsWrappers.FirstOrDefault(w => w.Id == newWrapper.Id) is NetConstraintsWrapperDataModel oldWrapper)
                    {
                        PreserveOldConstraintsWrapperData(newWrapper, oldWrapper);
                    }
                }

                INetCommonDataModel wrappedObject = newWrapper.WrappedObject;
                // The switch is on the class's ElementType, not the wrapper's; other element types
                // register nothing.
                switch (networkClassDataModel.ElementType)
                {
                    case NetElementType.NetClassElement:
                        {
                            var wrappedNet = (INetDataModel)wrappedObject;

                            // Preservation runs only on first registration, so a net shared by
                            // several classes inherits old data once.
                            if (!netsDictionary.ContainsKey(wrappedNet.Id))
                            {
                                netsDictionary.Add(wrappedNet.Id, wrappedNet);
                                if (previouslyExistedNetsToPreserveData != null && previouslyExistedNetsToPreserveData.TryGetValue(wrappedNet.Id, out NetDataModel? oldDataModel))
                                {
                                    PreserveOldNetData((NetDataModel)wrappedNet, oldDataModel!);
                                }
                            }
                            if (wrappedNet.IsDifferentialPair && !negativeNetsDictionary.ContainsKey(wrappedNet.DiffPairNet!.Id))
                            {
                                negativeNetsDictionary.Add(wrappedNet.DiffPairNet.Id, (INetDataModel)wrappedNet.DiffPairNet);
                                if (previouslyExistedNetsToPreserveData != null && previouslyExistedNetsToPreserveData.TryGetValue(wrappedNet.DiffPairNet.Id, out NetDataModel? oldDataModel))
                                {
                                    PreserveOldNetData((NetDataModel)wrappedNet.DiffPairNet, oldDataModel!);
                                }
                            }
                        }
                        break;

                    case NetElementType.NetXSignalClassElement:
                        {
                            var wrappedSignal = (IXSignalDataModel)wrappedObject;

                            // As with nets, a signal already registered by an earlier class is
                            // neither re-added nor preserved again.
                            if (!signalsDictionary.ContainsKey(wrappedSignal.Id))
                            {
                                signalsDictionary.Add(wrappedSignal.Id, wrappedSignal);
                                if (previouslyExistedSignalsToPreserveData != null && previouslyExistedSignalsToPreserveData.TryGetValue(wrappedSignal.Id, out XSignalDataModel? oldDataModel))
                                {
                                    PreserveOldSignalData((XSignalDataModel)wrappedSignal, oldDataModel!);
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps user settings and the old class-level data. At each position whose wrapper Id
        /// matched an old wrapper, that old wrapper object is put back with all its state.
        /// Unmatched new wrappers stay, and old wrappers missing from the new class are dropped.
        /// </summary>
        private void CompletePredefinedClass(NetworkClassDataModel newPredefinedClass, NetworkClassDataModel oldPredefinedClass)
        {
            PreserveOldClassData(newPredefinedClass, oldPredefinedClass);

            var oldWrappersDict = oldPredefinedClass.NetConstraintsWrappers.ToDictionary(w => w.Id);

            for (int i = 0; i < newPredefinedClass.NetConstraintsWrappers.Count; ++i)
            {
                if (oldWrappersDict.TryGetValue(newPredefinedClass.NetConstraintsWrappers[i].Id, out INetConstraintsWrapperDataModel? wrapper))
                {
                    newPredefinedClass.ReplaceItemByIndex(i, wrapper);
                }
            }
        }

        /// <summary>
        /// Images are added to whatever the new class already holds.
        /// </summary>
        private void PreserveOldClassData(NetworkClassDataModel newClass, NetworkClassDataModel oldClass)
        {
            newClass.SetAssignedSpecifications(oldClass.AssignedSpecifications);
            newClass.IsSelected = oldClass.IsSelected;
            foreach (var img in oldClass.Images)
            {
                newClass.AddImage(img);
            }
        }

        /// <summary>
        /// Delay and crosstalk values are copied only when set. Impedance, insertion-loss and
        /// return-loss values are passed as they are, including null.
        /// </summary>
        private void PreserveOldConstraintsWrapperData(NetConstraintsWrapperDataModel newWrapper, NetConstraintsWrapperDataModel oldWrapper)
        {
            newWrapper.SetAssignedSpecifications(oldWrapper.AssignedSpecifications);
            newWrapper.IsSelected = oldWrapper.IsSelected;
            newWrapper.SetCustomImpedanceConstraint(oldWrapper.CustomImpedanceConstraint);
            if (oldWrapper.CustomDelayConstraint != null)
            {
                newWrapper.SetCustomDelayConstraint(oldWrapper.CustomDelayConstraint.Value);
            }
            if (oldWrapper.CustomCrosstalkConstraint != null)
            {
                newWrapper.SetCustomCrosstalkConstraint(oldWrapper.CustomCrosstalkConstraint.Value);
            }
            newWrapper.SetCustomInsertionLossesConstraint(oldWrapper.CustomInsertionLossesConstraint);
            newWrapper.SetCustomReturnLossesConstraint(oldWrapper.CustomReturnLossesConstraint);
            foreach (var probe in oldWrapper.Probes)
            {
                newWrapper.AddProbe(probe);
            }
            foreach (var img in oldWrapper.Images)
            {
                newWrapper.AddImage(img);
            }

            // Old TDR objects are flagged outdated in place before being handed to the new
            // wrapper.
            foreach (TdrData tdr in oldWrapper.TdrData)
            {
                tdr.IsOutdated = true;
                newWrapper.SetOutdatedTdrData(tdr);
            }
        }

        /// <summary>
        /// The old processed result is flagged outdated in place and attached to the new net.
        /// Starting-pad item Ids are kept only when the old net had items.
        /// </summary>
        private void PreserveOldNetData(NetDataModel newNet, NetDataModel oldNet)
        {
            if (oldNet.ProcessedResult != null)
            {
                var oldResult = (ProcessedResult)oldNet.ProcessedResult;
                oldResult.IsOutdated = true;
                newNet.SetOutdatedProcessedResult(oldResult);
            }

            if (oldNet.Items != null && oldNet.Items.Any())
            {
                newNet.PreservedStartingPads = new List<string>(oldNet.Items.Where(i => i.ItemType == NetItemType.NetStartingPadItem).Select(i => i.Id));
            }
        }

        /// <summary>
        /// Unlike nets, IsOutdated is not set here; the old result is passed on as it is.
        /// </summary>
        private void PreserveOldSignalData(XSignalDataModel newSignal, XSignalDataModel oldSignal)
        {
            if (oldSignal.ProcessedResult != null)
            {
                newSignal.SetOutdatedProcessedResult(oldSignal.ProcessedResult);
            }
        }

        #endregion Synchronization

        /// <summary>
        /// Directory.Exists returns false for a null path, so an unset directory is skipped. IO and
        /// access errors are swallowed so Dispose does not throw over locked files.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(TempOutputDirectory))
            {
                try
                {
                    Directory.Delete(TempOutputDirectory, true);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }
    }
}
