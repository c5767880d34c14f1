/*
 * Runs a cancellable update that fetches a model's BOM document and its sub-documents from the
 * SelsaRix web service, turns their rows into per-element property lists, and hands each property
 * to a subscriber that writes it into the model. UpdateProperties calls BeforeUpdate, which
 * creates a CancellationTokenSource and raises OnBeforeUpdate, and then DoUpdate, which runs
 * DoUpdateInternal and ends in AfterUpdate, which disposes that source. While fetching, a
 * background task walks the document tree in parallel and feeds a BlockingCollection, and the
 * calling thread parses each document as it arrives. Progress and outcome go through ChangeState
 * into the State object and out through OnStateChanged. Cancellation is read from both that state
 * and the token.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Importer.Model;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using SelsaRix.GarmeTia.Models.SelsaRixGraph;

namespace SelsaRix.Updater
{
    // ReSharper disable once InconsistentNaming
    public class Updater
    {
        #region protected members
        /// <summary>
        /// Lives for one update run: BeforeUpdate creates it and AfterUpdate disposes it and sets
        /// it to null. While it is null, IsCancellationRequested reports true.
        /// </summary>
        protected CancellationTokenSource _tokenSource;

        /// <summary>
        /// Supplies the credentials and API URL for re-authorization in BomApi. Its
        /// AllowPropertyCreationIfNotExist flag is cleared after a successful update.
        /// </summary>
        protected readonly ConfigurationModel bb;
        #endregion

        #region public events
        /// <summary>
        /// Exceptions from these handlers are caught in BeforeUpdate and AfterUpdate and turned
        /// into a Canceled or Failed state.
        /// </summary>
        public event Action<Updater, string> OnBeforeUpdate;
        public event Action<Updater, string> OnAfterUpdate;
        /// <summary>
        /// Receives the same State instance every time, so a subscriber that keeps it will see
        /// later changes made to it.
        /// </summary>
        public event Action<State<StateType>> OnStateChanged;
        /// <summary>
        /// Required: UpdateProperties throws when no handler is attached. Its string result is
        /// ignored by UpdateProperty.
        /// </summary>
        public event Func<string, BOMProperty, string> OnUpdatingProperties;
        /// <summary>
        /// Arguments - modelSourceId, property
        /// </summary>
        public event Func<string, BOMProperty, bool> OnGetPropUpdateList;
        #endregion

        #region protected properties
        /// <summary>
        /// Also used directly, without a token refresh, by the access checks in UpdateProperties
        /// and CheckAccess.
        /// </summary>
        private readonly SelsaRixWebService _bomApi;

        /// <summary>
        /// Each access refreshes the token and authorizes again if it is invalid, so every service
        /// call during an update goes through this getter.
        /// </summary>
        protected SelsaRixWebService BomApi
        {
            get
            {
                _bomApi.GetToken(false);

                if (!_bomApi.IsTokenValid())
                    _bomApi.Autorize(bb.UserLogin, bb.UserPassword, bb.UrlApi, $@"Name: {ConfigurationHelper.GetCadSystemDisplayName(bb)}, Version: {Utils.GetExtractorVersion()}");

                return _bomApi;
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// The constructor creates it as Pending with progress 0, and ChangeState then changes that
        /// object's fields in place.
        /// </summary>
        public State<StateType> State { get; protected set; }
        public string SourceProductName { get; protected set; }
        /// <summary>
        /// Reports true after a Cancel, and also outside an update run when there is no token
        /// source.
        /// </summary>
        public bool IsCancellationRequested
        {
            get
            {
                // The state check comes first, so Cancel takes effect at once, even before the
                // token is signalled.
                if (StateType.Canceled == State.Type)
                    return true;
                if (_tokenSource == null)
                    return true;

                return _tokenSource.IsCancellationRequested;
            }
        }

        #endregion

        #region ctor
        /// <summary>
        /// Logging is set up here. No call is made to the service until BomApi is first read.
        /// </summary>
        public Updater(string sourceProduct, ConfigurationModel configuration)
        {
            State = new State<StateType>
            {
                Progress = 0,
                Type = StateType.Pending
            };

            SourceProductName = sourceProduct;

            Log.Init(ConfigurationHelper.GetAppDataFolder(configuration), configuration.LogLevel);

            _bomApi = new SelsaRixWebService(configuration.UserLogin, configuration.UserPassword, configuration.UrlApi);

            bb = configuration;
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Every state change passes through here. For any type except Canceled it checks the token
        /// first, so a pending cancellation surfaces as an OperationCanceledException that DoUpdate
        /// turns into a Canceled state. This reads _tokenSource, so it needs a run started by
        /// BeforeUpdate.
        /// </summary>
        protected void ChangeState(string message, int progress, StateType type)
        {
            // Skipping the check for Canceled lets Cancel and the catch blocks record
            // cancellation, even when the token is already signalled or no source exists.
            if (StateType.Canceled != type)
                _tokenSource.Token.ThrowIfCancellationRequested();

            if (StateType.Failed == type)
                Log.Warn($"{nameof(Updater)}. {nameof(ChangeState)}(). type:'{type}'. progress:'{progress}'. message:'{message}'");
            else
                Log.Debug($"{nameof(Updater)}. {nameof(ChangeState)}(). type:'{type}'. progress:'{progress}'. message:'{message}'");

            State.Message = message;
            State.Progress = progress;
            State.Type = type;

            OnStateChanged?.Invoke(State);
        }

        /// <summary>
        /// Keeps the current progress and changes only the message and type.
        /// </summary>
        protected void ChangeState(string message, StateType type)
        {
            ChangeState(message, State.Progress, type);
        }

        /// <summary>
        /// Keeps the current type, so a run that is InProgress stays InProgress.
        /// </summary>
        protected void ChangeState(string message, int progress)
        {
            ChangeState(message, progress, State.Type);
        }

        /// <summary>
        /// Starts a run with a fresh token source.
        /// </summary>
        protected void BeforeUpdate(string modelSourceId)
        {
            _tokenSource = new CancellationTokenSource();
            // Set directly, without an event, to clear a Canceled state left from an earlier run.
            // Otherwise IsCancellationRequested would stay true.
            State.Type = StateType.Pending;

            try
            {
                OnBeforeUpdate?.Invoke(this, modelSourceId);
            }
            catch (OperationCanceledException e)
            {
                Log.Debug($"{nameof(Updater)}.{nameof(BeforeUpdate)}(). Cancellation requested.");
                ChangeState("Process has been canceled", StateType.Canceled);
            }
            catch (Exception e)
            {
                Log.Error(e, $"Model cannot be updated due to internal error.");
                ChangeState("Internal error", StateType.Failed);
            }
        }

        /// <summary>
        /// Runs from DoUpdate's finally block once DoUpdate has begun, whatever the outcome.
        /// </summary>
        void AfterUpdate(string modelSourceId)
        {
            try
            {
                OnAfterUpdate?.Invoke(this, modelSourceId);
            }
            catch (OperationCanceledException e)
            {
                Log.Debug($"{nameof(Updater)}.{nameof(AfterUpdate)}(). Cancellation requested.");
                ChangeState("Process has been canceled", StateType.Canceled);
            }
            catch (Exception e)
            {
                Log.Error(e, $"Model cannot be updated due to internal error.");
                ChangeState("Internal error", StateType.Failed);
            }
            finally
            {
                // After this, IsCancellationRequested reports true and the run's token can no
                // longer be used.
                _tokenSource.Dispose();
                _tokenSource = null;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Updates the properties of the model elements with the values found in the BOM documents of the model.
        /// </summary>
        public virtual void UpdateProperties(string modelSourceId)
        {
            // Order matters: both checks throw before any run state is created, then BeforeUpdate
            // must create the token before DoUpdate uses it.
            if (OnUpdatingProperties == null)
                throw new ArgumentNullException($"{nameof(OnUpdatingProperties)} event handler is not specified");

            if (!Utils.CheckIfUserCanExportData(_bomApi))
                throw new ArgumentException("Failed to export due to access restricting");

            BeforeUpdate(modelSourceId);

            // Only a Canceled state or a cancelled token stops here. DoUpdate is then skipped, so
            // OnAfterUpdate is not raised.
            if (IsCancellationRequested)
                return;

            DoUpdate(modelSourceId);
        }

        /// <summary>
        /// Uses the same export-permission check as UpdateProperties, without starting a run.
        /// </summary>
        public bool CheckAccess()
        {
            return Utils.CheckIfUserCanExportData(_bomApi);
        }

        /// <summary>
        /// Can be called from another thread. Any state except Canceled here could throw if the
        /// token was already cancelled.
        /// </summary>
        public void Cancel()
        {
            Log.Debug($"{nameof(Updater)}.{nameof(Cancel)}(). Cancellation requested.");
            // Recorded before the token is signalled, so loops polling IsCancellationRequested
            // stop even if no run is active.
            ChangeState("Process has been canceled", StateType.Canceled);

            _tokenSource?.Cancel();
        }

        /// <summary>
        /// Maps any failure in the update to a final state: cancellation becomes Canceled and every
        /// other exception becomes Failed.
        /// </summary>
        protected virtual void DoUpdate(string modelSourceId)
        {
            try
            {
                DoUpdateInternal(modelSourceId);
            }
            catch (OperationCanceledException e)
            {
                Log.Debug($"{nameof(Updater)}.{nameof(DoUpdateInternal)}(). Cancellation requested.");
                ChangeState("Process has been canceled", StateType.Canceled);
            }
            catch (Exception e)
            {
                Log.Error(e, $"Model cannot be updated due to internal error.");
                ChangeState("Internal error", StateType.Failed);
            }
            finally
            {
                // Runs even after an exception, so the token source is always released and
                // OnAfterUpdate is always raised.
                AfterUpdate(modelSourceId);
            }
        }
        /// <summary>
        /// status is false only when no BOM properties were found. An empty properties list with
        /// status true means no property was accepted.
        /// </summary>
        public class PropertiesInfo
        {
            public bool status;
            public List<string> properties;
        }

        /// <summary>
        /// Runs the full fetch-and-parse, then asks OnGetPropUpdateList about each property of one
        /// representative element. It does not call BeforeUpdate, so a token source must already
        /// exist.
        /// </summary>
        public PropertiesInfo GetPropertiesWhichCanBeUpdated(string modelSourceId)
        {
            var info = new PropertiesInfo { status = false, properties = new List<string>() };
            var bomProps = GetPropertiesToBeUpdated(modelSourceId);

            // Null covers a missing root document and a cancelled parse.
            if (bomProps == null || bomProps.Count == 0)
            {
                Log.Warn($"Updated.{nameof(GetPropertiesWhichCanBeUpdated)}(). Failed to find properties for modelSourceId: '{modelSourceId}'");
                return info;
            }

            // The element with the most properties stands in for all elements. Its property names
            // make up the list offered.
            var bomProperties = GetBomProps(bomProps);
            var props = new List<string>();

            foreach (var prop in bomProperties)
            {
                // The handler decides, per property, whether the name is offered for update.
                if (OnGetPropUpdateList.Invoke(modelSourceId, prop))
                {
                    props.Add(prop.Name);
                }
            }

            return new PropertiesInfo { status = true, properties = props };
        }

        /// <summary>
        /// Needs a non-empty dictionary, which the caller guarantees. For an empty one, maxKey
        /// would stay null.
        /// </summary>
        private List<BOMProperty> GetBomProps(Dictionary<string, List<BOMProperty>> bomProps)
        {
            int maxLength = -1;
            string maxKey = null;

            foreach (var pair in bomProps)
            {
                int currentLength = pair.Value.Count;

                // The strict comparison keeps the first of equal-length lists: for {a:3, b:5, c:5}
                // the list under b is returned.
                if (maxLength < currentLength)
                {
                    maxLength = currentLength;
                    maxKey = pair.Key;
                }
            }

            return bomProps[maxKey];
        }

        /// <summary>
        /// Builds a map from element source id to its properties, moving progress from 5 to 15. It
        /// returns null when the root document is missing or the run is cancelled during parsing.
        /// </summary>
        protected virtual Dictionary<string, List<BOMProperty>> GetPropertiesToBeUpdated(string modelSourceId)
        {
            ChangeState("Search for BOM document", 5, StateType.InProgress);
            Log.Debug($"{nameof(Updater)}.{nameof(DoUpdateInternal)}(). modelSourceId:'{modelSourceId}'");

            // get root bom
            ChangeState("Getting the specification from www.selsarix.com", 10);
            var rootBomDocument = GetRootBOMDocument(modelSourceId);

            if (rootBomDocument == null)
            {
                Log.Warn($"{nameof(Updater)}.{nameof(DoUpdateInternal)}(). BOM document was not found on www.selsarix.com. modelSourceId:'{modelSourceId}'.");
                // Ends with a Canceled state, but DoUpdateInternal then reports Failed with its
                // "Nothing to update" message.
                ChangeState("BOM document was not found on www.selsarix.com\nPlease do export firs.", StateType.Canceled);
                return null;
            }
            else
                Log.Debug($"{nameof(Updater)}.UpdateModel(). BOM document has been extracted. modelSourceId:'{modelSourceId}'.", rootBomDocument.Id);

            // parse document structure
            // fill thread safe queue with all bom-documents
            var documentList = new BlockingCollection<SelsaRixDocument>();

            // Add bom-document in thread-save queue
            documentList.Add(rootBomDocument);

            // Get all bom-document one by one in other thread 
            // In the same time parse bom-document added to thread-save queue in main thread
            Task.Factory.StartNew(() =>
            {
                // Producer side: this runs on a pool thread and adds every sub-document while the
                // loop below consumes them.
                GetSubDocumentsRecursively(documentList, rootBomDocument.Id);
                // Ends the consuming loop below. Without it, GetConsumingEnumerable would wait
                // forever for more documents.
                documentList.CompleteAdding();
            }, _tokenSource.Token);

            ChangeState("Parsing BOM", 15);

            var elementList = new Dictionary<string, List<BOMProperty>>();

            // The root is queued first, so its rows are parsed first. Later documents cannot
            // replace an element already added.
            foreach (var document in documentList.GetConsumingEnumerable())
            {
                // Returning here leaves the producer task running until its own work or the token
                // stops it.
                if (IsCancellationRequested)
                    return null;

                ParseBOMDocumentRecursively(elementList, document);
            }

            return elementList;
        }

        /// <summary>
        /// Applies each element's properties through UpdateProperty while reporting progress from
        /// 20 to 100.
        /// </summary>
        protected virtual void DoUpdateInternal(string modelSourceId)
        {
            var elementList = GetPropertiesToBeUpdated(modelSourceId);

            // start update model
            ChangeState("Updating model", 20);

            // After a cancellation, the Failed call below throws OperationCanceledException
            // because the token is signalled, and DoUpdate records Canceled instead.
            if (elementList == null || elementList.Count == 0)
            {
                Log.Debug($"{nameof(Updater)}.UpdateModel(). Nothing to update. modelSourceId:'{modelSourceId}'.");
                ChangeState("Nothing to update. BOM document is empty or contains only non-geometric elements", StateType.Failed);
                return;
            }
            else
                Log.Debug($"{nameof(Updater)}.UpdateModel(). BOM document has been parsed. modelSourceId:'{modelSourceId}'. elements founded:'{elementList.Count}'");

            var cnt = 0;
            var actualCount = elementList.Count;
            // Holds 20, set just above, and is used as the base for the scaled progress.
            var curProgress = State.Progress;

            foreach (var kvp in elementList)
            {
                if (IsCancellationRequested)
                    return;

                var elementSourceId = kvp.Key;

                Log.Debug($"{nameof(Updater)}.UpdateModel(). Updating properties for element:'{elementSourceId}'. modelSourceId:'{modelSourceId}'.");

                cnt++;
                // Spreads 80 points across the elements: with 4 elements, the first gives
                // (int)(80*1/4)+20 = 40 and the last gives 100.
                var progress = (int)(80d * cnt / actualCount) + curProgress;

                ChangeState("Updating model", progress);

                foreach (var property in kvp.Value)
                {
                    if (IsCancellationRequested)
                        return;

                    Log.Debug($"{nameof(Updater)}.UpdateModel(). Updating property:'{property}' for element:'{elementSourceId}'. modelSourceId:'{modelSourceId}'.");
                    UpdateProperty(elementSourceId, property);
                }
            }

            // Reached only after every element has been processed without cancellation.
            bb.AllowPropertyCreationIfNotExist = false;
            ChangeState("Successfully updated", 100, StateType.Success);
        }

        /// <summary>
        /// Catches and logs each property's failure, so one bad value does not stop the other
        /// properties or elements.
        /// </summary>
        protected virtual void UpdateProperty(string elementSourceId, BOMProperty property)
        {
            try
            {
                Log.Debug($"{nameof(Updater)}.{nameof(UpdateProperty)}(). Start updating property. element:'{elementSourceId}'. name:'{property.Name}({property.Id})'. value:'{property.Value}'.");

                // The returned string is discarded.
                OnUpdatingProperties.Invoke(elementSourceId, property);
            }
            catch (Exception e)
            {
                Log.Warn(e, $"Property cannot be updated due to internal error. element:'{elementSourceId}'. name:'{property.Name}({property.Id})'. value:'{property.Value}'.");
            }
        }

        /// <summary>
        /// Returns null on any service error as well as when no document exists. The caller treats
        /// both as not found.
        /// </summary>
        protected virtual SelsaRixDocument GetRootBOMDocument(string modelSourceId)
        {
            Log.Debug($"{nameof(Updater)}.{nameof(GetRootBOMDocument)}(). Start. modelSourceId:'{modelSourceId}'");

            try
            {
                // Only the first returned document is used as the root.
                return BomApi.GetBOMDocuments(SourceProductName, modelSourceId).FirstOrDefault();
            }
            catch (Exception e)
            {
                Log.Warn(e, $"BOM document was not found on www.selsarix.com for modelSourceId:'{modelSourceId}'");
            }

            return null;
        }

        /// <summary>
        /// Walks the composition tree depth-first and queues each sub-document into documentList.
        /// Siblings are fetched in parallel. A node whose composition call fails is logged and its
        /// subtree is skipped.
        /// </summary>
        protected void GetSubDocumentsRecursively(BlockingCollection<SelsaRixDocument> documentList, string bomDocumentId, HashSet<string> documentCache = null)
        {
            Log.Debug($"{nameof(Updater)}.{nameof(GetSubDocumentsRecursively)}(). Start. bomDocumentId:'{bomDocumentId}'");

            IEnumerable<GraphNode> graphNodes;
            try
            {
                // Duplicates are removed within this one composition. The cache below removes them
                // across the whole tree.
                graphNodes = BomApi.GetBOMDocumentComposition(bomDocumentId);
                // remove duplicates by node.BomPartNumber
                graphNodes = graphNodes.GroupBy(node => node.BomPartNumber).Select(group => group.First());
            }
            catch (Exception e)
            {
                Log.Warn(e, $"BOM composition was not extracted from SelsaRix for bomDocumentId:'{bomDocumentId}'");
                return;
            }

            // Only the top-level call creates the cache. Recursive calls pass it down so every
            // branch shares it.
            if (documentCache == null)
                documentCache = new HashSet<string>();

            // Branches run concurrently, so documentList is a thread-safe BlockingCollection and
            // the cache is locked.
            Parallel.ForEach(graphNodes, node =>
                    {
                        // Checking and adding under one lock ensures each part number is fetched
                        // once, even when two branches reach it at the same moment.
                        lock (documentCache)
                        {
                            if (documentCache.Contains(node.BomPartNumber))
                                return;
                            else
                                documentCache.Add(node.BomPartNumber);
                        }

                        Log.Debug($"{nameof(Updater)}.{nameof(GetSubDocumentsRecursively)}(). Request subDocument for subDocument. BomId:'{node.BomId}', BomPartNumber:'{node.BomPartNumber}', BomName:'{node.Name}'");

                        var subDocument = BomApi.GetBOMDocument(node.BomId);

                        documentList.Add(subDocument);

                        Log.Debug($"{nameof(Updater)}.{nameof(GetSubDocumentsRecursively)}(). Request composition for subDocument. BomId:'{node.BomId}', BomPartNumber:'{node.BomPartNumber}', BomName:'{node.Name}'");

                        // Descends from the sub-document just queued, so parents are always queued
                        // before their children.
                        GetSubDocumentsRecursively(documentList, node.BomId, documentCache);
                    }
            );

            Log.Debug($"{nameof(Updater)}.{nameof(GetSubDocumentsRecursively)}(). Finished. bomDocumentId:'{bomDocumentId}'");
        }

        /// <summary>
        /// Handles one document and does not call itself. Its rows become entries in elementList,
        /// keyed by geometrical source id. Empty data, missing columns or no geometrical reference
        /// data leave elementList unchanged.
        /// </summary>
        protected virtual void ParseBOMDocumentRecursively(Dictionary<string, List<BOMProperty>> elementList, SelsaRixDocument bomDocument)
        {
            if (elementList == null)
                throw new ArgumentNullException("elementList is not initialized");

            if (bomDocument is null)
            {
                Log.Warn($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). Incorrect BOM.");
                return;
            }

            // parse document 
            if (bomDocument.Data == null || bomDocument.Data.Count == 0)
            {
                Log.Debug($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). BOMDocument is empty");
                return;
            }

            var bomId = bomDocument.Id;
            var bomName = bomDocument.Name;
            var cols = bomDocument.Columns;

            if (cols == null || cols.Count == 0)
            {
                Log.Warn($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). BOM properties is not defined. bomName:'{bomName}'. bomId:'{bomId}'");
                return;
            }

            // Maps row id to geometric part info, keeping only reference entries that carry
            // GeometricalPartNumbers. Rows without such an entry are skipped below.
            var geometricalElements = bomDocument?.ReferenceData
                ?.Where(rd => rd.Value?.GeometricalPartNumbers != null)
                .ToDictionary(rd => rd.Key, rd => rd.Value.GeometricalPartNumbers);

            if (geometricalElements == null || geometricalElements.Count == 0)
            {
                Log.Warn($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). Geometric elements is not defined. bomName:'{bomName}'. bomId:'{bomId}'");
                return;
            }

            // parse properties
            foreach (var rowItem in bomDocument.Data)
            {
                var rowId = rowItem.Key;

                if (rowId == null)
                {
                    Log.Warn($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). RowId is null. bomName '{bomName}' bomId: '{bomId}'");
                    continue;
                }

                // skip non geometric rows
                if (!geometricalElements.TryGetValue(rowId, out var geometricalPart))
                {
                    Log.Debug($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). Skip non geometric item. rowId:'{rowId}'. bomName:'{bomName}'. bomId:'{bomId}'.");
                    continue;
                }

                var elementSourceId = geometricalPart.SourceId;
                // An element already present keeps its first property set. Later rows or documents
                // for the same id are ignored.
                if (elementSourceId == null)
                {
                    Log.Warn($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). elementSourceId is null. bomName '{bomName}' bomId: '{bomId}', rowId: '{rowId}'");
                    continue;
                }
                else if (elementList.ContainsKey(elementSourceId))
                {
                    Log.Debug($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). Row:'{elementSourceId}' already exist, continue. bomName:'{bomName}'. bomId:'{bomId}'. rowId:'{rowId}'. type:'{geometricalPart.Type}'");
                    continue;
                }

                Log.Debug($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). Start parsing row:'{elementSourceId}'. bomName:'{bomName}'. bomId:'{bomId}'. rowId:'{rowId}'. type:'{geometricalPart.Type}'");

                // Keyed by property name, so two columns with the same name yield only the first
                // value.
                var propset = new Dictionary<string, BOMProperty>();
                foreach (var elementItem in rowItem.Value)
                {
                    var colId = elementItem.Key;
                    var value = elementItem.Value;

                    if (colId == null)
                    {
                        Log.Warn($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). ColId is null. bomName '{bomName}' bomId: '{bomId}', elementSourceId '{elementSourceId}'");
                        continue;
                    }

                    // get property metadata
                    if (!cols.TryGetValue(colId, out var property))
                    {
                        Log.Warn($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). Incorrect column id:'{colId}'. value:'{value}'. bomName:'{bomName}'. bomId:'{bomId}'. rowId:'{rowId}'.");
                        continue;
                    }

                    var propName = property.Name;
                    if (propName == null)
                    {
                        Log.Warn($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). ColName is null. bomName '{bomName}' bomId: '{bomId}', sourceId '{elementSourceId}', colId '{colId}'");
                        continue;
                    }

                    var propId = property.SourcePropertyId;
                    // Duplicates are detected by name, not by SourcePropertyId.
                    if (propset.ContainsKey(propName))
                    {
                        Log.Warn($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). Skip duplicated property id:'{propId}'. name:'{propName}' value:'{value}'. bomName:'{bomName}'. bomId:'{bomId}'. rowId:'{rowId}'.");
                        continue;
                    }

                    // Column DataType becomes the BOMProperty type. Any type that is not
                    // recognised, including null, becomes a string.
                    var propertyType = GetBOMPropertyType(property?.DataType);

                    var bomProperty = new BOMProperty
                    {
                        Id = propId,
                        Name = propName,
                        Value = value,
                        Type = propertyType
                    };

                    propset.Add(propName, bomProperty);
                    Log.Debug($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). Property added. id:'{propId}'. name:'{propName}' value:'{value}'. type:'{property.DataType}'. bomName:'{bomName}'. bomId:'{bomId}'. rowId:'{rowId}'.");
                }

                // update element set
                if (propset.Count != 0)
                {
                    // Rows whose columns were all skipped add no entry, so the element stays free
                    // for a later document.
                    elementList.Add(elementSourceId, propset.Values.ToList());
                    Log.Debug($"{nameof(Updater)}.{nameof(ParseBOMDocumentRecursively)}(). Property set assign to element. row:'{elementSourceId}'. bomName:'{bomName}'. bomId:'{bomId}'. rowId:'{rowId}'. type:'{geometricalPart.Type}'");
                }
            }
        }

        /// <summary>
        /// Compares ignoring case under the current culture: "Checkbox" becomes Boolean and
        /// "Number" becomes Double. Anything else, including null, becomes String.
        /// </summary>
        protected virtual EBOMPropertyType GetBOMPropertyType(string bomPropertyType)
        {
            if (string.Equals("Checkbox", bomPropertyType, StringComparison.CurrentCultureIgnoreCase))
                return EBOMPropertyType.Boolean;
            else if (string.Equals("Number", bomPropertyType, StringComparison.CurrentCultureIgnoreCase))
                return EBOMPropertyType.Double;
            else
                return EBOMPropertyType.String;
        }

        #endregion
    }
}
