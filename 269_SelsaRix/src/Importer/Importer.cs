/*
 * Runs one export of CAD data into the SelsaRix web service and reports its progress. Import wraps
 * the run: BeforeImport, then DoImportInternal, then AfterImport in a finally block.
 * DoImportInternal checks the configuration and connection and pulls entities through the
 * extractor delegate. It serializes them into a BOM and catalog structures and splits catalog
 * items by which server catalog already holds them. It then sends the BOM and catalogs in
 * parallel, uploads their reference files over a local named-pipe service with a REST fallback,
 * and links the BOM to the catalogs. The steps share the _api connection, the configuration, the
 * State object, the errors list and the CancellationToken.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Importer;
using SelsaRix.Importer.Model;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using SelsaRix.GarmeTia.Models.SelsaRixGraph;
using SelsaRix.Serializer;
using SelsaRix.Serializer.Model;
using SelsaRix.UI;
using SelsaRix.UI.Properties;
using Utils = SelsaRix.GarmeTia.Utils;

using SelsaRix.Importer.UploaderServiceReference;
namespace SelsaRix.Importer
{
    /// <summary>
    /// Holds one web-service connection in _api, which CheckAccess, CheckConnectionByAuth and
    /// CheckConnection each replace with a new instance. State, ImportedDocuments and errors live
    /// on the instance, so one Importer serves one import at a time.
    /// </summary>
    public class Importer
    {
        protected ConfigurationModel _configuration;
        protected SerializerContext _serializerContext;
        protected SelsaRixWebService _api;
        /// <summary>
        /// Called once per import with this importer passed in, so the extractor can report
        /// progress through SetCaptionMessage. That call is also a cancellation checkpoint.
        /// </summary>
        protected EntityExtractorDelegat _entityExtractorHandler;
        /// <summary>
        /// When set, it receives the BOM structure just before that structure is turned into JSON,
        /// so it can reorder or adjust it in place.
        /// </summary>
        protected BomOrderProviderDelegate _bomOrderExtractorHandler;
        /// <summary>
        /// Both static events are shared by every Importer instance, so a subscriber hears the
        /// start and end of imports from all of them.
        /// </summary>
        public static event Action OnImportStarted;
        /// <summary>
        /// Raised from AfterImport with ImportedDocuments, which stays null when the import failed,
        /// was cancelled or was refused by OnBeforeImport.
        /// </summary>
        public static event Action<List<SelsaRixDocument>> OnImportDone;
        /// <summary>
        /// When subscribed, its result decides whether the import runs. With several handlers, only
        /// the last handler's return value counts, as with any multicast delegate.
        /// </summary>
        public event Func<bool> OnBeforeImport;
        public event Action OnAfterImport;
        public event Action<State<StateType>> OnStateChanged;
        public event Action<string> OnBOMSerialized;
        public event Action<SelsaRixDocument> OnBOMImported;
        /// <summary>
        /// Consulted after a successful import. OnCustomMessageProvider is called only when this
        /// returns true, and its text is appended to the completion message.
        /// </summary>
        public event Func<bool> OnShouldProvideCustomMessage;
        public event Func<string> OnCustomMessageProvider;
        public string AppDataFolder { get; protected set; }
        public SynchronizationContext SynchronizationContext{ get; protected set; }
        /// <summary>
        /// Checked at every non-cancel ChangeState, at each serializer idle callback and in the
        /// parallel send steps. Import turns the resulting OperationCanceledException into a
        /// Canceled state.
        /// </summary>
        public CancellationToken CancellationToken { get; set; }

        public ConfigurationModel Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }
        /// <summary>
        /// Persists the configuration after RefreshCloudStorageToken stores a refreshed cloud
        /// token. It is skipped when unset.
        /// </summary>
        public Action<ConfigurationModel> SaveConfig { get; set; }
        public State<StateType> State { get; protected set; }
        /// <summary>
        /// Reset to null at the start of Import. On success it holds the imported BOM documents
        /// when a BOM id was obtained, and the imported catalogs otherwise.
        /// </summary>
        public List<SelsaRixDocument> ImportedDocuments { get; protected set; }
        public string ImportedDocumentsName { get; private set; }

        /// <summary>
        /// Receives storage-size-exceeded errors from ImportBOM, which may run on parallel
        /// branches. When it holds exactly one entry, DoImportInternal reports that error's message
        /// as the Failed state.
        /// </summary>
        private readonly List<Exception> errors = new List<Exception>();
        public delegate void BomOrderProviderDelegate(BoMStructure bom);
        public delegate IEnumerable<ICADEntity> EntityExtractorDelegat(Importer importer);

        /// <summary>
        /// All three arguments are required and a null one throws ArgumentException. The serializer
        /// context keeps its own Configuration when it already has one and is given this
        /// configuration only when it has none.
        /// </summary>
        public Importer(
            ConfigurationModel configuration,
            SerializerContext serializerContext,
            EntityExtractorDelegat extractorHandler)
        {
            _configuration = configuration ?? throw new ArgumentException("configuration can not be null");
            _serializerContext = serializerContext ?? throw new ArgumentException("serializerContext can not be null");
            _entityExtractorHandler = extractorHandler ?? throw new ArgumentException("extractorHandler can not be null");
            AppDataFolder = ConfigurationHelper.GetAppDataFolder(_configuration);
            State = new State<StateType>();
            _serializerContext.Configuration = _serializerContext.Configuration ?? configuration;
            SynchronizationContext = new SynchronizationContext();
        }

        /// <summary>
        /// Prepare to import files
        /// </summary>
        private bool BeforeImport()
        {
            // OnImportStarted always fires first. A subscribed OnBeforeImport then decides the
            // result, and on false Import logs the refusal and returns false while AfterImport
            // still runs from the finally block.
            Log.Trace("ValvoNor. BeforeImport(). Start.");
            OnImportStarted?.Invoke();
            if (OnBeforeImport != null)
            {
                return OnBeforeImport();
            }
            Log.Trace("ValvoNor. BeforeImport(). Finished.");
            return true;
        }

        /// <summary>
        /// cleaning up after the files is import
        /// </summary>
        private void AfterImport()
        {
            // Runs from Import's finally block, so OnAfterImport and OnImportDone fire after
            // success, failure and cancellation alike.
            Log.Trace("ValvoNor. AfterImport(). Start.");
            if (OnAfterImport != null)
            {
                OnAfterImport();
            }
            Log.Trace("ValvoNor. AfterImport(). Finished.");
            OnImportDone?.Invoke(ImportedDocuments);
        }

        /// <summary>
        /// Abort method if the user cancelled the import
        /// </summary>
        protected virtual void ThrowIfCancellationRequested()
        {
            // The OperationCanceledException thrown here is caught by Import, which sets the
            // Canceled state and returns true.
            CancellationToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Changes the processing status in the UI
        /// </summary>
        protected void ChangeState(string message, int progress, StateType type)
        {
            // Every state update except Canceled doubles as a cancellation checkpoint. Skipping
            // the check for Canceled lets Import's cancel handler report the cancellation without
            // throwing a second time.
            if (StateType.Canceled != type)
            {
                // called the cancellation token but other states are called also
                ThrowIfCancellationRequested();
            }

            if (StateType.Failed == type)
            {
                Log.Warn("ValvoNor. ChangeState(). type:'{0}'. progress:'{1}'. message:'{2}'", type, progress, message);
            }
            else
            {
                Log.Debug("ValvoNor. ChangeState(). type:'{0}'. progress:'{1}'. message:'{2}'", type, progress, message);
            }

            // The same State instance is updated in place and handed to every subscriber, so a
            // handler that keeps the reference sees later changes.
            State.Message = message;
            State.Progress = progress;
            State.Type = type;
            OnStateChanged?.Invoke(State);
        }

        /// <summary>
        /// Changes the processing status in the UI
        /// </summary>
        protected void ChangeState(string message, int progress)
        {
            // Keeps the current type. After ChangeState("Initialization", 0, Pending), a call to
            // ChangeState("Preparing to export...", 10) stays Pending with progress 10.
            ChangeState(message, progress, State.Type);
        }

        /// <summary>
        /// Changes the processing status in the UI
        /// </summary>
        protected void ChangeState(string message, StateType type)
        {
            // Keeps the current progress and changes only the message and type, as
            // DoImportInternal does when it reports Failed or Canceled mid-run.
            ChangeState(message, State.Progress, type);
        }

        /// <summary>
        /// Changes the processing status in the UI
        /// </summary>
        protected void ChangeState(string message)
        {
            // Keeps both progress and type. The serializer's progress texts use this, so they all
            // show at the progress already reached, such as 50.
            ChangeState(message, State.Progress, State.Type);
        }

        /// <summary>
        /// Lets outside code, such as the extractor delegate, change the caption. Because it goes
        /// through ChangeState, it throws when cancellation has been requested.
        /// </summary>
        public void SetCaptionMessage(string message)
        {
            ChangeState(message);
        }

        /// <summary>
        /// Bind json Serializer callback to UI if need
        /// </summary>
        /// <param name="json"></param>
        protected void OnBOMSerializedCallback(string json)
        {
            // Forwards serialized JSON to OnBOMSerialized subscribers when any are attached.
            OnBOMSerialized?.Invoke(json);
        }

        /// <summary>
        /// Initialize Logger for application
        /// </summary>
        protected virtual void InitLogger()
        {
            // Runs at the start of every Import, so log level changes in the configuration take
            // effect on the next run.
            Log.Init(ConfigurationHelper.GetAppDataFolder(_configuration), _configuration.LogLevel);
        }

        /// <summary>
        /// Check if configuration is set right
        /// </summary>
        protected virtual bool CheckConfiguration()
        {
            // With SSO sign-in the stored login and password are not needed. Otherwise both must
            // be non-empty for the configuration to count as set.
            if (Configuration.SSOSignIn)
            {
                return true;
            }

            // Check user's login and password
            if (string.IsNullOrEmpty(_configuration.UserLogin) ||
                string.IsNullOrEmpty(_configuration.UserPassword))
            {
                Log.Warn("SelsaRix Configuration is not set.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a fresh connection from the stored credentials and asks whether this user may
        /// export data. It replaces any existing _api.
        /// </summary>
        public virtual bool CheckAccess()
        {
            _api = new SelsaRixWebService(
                _configuration.UserLogin,
                _configuration.UserPassword,
                _configuration.UrlApi);
            return Utils.CheckIfUserCanExportData(_api);
        }

        /// <summary>
        /// Answers whether the stored settings can sign in, trying SSO or credential authorization
        /// depending on the configuration. It leaves _api pointing at the new connection either
        /// way.
        /// </summary>
        public virtual bool CheckConnectionByAuth()
        {
            _api = new SelsaRixWebService(
                _configuration.UserLogin,
                _configuration.UserPassword,
                _configuration.UrlApi);


            // Check if SSO is enabled.
            if (Configuration.SSOSignIn)
            {
                try
                {
                    // The company value is the text after the first "company=" marker. For
                    // "a/login?company=acme" the split gives ["a/login?", "acme"], so tokens[1] is
                    // "acme". Without the marker the index throws, which is logged and yields
                    // false.
                    var tokens = Configuration.SsoUrl.Split(new[] { "company=" }, StringSplitOptions.RemoveEmptyEntries);
                    return Utils.AuthorizeWithSSO(_api, Configuration.UrlApi, tokens[1]);
                }
                catch (Exception e)
                {
                    Log.Warn(e, "Importer.CheckConnectionByAuth(). Failed to authorize with SSO");
                }
                return false;
            }
            else
            {
                try
                {
                    // The last argument describes the client as "Name: <CAD system>, Version:
                    // <extractor version>".
                    _api.Autorize(
                    _configuration.UserLogin,
                    _configuration.UserPassword,
                    _configuration.UrlApi,
                    "Name: " + ConfigurationHelper.GetCadSystemDisplayName(_configuration) +
                        ", Version: " + Utils.GetExtractorVersion());
                    return true;
                }
                catch (APIUnauthorizedException e)
                {
                    // An unauthorized reply may come from an expired license rather than bad
                    // credentials. A plain authentication against the login URL derived from the
                    // API URL therefore decides: status "SUCCESS" counts as connected. Any failure
                    // of that fallback is swallowed and ends in false.
                    Log.Warn(e, "Importer.CheckConnectionByAuth(). Failed to authorize. Most probably license has expired");

                    // Possible License expiration, check by regular authentication.
                    var url = Utils.GetLoginUrlByApiUrl(_configuration.UrlApi);
                    try
                    {
                        var response = _api.Authenticate(
                            _configuration.UserLogin,
                            _configuration.UserPassword,
                            url);

                        if (response.status == "SUCCESS")
                        {
                            return true;
                        }
                    }
                    catch (Exception) { }
                }
                catch (Exception e)
                {
                    Log.Warn(e, "Please check your SelsaRix credentials and Internet access.");
                }

                return false;
            }
        }

        /// <summary>
        /// Reuses a stored token when GetToken(false) yields a valid one, and authorizes again only
        /// otherwise. Any exception is logged and turned into false.
        /// </summary>
        protected virtual bool CheckConnection()
        {
            _api = new SelsaRixWebService(
                _configuration.UserLogin,
                _configuration.UserPassword,
                _configuration.UrlApi);
            try
            {
                _api.GetToken(false);
                if (!_api.IsTokenValid())
                {
                    _api.Autorize(
                        _configuration.UserLogin,
                        _configuration.UserPassword,
                        _configuration.UrlApi,
                        "Name: " + ConfigurationHelper.GetCadSystemDisplayName(_configuration) +
                        ", Version: " + Utils.GetExtractorVersion());
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Warn(e, "Please check your SelsaRix credentials and Internet access.");
                return false;
            }
           
        }

        /// <summary>
        /// Connects lazily when no connection exists yet. It is passed to BOMSerializer as a method
        /// group, so the catalog id list is fetched only when the serializer asks for it.
        /// </summary>
        protected IEnumerable<string> GetCatalogs()
        {
            if (_api == null && !CheckConnection())
            {
                throw new ArgumentException("Failed to establish connection with the selsarix web services.");
            }
            return _api.GetCatalogList().Select(c => c.Id);
        }

        /// <summary>
        /// returns the name of the name in SelsaRix associated with a field in the catalog
        /// </summary>
        public string GetSelectedCatalogName()
        {
            if (_api == null && !CheckConnection())
            {
                throw new ArgumentException("Failed to establish connection with the selsarix web services.");
            }
            var defaultCatalogName = ConfigurationHelper.GetDefaultCatalogName(_configuration);
            // Get current catalog name
            var currentCatalogName = _configuration.SelsaRixCatalog.Name;
            if (!currentCatalogName.Equals(defaultCatalogName))
            {
                var catalogList = _api.GetCatalogList();
                if (catalogList?.FirstOrDefault(c => c.Name.Equals(currentCatalogName)) == null)
                {
                    _configuration.SelsaRixCatalog.Name = defaultCatalogName;
                    _configuration.SelsaRixCatalog.Value = null;
                    return defaultCatalogName;
                }
                return currentCatalogName;
            }
            return defaultCatalogName;
        }

        /// <summary>
        /// Making a CAD extract
        /// </summary>
        protected virtual bool DoImportInternal()
        {
            // Each later ChangeState also checks for cancellation, so a cancel request stops the
            // run at the next progress update.
            ChangeState("Initialization", 0, StateType.Pending);
            // Configuration and connection are checked here only when there is no token yet. An
            // existing token skips straight to the checks below.
            if(string.IsNullOrWhiteSpace(_api?.Token))
            {
                if (!CheckConfiguration())
                {
                    ChangeState("You didn't set a configuration. Please visit the Settings dialog and configure yourSelsaRix user email and password.", 0, StateType.Failed);
                    return false;
                }
                if (!CheckConnection())
                {
                    ChangeState("Connection to www.vendor.example cannot be establish. Please check your SelsaRix credentials and Internet access.", 0, StateType.Failed);
                    return false;
                }
            }

            // Runs again even when a token already existed. A false result here returns without
            // changing the state.
            if (!CheckConfiguration()) return false;
            if (!CheckCloudSettings())
            {
                return false;
            }
            ChangeState("Preparing to export...", 10);
            ChangeState("Extracting data...", 30);
            // The extractor result is materialised once, so the storage check, the counts and the
            // serializer all work on the same list.
            var entities = _entityExtractorHandler(this).ToList();

            // The storage check reads the first entity's file hierarchy. A failed or cancelled
            // storage check returns false before the null and empty checks below.
            if (!CheckSelsaRixStorage(entities)) { return false; }

            ChangeState("Extracting data...", 35);

            if (entities == null)
            {
                ChangeState("Metadata extraction fail", StateType.Failed);
                Log.Warn("Metadata extraction fail. entity is null.");
                return false;
            }
            // An empty extraction is reported as Canceled rather than Failed, but the method still
            // returns false.
            if (entities.Count == 0)
            {
                ChangeState("No data to extract", StateType.Canceled);
                return false;
            }

            ChangeState("Serializing model...", 50);

            // The serializer gets GetCatalogs as a callback, so it can read server catalog ids
            // while building its structures.
            var serializer = new BOMSerializer(entities, _serializerContext, GetCatalogs);
            // The serializer's idle callback becomes a cancellation checkpoint. Its progress texts
            // are shown with a "Serializing: " prefix at the current progress.
            serializer.OnIdle += ThrowIfCancellationRequested;
            serializer.OnStateChanged += (param) => { ChangeState($"Serializing: {param}"); };
            // Fills serializer.BoMStructure and serializer.CatalogStructure for the configured BOM
            // type. Either may be null depending on what was extracted.
            serializer.GetBoMObject(_configuration.BOMtype);

            ChangeState("Sending data...", 60);

            var bom = serializer.BoMStructure;
            var catalog = serializer.CatalogStructure;
            var catalogDocument = catalog?.inventorydocument?.ToList();
            // With exactly one inventory document this is that document's own item list, so later
            // removals show through it. With several it is a new flattened list, for example 2+0+4
            // items giving 6.
            var catalogItemList = catalogDocument.Count != 1 ? catalogDocument?.SelectMany(i => i.items).ToList() : catalogDocument[0].items;
            var catalogsDictionary = new Dictionary<string, BoMStructure>();
            if (bom != null)
            {
                var catalogExcludeList = new List<BoMDocumentItem>();
                // Each catalog item's name is looked up on the server as a part number. No match
                // leaves the item in the local catalog to be sent as new. Two or more matches drop
                // the item entirely. Exactly one match moves the item into a structure for that
                // server catalog.
                System.Threading.Tasks.Parallel.ForEach(catalogItemList, (item, loopState) =>
                {
                    var name = item.name;
                    var graphNodeList = _api?.GetCatalogListByPartNumber(name);
                    if (graphNodeList == null || graphNodeList.Count == 0)
                    {
                        return;
                    }

                    // Exclude items that exist in more than one catalog
                    if (graphNodeList.Count >= 2)
                    {
                        // The loop body runs on several threads, so every write to the shared
                        // lists and dictionary is done under a lock.
                        lock (catalogExcludeList)
                        {
                            catalogExcludeList.Add(item);
                        }
                        var ids = graphNodeList.Select(c => c.Name);
                        Log.Warn("Skip '" + name + "' because it already exist in multiple catalogs: " + string.Join(", ", ids));
                        return;
                    }

                    var graphNode = graphNodeList.FirstOrDefault();
                    // A node with an empty Id is keyed by its ItemsId instead.
                    var catalogId = string.IsNullOrEmpty(graphNode.Id) ? graphNode.ItemsId : graphNode.Id;
                    // The ContainsKey check and the Add happen under one lock, so each catalog id
                    // gets exactly one structure even when items for it arrive at once.
                    lock (catalogsDictionary)
                    {
                        if (!catalogsDictionary.ContainsKey(catalogId))
                        {
                            var creatingCatalog = new BoMStructure();
                            BoMDocument existCatalog = null;

                            // The new structure copies its document-level data from the local
                            // document holding this item. With several documents, the last one
                            // containing the item, compared with ==, is used.
                            if (catalogDocument.Count == 1)
                            {
                                existCatalog = catalogDocument.First();
                            }
                            else
                            {
                                foreach (var document in catalogDocument)
                                {
                                    var fItem = document.items.FirstOrDefault(i => i == item);
                                    if (fItem != null)
                                    {
                                        existCatalog = document;
                                    }
                                }
                            }
                            // The clone's item list is replaced with an empty one, so only items
                            // matched to this server catalog are added. mergeDocumentId carries
                            // the server id so the send merges into that catalog.
                            var cloneCatalog = existCatalog.Clone();
                            cloneCatalog.mergeDocumentId = catalogId;
                            cloneCatalog.items = new List<BoMDocumentItem>();
                            creatingCatalog.inventorydocument = new List<BoMDocument> { cloneCatalog };
                            catalogsDictionary.Add(catalogId, creatingCatalog);
                        }
                        var itemList = catalogsDictionary[catalogId].inventorydocument.FirstOrDefault();
                        itemList.items.Add(item);
                        lock (catalogExcludeList)
                        {
                            catalogExcludeList.Add(item);
                        }
                    }
                });

                // Removal runs after the parallel loop, so no local document list changes while
                // the loop still reads it. Moved and dropped items leave every local document.
                foreach (var excludeItem in catalogExcludeList)
                {
                    foreach (var document in catalogDocument)
                    {
                        document.items.Remove(excludeItem);
                    }
                }
            }

            // Recomputed because with several documents the earlier list was a flattened copy that
            // still holds the removed items.
            catalogItemList = catalogDocument.Count != 1 ? catalogDocument?.SelectMany(i => i.items).ToList() : catalogDocument[0].items;
            // Documents left empty by the removals are dropped, so only documents with remaining
            // items are sent as the local catalog.
            catalog.inventorydocument = catalog?.inventorydocument?.Where(i => i.items.Count != 0);

            string bomId = null;
            List<SelsaRixDocument> importedBoms = null;
            List<SelsaRixDocument> importedCatalogs = null;
            List<string> catalogIds = new List<string>();
            // Shares the import's token with the parallel sends. A cancelled token makes the
            // Parallel calls end with an OperationCanceledException, which Import reports as
            // Canceled.
            var parallelOptions = new ParallelOptions() { CancellationToken = CancellationToken };
            // Cloud tokens are refreshed before any sending starts, since the file uploads pass
            // the current CloudConfiguration along.
            RefreshCloudStorageToken();
            // The local catalog (items no server catalog held) and the BOM are sent at the same
            // time. The local catalog branch is skipped when no items remain, and the BOM branch
            // when there is no BOM.
            Parallel.Invoke(parallelOptions,
                () =>
                {
                    if (catalogItemList == null || !catalogItemList.Any()) return;
                    SendCatalog(catalog, serializer, ref importedCatalogs, ref catalogIds, parallelOptions);
                },
                () =>
                {
                    if (bom == null) return;
                    _bomOrderExtractorHandler?.Invoke(bom);

                    var json = serializer.GetJSON(bom);
                    if (string.IsNullOrWhiteSpace(json))
                    {
                        Log.Warn("BOM Serialization fail. json:'{0}'", json);
                        return;
                    }
                    OnBOMSerialized?.Invoke(json);
                    importedBoms = ImportBOM(json, _configuration.BOMtype);
                    // The BOM id used for linking is the id of the first document the service
                    // returned.
                    bomId = importedBoms.First().Id;
                });

            // The structures grouped by server catalog are sent after the first pair, in parallel.
            // Each SendCatalog call replaces importedCatalogs with its own result and appends its
            // ids to catalogIds.
            Parallel.ForEach(catalogsDictionary.Values, parallelOptions, (item, loopState) =>
            {
                SendCatalog(item, serializer, ref importedCatalogs, ref catalogIds, parallelOptions);
            });

            ChangeState("Removing old data...", 70);
            // Runs only for the Purchased BOM type and deletes that source's server BOM documents
            // whose local document has no children.
            RemovePurchasedBOM(serializer.SourceProductName, serializer.BoMDocuments);

            // Linking needs both a sent BOM and at least one catalog id. Each link checks the
            // shared token before calling the service, and a failed link is only logged.
            if (!string.IsNullOrEmpty(bomId) && catalogIds.Any())
            {
                Parallel.ForEach(catalogIds, (catalogId, loopState) =>
                {
                    if (!LinkBomToCatalog(bomId, catalogId, parallelOptions))
                    {
                        Log.Warn("Linking BOM to Catalog failed. bomId:'" + bomId + "' catalogId:'" + catalogId + "'");
                    }
                });
            }

            // A single recorded storage-size error ends the run in the Failed state with that
            // error's message, yet the method returns true.
            if (errors != null && errors.Count == 1)
            {
                ChangeState(errors[0].Message, StateType.Failed);
                Log.Warn("JSON sending fail. entity is null");
                return true;
            }
            // A BOM that was sent while no catalog was sent counts as a failed send.
            if (!string.IsNullOrEmpty(bomId) && !catalogIds.Any())
            {
                ChangeState("Data sending fail", StateType.Failed);
                Log.Warn("JSON sending fail. entity is null.");
                return false;
            }

            ImportedDocumentsName = entities.FirstOrDefault().Name;
            ImportedDocuments = bomId != null ? importedBoms : importedCatalogs;

            // The first returned document decides the wording: DocumentUpdatedVersion 0 means
            // "created". With display name "BOM", two new documents give "BOMs successfully
            // created".
            var created = ImportedDocuments.First().DocumentUpdatedVersion == 0 ? "created" : "updated";
            var docType = _configuration.BOMtype.GetDisplayName();
            var completionMessage = $"{(ImportedDocuments.Count > 1 ? docType + "s" : docType)} successfully {created}";
            if (OnShouldProvideCustomMessage?.Invoke() ?? false)
            {
                completionMessage += OnCustomMessageProvider();
            }
            // Success is the only state set to 100, and it is set only after the completion
            // message is built.
            ChangeState(completionMessage, 100, StateType.Success);
            return true;
        }

        /// <summary>
        /// Start import data procedure
        /// Import BOM data from cad system model into SelsaRix store
        /// </summary>
        /// <returns>
        /// Boolean if the import was successful.
        /// </returns>
        public virtual bool Import()
        {
            // Cleared first, so OnImportDone never reports documents left over from an earlier
            // run.
            ImportedDocuments = null;
            InitLogger();

            try
            {
                if (!BeforeImport())
                {
                    Log.Info("Importer.Import(). Import attempt has been cancelled.");
                    return false;
                }
                return DoImportInternal();
            }
            catch (OperationCanceledException)
            {
                Log.Debug("ImportBOM canceled");
                ChangeState("Canceled", StateType.Canceled);
                return true;
            }
            catch (Exception e)
            {
                Log.Error(e, "ValvoNor. ImportBOM(). msg:'{0}'", e.Message);
                ChangeState("Application Error", StateType.Failed);
                return false;
            }
            finally
            {
                AfterImport();
            }
        }

        /// <summary>
        /// Get amount of downloadable BOM documents by source id.
        /// </summary>
        /// <param name="sourceId">Source BOM id</param>
        /// <returns>
        /// amount of downloadable documents
        /// </returns>
        public int GetBOMDocumentsCountBySourceId(string sourceId)
        {
            // Returns -1 when the configuration is unset, no connection can be made, the id is
            // empty or the service raises an APIException. Otherwise it returns the number of
            // server BOM documents for this source product and id.
            if (string.IsNullOrWhiteSpace(_api?.Token))
            {
                if (!CheckConfiguration())
                {
                    Log.Debug("You didn't set a configuration. Please visit the Settings dialog and configure yourSelsaRix user email and password.", 0, StateType.Failed);
                    return -1;
                }
                if (!CheckConnection())
                {
                    Log.Debug("Connection to www.vendor.example cannot be establish. Please check your SelsaRix credentials and Internet access.", 0, StateType.Failed);
                    return -1;
                }
            }
            if (string.IsNullOrEmpty(sourceId)) return -1;
            try
            {
                return _api.GetBOMDocuments(_serializerContext.SourceProductName, sourceId).Count();
            }
            catch (APIException e)
            {
                // An APIException here is treated as an authorization problem: a configuration
                // error dialog with no owner window opens before -1 is returned.
                UIHelper.ShowConfigurationError(
                    null,
                    Resources.msg_AuthTitle,
                    Resources.msg_AuthDetailsWrong,
                    Configuration);

                Log.Debug(e, "ValvoNor. GetBOMDocumentsCountByPartNumber(). APIException has been catch.");
            }
            return -1;
        }

        /// <summary>
        /// Get amount of downloadable BOM documents by part number.
        /// </summary>
        /// <param name="bomPartNumber">BOM part number</param>
        /// <returns>
        /// amount of downloadable documents
        /// </returns>
        public int GetBOMDocumentsCountByPartNumber(string bomPartNumber)
        {
            // Same -1 rules as the source-id lookup, but an APIException is only logged and no
            // dialog is shown.
            if (string.IsNullOrWhiteSpace(_api?.Token))
            {
                if (!CheckConfiguration())
                {
                    Log.Debug("You didn't set a configuration. Please visit the Settings dialog and configure yourSelsaRix user email and password.", 0, StateType.Failed);
                    return -1;
                }
                if (!CheckConnection())
                {
                    Log.Debug("Connection to www.vendor.example cannot be establish. Please check your SelsaRix credentials and Internet access.", 0, StateType.Failed);
                    return -1;
                }
            }
            if (string.IsNullOrEmpty(bomPartNumber)) return -1;
            try
            {
                return _api.GetBOMDocumentsByPartNumber(bomPartNumber).Count();
            }
            catch (APIException e)
            {
                Log.Debug(e, "ValvoNor. GetBOMDocumentsCountByPartNumber(). APIException has been catch.");
            }
            return -1;
        }

        /// <summary>
        /// Google Drive and OneDrive settings hold an access token that can expire. The stored
        /// configuration is exchanged for a refreshed one, which replaces it and is saved when
        /// non-empty. Errors are logged and the import continues with the old setting.
        /// </summary>
        private void RefreshCloudStorageToken()
        {
            try
            {
                // Refresh google drive token
                if (_configuration.CloudType == ECloudType.GoogleDrive)
                {
                    var newToken = _api.RefreshGoogleDriveToken(_configuration.CloudConfiguration);
                    if (!string.IsNullOrEmpty(newToken))
                    {
                        _configuration.CloudConfiguration = newToken;
                        SaveConfig?.Invoke(_configuration);
                    }
                }
                else if (_configuration.CloudType == ECloudType.OneDrive)
                {
                    var newToken = _api.RefreshOneDriveToken(_configuration.CloudConfiguration);
                    if (!string.IsNullOrEmpty(newToken))
                    {
                        _configuration.CloudConfiguration = newToken;
                        SaveConfig?.Invoke(_configuration);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Importer. RefreshGoogleDriveToken(). message " + e.Message);
            }
        }

        private bool CheckSelsaRixStorage(IEnumerable<ICADEntity> entities)
        {
            // Space is checked only for SelsaRix storage with the cloud export option on.
            if (Configuration.CloudType != ECloudType.SelsaRix) return true;
            if (Configuration.CloudType == ECloudType.SelsaRix && !Configuration.CloudExportOptionSelected) return true;
            try
            {
                // File paths come from the first entity's flattened hierarchy, and entries without
                // a path are skipped.
                var files = SelsaRix.Importer.Helpers.Utils.GetFlatHierarchy(entities.First(), true).Select(e => e.FilePath).Where(s => !string.IsNullOrEmpty(s)).ToList();
                long fileSizeTotal = 0;
                foreach (var file in files)
                {
                    var fi = new FileInfo(file);
                    var fileSize = fi.Length;
                    fileSizeTotal += fileSize;
                }
                var freeSpace = _api.GetCloudFreeSpace();
                var availableSpace = freeSpace.StorageSize - freeSpace.StorageSizeUsed;
                // Twice the total file size must be free. Files of 300 MB and 200 MB need 1000 MB,
                // so 800 MB free fails.
                var neededSpace = fileSizeTotal * 2;
                if (availableSpace < neededSpace)
                {
                    var storageSize = Utils.BytesToGigabytes(freeSpace.StorageSize);
                    // This value is total size minus used size, so the message shows the space
                    // still available out of the total.
                    var storageSizeUsed = Utils.BytesToGigabytes(freeSpace.StorageSize - freeSpace.StorageSizeUsed);
                    var msg = "Attention: You do not have enough available SelsaRix Storage for this operation.\n\n" + $"You have {storageSizeUsed:0.00} Gb of {storageSize:0.00} Gb available.\nTo request more storage, contact SelsaRix support.";
                    var links = new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("support@vendor.example", "mailto:support@vendor.example")
                    };
                    // The warning blocks the import by returning false after the dialog.
                    UIHelper.ShowMessage(msg, "Not enough space", EMessageBoxIcon.Warning, links, null, false);
                    return false;
                }
            }
            catch (Exception)
            {
                Log.Error("Importer.CheckSelsaRixStorage(). Failed to check selsarix storage available size.");
            }
            return true;
        }

        protected bool CheckCloudSettings()
        {
            // Only ECloudType.A360 has a check here. Its stored configuration is base64 text of a
            // JSON object whose access_token is used to ask whether a project named "SelsaRix"
            // exists. A missing project shows a blocking warning and halts the import.
            if (Configuration.CloudType == ECloudType.A360)
            {
                //Parse our configuration
                var tokenData = Utils.Base64Decode(Configuration.CloudConfiguration);
                dynamic parsed = Utils.DeserializeJSON<dynamic>(tokenData);
                string accessToken = parsed.access_token;
                var projectExists = _api.ProjectExistInA360(accessToken, "SelsaRix", "https://developer.api.autodesk.com");
                if (!projectExists)
                {
                    MessageBox.Show("SelsaRix project not found in Autodesk A360 storage. In order to save data to Autodesk A360 you must have an existing project called SelsaRix in your A360 storage area.\n\nPlease go to Autodesk A360 and create an SelsaRix project or choose another storage option.\n\nOperation Halted.", "[SelsaRix]:", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The BOM which is purchased is always dynamically built from the Inventory.
        /// So this call will get all purchased bom documents and delete them if they are empty
        /// </summary>
        protected virtual void RemovePurchasedBOM(string sourceProduct, IEnumerable<BoMDocumentItem> documentList)
        {
            // Only the Purchased BOM type is cleaned up. Other types return at once.
            if (_configuration.BOMtype != EBOMType.Purchased)
            {
                return;
            }
            // Picks Document items with no children. The query is lazy, so the filter runs while
            // the loop below enumerates it.
            var bomItems = documentList.Where(d => d.type == CADEntityType.Document.ToString()).Where(d => d.items == null || d.items.Count == 0);
            foreach (var bomItem in bomItems)
            {
                ThrowIfCancellationRequested();
                // Every Purchased server document for this item's source id is deleted.
                // Cancellation is checked before each item, not between deletes.
                var emptyDocs = _api.GetBOMDocuments(sourceProduct, bomItem.sourceId, EBOMType.Purchased.ToString());
                foreach (var emptyDoc in emptyDocs)
                {
                    _api.DelBOMDocument(emptyDoc.Id);
                    Log.Warn("BOM with name " + emptyDoc.Name + "(" + emptyDoc.Id + ") has been deleted.");
                }
            }
        }

        /// <summary>
        /// Send Document Part Catalogs into web backend
        /// </summary>
        protected List<SelsaRixDocument> ImportBOM(string json, EBOMType bomType)
        {
            ThrowIfCancellationRequested();
            Log.Trace("ValvoNor. ImportBOM(). Start.");
            // The BOM type goes to the service as a "bomType=<type>" argument, for example
            // "bomType=Catalog".
            var type = $"bomType={bomType}";
            try
            {
                List<SelsaRixDocument> result;
                // Both catalog types go to the part catalog endpoint. Every other type goes to the
                // BOM endpoint.
                if (bomType == EBOMType.Catalog || bomType == EBOMType.SimulationCatalog)
                {
                    result = _api.ImportPartCatalog(json, type);
                    Log.Debug("ValvoNor. ImportBOM(). PartCatalog import Finished. JSON was send");
                }
                else
                {
                    result = _api.ImportBOM(json, type);
                    Log.Debug("ValvoNor. ImportBOM(). BOM Import Finished. JSON was send");
                }
                // Subscribers get the first returned document, or null when the service returned
                // none.
                OnBOMImported?.Invoke(result.FirstOrDefault());
                return result;
            }
            catch (APIInventorySizeExceededException e)
            {
                // A storage-size error is recorded for DoImportInternal to report. Like other API
                // errors it makes this method return null, while non-API exceptions propagate.
                errors.Add(e);
                Log.Debug(e, "ValvoNor. ImportBOM(). APIInventorySizeExceededException has been catch.");
                return null;
            }
            catch (APIException e)
            {
                Log.Debug(e, "ValvoNor. ImportBOM(). APIException has been catch.");
                return null;
            }
        }

        /// <summary>
        /// Link BOM document to the catalog in web backend
        /// </summary>
        protected bool LinkBomToCatalog(string bomId, string catalogId, ParallelOptions parallelOptions = null)
        {
            // Inside the parallel sends the token from the passed options is checked. Without
            // options the importer's own token is checked.
            if (parallelOptions == null)
            {
                ThrowIfCancellationRequested();
            }
            else
            {
                parallelOptions.CancellationToken.ThrowIfCancellationRequested();
            }
            Log.Trace("ValvoNor. LinkBomToCatalog(). Start.");
            try
            {
                // Both a false result from the service and an APIException make this method return
                // false. Callers log the failure and carry on.
                var result = _api.LinkBomToCatalog(bomId, catalogId);
                if (result)
                {
                    Log.Debug("ValvoNor. LinkBomToCatalog(). BOM Document was successfully linked to Inventory.");
                }
                else
                {
                    Log.Debug("ValvoNor. LinkBomToCatalog(). BOM Document was not linked to Inventory.");
                }
                return result;
            }
            catch (APIException e)
            {
                Log.Warn(e, "ValvoNor. LinkBomToCatalog(). APIException has been catch.");
                return false;
            }
        }

        private bool IsRefFileRequired(CADReferenceData refFile)
        {
            // Thumbnails are always wanted. Any other file needs a cloud type and a non-empty
            // cloud configuration before its per-type setting is consulted.
            if (refFile.Type == CADReferenceDataType.Thumbnail)
            {
                return true;
            }
            if (_configuration.CloudType == ECloudType.Undefined)
            {
                return false;
            }
            if (string.IsNullOrEmpty(_configuration.CloudConfiguration))
            {
                return false;
            }
            switch (refFile.Type)
            {
                case CADReferenceDataType.Pdf3Dfile:
                    return _configuration.CloudPDFType == EPDFGenerationType.Pdf3D;
                case CADReferenceDataType.Pdf2Dfile:
                    return _configuration.CloudPDFType == EPDFGenerationType.Pdf2D;
                case CADReferenceDataType.ModelFile:
                    return _configuration.CloudSendCadFiles;
                case CADReferenceDataType.Drawing:
                    return _configuration.CloudSendDrawingFiles;
                case CADReferenceDataType.DxfDrawing:
                    return _configuration.CloudSendDXFDrawingFiles;
                case CADReferenceDataType.StepModelFile:
                    return _configuration.CloudSendStepModelFiles;
                case CADReferenceDataType.StlModelFile:
                    return _configuration.CloudSendSTLModelFiles;
                case CADReferenceDataType.IdwDrawings:
                    return _configuration.CloudSendIDWDrawingFiles;
                case CADReferenceDataType.DxfCadFile:
                    return _configuration.CloudSendDxfCadFiles;
                case CADReferenceDataType.DrwDrawings:
                    return _configuration.CloudSendDRWDrawingFiles;
                case CADReferenceDataType.StepPartOrAssembly:
                    // STEP files are filtered by the part and assembly settings. Any other
                    // CADFileDataType value falls through to true.
                    switch (refFile.CADFileDataType)
                    {
                        case CADDataType.Assembly:
                            if (!_configuration.CloudSendStepAssemblyFiles) return false;
                            break;
                        case CADDataType.Part:
                            if (!_configuration.CloudSendStepPartFiles) return false;
                            break;
                    }
                    return true;
                case CADReferenceDataType.StlPartOrAssembly:
                    switch (refFile.CADFileDataType)
                    {
                        case CADDataType.Assembly:
                            if (!_configuration.CloudSendStlAssembliesFiles) return false;
                            break;
                        case CADDataType.Part:
                            if (!_configuration.CloudSendStlPartFiles) return false;
                            break;
                    }
                    return true;
                case CADReferenceDataType.ParasolidCadFiles:
                    return _configuration.CloudSendParasolidFiles;
                case CADReferenceDataType.DwgDrawing:
                    return _configuration.CloudSendDwgDrawingFile;
            }
            // Reference types with no case above are always uploaded once cloud storage is
            // configured.
            return true;
        }

        private bool IsRefFileTemporary(CADReferenceData refFile)
        {
            // A file reference's own Temporary flag takes priority over the type rules below.
            if (refFile is CADFileReference)
            {
                return (refFile as CADFileReference).Temporary;
            }

            switch (refFile.Type)
            {
                // Thumbnails and PDFs count as temporary, so their UploadFile gets delete set to
                // true. Every other type gets false.
                case CADReferenceDataType.Thumbnail:
                case CADReferenceDataType.Pdf3Dfile:
                case CADReferenceDataType.Pdf2Dfile:
                    return true;
                case CADReferenceDataType.ModelFile:
                case CADReferenceDataType.Drawing:
                case CADReferenceDataType.DxfDrawing:
                case CADReferenceDataType.StepModelFile:
                case CADReferenceDataType.StlModelFile:
                case CADReferenceDataType.DrwDrawings:
                case CADReferenceDataType.IdwDrawings:
                case CADReferenceDataType.DxfCadFile:
                    return false;
            }
            return false;
        }


        /// <summary>
        /// Get UploadFile by CADReference and other params
        /// </summary>
        protected UploadFile GetUploadFile(string parentId, string sourceId, CADReferenceData refFile)
        {
            // Getting file path from exporter
            string fileName;
            try
            {
                // SaveIfNotExist returns the path to upload, writing the file under AppDataFolder
                // if needed. A null path or an exception skips this reference by returning null.
                fileName = refFile.SaveIfNotExist(AppDataFolder);
                if (fileName == null)
                {
                    Log.Info("Reference file is not exist. type:'{1}'. path:'{2}'. model:'{0}'. ", refFile.Name, refFile.Type, refFile.FilePath);
                    return null;
                }
            }
            catch (Exception e)
            {
                Log.Warn(e, "Reference file cannot be created. type:'{1}'. model:'{0}'. ", refFile.Name, refFile.Type);
                return null;
            }
            Log.Debug("ValvoNor. GetUploadFile(). Reference file added. type:'{1}'. path:'{2}'. model:'{0}'.", refFile.Name, refFile.Type, fileName);
            // Adding service arguments for Upload these files.
            return new UploadFile
            {
                fileType = refFile.Type.GetDisplayName(),
                parentId = parentId,
                sourceId = sourceId,
                filePath = fileName,
                delete = IsRefFileTemporary(refFile)
            };
        }

        /// <summary>
        /// We need to use cloud storage if the cloud settings are checked and configured
        /// </summary>
        protected IEnumerable<UploadFile> GetRequiredRefFiles(IEnumerable<BoMReferences> bomReferences)
        {
            // This is an iterator, so the null check, the trace and the cancellation checks run
            // only when the caller enumerates the result.
            if (bomReferences == null)
            {
                yield break;
            }

            Log.Trace("ValvoNor.ImportFiles(). Start.");
            //Finding all drawings, renders and etc.
            //Order is matter
            var orderedList = bomReferences
                .GroupBy(br => $"{br.ParentSourceId}{br.BomSourceId}{br.CADReference.Type}")
                .Select(group => group.First())
                .OrderBy(br => (int)br.CADReference.Type);

            foreach (var br in orderedList)
            {
                ThrowIfCancellationRequested();
                var parentId = br.ParentSourceId;
                var sourceId = br.BomSourceId;
                var refFile = br.CADReference;
                // References with no CAD data, or whose type the configuration does not send, are
                // skipped, and so are files that could not be produced.
                if (refFile == null || !IsRefFileRequired(refFile))
                {
                    continue;
                }

                var uploadFile = GetUploadFile(parentId, sourceId, refFile);
                if (uploadFile == null)
                {
                    continue;
                }
                yield return uploadFile;
            }
        }

        /// <summary>
        /// Calls Catalog Serializer, parses JSON, ImportCatalog to SelsaRix and ugin REST or named pipes to upload files to SelsaRix Webservice.
        /// </summary>
        /// <param name="catalogStructure">BoMStructure to import</param>
        /// <param name="serializer">Configured for catalogstructure and filled serializer </param>
        /// <param name="importedCatalogs">Buffer variable for imported catalogs</param>
        /// <param name="catalogIds">Buffer variable for imported catalogs</param>
        protected virtual void SendCatalog(BoMStructure catalogStructure, BOMSerializer serializer, ref List<SelsaRixDocument> importedCatalogs, ref List<string> catalogIds, ParallelOptions parallelOptions = null)
        {
            var json = serializer.GetJSON(catalogStructure);
            if (string.IsNullOrWhiteSpace(json))
            {
                Log.Warn("CATALOG Serialization fail. json:'{0}'", json);
                return;
            }
            OnBOMSerialized?.Invoke(json);

            // Always imported as a catalog. A null result means an API error was logged, and no
            // ids or files are sent.
            importedCatalogs = ImportBOM(json, EBOMType.Catalog);
            if (importedCatalogs == null)
            {
                Log.Warn("Importer.SendCatalog(). Failed to import part catalog. ison:'{0}'", json);
                return;
            }

            // Ids are collected so DoImportInternal can link the BOM to every catalog that was
            // sent.
            catalogIds.AddRange(importedCatalogs.Select(i => i.Id));
            //Upload files
            ChangeState("Sending files...", 65);
            if (parallelOptions == null)
            {
                ThrowIfCancellationRequested();
            }
            else
            {
                parallelOptions.CancellationToken.ThrowIfCancellationRequested();
            }
            // For each inventory document, references are gathered from the serializer's map whose
            // key is one of the document's item names. They are then uploaded against the matching
            // imported document.
            foreach (var currentCatalog in catalogStructure.inventorydocument)
            {
                var catalogItemNames = currentCatalog.items.Select(i => i.name);
                var references = serializer.BoMReferences
                    .Where(r => catalogItemNames.Contains(r.Key))
                    .Aggregate(new List<BoMReferences>(), (resultList, pair) =>
                    {
                        if (pair.Value != null && pair.Value.Any())
                        {
                            resultList.AddRange(pair.Value);
                        }
                        return resultList;
                    });

                // A document matches by name, or by id against mergeDocumentId. A structure merged
                // into server catalog "42" finds the returned document with id "42" even when its
                // name differs.
                var importedBoM = importedCatalogs.FirstOrDefault(i => i.Name.Equals(currentCatalog.name) || i.Id.Equals(currentCatalog?.mergeDocumentId ?? String.Empty));
                // Upload failures are handled by ImportFilesHelper and do not stop the catalog
                // send.
                ImportFilesHelper(references, importedBoM);
            }
        }

        /// <summary>
        /// Import files and images for BOMs and catalogs
        /// </summary>
        protected virtual bool ImportFiles(List<BoMReferences> bomReferences, SelsaRixDocument importedBoM)
        {
            // Without an imported document there is nothing to attach files to, so the upload is
            // skipped.
            if (importedBoM == null)
            {
                Log.Warn("ValvoNor.ImportFiles(). SKIP. there is no BOM/Catalog imported. '{0}'", importedBoM);
                return false;
            }
            Log.Trace("ValvoNor.ImportFiles(). Start.");

            // The background uploader is reached over a local named pipe with no transport
            // security set on the binding.
            var binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
            var address = new EndpointAddress("net.pipe://localhost/SelsaRix/UploaderService");
            UploaderServiceClient service = null;
            
            try
            {
                UploadConfiguration uConfiguration = new UploadConfiguration();
                uConfiguration.selsaRixLogin = _configuration.UserLogin;
                uConfiguration.selsaRixPassword = _configuration.UserPassword;
                uConfiguration.selsaRixUrl = _configuration.UrlApi;
                uConfiguration.storageSettings = _configuration.CloudConfiguration;
                UploadFilesRequest uploadRequest = new UploadFilesRequest();
                uploadRequest.configuration = uConfiguration;
                uploadRequest.bomDocumentId = importedBoM.Id;
                uploadRequest.bomDocumentType = importedBoM.DocumentType;
                uploadRequest.projectName = importedBoM.Name;

                // Finding thumbnails and etc....
                UploadFile[] imagesArray = null;
                // Thumbnails are sent only when SendThumbnails is on, and then still pass through
                // GetRequiredRefFiles.
                if (Configuration.SendThumbnails)
                {
                    IEnumerable<BoMReferences> images = bomReferences.Where(br => br.CADReference.Type == CADReferenceDataType.Thumbnail);
                    imagesArray = GetRequiredRefFiles(images).ToArray();
                }

                // Finding 3dviews.
                UploadFile[] views3DArray = null;
                // Model files are re-sent labelled as View3Dfile, except for simulation catalogs.
                // These go straight to GetUploadFile without the per-type cloud settings.
                if (_configuration.CloudSend3DViews && EBOMType.SimulationCatalog != _configuration.BOMtype)
                {
                    views3DArray = bomReferences.Where(br => br.CADReference.Type == CADReferenceDataType.ModelFile).Select(br =>
                    {
                        UploadFile file = GetUploadFile(br.ParentSourceId, br.BomSourceId, br.CADReference);
                        file.fileType = CADReferenceDataType.View3Dfile.GetDisplayName();
                        return file;
                    }).ToArray();
                }

                // Finding Cloud Files.
                UploadFile[] filesArray = null;
                // Cloud files are every non-thumbnail reference that passes the per-type settings,
                // and are sent only when a cloud type is set and cloud settings are enabled.
                if (_configuration.CloudType != ECloudType.Undefined && _configuration.CloudSettingsEnabled)
                {
                    IEnumerable<BoMReferences> cloudFiles = bomReferences.Where(br => br.CADReference.Type != CADReferenceDataType.Thumbnail);
                    filesArray = GetRequiredRefFiles(cloudFiles).ToArray();
                }

                service = new UploaderServiceClient(binding, address);
                service.Open();
                Log.Info("ValvoNor.ImportFiles(). Service state:'{0}'.", service.State);

                // Sending images to cloud storage
                if (imagesArray != null && imagesArray.Length > 0)
                {
                    // One request object is reused for up to three batches. Each batch gets a new
                    // request id, its own storage type and its own file list.
                    uploadRequest.requestId = Guid.NewGuid().ToString();
                    uploadRequest.storageType = EStorageType.SelsaRix;
                    uploadRequest.files = imagesArray;
                    var result = service.UploadFiles(uploadRequest);
                    Log.Info($"ValvoNor.ImportFiles(). {imagesArray.Length} Images has been send to service. result:'{result}'");
                }

                // Sending 3dviews to cloud storage
                if (views3DArray != null && views3DArray.Length > 0)
                {
                    uploadRequest.requestId = Guid.NewGuid().ToString();
                    uploadRequest.storageType = EStorageType.ForgeSelsaRix;
                    uploadRequest.files = views3DArray;
                    var result = service.UploadFiles(uploadRequest);
                    Log.Info($"ValvoNor.ImportFiles(). {views3DArray.Length} 3DViews has been send to service. result:'{result}'");
                }

                // Sending cloud files to cloud storage
                if (filesArray != null && filesArray.Length > 0)
                {
                    uploadRequest.requestId = Guid.NewGuid().ToString();
                    // The cast maps by numeric value, so ECloudType and EStorageType must keep
                    // matching numbers for each storage.
                    uploadRequest.storageType = (EStorageType)_configuration.CloudType;
                    uploadRequest.files = filesArray;
                    var result = service.UploadFiles(uploadRequest);
                    Log.Info($"ValvoNor.ImportFiles(). {filesArray.Length} Files has been send to service. result:'{result}'");

                }

                service.Close();
            }
            catch (Exception e)
            {
                Log.Warn(e, "Cannot connect to SelsaRix background service");
                return false;
            }
            finally
            {
                // A channel not closed normally, or one that failed to open, is aborted so no
                // half-open channel is left.
                if (service?.State != CommunicationState.Closed)
                {
                    service?.Abort();
                }
            }

            return true;
        }

        private void ImportFilesHelper(List<BoMReferences> bomReferences, SelsaRixDocument importedBoM)
        {
            // ImportFiles catches its own errors and returns false. The REST fallback below runs
            // only for an exception that escapes it, and a false result triggers nothing.
            try
            {
                ImportFiles(bomReferences, importedBoM);
            }
            catch (Exception e)
            {
                Log.Info("Importer.ImportFilesHelper(). Failed to export files with UploaderService, attempting REST API. Message '{0}'", e.Message);
                //Failed to send files using pipes attempting REST API.
                if (Configuration is ConfigurationModelMelnotro || Configuration is ConfigurationModelInventor)
                {
                    // The REST fallback needs the local server's port from the registry. -1 means
                    // none was found and the files are not sent.
                    var port = Utils.TryReadPortFromRegistry();
                    if (port == -1)
                    {
                        Log.Error("Importer.ImportFilesHelper(). Failed to retrieve port for rest api server.");
                        return;
                    }
                    ImportFilesRestApi(bomReferences, importedBoM, port.ToString());
                }
            }
        }

        /// <summary>
        /// Import files and images for BOMs and catalogs via RESTapi
        /// </summary>
        private bool ImportFilesRestApi(List<BoMReferences> bomReferences, SelsaRixDocument importedBoM, string port)
        {
            if (importedBoM == null)
            {
                Log.Warn("ValvoNor.ImportFilesRestApi(). SKIP. there is no BOM/Catalog imported. '{0}'", importedBoM);
                return false;
            }
            Log.Trace("ValvoNor.ImportFilesRestApi(). Start.");

            try
            {
                UploadConfiguration uConfiguration = new UploadConfiguration();
                uConfiguration.selsaRixLogin = _configuration.UserLogin;
                uConfiguration.selsaRixPassword = _configuration.UserPassword;
                uConfiguration.selsaRixUrl = _configuration.UrlApi;
                uConfiguration.storageSettings = _configuration.CloudConfiguration;
                UploadFilesRequest uploadRequest = new UploadFilesRequest();
                uploadRequest.configuration = uConfiguration;
                uploadRequest.bomDocumentId = importedBoM.Id;
                uploadRequest.bomDocumentType = importedBoM.DocumentType;
                uploadRequest.projectName = importedBoM.Name;

                // Finding thumbnails and etc....
                UploadFile[] imagesArray = null;
                if (Configuration.SendThumbnails)
                {
                    IEnumerable<BoMReferences> images = bomReferences.Where(br => br.CADReference.Type == CADReferenceDataType.Thumbnail);
                    imagesArray = GetRequiredRefFiles(images).ToArray();
                }

                // Finding 3dviews.
                UploadFile[] views3DArray = null;
                if (_configuration.CloudSend3DViews && EBOMType.SimulationCatalog != _configuration.BOMtype)
                {
                    views3DArray = bomReferences.Where(br => br.CADReference.Type == CADReferenceDataType.ModelFile).Select(br =>

                    { 
                        UploadFile file = GetUploadFile(br.ParentSourceId, br.BomSourceId, br.CADReference);
                        file.fileType = CADReferenceDataType.View3Dfile.GetDisplayName();
                        return file;
                    }).ToArray();
                }

                // Finding Cloud Files.
                UploadFile[] filesArray = null;
                if (_configuration.CloudType != ECloudType.Undefined && _configuration.CloudSettingsEnabled)
                {
                    IEnumerable<BoMReferences> cloudFiles = bomReferences.Where(br => br.CADReference.Type != CADReferenceDataType.Thumbnail);
                    filesArray = GetRequiredRefFiles(cloudFiles).ToArray();
                }

                Log.Info("ValvoNor.ImportFilesRestApi(). Starting uploading.");

                // Sending images to cloud storage
                if (imagesArray != null && imagesArray.Length > 0)
                {
                    uploadRequest.requestId = Guid.NewGuid().ToString();
                    uploadRequest.storageType = EStorageType.SelsaRix;
                    uploadRequest.files = imagesArray;
                    var result = _api.UploadFiles(uploadRequest, port);
                    Log.Info($"ValvoNor.ImportFilesRestApi(). {imagesArray.Length} Images has been send to service. result:'{result}'");
                }

                // Sending 3dviews to cloud storage
                if (views3DArray != null && views3DArray.Length > 0)
                {
                    uploadRequest.requestId = Guid.NewGuid().ToString();
                    uploadRequest.storageType = EStorageType.ForgeSelsaRix;
                    uploadRequest.files = views3DArray;
                    var result = _api.UploadFiles(uploadRequest, port);
                    Log.Info($"ValvoNor.ImportFilesRestApi(). {views3DArray.Length} 3DViews has been send to service. result:'{result}'");
                }

                // Sending cloud files to cloud storage
                if (filesArray != null && filesArray.Length > 0)
                {
                    uploadRequest.requestId = Guid.NewGuid().ToString();
                    uploadRequest.storageType = (EStorageType)_configuration.CloudType;
                    uploadRequest.files = filesArray;
                    var result = _api.UploadFiles(uploadRequest, port);
                    Log.Info($"ValvoNor.ImportFilesRestApi(). {filesArray.Length} Files has been send to service. result:'{result}'");

                }
            }
            catch (Exception e)
            {
                Log.Warn(e, "Cannot connect to SelsaRix background service");
                // Any upload failure is logged and turned into false. The caller ignores the
                // result.
                return false;
            }
            return true;
        }
    }
}
