/*
 * Gets part numbers from a web service catalog and writes them back onto CAD entities through an
 * injected property writer. GeneratePartNumber first shows a catalog selection form. It then
 * either handles the single root entity on the calling thread with confirmation dialogs, or
 * collects an assembly's entities and processes them on a ProgressDialog background worker. The
 * worker reports progress through ChangeState, which updates the shared State, checks the
 * cancellation token and posts dialog updates to the UI thread. Those updates go through the
 * SynchronizationContext captured when the progress window is shown. The logger is initialized
 * only after the form is accepted, before any generation starts.
 */
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Importer.GeneratePartNumber;
using SelsaRix.Importer.Helpers;
using SelsaRix.Importer.Model;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.SelsaRixPartNumber;
using SelsaRix.Serializer.Model;
using SelsaRix.UI;
using SelsaRix.UI.Forms;
using SelsaRix.UI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SelsaRix.Importer
{
    public class PnGenerator
    {
        /// <summary>
        /// Window handle cached by ParentWindow on first access; zero means it has not been
        /// resolved yet.
        /// </summary>
        private nint _parentWindow;
        private ProgressDialog _progressWindow;
        /// <summary>
        /// A new source is created for each assembly run; the progress window's Canceled handler
        /// cancels it and the worker observes it inside ChangeState.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private readonly ConfigurationModel _configuration;
        private readonly SelsaRixWebService _api;
        private readonly IPropertyWriter _propertyWriter;
        /// <summary>
        /// Name of the property that receives the part number, copied from the configuration in the
        /// constructor and used both to read existing values and to write new ones.
        /// </summary>
        public string PART_NUMBER;
        /// <summary>
        /// Last reported message, progress and type; written by ChangeState from the worker thread
        /// and read by the Canceled handler to keep the current progress value.
        /// </summary>
        public State<StateType> State { get; protected set; }
        public CancellationToken CancellationToken { get; protected set; }
        /// <summary>
        /// Captured in the progress window's Shown handler, so it holds the UI thread's context;
        /// StateChanged depends on it, and it stays null until a progress window has been shown.
        /// </summary>
        public SynchronizationContext SynchronizationContext { get; protected set; }
        /// <summary>
        /// Resolves the current process window handle the first time it is read and reuses the
        /// cached value afterwards.
        /// </summary>
        private WindowWrapper ParentWindow
        {
            get
            {
                if (IntPtr.Zero == _parentWindow)
                {
                    _parentWindow = GarmeTia.Utils.GetCurrentProcessWindowHandle();
                }
                return _parentWindow;
            }
        }

        private string _generatePartNumberMsg = "Part Numbers successfully generated";
        public PnGenerator(ConfigurationModel configuration, IPropertyWriter writer)
        {
            _configuration = configuration;
            _propertyWriter = writer;
            _api = new SelsaRixWebService(_configuration);
            State = new State<StateType>();
            PART_NUMBER = _configuration.PartNumberProperty;
        }

        /// <summary>
        /// Returns false only when the form or a confirmation dialog is canceled, or when the
        /// single root file is read-only. A failed or canceled background run, and a single-item
        /// run that stored nothing, still return true.
        /// </summary>
        public bool GeneratePartNumber(ICADEntity root, List<PartNumberStorage> storages, bool includeRoot = true)
        {
            // The default catalog comes from the root's category property when categories are
            // enabled; the last argument tells the form whether the root is an assembly.
            var generatePnForm = new GeneratePartNumberForm(_configuration, _api, GetDefaultCatalog(root), storages, root.Type == CADEntityType.Assembly);
            if (generatePnForm.ShowDialog() == DialogResult.Cancel) return false;

            InitLogger();

            var catalogId = generatePnForm.SelectedCatalogId;
            var catalogName = generatePnForm.SelectedCatalogName;
            var recurseAllAssemblies = generatePnForm.RecurseIntoAssyStructure;
            var createNewItens = generatePnForm.CreateNewItems;

            // Assembly-structure mode: confirm, collect entities, drop read-only files, then run
            // the batch on a background worker behind a modal progress dialog.
            if (generatePnForm.GetPNForAssyStructure)
            {
                var pnsGenerationConfirmation = GetPNsGenerationConfirmationMsg(catalogName, _configuration.PartNumberStorage, recurseAllAssemblies, PART_NUMBER);
                if (!UIHelper.ShowYesNoDialog(null,
                                              pnsGenerationConfirmation,
                                              "[SelsaRix]",
                                              "&Yes",
                                              "&No",
                                              ""))
                {
                    Log.Info("PnGenerator.GeneratePartNumber(). User canceled generation of part numbers.");
                    return false;
                }

                // With recursion the whole flattened hierarchy is used; otherwise only the root
                // (when included) and its direct children.
                var entities = (recurseAllAssemblies) ? Helpers.Utils.GetFlatHierarchy(root, includeRoot) : GetFirstLevelItems(root, includeRoot);

                // Entities whose files carry the ReadOnly attribute are dropped; the user is asked
                // to continue only when at least one was dropped.
                var entitiesWithWriteAccess = entities.Where(f => !IsReadOnly(f)).ToList();
                if (entitiesWithWriteAccess.Count < entities.Count)
                {
                    if (!UIHelper.ShowYesNoDialog(null,
                                                  "Some part numbers will not be assigned because you do not have write access to all the selected files.\nDo you wish to continue:?",
                                                  "[SelsaRix]",
                                                  "&Yes",
                                                  "&No",
                                                  ""))
                    {
                        Log.Info("PnGenerator.GeneratePartNumber(). User canceled generation of part numbers as not all items had write access.");
                        return false;
                    }
                }

                // Exposed through CancellationToken so that ChangeState can observe cancellation
                // from the worker thread.
                _cancellationTokenSource = new CancellationTokenSource();
                CancellationToken = _cancellationTokenSource.Token;

                _progressWindow = new ProgressDialog();
                _progressWindow.SetMaxProgressQuantity(100);
                _progressWindow.SetCaptionText("Initialization");
                _progressWindow.SetCurrentProgressValue(0);
                _progressWindow.ShowCancelButton();
                // Runs on the worker thread. Cancellation surfaces as OperationCanceledException
                // thrown from ChangeState and is only logged. Other exceptions are logged with
                // their message, and no dialog is shown for them.
                _progressWindow.BackgroundWorker.DoWork += (s, e) =>
                {
                    try
                    {
                        var storage = StringToStorage(_configuration.PartNumberStorage);
                        // The result only reflects whether every entity got a number from the
                        // service; failed property writes are logged by StorePartNumber and do not
                        // change it.
                        var sucessfull = GeneratePartNumbers(entitiesWithWriteAccess, catalogId, catalogName, storage, createNewItens);

                        if (sucessfull)
                            ChangeState(_generatePartNumberMsg, 100, StateType.Success);
                        else
                            ChangeState("Fail to generate part numbers", 100, StateType.Failed);
                    }
                    catch (OperationCanceledException)
                    {
                        Log.Warn("PnGenerator.GeneratePartNumber(). Part Numbers generation has been canceled.");
                    }
                    catch (Exception exc)
                    {
                        Log.Error("PnGenerator.GeneratePartNumber(). Part Numbers generation has failed with message '{0}'.", exc.Message);
                    }
                };
                // Closing the dialog on completion lets the modal ShowDialog call below return,
                // whether the work succeeded, failed or was canceled.
                _progressWindow.BackgroundWorker.RunWorkerCompleted += (s, e) =>
                {
                    _progressWindow.Close();
                };
                // The context must be captured here, on the UI thread and before the worker
                // starts, because every ChangeState call made from DoWork posts through it.
                _progressWindow.Shown += (s, e) =>
                {
                    SynchronizationContext = SynchronizationContext.Current;
                    _progressWindow.BackgroundWorker.RunWorkerAsync();
                };
                // Passes StateType.Canceled so that ChangeState does not throw on the UI thread
                // even though the token was just canceled; the current progress value is kept.
                _progressWindow.Canceled += (s, e) =>
                {
                    _cancellationTokenSource.Cancel();
                    ChangeState("Canceling", State.Progress, StateType.Canceled);
                };

                // Blocks until the worker completes and the completion handler closes the dialog.
                _progressWindow.ShowDialog(ParentWindow);
            }
            else
            {
                // Single-entity mode: only the root is processed, synchronously on the calling
                // thread and without a progress dialog.
                if (IsReadOnly(root))
                {
                    UIHelper.ShowErrorMessage("You do not have write access to the selected " + ConfigurationHelper.GetCadSystemDisplayName(_configuration) + " file. SelsaRix cannot save a property unless you have write access. Operation canceled.", "", null, false);
                    Log.Warn("PnGenerator.GeneratePartNumber(). Failed to perform part number generation as root is readonly");
                    return false;
                }

                var generatedPn = GeneratePartNumber(root, catalogId, StringToStorage(_configuration.PartNumberStorage));

                // A null or empty result means the user declined a dialog or the service returned
                // nothing, so no success message is shown.
                if (!string.IsNullOrEmpty(generatedPn))
                {
                    DisplaySuccsesMessage(catalogName, catalogId, _configuration.PartNumberStorage, generatedPn);
                }
            }

            return true;
        }

        /// <summary>
        /// A file that does not exist on disk counts as writable; only the ReadOnly attribute is
        /// checked.
        /// </summary>
        private bool IsReadOnly(ICADEntity entity)
        {
            var filePath = entity.FilePath;
            if (!File.Exists(filePath))
            {
                return false;
            }

            var fileInfo = new FileInfo(filePath);
            return fileInfo.Attributes.HasFlag(FileAttributes.ReadOnly);
        }

        /// <summary>
        /// Returns null when categories are disabled, when no category value is found, or when no
        /// mapping row matches.
        /// </summary>
        private string GetDefaultCatalog(ICADEntity entity)
        {
            string defaultCatalog = null;
            if (_configuration.UseCategories)
            {
                //check if already have the property value in entity
                string propertyValue;
                // The configuration-specific property is tried first, then the same property with
                // an empty configuration name as a fallback.
                if (!_propertyWriter.PropertyExist(entity, _configuration.CategoryProperty, entity.ConfigurationName, out propertyValue))
                {
                    _propertyWriter.PropertyExist(entity, _configuration.CategoryProperty, string.Empty, out propertyValue);
                }

                if (!string.IsNullOrEmpty(propertyValue))
                {
                    // Matches the first element of a mapping row exactly and case-sensitively, and
                    // returns that row's last element; a null mapping or no match leaves the
                    // result null.
                    defaultCatalog = _configuration.PropertyCatalogMapping?.FirstOrDefault(p => p[0].Equals(propertyValue))?.Last();
                }
            }

            return defaultCatalog;
        }

        /// <summary>
        /// Keeps the root first, then the direct children in the order of root.Items; nothing is
        /// deduplicated, so a child linked twice appears twice.
        /// </summary>
        private List<ICADEntity> GetFirstLevelItems(ICADEntity root, bool includeRoot)
        {
            var items = new List<ICADEntity>();

            if (includeRoot)
            {
                items.Add(root);
            }

            foreach (var link in root.Items)
            {
                items.Add(link.Entity);
            }

            return items;
        }

        /// <summary>
        /// A failed write is only logged to the part number report and is not reported to the
        /// caller.
        /// </summary>
        private void StorePartNumber(ICADEntity entity, string propName, string partNumberValue, PartNumberStorage storage)
        {
            if (!_propertyWriter.WriteProperty(entity, PART_NUMBER, partNumberValue, storage))
            {
                Log.InfoPartNumberReport($"Failed to store {partNumberValue} into {PART_NUMBER} property");
            }
        }

        /// <summary>
        /// Asks the service to create the next number in the given catalog and returns that number.
        /// </summary>
        private string CreateAndGetNextPartNumber(ICADEntity entity, string catalogId)
        {
            var partNumberDocument = _api.CreateAndGetNextPartNumber(catalogId);

            // A null response is logged and returned as null; callers then store nothing.
            if (partNumberDocument == null)
            {
                Log.Error("PnGenerator.GetNextPartNumber(). Failed to get next part number from " + catalogId + " for part " + entity.Name);
                return null;
            }

            return partNumberDocument.PartNumber;
        }

        /// <summary>
        /// Looks the entity up by its existing part number value when that value is non-empty,
        /// otherwise by the file name without extension; for example, "Bracket.prt" with no part
        /// number is looked up as "Bracket".
        /// </summary>
        private bool DocumentExist(ICADEntity entity)
        {
            var entityName = Path.GetFileNameWithoutExtension(entity.Name);
            var prop = entity.Properties.FirstOrDefault(p => p.Name.Equals(PART_NUMBER));
            if (prop != null)
            {
                var propValue = prop.Value as string;
                if (!string.IsNullOrEmpty(propValue)) entityName = propValue;
            }

            return _api.GetCatalogListByPartNumber(entityName).Count > 0;
        }

        /// <summary>
        /// Returns the id and name from elements 1 and 2 of the first mapping row whose element 0
        /// matches the category value, ignoring case. Any missing piece yields null, so the caller
        /// falls back to the catalog chosen in the form.
        /// </summary>
        private Tuple<string, string> GetCatalogIdNamePair(ICADEntity entity)
        {
            if (string.IsNullOrEmpty(_configuration.CategoryProperty))
                return null;

            var category = entity.Properties.FirstOrDefault(p => p.Name.Equals(_configuration.CategoryProperty));
            if (category == null)
                return null;

            var categoryValue = category.Value as string;
            if (string.IsNullOrWhiteSpace(categoryValue))
                return null;

            if (_configuration.PropertyCatalogMapping == null)
                return null;

            var catalog = _configuration.PropertyCatalogMapping.FirstOrDefault(p => p[0].Equals(categoryValue, StringComparison.InvariantCultureIgnoreCase));
            if (catalog != null)
            {
                return new Tuple<string, string>(catalog[1], catalog[2]);
            }

            return null;
        }

        /// <summary>
        /// Runs on the background worker. Each entity gets the next number from its catalog, unless
        /// it already exists in a catalog and createNewItems is false. Returns false if any number
        /// could not be obtained, while still going through the remaining entities.
        /// </summary>
        private bool GeneratePartNumbers(List<ICADEntity> entities, string catalogId, string catalogName,  PartNumberStorage storage, bool createNewItems)
        {
            const string step = "Processing item {0} of {1}";

            ChangeState("Starting part number generation", 0, StateType.InProgress);

            var operationCompletedSuccessfully = true;

            ChangeState("Resolving document structure", 10, StateType.InProgress);

            // Progress starts at 10 and the loop spreads 80 points over the entities, ending at
            // 90; the final 100 is set by the caller. With 4 entities each step is 20, so the
            // reported values are 30, 50, 70 and 90. With an empty list the loop never runs and
            // the method returns true.
            var pbascValue = 10.0;
            var pbStep = 80.00 / entities.Count;

            var index = 1;
            var total = entities.Count;

            foreach (var entity in entities)
            {
                var _catalogId = catalogId;
                var _catalogName = catalogName;

                // A per-entity category mapping overrides the catalog picked in the form; entities
                // without a mapped category keep the form's catalog.
                if (_configuration.UseCategories)
                {
                    Log.InfoPartNumberReport("Categories will be takein into consideration");
                    var catalog = GetCatalogIdNamePair(entity);
                    _catalogId = catalog?.Item1 ?? catalogId;
                    _catalogName = catalog?.Item2 ?? catalogName;
                }

                pbascValue += pbStep;
                // ChangeState also checks cancellation, so a cancel request ends the loop here
                // with OperationCanceledException before the next entity is sent.
                ChangeState(string.Format(step, index, total), (int)pbascValue, StateType.InProgress);
                index++;

                // The non-short-circuit | means DocumentExist queries the service for every
                // entity, even when createNewItems is already true.
                if (!DocumentExist(entity) | createNewItems)
                {
                    var partNumber = CreateAndGetNextPartNumber(entity, _catalogId);
                    // A missing number marks the whole run as failed, but the remaining entities
                    // are still processed.
                    if (partNumber == null)
                    {
                        operationCompletedSuccessfully = false;
                        continue;
                    }
                    StorePartNumber(entity, PART_NUMBER, partNumber, storage);
                    Log.InfoPartNumberReport($"Sending {entity.Name} with part number {partNumber} saved in {storage} to {_catalogName}");
                }
                else
                {
                    Log.InfoPartNumberReport($"Skipping item {entity.Name} as it already exist in catalog {catalogName}");
                }
            }

            return operationCompletedSuccessfully;
        }

        /// <summary>
        /// Single-item path: check for existing values, request a number, confirm the exact value
        /// and target with the user, then write it. The number is requested from the service before
        /// the last confirmation, so answering No there returns null after the request was made.
        /// </summary>
        private string GeneratePartNumber(ICADEntity root, string catalogId, PartNumberStorage storage)
        {
            if (!OverwritePartNumberIfExist(root, storage))
                return null;

            var partNumberValue = CreateAndGetNextPartNumber(root, catalogId);
            if (partNumberValue == null)
                return null;

            // Builds the target description for the dialog; the two property-based storages name
            // the configured property instead of the storage's display name.
            var partNumberStorage = storage.GetDisplayName();
            if (storage == PartNumberStorage.PartNumberUserSpecified)
            {
                partNumberStorage = PART_NUMBER + " property";
            }
            else if (storage == PartNumberStorage.PartNumberConfigProperty)
            {
                partNumberStorage = PART_NUMBER + " configuration property";
            }

            if (!UIHelper.ShowYesNoDialog(null,
                                          $"SelsaRix will write the value of {partNumberValue} to: {partNumberStorage}",
                                          "[SelsaRix]",
                                          "&Yes",
                                          "&No",
                                          ""))
            {
                return null;
            }

            StorePartNumber(root, PART_NUMBER, partNumberValue, storage);
            return partNumberValue;
        }

        /// <summary>
        /// Returns true when no conflicting value is found or the storage matches no case;
        /// otherwise returns the user's answer to a warning chosen by where a value already exists.
        /// All three lookups run before the switch, whichever storage is chosen.
        /// </summary>
        private bool OverwritePartNumberIfExist(ICADEntity entity, PartNumberStorage pnStorage)
        {
            var partNumberPlace = pnStorage.GetDisplayName();
            var cadName = ConfigurationHelper.GetCadSystemDisplayName(_configuration);

            var isItemAvailableInBOM = _propertyWriter.BoMPropertyExist(entity, out var foundBomOption);
            var isItemAvailableAtCustomProperty = _propertyWriter.PropertyExist(entity, PART_NUMBER, string.Empty, out var foundCustomProp);
            var isItemAvailableAtConfigProperty = _propertyWriter.PropertyExist(entity, PART_NUMBER, entity.ConfigurationName, out var foundConfigProp);

            switch (pnStorage)
            {
                // Custom property storage: an existing custom or configuration value is reported
                // first, naming configuration properties when that one exists; BOM options are
                // checked only when neither exists.
                case PartNumberStorage.PartNumberCustomProperty:
                    if (isItemAvailableAtCustomProperty || isItemAvailableAtConfigProperty)
                    {
                        var confNameDisplay = isItemAvailableAtConfigProperty ? "configuration properties" : "custom properties";
                        return UIHelper.ShowYesNoDialog(ParentWindow, string.Format(Resources.msg_PartNumberHigherPrecedence, partNumberPlace, confNameDisplay));
                    }
                    else if (isItemAvailableInBOM)
                        return UIHelper.ShowYesNoDialog(ParentWindow, string.Format(Resources.msg_PartNumberExists, cadName, partNumberPlace, foundBomOption));

                    break;
                // User-specified storage checks for a configuration value, then a BOM option, then
                // a custom value, and warns about the first one found.
                case PartNumberStorage.PartNumberUserSpecified:
                    if (isItemAvailableAtConfigProperty)
                        return UIHelper.ShowYesNoDialog(ParentWindow, string.Format(Resources.msg_PartNumberHigherPrecedence, partNumberPlace, "configuration properties"));
                    else if (isItemAvailableInBOM)
                        return UIHelper.ShowYesNoDialog(ParentWindow, string.Format(Resources.msg_PartNumberLowerPrecedence, partNumberPlace, "bill of material options"));
                    else if (isItemAvailableAtCustomProperty)
                        return UIHelper.ShowYesNoDialog(ParentWindow, string.Format(Resources.msg_PartNumberExists, cadName, partNumberPlace, foundCustomProp));

                    break;
                // Configuration property storage: an existing custom property or BOM value is
                // reported first, naming custom properties when that one exists, then an existing
                // configuration value.
                case PartNumberStorage.PartNumberConfigProperty:
                    if (isItemAvailableAtCustomProperty || isItemAvailableInBOM)
                    {
                        var optionDisplayName = isItemAvailableAtCustomProperty ? "custom properties" : "bill of material options";
                        return UIHelper.ShowYesNoDialog(ParentWindow, string.Format(Resources.msg_PartNumberLowerPrecedence, partNumberPlace, optionDisplayName));
                    }
                    else if (isItemAvailableAtConfigProperty)
                        return UIHelper.ShowYesNoDialog(ParentWindow, string.Format(Resources.msg_PartNumberExists, cadName, partNumberPlace, foundConfigProp));

                    break;
            }

            return true;
        }

        /// <summary>
        /// Example: with UseCategories false, recursion off, and storage resolving to the
        /// configuration property for property "PN", the text ends "to PN configuration property
        /// for the selected Assembly and all its first-level parts and assemblies. Category values
        /// will not be respected."
        /// </summary>
        private string GetPNsGenerationConfirmationMsg(string catalogName, string storage, bool recurseAllAssemblies, string partNumberPropertyName)
        {
            var storageDisplayName = storage;
            var storageEnum = StringToStorage(storage);

            if (storageEnum == PartNumberStorage.PartNumberUserSpecified)
            {
                storageDisplayName = partNumberPropertyName + " property";
            }
            else if (storageEnum == PartNumberStorage.PartNumberConfigProperty)
            {
                storageDisplayName = partNumberPropertyName + " configuration property";
            }

            var messageTemplate = "SelsaRix will assign Part Numbers from {0} catalog to {1} for the selected Assembly {2}. Category values will {3}be respected.";
            var secondLevelTemplateValue = recurseAllAssemblies ? "and all parts and assemblies" : "and all its first-level parts and assemblies";

            return string.Format(messageTemplate, catalogName, storageDisplayName, secondLevelTemplateValue, (_configuration.UseCategories) ? "" : "not ");
        }

        /// <summary>
        /// Shows a single link named after the catalog, pointing at that catalog's inventory page
        /// in the web app resolved from the API URL.
        /// </summary>
        private void DisplaySuccsesMessage(string catalogName, string catalogId, string partNumberStorage, string partNumber = "")
        {
            var cadName = ConfigurationHelper.GetCadSystemDisplayName(_configuration);
            var url = ResolveAppUrl(_configuration.UrlApi, catalogId);
            var links = GetLinks(catalogName, url);

            UIHelper.ShowMessage("Part number " + partNumber + " successfully added to catalog and value assigned in " + cadName + " as " + partNumberStorage,
                                 "[SelsaRix]",
                                 EMessageBoxIcon.Information,
                                 links,
                                 null);
        }

        /// <summary>
        /// The app base URL is derived from the configured API URL, and the catalog id is appended
        /// as the last path segment.
        /// </summary>
        private string ResolveAppUrl(string apiUrl, string catalogId)
        {
            var appUrl = GarmeTia.Utils.GetAppUrlByApiUrl(_configuration.UrlApi);
            return appUrl + "/spreadsheet/inventory/" + catalogId;            
        }

        private List<Tuple<string, string>> GetLinks(string catalogName, string url)
        {
            var catalogLink = new Tuple<string, string>(catalogName, url);
            return new List<Tuple<string, string>>() { catalogLink };
        }

        /// <summary>
        /// Called from the worker thread during batch generation and from the UI thread on cancel.
        /// Any type other than Canceled first throws OperationCanceledException if cancellation was
        /// requested, so progress reports also act as cancellation points. Failed states are logged
        /// as warnings and all others at debug level, and the shared State is updated before
        /// StateChanged posts UI work.
        /// </summary>
        protected void ChangeState(string message, int progress, StateType type)
        {
            if (StateType.Canceled != type)
            {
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

            State.Message = message;
            State.Progress = progress;
            State.Type = type;
            StateChanged(State);
        }

        /// <summary>
        /// Every branch posts through SynchronizationContext, so it must be captured before the
        /// first call. Failed shows an error dialog, and Success updates the bar and then shows a
        /// success dialog. All other types, including Canceled and InProgress, only update the
        /// progress dialog.
        /// </summary>
        private void StateChanged(State<StateType> state)
        {
            switch (state.Type)
            {
                case StateType.Failed:
                    SynchronizationContext.ExecuteAsync(ShowErrorDialog, state.Message);
                    break;
                case StateType.Success:
                    SynchronizationContext.ExecuteAsync(UpdateProgressDialog, state.Message, state.Progress);
                    SynchronizationContext.ExecuteAsync(ShowSuccessDialog, state.Message);
                    break;
                case StateType.Pending:
                default:
                    SynchronizationContext.ExecuteAsync(UpdateProgressDialog, state.Message, state.Progress);
                    break;
            }
        }

        private void ShowErrorDialog(string message)
        {
            var actionLinks = Log.GetPnLogFilePath();
            UIHelper.ShowMessage(message, EMessageBoxIcon.Error, actionLinks);
        }

        private void ShowSuccessDialog(string message)
        {
            var actionLinks = Log.GetPnLogFilePath();
            UIHelper.ShowMessage(message, EMessageBoxIcon.Information, actionLinks);
        }

        /// <summary>
        /// Reached through the captured context, so it runs on the UI thread that owns the progress
        /// window controls.
        /// </summary>
        private void UpdateProgressDialog(string captionLabel, int value)
        {
            _progressWindow.SetCaptionText(captionLabel);
            _progressWindow.SetCurrentProgressValue(value);
        }

        /// <summary>
        /// Before the first batch run the token is the default one, which can never be canceled.
        /// </summary>
        private void ThrowIfCancellationRequested()
        {
            CancellationToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Compares the configured name exactly against each storage's display name; any other
        /// value maps to None, and a null name throws NullReferenceException.
        /// </summary>
        private PartNumberStorage StringToStorage(string storageName)
        {
            var ret = PartNumberStorage.None;

            if (storageName.Equals(PartNumberStorage.PartNumberCustomProperty.GetDisplayName()))
            {
                ret = PartNumberStorage.PartNumberCustomProperty;
            }
            else if (storageName.Equals(PartNumberStorage.PartNumberUserSpecified.GetDisplayName())) {
                ret = PartNumberStorage.PartNumberUserSpecified;
            }
            else if (storageName.Equals(PartNumberStorage.PartNumberConfigProperty.GetDisplayName()))
            {
                ret = PartNumberStorage.PartNumberConfigProperty;
            }

            return ret;
        }

        /// <summary>
        /// The log location comes from the configuration's app data folder, and the log level from
        /// its configured value.
        /// </summary>
        private void InitLogger()
        {
            Log.Init(_configuration.GetAppDataFolder(), _configuration.LogLevel);
        }
    }
}
