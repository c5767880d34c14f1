/*
 * Moves locally loaded component libraries into a server vault. It loads library files into
 * LibraryList, lets callers split or merge them into sub-libraries, runs a staged loading
 * pipeline, fills violation lists during validation and then gives the releasable libraries to a
 * Migrator. The steps share state: LibraryList, a lazily rebuilt process list that must be reset
 * whenever libraries are added, removed, skipped, split or merged, the model and template managers
 * given to every Library, and a cancellation flag read between pipeline stages.
 * InitializeLibraryMigratorAsync sets the isInitialized flag that Refresh needs,
 * ProcessLibrariesAsync loads the data that Validate checks, and MigrateAsync migrates only
 * libraries whose CanBeReleased is true. Most long steps are posted to the UI dispatcher through
 * DispatchHelper, and the Migrator's callbacks are raised again as this service's events.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using DXP;
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.ComponentDuplicates;
using LibraryMigrator.Engine.ComponentTemplateManager;
using LibraryMigrator.Engine.ComponentTemplateManager.Types;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Engine.ImportExport.Services;
using LibraryMigrator.Engine.ImportExport.StoreData;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Engine.ModelManager;
using LibraryMigrator.Engine.ModelManager.Types;
using LibraryMigrator.Engine.Report;
using LibraryMigrator.Engine.Violations;
using Rt_EDMS;
using RT_IntegratedLibrary;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Utils = LibraryMigrator.Contracts.Utils;
using TLibraryType = RT_IntegratedLibrary.TLibraryType;

namespace LibraryMigrator.Engine
{
    public partial class LibraryMigratorService : ILibraryMigratorService, IDisposable
    {
        /// <summary>
        /// These are written into exported configuration files. CheckVersion rejects a file whose
        /// major number is zero, negative or larger than 2; the minor number is written on export
        /// but never checked on import.
        /// </summary>
        private const int ConfigStructureMajorVersion = 2;
        private const int ConfigStructureMinorVersion = 1;

        /// <summary>
        /// This is the longest component or model description that passes without a violation. A
        /// 257-character description gets a too-long violation and a 256-character one passes.
        /// </summary>
        private const int DescriptionMaxLength = 256;

        /// <summary>
        /// These keys go to CommonHelper.TrackFeature when a migration starts; each is sent with a
        /// value taken from one library.
        /// </summary>
        private const string FeatureNameSourceLibraryType = "SourceLibraryType";
        private const string FeatureNameComponentCount = "ComponentCount";
        private const string FeatureNameSubLibraryCount = "SubLibraryCount";
        private const string FeatureNameConfigurationUsed = "ConfigurationUsed";
        private const string FeatureNameCustomPartChoiceMapping = "CustomPartChoiceMapping";

        private readonly IVaultSettingsStorage vaultSettingsStorage;
        private readonly IServerDataProvider serverDataProvider;
        private readonly IMigrationDirectoryService directoryService;
        private readonly ParameterValueConvertor parameterValueConvertor;
        private readonly ServerParameterFactory serverParameterFactory;
        /// <summary>
        /// Created once per service and passed to every Library, the Migrator and the footprint
        /// relink code, so a model loaded through one library is seen by the folder, relink and
        /// release checks of all of them.
        /// </summary>
        private readonly LibraryModelManager modelManager = new();
        private readonly LibraryComponentTemplateManager componentTemplateManager = new();
        /// <summary>
        /// Created by GetLoadContext on the first library load and reused for every later load.
        /// PcbLib files are registered into it before loading. Dispose clears it.
        /// </summary>
        private ILibraryLoadContext loadContext;
        /// <summary>
        /// Cached flat list of non-skipped libraries built by CollectProcessLibraryList. Null means
        /// stale; the next GetLibraryListToProcess call rebuilds it. For this reason every method
        /// that changes skipping, splitting or LibraryList calls ResetLibraryListToProcess.
        /// </summary>
        private List<ILibrary> libraryListToProcess;
        /// <summary>
        /// Filled during InitializeAsync from GetPartProviders and given to both serverDataProvider
        /// and each Migrator. An empty list later produces a part-choice warning during validation.
        /// </summary>
        private List<IPartProvider> partProviders;

        /// <summary>
        /// Non-null only while MigrateAsync is running, so StopMigration can reach a migrator only
        /// during that window.
        /// </summary>
        private Migrator migrator;

        /// <summary>
        /// Resolved from the GUID passed to initialization and given to every Library created
        /// afterwards. Empty when no GUID was given.
        /// </summary>
        private string preferredFolderPath;
        private bool isInitialized;

        /// <summary>
        /// Set when a PcbLib file is added and cleared at the start of the next
        /// FixMissedFootprintsIssues call. Automatic footprint relinking therefore runs once after
        /// each PcbLib addition, not on every refresh or validation.
        /// </summary>
        private bool canTryToFixMissedFootprintsIssues;
        /// <summary>
        /// The list being processed by ProcessLibrariesAsync, kept so that CancelProcessLibraries
        /// can pass cancellation on to each library. Null outside a run.
        /// </summary>
        private List<ILibrary> processingLibraries;
        /// <summary>
        /// Cancel flag polled between and inside pipeline stages and by SplitLibraries.
        /// ProcessLibrariesAsync sets it to false on entry and again in its finally block.
        /// </summary>
        private bool isCanceledProcessLibraries;

        public ILibraryModelManager ModelManager
        {
            get { return modelManager; }
        }

        public ILibraryComponentTemplateManager ComponentTemplateManager
        {
            get { return componentTemplateManager; }
        }

        public List<ILibrary> LibraryList { get; }

        public List<ViolationGeneralBase> ViolationList { get; }

        public List<ReportData> Report { get; }

        /// <summary>
        /// True when at least one library is loaded. When it is false, ExportConfiguration returns
        /// without writing a file.
        /// </summary>
        public bool CanExportConfiguration
        {
            get { return LibraryList.Any(); }
        }

        /// <summary>
        /// Uses the same rule as export: any loaded library makes import available.
        /// </summary>
        public bool CanImportConfiguration
        {
            get { return LibraryList.Any(); }
        }

        /// <summary>
        /// ProcessProgressEvent is raised synchronously before each pipeline stage, and a handler
        /// can set Cancel on its args to stop the stage that was about to start. The next four
        /// events pass Migrator callbacks on unchanged.
        /// </summary>
        public event EventHandler<ProgressEventArgs>? ProcessProgressEvent;
        public event EventHandler<EntityMigrationProgressEventArgs>? EntityMigrationProgressEvent;
        public event EventHandler<BeginMigrationEventArgs>? BeginMigrationEvent;
        public event EventHandler<EndMigrationEventArgs>? EndMigrationEvent;
        public event EventHandler<UpdateMigrationProgressEventArgs>? UpdateMigrationProgressEvent;
        public event EventHandler<EventArgs>? ConfigurationImportedEvent;

        /// <summary>
        /// Only stores the dependencies and creates empty lists. No server work happens until
        /// InitializeLibraryMigratorAsync.
        /// </summary>
        public LibraryMigratorService(IServerDataProvider serverDataProvider, IMigrationDirectoryService directoryService,
                                      IVaultSettingsStorage vaultSettingsStorage, ParameterValueConvertor parameterValueConvertor,
                                      ServerParameterFactory serverParameterFactory)
        {
            isInitialized = false;
            this.serverDataProvider = serverDataProvider;
            this.directoryService = directoryService;
            this.parameterValueConvertor = parameterValueConvertor;
            this.serverParameterFactory = serverParameterFactory;
            this.vaultSettingsStorage = vaultSettingsStorage;

            LibraryList = new List<ILibrary>();
            ViolationList = new List<ViolationGeneralBase>();
            Report = new List<ReportData>();
            partProviders = new List<IPartProvider>();
        }

        public bool CheckLoginToServer()
        {
            return serverDataProvider.CheckLoginToServer();
        }

        /// <summary>
        /// After one successful run, later calls return true at once. If a progress handler cancels
        /// the first stage, the method returns false and leaves isInitialized unset, so a later
        /// call tries again.
        /// </summary>
        public async Task<bool> InitializeLibraryMigratorAsync(string preferredFolderGuid)
        {
            if (isInitialized)
            {
                return true;
            }

            if (!ThrowProcessEventAndCheckCancel("Initializing library importer..."))
            {
                return false;
            }

            // isInitialized becomes true only on the last line of InitializeAsync, so an exception
            // partway through leaves the service uninitialized.
            await InitializeAsync(preferredFolderGuid);
            return true;
        }

        public void ExportConfiguration(string filePath)
        {
            if (!CanExportConfiguration)
            {
                return;
            }

            try
            {
                // FileMode.Create overwrites an existing file. Any failure, whether IO or
                // serialization, is shown in an error box instead of being thrown to the caller.
                using (var writeStream = new FileStream(filePath, FileMode.Create))
                {
                    WriteConfiguration(writeStream);
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError("Export configuration error: " + ex.Message, "Error");
            }
        }

        public void ImportConfiguration(string filePath)
        {
            // Returns silently when not logged in. The import below resolves settings through the
            // server's revision naming scheme and lifecycle managers.
            if (!serverDataProvider.CheckLoginToServer())
            {
                return;
            }

            try
            {
                bool importSucceeded;
                using (var readStream = new FileStream(filePath, FileMode.Open))
                {
                    // The whole file is read into one buffer and parsed twice: first for the
                    // version header only, then for the full settings.
                    var data = new byte[readStream.Length];
                    // A single Read call must return the full stream length; a short read is
                    // treated as an error rather than read in a loop.
                    if (readStream.Read(data, 0, data.Length) != data.Length)
                    {
                        throw new Exception("Read stream error");
                    }

                    // A missing or unsupported version throws here. The catch below turns it into
                    // an error message, so no settings are applied.
                    ReadAndCheckConfigurationVersion(data);
                    // importSucceeded is true when at least one stored entry matched a loaded
                    // library by file path and table name.
                    ReadAndApplyConfiguration(data, out importSucceeded);
                }

                // ConfigurationImportedEvent fires only when something was applied. A file that
                // matched no loaded library shows a warning instead.
                if (importSucceeded)
                {
                    DoConfigurationImported(EventArgs.Empty);
                    MessageBox.ShowInfo("Configuration imported successfully", "Information");
                }
                else
                {
                    MessageBox.ShowWarning("Configuration does not match source library", "Warning");
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError("Import configuration error: " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Reloads server-side lists and pushes them into every library, sub-libraries included.
        /// The order is component type tags, then revision naming schemes, then lifecycle
        /// definitions, then templates, and finally the one-time footprint relink. When the service
        /// is not initialized or not logged in, it returns without doing anything.
        /// </summary>
        public void Refresh()
        {
            if (!isInitialized || !serverDataProvider.CheckLoginToServer())
            {
                return;
            }

            try
            {
                using (new WaitCursor())
                {
                    RefreshComponentTypeTagList();

                    // Contains top-level libraries and their direct children regardless of skip or
                    // split state, so skipped libraries are refreshed too, unlike in the process
                    // list.
                    var totalList = CollectTotalLibraryList(LibraryList);

                    RefreshRevisionNamingSchemeList(totalList);
                    RefreshLifeCycleDefinitionList(totalList);
                    RefreshComponentTemplateList(totalList);

                    // Does nothing unless a PcbLib was added since the last relink attempt.
                    FixMissedFootprintsIssues();
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError("Refresh data error: " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Returns null for an empty path, a missing file, an unsupported extension, a file already
        /// loaded or a library kind that IsSupportedLibrary rejects. Otherwise it returns only the
        /// Library objects just created: one per database sub-library, or one for any other kind.
        /// </summary>
        public List<ILibrary>? AddLibrary(string? libraryFilePath)
        {
            if (string.IsNullOrEmpty(libraryFilePath) || !File.Exists(libraryFilePath) || !CommonHelper.IsSupportedLibraryFile(libraryFilePath) || IsLibraryLoaded(libraryFilePath))
            {
                return null;
            }

            var libraryData = LoadLibrary(libraryFilePath);
            if (libraryData == null || !IsSupportedLibrary(libraryData))
            {
                return null;
            }

            var libraryListCreated = CreateLibraryList(libraryData);
            LibraryList.AddRange(libraryListCreated);
            // The cached process list no longer includes the new libraries, so it is marked stale.
            ResetLibraryListToProcess();

            // The new PcbLib may hold footprints that other loaded libraries are missing, so the
            // next Refresh or Validate tries to relink them.
            if (CommonHelper.IsPcbLibraryFile(libraryFilePath))
            {
                canTryToFixMissedFootprintsIssues = true;
            }

            return libraryListCreated;
        }

        /// <summary>
        /// Only libraries in the top-level LibraryList are accepted; any other library passed here
        /// is ignored. Each child is cleaned up first: its vault index, other libraries' template
        /// references to it, its models and its templates are dropped. The parent then gets the
        /// same treatment except for the vault index.
        /// </summary>
        public void RemoveLibrary(ILibrary? library)
        {
            if (library == null || !LibraryList.Contains(library))
            {
                return;
            }

            foreach (var childLibrary in library.ChildLibraryList)
            {
                vaultSettingsStorage.RemoveLibraryIndex(childLibrary.Name);
                RemoveReferenceToLibraryComponentTemplate(childLibrary);
                modelManager.RemoveSourceLibrary(childLibrary as Library);
                componentTemplateManager.RemoveLibraryTemplates(childLibrary as Library);
            }

            RemoveReferenceToLibraryComponentTemplate(library);
            modelManager.RemoveSourceLibrary(library as Library);
            componentTemplateManager.RemoveLibraryTemplates(library as Library);

            LibraryList.Remove(library);
            ResetLibraryListToProcess();
            // Model flags depend on which libraries remain, so they are recomputed after the
            // removal.
            UpdateModelsAttributes();
        }

        /// <summary>
        /// Builds the list lazily. Skipped libraries are left out, and a split library is replaced
        /// by its non-skipped children. The same list instance is returned until
        /// ResetLibraryListToProcess clears the cache.
        /// </summary>
        public List<ILibrary> GetLibraryListToProcess()
        {
            if (libraryListToProcess == null)
            {
                libraryListToProcess = CollectProcessLibraryList(LibraryList);
            }

            return libraryListToProcess;
        }

        /// <summary>
        /// Returns early when a cancel is pending or there is no login. Only component libraries
        /// that are not yet split are handled; other entries, and null entries, are ignored, and an
        /// empty filtered list returns. After splitting, vault settings for the new sub-libraries
        /// are loaded by name before their naming templates and backups are set up.
        /// </summary>
        public void SplitLibraries(List<ILibrary> libraryList)
        {
            if (isCanceledProcessLibraries || !serverDataProvider.CheckLoginToServer())
            {
                return;
            }

            var allowedToSplitLibraryList = libraryList.Where(i => i != null && i.Kind == TLibraryKind.eComponent && !i.Settings.IsSplitted).ToList();
            if (!allowedToSplitLibraryList.Any())
            {
                return;
            }

            // Split fills ChildLibraryList, so the sub-library names collected on the next line
            // exist only after this call.
            allowedToSplitLibraryList.ForEach(i => (i as Library).Split());

            var subLibraryNameList = allowedToSplitLibraryList.SelectMany(i => i.ChildLibraryList.Select(j => j.Name)).ToList();
            // Vault settings for all new sub-libraries are loaded in one call before the per-child
            // loop reads their indices.
            vaultSettingsStorage.LoadSettings(subLibraryNameList);

            // Cancel is checked again at each level, so a stop request takes effect partway
            // through. Splits already done stay in place.
            if (isCanceledProcessLibraries)
            {
                return;
            }

            foreach (var library in allowedToSplitLibraryList)
            {
                if (isCanceledProcessLibraries)
                {
                    return;
                }

                foreach (var childLibrary in library.ChildLibraryList)
                {
                    if (isCanceledProcessLibraries)
                    {
                        return;
                    }

                    // -1 means the vault holds no index for this sub-library, so its naming
                    // templates are left unchanged.
                    var libraryIndex = vaultSettingsStorage.GetLibraryIndex(childLibrary.Name);
                    if (libraryIndex != -1)
                    {
                        // Passes the child's own entity settings, whereas the top-level path in
                        // LoadLibrariesParametersAsync passes null.
                        childLibrary.Settings.RecreateEntityNamingTemplateList(serverDataProvider.GetFeatureAllowance(), libraryIndex, childLibrary.Settings.EntityTypeSettingList);
                    }

                    // A backup is created only once; a later split keeps the first backup.
                    if (!childLibrary.Settings.IsBackupCreated)
                    {
                        childLibrary.Settings.CreateBackup();
                    }
                }

                // After a split, other top-level libraries that took templates from this library
                // are switched to UseLibraryApplyPattern with empty names, so they no longer
                // reference it.
                RemoveReferenceToLibraryComponentTemplate(library);
            }

            ResetLibraryListToProcess();
        }

        /// <summary>
        /// Undoes splitting for every non-null library. For each child, the vault index, other
        /// libraries' template references, its models and its templates are removed, and then
        /// Library.Merge folds the children back. Unlike SplitLibraries, there is no login or
        /// cancel check here.
        /// </summary>
        public void MergeLibraries(List<ILibrary> libraryList)
        {
            var allowedToMergeLibraryList = libraryList.Where(i => i != null);
            if (!allowedToMergeLibraryList.Any())
            {
                return;
            }

            foreach (var library in allowedToMergeLibraryList)
            {
                foreach (var childLibrary in library.ChildLibraryList)
                {
                    vaultSettingsStorage.RemoveLibraryIndex(childLibrary.Name);
                    RemoveReferenceToLibraryComponentTemplate(childLibrary);
                    modelManager.RemoveSourceLibrary(childLibrary as Library);
                    componentTemplateManager.RemoveLibraryTemplates(childLibrary as Library);
                }

                (library as Library).Merge();
            }

            ResetLibraryListToProcess();
        }

        /// <summary>
        /// Rebuilds the split by merging and then splitting, so changed split settings take effect.
        /// Each child present afterwards is prepared, and model flags are recomputed.
        /// </summary>
        public void UpdateLibrariesSplitting(List<ILibrary> libraryList)
        {
            if (!serverDataProvider.CheckLoginToServer())
            {
                return;
            }

            MergeLibraries(libraryList);
            SplitLibraries(libraryList);

            // Runs for every library in the argument; a library without children contributes
            // nothing here.
            libraryList.ForEach(i => i.ChildLibraryList.ForEach(j => j.PrepareContent()));

            UpdateModelsAttributes();
        }

        /// <summary>
        /// A null library is ignored. Skipping changes which libraries are in the process list, so
        /// the cache is reset and the model required and replaced flags are recomputed.
        /// </summary>
        public void SetSkipLibraryState(ILibrary? library, bool value)
        {
            if (library == null)
            {
                return;
            }

            library.Settings.IsSkipped = value;

            ResetLibraryListToProcess();

            UpdateModelsAttributes();
        }

        /// <summary>
        /// Runs the loading stages in a fixed order: vault settings, component data, models,
        /// parameters and settings, splitting, then content preparation. Each stage works on what
        /// the earlier ones loaded. The first stage that returns false ends the run with false;
        /// true means every stage finished and no cancel arrived.
        /// </summary>
        public async Task<bool> ProcessLibrariesAsync(List<ILibrary> libraryList)
        {
            // Cleared on entry so that a cancel left over from an earlier run does not stop this
            // one.
            isCanceledProcessLibraries = false;
            // Published so that CancelProcessLibraries can reach these libraries while the run is
            // active.
            processingLibraries = libraryList;
            try
            {
                if (!serverDataProvider.CheckLoginToServer())
                {
                    return false;
                }

                if (!await LoadSettingsFromServerAsync(libraryList))
                {
                    return false;
                }

                if (!await LoadLibrariesComponentListAsync(libraryList))
                {
                    return false;
                }

                if (!await LoadLibrariesComponentModelListAsync(libraryList))
                {
                    return false;
                }

                if (!await LoadLibrariesParametersAsync(libraryList))
                {
                    return false;
                }

                if (!await SplitLibraryListAsync(libraryList))
                {
                    return false;
                }

                // Recomputed after splitting, so content is prepared for the new children and not
                // for split parents or skipped libraries.
                var preparingLibraryList = CollectProcessLibraryList(libraryList);
                if (!await PrepareLibrariesContentAsync(preparingLibraryList))
                {
                    return false;
                }

                // A cancel that arrives during the last stage still turns a finished run into
                // false.
                return !isCanceledProcessLibraries;
            }
            finally
            {
                // Both fields are reset even if a stage throws, so a later cancel request cannot
                // reach the libraries of a run that has ended.
                processingLibraries = null;
                isCanceledProcessLibraries = false;
            }
        }

        /// <summary>
        /// Sets the flag that the stages poll and asks each library in the current run to stop its
        /// own work. Outside a run, processingLibraries is null and only the flag is set.
        /// </summary>
        public void CancelProcessLibraries()
        {
            isCanceledProcessLibraries = true;
            processingLibraries?.ForEach(i => i.CancelProcessing());
        }

        /// <summary>
        /// Rebuilds every violation from scratch for the process list. Violations are cleared
        /// first, then template links, the footprint relink and model flags are brought up to date,
        /// because the checks read them. Library checks run before template checks and template
        /// checks before component checks; the later groups read CanBeReleased of libraries and of
        /// templates respectively.
        /// </summary>
        public bool Validate()
        {
            if (!serverDataProvider.CheckLoginToServer())
            {
                return false;
            }

            using (new WaitCursor())
            {
                var libraryList = GetLibraryListToProcess();

                ClearViolations(libraryList);
                UpdateComponentTemplateLinks(libraryList);
                FixMissedFootprintsIssues();
                UpdateModelsAttributes();

                CheckGeneralViolations(libraryList);
                CheckLibrariesViolations(libraryList);
                CheckComponentTemplatesViolations(libraryList);
                CheckComponentsViolations(libraryList);

                // False when nothing can be released or when any Error-level violation exists
                // anywhere. In that case release marks are not set.
                if (!GetCheckViolationResult(libraryList))
                {
                    return false;
                }

                // Models and templates are flagged for release only after a passing result.
                MarkEntitiesToRelease();
                return true;
            }
        }

        /// <summary>
        /// Unlike the other entry points, this throws instead of returning false when there is no
        /// login or when no library in the process list can be released. Report is cleared first
        /// and refilled through HandleUpdateReport during the run.
        /// </summary>
        public async Task<bool> MigrateAsync()
        {
            if (!serverDataProvider.CheckLoginToServer())
            {
                throw new InvalidOperationException("Not logged into server.");
            }

            Report.Clear();

            // The filter uses CanBeReleased on the cached process list; if no library passes, the
            // method throws below.
            var libraryListToMigrate = GetLibraryListToProcess().Where(i => i.CanBeReleased).ToList();
            if (!libraryListToMigrate.Any())
            {
                throw new InvalidOperationException("No libraries to import.");
            }

            // The Migrator gets the shared managers, serverDataProvider and partProviders, plus
            // five callbacks that pass its progress on to this service's report and events.
            migrator = new Migrator(libraryListToMigrate, modelManager, componentTemplateManager, serverDataProvider, partProviders,
                                    HandleUpdateReport, HandleEntityMigrationProgress,
                                    HandleBeginMigration, HandleEndMigration, HandleUpdateMigrationProgress);

            try
            {
                var libraryNameList = libraryListToMigrate.Select(i => i.Name).ToList();
                // Vault settings are saved and usage features tracked before the run starts, so
                // both happen even if the migration fails afterwards.
                vaultSettingsStorage.SaveSettings(libraryNameList);
                TrackFeatures(libraryListToMigrate);

                return await migrator.RunAsync();
            }
            finally
            {
                // Cleared even when the run throws, so StopMigration does nothing once the run has
                // ended.
                migrator = null;
            }
        }

        public void StopMigration()
        {
            migrator?.Stop();
        }

        /// <summary>
        /// Resets three flags on every model of every library type and then recomputes them:
        /// IsMultipleRelinked from models used more than once by releasable components, and
        /// IsRequired and IsReplaced through each process-list library. MarkMultipleRelinkedModels
        /// only ever sets its flag to true, so without the reset old marks would stay.
        /// </summary>
        public void UpdateModelsAttributes()
        {
            modelManager.GetModelList(ModelLibraryType.Undefined).ForEach(i =>
            {
                i.IsMultipleRelinked = false;
                i.IsRequired = false;
                i.IsReplaced = false;
            });

            MarkMultipleRelinkedModels();
            GetLibraryListToProcess().ForEach(i => (i as Library).MarkRequiredAndReplacedModels());
        }

        /// <summary>
        /// Lets the user pick a PcbLib for one missing footprint of a component. The footprint must
        /// be listed on the component under that name, compared with IsSameText, and currently
        /// missing; otherwise nothing happens. When the process list has more than one missing
        /// footprint, the user may apply the chosen library to all of them.
        /// </summary>
        public void ChooseFootprintModelLocation(ServerComponent component, string footprintName)
        {
            if (component == null || string.IsNullOrEmpty(footprintName))
            {
                return;
            }

            var footprintModel = component.ComponentData.Models.FirstOrDefault(i => i.Type == ModelType.Footprint
                                                                               && i.Name.IsSameText(footprintName)
                                                                               && !component.IsModelExists(i));
            if (footprintModel == null)
            {
                return;
            }

            // Only the first chosen path is used. Cancelling the picker or choosing nothing
            // returns without changes.
            if (!CommonHelper.TryToChooseLibrary(new string[] { ".PcbLib" }, false, GetDefaultLibrariesPath(), out string[] pathList) || !pathList.Any())
            {
                return;
            }

            var libraryPath = pathList[0];
            if (!CommonHelper.IsPcbLibraryFile(libraryPath) || !File.Exists(libraryPath))
            {
                return;
            }

            bool applyToAll = false;
            // With only one missing footprint there is nothing else it could apply to, so no
            // dialog is shown and applyToAll stays false.
            if (IsMultipleAbsentFootprintModelCase())
            {
                var libraryName = Path.GetFileNameWithoutExtension(libraryPath);
                // Cancelling this dialog leaves the footprint unchanged.
                if (!AskToChooseNewLocationForAllMissedFootprints(libraryName, footprintName, out applyToAll))
                {
                    return;
                }
            }

            List<Tuple<ServerComponent, ComponentModel>> infoList;
            if (!applyToAll)
            {
                infoList = new List<Tuple<ServerComponent, ComponentModel>>();
                infoList.Add(new Tuple<ServerComponent, ComponentModel>(component, footprintModel));
            }
            else
            {
                // Every missing footprint of every process-list component is included, not only
                // footprints with the same name.
                infoList = GetAbsentFootprintModelInfoList();
            }

            // Names are made unique ignoring case, so each footprint is loaded from the library
            // once even when many components share it; for example, SOIC8 and soic8 produce one
            // entry.
            var modelNameList = infoList.Select(i => i.Item2.Name).Distinct(StringComparer.OrdinalIgnoreCase).ToList();

            // The models must exist in the manager before components are pointed at them on the
            // next line.
            modelManager.CreateModelList(libraryPath, modelNameList);

            // Each component is relinked to the chosen library for its own footprint name.
            infoList.ForEach(i => i.Item1.Library.PrepareContentComponentFootprint(i.Item1, i.Item2.Name, libraryPath));

            // Each affected component is rechecked once; Distinct removes repeats when one
            // component had several missing footprints.
            infoList.Select(i => i.Item1).Distinct().ToList().ForEach(i => RecheckComponentModelsViolations(i));
        }

        /// <summary>
        /// Counts components, not models. The inner loop breaks on the first missing footprint, so
        /// a component with three missing footprints adds 1.
        /// </summary>
        public int GetComponentCountWithMissedFootprintModels()
        {
            var count = 0;

            foreach (var library in GetLibraryListToProcess())
            {
                foreach (var component in library.ComponentList)
                {
                    foreach (var model in component.ComponentData.Models)
                    {
                        if (model.Type == ModelType.Footprint && !component.IsModelExists(model))
                        {
                            count++;
                            break;
                        }
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Clears the cache and libraries first (LibraryList is emptied even if one Clear throws),
        /// then finalizes models, clears templates and clears the load context.
        /// </summary>
        public void Dispose()
        {
            ResetLibraryListToProcess();
            ClearLibraries();
            modelManager.FinalizeData();
            componentTemplateManager.Clear();
            loadContext?.Clear();
            CommonHelper.CleanupUnusedObjects();
        }

        /// <summary>
        /// Library type and count features are reported once per root library, so two sub-libraries
        /// of one split parent give a single report for the parent. Configuration and custom
        /// mapping features are reported once per migrated library.
        /// </summary>
        private void TrackFeatures(List<ILibrary> libraryList)
        {
            var rootLibraryList = GetRootLibraryList(libraryList);
            TrackBaseLibraryFeatures(rootLibraryList);

            foreach (var library in libraryList)
            {
                TrackConfigurationUsedFeature(library);
                TrackCustomPartChoiceMappingFeature(library);
            }
        }

        private void TrackBaseLibraryFeatures(List<ILibrary> libraryList)
        {
            foreach (var library in libraryList)
            {
                // A sub-library count is sent only for split roots.
                CommonHelper.TrackFeature(FeatureNameSourceLibraryType, library.ReadableType);
                CommonHelper.TrackFeature(FeatureNameComponentCount, library.ComponentDataCount);
                if (library.Settings.IsSplitted)
                {
                    CommonHelper.TrackFeature(FeatureNameSubLibraryCount, library.ChildLibraryList.Count);
                }
            }
        }

        private void TrackConfigurationUsedFeature(ILibrary library)
        {
            // Sent as the string Yes or No.
            var configurationUsed = library.Settings.ConfigurationUsed ? "Yes" : "No";
            CommonHelper.TrackFeature(FeatureNameConfigurationUsed, configurationUsed);
        }

        private void TrackCustomPartChoiceMappingFeature(ILibrary library)
        {
            // Only custom mappings with both field names set are reported, each as
            // nameField|partNumberField.
            var customPartChoiceMappingList = library.PartChoiceMappingList.Where(i => i.IsCustom && !string.IsNullOrEmpty(i.NameFieldName) && !string.IsNullOrEmpty(i.PartNumberFieldName)).ToList();
            customPartChoiceMappingList.ForEach(i => CommonHelper.TrackFeature(FeatureNameCustomPartChoiceMapping, i.NameFieldName + "|" + i.PartNumberFieldName));
        }

        /// <summary>
        /// Maps each library to its parent in LibraryList when it is some library's child, and
        /// otherwise to itself. The result keeps first-seen order and has no duplicates; for
        /// example, children A1 and A2 of A plus library B give [A, B].
        /// </summary>
        private List<ILibrary> GetRootLibraryList(List<ILibrary> libraryList)
        {
            var rootLibraryList = new List<ILibrary>();
            foreach (var library in libraryList)
            {
                var parentLibrary = LibraryList.FirstOrDefault(i => i.ChildLibraryList.Contains(library));
                var resultLibrary = parentLibrary ?? library;
                if (!rootLibraryList.Contains(resultLibrary))
                {
                    rootLibraryList.Add(resultLibrary);
                }
            }

            return rootLibraryList;
        }

        /// <summary>
        /// Despite its name, this raises the event synchronously on the caller's thread.
        /// </summary>
        private void DoProcessProgressAsync(ProgressEventArgs args)
        {
            ProcessProgressEvent?.Invoke(this, args);
        }

        private void DoEntityMigrationProgress(EntityMigrationProgressEventArgs args)
        {
            EntityMigrationProgressEvent?.Invoke(this, args);
        }

        private void DoBeginMigration(BeginMigrationEventArgs args)
        {
            BeginMigrationEvent?.Invoke(this, args);
        }

        private void DoEndMigration(EndMigrationEventArgs args)
        {
            EndMigrationEvent?.Invoke(this, args);
        }

        private void DoUpdateMigrationProgress(UpdateMigrationProgressEventArgs args)
        {
            UpdateMigrationProgressEvent?.Invoke(this, args);
        }

        private void DoConfigurationImported(EventArgs args)
        {
            ConfigurationImportedEvent?.Invoke(this, args);
        }

        /// <summary>
        /// Raises a progress event with the stage text and returns false when a handler set Cancel,
        /// so the caller stops before starting that stage.
        /// </summary>
        private bool ThrowProcessEventAndCheckCancel(string stage)
        {
            var processEventArgs = new ProgressEventArgs(stage);
            DoProcessProgressAsync(processEventArgs);
            return !processEventArgs.Cancel;
        }

        /// <summary>
        /// Adds the provider returned by GetMelreRen when the supply chain part manager returns
        /// one. When the active vault has a GUID, it also adds the enabled catalog providers whose
        /// provider GUID equals it, compared ignoring case. Every step is null-tolerant, so a
        /// missing part manager gives an empty list.
        /// </summary>
        private IEnumerable<IPartProvider> GetPartProviders()
        {
            var providers = new List<IPartProvider>();

            var melreRen = SupplyChainEntry.Instance?.PartManager?.GetMelreRen();
            if (melreRen != null)
            {
                providers.Add(melreRen);
            }

            var activeVaultGuid = DXP.Edms.GetDxpServerManager()?.GetEnterpriseVault()?.GetVaultGUID();
            if (!string.IsNullOrEmpty(activeVaultGuid))
            {
                var otherPartProviders = SupplyChainEntry.Instance?.PartManager?
                                                         .GetPartCatalogPartProviders()
                                                         ?.Where(provider => provider.Enabled && string.Equals(provider.ProviderInfo.Guid, activeVaultGuid, StringComparison.OrdinalIgnoreCase));
                if (otherPartProviders != null)
                {
                    providers.AddRange(otherPartProviders);
                }
            }

            return providers;
        }

        /// <summary>
        /// Starts the listed client servers first, then collects part providers, reloads vault
        /// settings, initializes serverDataProvider with those providers and loads server data step
        /// by step. Synchronous steps are posted to the UI dispatcher one at a time; asynchronous
        /// reloads are awaited directly. Each step waits for the one before it.
        /// </summary>
        private async Task InitializeAsync(string preferredFolderGuid)
        {
            await DispatchHelper.RunPostponedToUpdateUI(() => DXP.GlobalVars.Client.StartServer("UnifiedComponent"));
            await DispatchHelper.RunPostponedToUpdateUI(() => DXP.GlobalVars.Client.StartServer("SCH"));
            await DispatchHelper.RunPostponedToUpdateUI(() => DXP.GlobalVars.Client.StartServer("PCB"));
            await DispatchHelper.RunPostponedToUpdateUI(() => DXP.GlobalVars.Client.StartServer("SIM"));
            await DispatchHelper.RunPostponedToUpdateUI(() => DXP.GlobalVars.Client.StartServer("Melnotro.Edp.SupplyChain"));

            // Providers are collected before serverDataProvider.Initialize receives this same list
            // two steps later.
            await DispatchHelper.RunPostponedToUpdateUI(() => partProviders.AddRange(GetPartProviders()));
            await DispatchHelper.RunPostponedToUpdateUI(() => ServerHelper.ReloadVaultSettings());
            await DispatchHelper.RunPostponedToUpdateUI(() => serverDataProvider.Initialize(partProviders));
            await DispatchHelper.RunPostponedToUpdateUI(() => modelManager.InitializeData());
            await DispatchHelper.RunPostponedToUpdateUI(() => vaultSettingsStorage.Initialize());
            await serverDataProvider.GetLifeCycleDefinitionManager().ReloadDataAsync(serverDataProvider.Vault);
            await serverDataProvider.GetRevisionNamingSchemeManager().ReloadDataAsync(serverDataProvider.Vault);
            await serverDataProvider.ReloadComponentTypeTagListAsync();
            await serverDataProvider.ReloadFolderListAsync();
            await DispatchHelper.RunPostponedToUpdateUI(() => serverDataProvider.ReloadComponentTemplateInfoList());
            await serverDataProvider.ReloadAssociatedComponentTemplateListAsync();
            await DispatchHelper.RunPostponedToUpdateUI(() => serverDataProvider.ReloadManufacturerInfoList());
            // Resolved only after ReloadFolderListAsync has finished.
            await DispatchHelper.RunPostponedToUpdateUI(() => InitializePreferredFolderPath(preferredFolderGuid));
            isInitialized = true;
        }

        /// <summary>
        /// A null or empty GUID leaves the path empty.
        /// </summary>
        private void InitializePreferredFolderPath(string preferredFolderGuid)
        {
            preferredFolderPath = string.Empty;

            if (!string.IsNullOrEmpty(preferredFolderGuid))
            {
                preferredFolderPath = serverDataProvider.GetFolderFullPath(preferredFolderGuid);
            }
        }

        private void RefreshComponentTypeTagList()
        {
            serverDataProvider.ReloadComponentTypeTagList();
        }

        private void RefreshComponentTemplateList(List<ILibrary> libraryList)
        {
            serverDataProvider.ReloadComponentTemplateInfoList();
            libraryList.ForEach(i => i.RefreshComponentTemplate());
        }

        private void RefreshRevisionNamingSchemeList(List<ILibrary> libraryList)
        {
            serverDataProvider.GetRevisionNamingSchemeManager().ReloadData(serverDataProvider.Vault);
            libraryList.ForEach(i => i.RefreshRevisionNamingScheme());
        }

        private void RefreshLifeCycleDefinitionList(List<ILibrary> libraryList)
        {
            serverDataProvider.GetLifeCycleDefinitionManager().ReloadData(serverDataProvider.Vault);
            libraryList.ForEach(i => i.RefreshLifeCycleDefinition());
        }

        /// <summary>
        /// A PcbLib is registered in the shared load context, and the reader gets that context for
        /// this load and every later one. The tracker records success only when loading returns
        /// without throwing.
        /// </summary>
        private ILibraryData? LoadLibrary(string libraryFilePath)
        {
            using (var tracker = TrackingEngine.TrackStartAddLibrary(libraryFilePath))
            {
                var context = GetLoadContext();
                if (CommonHelper.IsPcbLibraryFile(libraryFilePath))
                {
                    context.RegisterLibrary(libraryFilePath);
                }

                var library = CommonHelper.GetLibraryDataReader().LoadLibraryWithContext(libraryFilePath, true, context);
                tracker.OperationSucceeded();
                return library;
            }
        }

        /// <summary>
        /// Integrated, source schematic and database libraries are accepted; source libraries only
        /// when the file is a PcbLib. Any other kind returns false.
        /// </summary>
        private bool IsSupportedLibrary(ILibraryData library)
        {
            switch (library.Kind())
            {
                case TLibraryType.eLibIntegrated:
                case TLibraryType.eLibSourceSchematicLibrary:
                case TLibraryType.eLibDatabase:
                    return true;
                case TLibraryType.eLibSource:
                    return CommonHelper.IsPcbLibraryFile(library.FilePath());
            }

            return false;
        }

        /// <summary>
        /// A database library gives one Library per sub-library entry, all built on the same
        /// library data; any other kind gives one Library with no sub-library data. Each Library
        /// receives the shared managers and the preferred folder path as it stands at creation
        /// time.
        /// </summary>
        private List<ILibrary> CreateLibraryList(ILibraryData libraryData)
        {
            var libraryList = new List<ILibrary>();

            if (libraryData.Kind() == TLibraryType.eLibDatabase)
            {
                var subLibrarySchemaDataList = libraryData.SubLibraryList();
                var interfaceListAdapter = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(subLibrarySchemaDataList);
                // The count comes from the adapter, while each item is read by index from the
                // sub-library list itself.
                for (int i = 0; i < interfaceListAdapter.GetCount(); i++)
                {
                    var library = new Library(libraryData, subLibrarySchemaDataList.GetSubLibraryData(i), serverDataProvider, directoryService,
                                              vaultSettingsStorage, modelManager, componentTemplateManager, parameterValueConvertor,
                                              serverParameterFactory, preferredFolderPath);
                    libraryList.Add(library);
                }
            }
            else
            {
                var library = new Library(libraryData, null, serverDataProvider, directoryService,
                                          vaultSettingsStorage, modelManager, componentTemplateManager, parameterValueConvertor, serverParameterFactory, preferredFolderPath);
                libraryList.Add(library);
            }

            return libraryList;
        }

        /// <summary>
        /// Checks only top-level file paths, ignoring case through IsSameText, so a file whose
        /// libraries are already loaded is rejected as a whole.
        /// </summary>
        private bool IsLibraryLoaded(string filePath)
        {
            return LibraryList.Any(i => i.FilePath.IsSameText(filePath));
        }

        /// <summary>
        /// Only clears the cache; the next GetLibraryListToProcess call rebuilds it from the
        /// current state.
        /// </summary>
        public void ResetLibraryListToProcess()
        {
            libraryListToProcess = null;
        }

        /// <summary>
        /// LibraryList is emptied in finally, so the list is cleared even when one library's Clear
        /// throws; that exception still propagates.
        /// </summary>
        private void ClearLibraries()
        {
            try
            {
                LibraryList.ForEach(i => i.Clear());
            }
            finally
            {
                LibraryList.Clear();
            }
        }

        /// <summary>
        /// Works recursively. A skipped library and everything below it are left out, a split
        /// library adds its children (each checked the same way), and an unsplit library adds
        /// itself. Example: split A with children A1 (skipped) and A2, plus B, gives [A2, B].
        /// </summary>
        private void AddLibraryToProcessList(ILibrary library, List<ILibrary> list)
        {
            if (library.Settings.IsSkipped)
            {
                return;
            }

            if (library.Settings.IsSplitted)
            {
                library.ChildLibraryList.ForEach(i => AddLibraryToProcessList(i, list));
            }
            else
            {
                list.Add(library);
            }
        }

        private List<ILibrary> CollectProcessLibraryList(List<ILibrary> libraryList)
        {
            var resultList = new List<ILibrary>();
            libraryList.ForEach(i => AddLibraryToProcessList(i, resultList));
            return resultList;
        }

        /// <summary>
        /// Flattens one level, each library followed by its direct children, regardless of skip or
        /// split state.
        /// </summary>
        private List<ILibrary> CollectTotalLibraryList(List<ILibrary> libraryList)
        {
            var resultList = new List<ILibrary>();
            libraryList.ForEach(i =>
            {
                resultList.Add(i);
                resultList.AddRange(i.ChildLibraryList);
            });
            return resultList;
        }

        /// <summary>
        /// Loads vault settings for the given libraries by name in one dispatcher post. Returns
        /// false if a cancel arrives before or during the load.
        /// </summary>
        private async Task<bool> LoadSettingsFromServerAsync(List<ILibrary> libraryList)
        {
            if (isCanceledProcessLibraries)
            {
                return false;
            }

            if (!ThrowProcessEventAndCheckCancel("Updating settings..."))
            {
                return false;
            }

            await DispatchHelper.RunPostponedToUpdateUI(() =>
            {
                using (var tracker = TrackingEngine.TrackStartLoadSettings())
                {
                    var libraryNameList = libraryList.Select(i => i.Name).ToList();
                    vaultSettingsStorage.LoadSettings(libraryNameList);
                    tracker.OperationSucceeded();
                }
            });

            return !isCanceledProcessLibraries;
        }

        /// <summary>
        /// Loads component data one library at a time, each as its own dispatcher post awaited
        /// before the next. The cancel flag and a progress stage are checked first, and the first
        /// cancel ends the loop with false.
        /// </summary>
        private async Task<bool> LoadLibrariesComponentListAsync(List<ILibrary> libraryList)
        {
            if (isCanceledProcessLibraries)
            {
                return false;
            }

            foreach (var library in libraryList)
            {
                if (isCanceledProcessLibraries)
                {
                    return false;
                }

                if (!ThrowProcessEventAndCheckCancel("Loading " + library.Name + " library components..."))
                {
                    return false;
                }

                await DispatchHelper.RunPostponedToUpdateUI(() => library.LoadComponentDataList());
            }

            return !isCanceledProcessLibraries;
        }

        private async Task<bool> LoadLibrariesComponentModelListAsync(List<ILibrary> libraryList)
        {
            if (isCanceledProcessLibraries)
            {
                return false;
            }

            foreach (var library in libraryList)
            {
                if (isCanceledProcessLibraries)
                {
                    return false;
                }

                if (!ThrowProcessEventAndCheckCancel("Loading " + library.Name + " library component models..."))
                {
                    return false;
                }

                // LoadModels is awaited directly instead of being posted to the dispatcher.
                await library.LoadModels();
            }

            return !isCanceledProcessLibraries;
        }

        /// <summary>
        /// Each library gets two dispatcher posts: the first loads parameter names and updates
        /// settings, the second rebuilds naming templates from the vault index and creates a backup
        /// if none exists. Cancel is checked between and inside the posts, so a stop can land after
        /// parameter names are loaded but before settings change.
        /// </summary>
        private async Task<bool> LoadLibrariesParametersAsync(List<ILibrary> libraryList)
        {
            if (isCanceledProcessLibraries)
            {
                return false;
            }

            foreach (var library in libraryList)
            {
                if (isCanceledProcessLibraries)
                {
                    return false;
                }

                if (!ThrowProcessEventAndCheckCancel("Loading " + library.Name + " library parameters..."))
                {
                    return false;
                }

                await DispatchHelper.RunPostponedToUpdateUI(() =>
                {
                    library.LoadParameterNameList();
                    // A return inside a dispatched action only ends that action; the check after
                    // the await is what turns the cancel into false.
                    if (isCanceledProcessLibraries)
                    {
                        return;
                    }

                    library.UpdateSettings();
                });

                if (isCanceledProcessLibraries)
                {
                    return false;
                }

                await DispatchHelper.RunPostponedToUpdateUI(() =>
                {
                    var libraryIndex = vaultSettingsStorage.GetLibraryIndex(library.Name);
                    if (libraryIndex != -1)
                    {
                        // Passes null entity settings, whereas SplitLibraries passes each child's
                        // own list.
                        library.Settings.RecreateEntityNamingTemplateList(serverDataProvider.GetFeatureAllowance(), libraryIndex, null);
                    }

                    if (isCanceledProcessLibraries)
                    {
                        return;
                    }

                    // The backup is created after UpdateSettings and the naming rebuild, and only
                    // when no backup exists yet.
                    if (!library.Settings.IsBackupCreated)
                    {
                        library.Settings.CreateBackup();
                    }
                });
            }

            return !isCanceledProcessLibraries;
        }

        /// <summary>
        /// Splits each library separately through SplitLibraries, so progress and cancel apply per
        /// library. Libraries that are not unsplit component libraries pass through unchanged.
        /// </summary>
        private async Task<bool> SplitLibraryListAsync(List<ILibrary> libraryList)
        {
            if (isCanceledProcessLibraries)
            {
                return false;
            }

            foreach (var library in libraryList)
            {
                if (isCanceledProcessLibraries)
                {
                    return false;
                }

                if (!ThrowProcessEventAndCheckCancel("Splitting " + library.Name + " library..."))
                {
                    return false;
                }

                await DispatchHelper.RunPostponedToUpdateUI(() =>
                {
                    using (var tracker = TrackingEngine.TrackStartSplitLibraryList())
                    {
                        // A one-element list reuses the filtering and sub-library setup of
                        // SplitLibraries for this library alone.
                        var list = new List<ILibrary> { library };
                        SplitLibraries(list);
                        tracker.OperationSucceeded();
                    }
                });
            }

            return !isCanceledProcessLibraries;
        }

        /// <summary>
        /// Prepares content for the flat process list only. UpdateModelsAttributes runs only when
        /// the loop completes; an early cancel return skips it.
        /// </summary>
        private async Task<bool> PrepareLibrariesContentAsync(List<ILibrary> libraryList)
        {
            if (isCanceledProcessLibraries)
            {
                return false;
            }

            foreach (var library in libraryList)
            {
                if (isCanceledProcessLibraries)
                {
                    return false;
                }

                if (!ThrowProcessEventAndCheckCancel("Preparing " + library.Name + " library content to import..."))
                {
                    return false;
                }

                await DispatchHelper.RunPostponedToUpdateUI(() =>
                {
                    // Checked again inside the post, because a cancel can arrive while the action
                    // waits in the dispatcher queue.
                    if (isCanceledProcessLibraries)
                    {
                        return;
                    }

                    library.PrepareContent();
                });
            }

            UpdateModelsAttributes();

            return !isCanceledProcessLibraries;
        }

        /// <summary>
        /// Any top-level library set to take templates from this library (its LibraryName matched
        /// to ReadableName with IsSameText) is reset to UseLibraryApplyPattern with empty names and
        /// GUIDs. After the reset it no longer references a library that was removed, merged or
        /// split.
        /// </summary>
        private void RemoveReferenceToLibraryComponentTemplate(ILibrary library)
        {
            LibraryList.Where(i => i.Settings.ComponentTemplate.Action == ComponentTemplateAction.ctaUseFromLibrary && Utils.IsSameText(i.Settings.ComponentTemplate.LibraryName, library.ReadableName)).ToList().
                        ForEach(i => i.Settings.ComponentTemplate = new ValueSettingsComponentTemplate(ComponentTemplateAction.UseLibraryApplyPattern, string.Empty, string.Empty, string.Empty, string.Empty));
        }

        /// <summary>
        /// Collects the root folder of each component, template and model folder path, and returns
        /// false as soon as one root cannot be found in the vault by HRID. Empty template and model
        /// paths are left out before their roots are taken.
        /// </summary>
        private bool IsAllTopLevelFoldersExists(List<ILibrary> libraryList)
        {
            var topFolderNameList = new List<string>();

            GetComponentFolderPaths(libraryList).ForEach(componentFolder => topFolderNameList.Add(CommonHelper.GetRootFolder(componentFolder)));

            componentTemplateManager.TemplateList.Select(i => i.FolderPath).Distinct().Where(i => !string.IsNullOrEmpty(i)).ToList().ForEach(templateFolder => topFolderNameList.Add(CommonHelper.GetRootFolder(templateFolder)));
            modelManager.GetModelList(ModelLibraryType.Undefined).Select(i => i.FolderPath).Distinct().Where(i => !string.IsNullOrEmpty(i)).ToList().ForEach(modelFolder => topFolderNameList.Add(CommonHelper.GetRootFolder(modelFolder)));
            foreach (var folderName in topFolderNameList.Distinct())
            {
                var folder = serverDataProvider.Vault.FolderByHRID(folderName, string.Empty);
                if (folder == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Distinct folder paths of all components in the given libraries, compared as exact
        /// strings.
        /// </summary>
        public List<string> GetComponentFolderPaths(List<ILibrary> libraryList)
        {
            var pathList = new List<string>();
            foreach (var library in libraryList)
            {
                pathList.AddRange(library.ComponentList.Select(i => i.FolderPath).Distinct().ToList());
            }

            return pathList.Distinct().ToList();
        }

        /// <summary>
        /// Fails when no library can be released or when any Error-level violation exists at
        /// general, template, library or component level; warnings never fail it. Every template in
        /// the manager is checked, not only those of the given libraries.
        /// </summary>
        private bool GetCheckViolationResult(List<ILibrary> libraryList)
        {
            if (!libraryList.Any(i => i.CanBeReleased))
            {
                return false;
            }

            if (ViolationList.Any(i => i.Level == ViolationLevel.Error))
            {
                return false;
            }

            foreach (var template in componentTemplateManager.TemplateList)
            {
                if (template.ViolationList.Any(i => i.Level == ViolationLevel.Error))
                {
                    return false;
                }
            }

            foreach (var library in libraryList)
            {
                if (library.ViolationList.Any(i => i.Level == ViolationLevel.Error))
                {
                    return false;
                }

                foreach (var component in library.ComponentList)
                {
                    if (component.ViolationList.Any(i => i.Level == ViolationLevel.Error))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Runs the part-choice availability check, then the top-level folder creation right, then
        /// per-folder modify rights.
        /// </summary>
        private void CheckGeneralViolations(List<ILibrary> libraryList)
        {
            CheckMigratePartChoiceAvailabilityViolation(libraryList);
            CheckTopLevelFolderCreationAccessRightViolation(libraryList);
            CheckModifyFolderAccessRightViolations(libraryList);
        }

        /// <summary>
        /// The vault operation query runs only when some top-level folder is missing. Two separate
        /// errors can be added: one when the query itself reports failure, and one when the
        /// operation looked up by its fixed GUID is absent or does not allow creation.
        /// </summary>
        private void CheckTopLevelFolderCreationAccessRightViolation(List<ILibrary> libraryList)
        {
            if (IsAllTopLevelFoldersExists(libraryList))
            {
                return;
            }

            var operationResult = serverDataProvider.Vault.GetOperations(string.Empty, string.Empty, false, new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]), null, null);
            if (!operationResult.GetResult().GetSuccess())
            {
                var errorText = "Check 'Top Level Folder Creation' access right error: " + operationResult.GetResult().GetMessage();
                ViolationList.Add(new ViolationGeneralCustom(errorText, ViolationLevel.Error));
            }

            var allFolderOperation = operationResult.GetOperationByGUID("00867B2F-6342-4343-B53C-BBB144DDD628");
            if (allFolderOperation == null || !allFolderOperation.GetCanCreate())
            {
                var errorText = "You do not have access right to create top level folder";
                ViolationList.Add(new ViolationGeneralCustom(errorText, ViolationLevel.Error));
            }
        }

        /// <summary>
        /// Adds warnings only: the vault's version text when it cannot migrate part choices, and a
        /// message when no part provider was found. Skipped entirely when no library has part
        /// choice mappings.
        /// </summary>
        private void CheckMigratePartChoiceAvailabilityViolation(List<ILibrary> libraryList)
        {
            if (!libraryList.Any(i => i.Settings.PartChoiceMappingList.Any()))
            {
                return;
            }

            // versionText carries the message that becomes the warning.
            if (!ServerHelper.IsMigratePartChoicesSupports(serverDataProvider.Vault, out string versionText))
            {
                ViolationList.Add(new ViolationGeneralCustom(versionText, ViolationLevel.Warning));
            }

            if (!partProviders.Any())
            {
                var errorText = "Melnotro or other Parts Providers not available. Part choices will not be imported.";
                ViolationList.Add(new ViolationGeneralCustom(errorText, ViolationLevel.Warning));
            }
        }

        /// <summary>
        /// For each distinct target folder path, finds the deepest folder that exists and reports
        /// an error unless the user can both create and update in it. Model folders are included
        /// only when components may not be released without models, and for those paths alone a
        /// missing folder is also an error. Example: model path A/B/C with only A/B present checks
        /// rights on A/B and reports that A/B/C does not exist.
        /// </summary>
        private void CheckModifyFolderAccessRightViolations(List<ILibrary> libraryList)
        {
            var pathList = new List<string>();

            var explicitFolderList = new List<string>();

            if (!Utils.ReleaseComponentsWithoutModels)
            {
                explicitFolderList.AddRange(modelManager.GetModelList(ModelLibraryType.Undefined).Select(i => i.FolderPath).Where(i => !string.IsNullOrEmpty(i)).Distinct().ToList());
                pathList.AddRange(explicitFolderList);
            }

            // Template folders are always checked, whatever the model setting.
            var componentTemplateFolderList = componentTemplateManager.TemplateList.Select(t => t.FolderPath).Where(i => !string.IsNullOrEmpty(i)).Distinct().ToList();
            pathList.AddRange(componentTemplateFolderList);

            foreach (var library in libraryList)
            {
                var libraryFolderList = library.ComponentList.Select(i => i.FolderPath).Where(i => !string.IsNullOrEmpty(i)).Distinct().ToList();
                pathList.AddRange(libraryFolderList);
            }

            pathList = pathList.Distinct().ToList();
            foreach (var path in pathList)
            {
                // Paths for which no folder exists at all are skipped here.
                var folder = ServerHelper.GetLastExistsFolder(serverDataProvider.Vault, path, out string lastExistsPath);
                if (folder == null)
                {
                    continue;
                }

                if (!folder.GetCanCreate() || !folder.GetCanUpdate())
                {
                    var errorText = "You do not have access right to modify folder " + lastExistsPath + ".";
                    ViolationList.Add(new ViolationGeneralCustom(errorText, ViolationLevel.Error));
                }

                // Compared ignoring case, so a model path that exists in full is not reported.
                if (explicitFolderList.Contains(path) && !path.Equals(lastExistsPath, StringComparison.OrdinalIgnoreCase))
                {
                    var errorText = "Folder '" + path + "' does not exist";
                    ViolationList.Add(new ViolationGeneralCustom(errorText, ViolationLevel.Error));
                }
            }
        }

        private void CheckLibrariesViolations(List<ILibrary> libraryList)
        {
            CheckLibrariesSettingsViolations(libraryList);
        }

        /// <summary>
        /// Validation data for revision naming schemes and lifecycles is reloaded once, and a
        /// failure becomes an error only when that feature is allowed. For each library it then
        /// adds warnings for template settings, parameter mappings, part choice mappings, datasheet
        /// settings and entity settings. Part choice violations use the library's configured level.
        /// </summary>
        private void CheckLibrariesSettingsViolations(List<ILibrary> libraryList)
        {
            var featureAllowance = serverDataProvider.GetFeatureAllowance();

            // errorText is reused as the out variable of each check and overwritten by the later
            // ones.
            if (!serverDataProvider.GetRevisionNamingSchemeManager().ReloadValidationData(serverDataProvider.Vault, out string errorText))
            {
                if (featureAllowance.RevisionNamingSchemes)
                {
                    ViolationList.Add(new ViolationGeneralCustom(errorText, ViolationLevel.Error));
                }
            }

            if (!serverDataProvider.GetLifeCycleDefinitionManager().ReloadValidationData(serverDataProvider.Vault, out errorText))
            {
                if (featureAllowance.Lifecycle)
                {
                    ViolationList.Add(new ViolationGeneralCustom(errorText, ViolationLevel.Error));
                }
            }

            foreach (var library in libraryList)
            {
                // Template value and circular reference checks run only when templates are
                // allowed.
                if (featureAllowance.ComponentTemplates)
                {
                    if (!CheckComponentTemplateValid(library, libraryList))
                    {
                        errorText = "Component template value in library " + library.Name + " is incorrect.";
                        library.ViolationList.Add(new ViolationLibrarySettings(errorText, library, ViolationLevel.Warning));
                    }

                    if (!CheckComponentTemplateCircularReference(library, libraryList))
                    {
                        errorText = "Component template circular reference detected.";
                        library.ViolationList.Add(new ViolationLibrarySettings(errorText, library, ViolationLevel.Warning));
                    }
                }

                // Each invalid parameter mapping adds its own warning, naming the first empty
                // field.
                foreach (var parameterMapping in library.Settings.ParameterMappingList)
                {
                    if (!IsValidParameterMapping(parameterMapping, out errorText))
                    {
                        library.ViolationList.Add(new ViolationLibraryParameterMappingIsInvalid(errorText, library, ViolationLevel.Warning));
                    }
                }

                // The level is read once per library, so each invalid mapping in it gets the same
                // level.
                var level = GetConfiguredViolationLevel(library, ViolationKind.LibraryPartChoiceMappingIsInvalid);
                if (level != ViolationLevel.NoReport)
                {
                    foreach (var partChoiceMapping in library.Settings.PartChoiceMappingList)
                    {
                        if (!IsValidPartChoiceMapping(partChoiceMapping, out errorText))
                        {
                            library.ViolationList.Add(new ViolationLibraryPartChoiceMappingIsInvalid(errorText, library, level));
                        }
                    }
                }

                // Datasheets are checked only for component libraries that include datasheets and
                // have mappings. Both the lifecycle and the revision scheme lookup use the same
                // fixed content type GUID.
                if (library.Kind == TLibraryKind.eComponent && library.Settings.IncludeDatasheets.Value && library.Settings.DatasheetMappingList.Any())
                {
                    if (featureAllowance.Lifecycle)
                    {
                        // Finds the first definition for that content type and then validates its
                        // GUID against the same type. A missing definition and a failed validation
                        // give different warnings.
                        var lifeCycleDefinition = serverDataProvider.GetLifeCycleDefinitionManager().FindFirstLifeCycleDefinition("E7A7EE4E-DBDC-4997-A540-238752C22516");
                        if (lifeCycleDefinition == null)
                        {
                            errorText = "Lifecycle Definition to import " + library.Name + " library datasheets is not found.";
                            library.ViolationList.Add(new ViolationLibrarySettings(errorText, library, ViolationLevel.Warning));
                        }
                        else if (!serverDataProvider.GetLifeCycleDefinitionManager().ValidateLifeCycleDefinition("E7A7EE4E-DBDC-4997-A540-238752C22516", lifeCycleDefinition.Guid))
                        {
                            errorText = $"Lifecycle Definition {lifeCycleDefinition.DisplayValue} for Datasheet entity settings in library {library.Name} is not found.";
                            library.ViolationList.Add(new ViolationLibrarySettings(errorText, library, ViolationLevel.Warning));
                        }
                    }

                    if (featureAllowance.RevisionNamingSchemes)
                    {
                        var revisionNamingScheme = serverDataProvider.GetRevisionNamingSchemeManager().FindFirstRevisionNamingScheme("E7A7EE4E-DBDC-4997-A540-238752C22516");
                        if (revisionNamingScheme == null)
                        {
                            errorText = "Revision Naming Scheme to import " + library.Name + " library datasheets is not found.";
                            library.ViolationList.Add(new ViolationLibrarySettings(errorText, library, ViolationLevel.Warning));
                        }
                        else if (!serverDataProvider.GetRevisionNamingSchemeManager().ValidateRevisionNamingScheme("E7A7EE4E-DBDC-4997-A540-238752C22516", revisionNamingScheme.Guid))
                        {
                            errorText = $"Revision Naming Scheme {revisionNamingScheme.DisplayValue} for Datasheet entity settings in library {library.Name} is not found.";
                            library.ViolationList.Add(new ViolationLibrarySettings(errorText, library, ViolationLevel.Warning));
                        }
                    }
                }

                // Only entity types the library uses are checked. The naming scheme and revision
                // scheme checks need RevisionNamingSchemes allowed, the lifecycle checks need
                // Lifecycle allowed, and the empty folder path check always applies.
                foreach (var entitySetting in library.Settings.EntityTypeSettingList)
                {
                    if (!library.IsUsedEntityType(entitySetting.EntityType))
                    {
                        continue;
                    }

                    if (featureAllowance.RevisionNamingSchemes)
                    {
                        if (string.IsNullOrEmpty(entitySetting.NamingScheme?.Value))
                        {
                            errorText = entitySetting.EntityName + " entity settings in library " + library.Name + " have empty naming scheme.";
                            library.ViolationList.Add(new ViolationLibrarySettings(errorText, library, ViolationLevel.Warning));
                        }
                    }

                    if (string.IsNullOrEmpty(entitySetting.FolderPath?.Value))
                    {
                        errorText = $"{entitySetting.EntityName} entity settings ({library.Category} category) in library {library.Name} have empty folder path. Check the corresponding template";
                        library.ViolationList.Add(new ViolationLibrarySettings(errorText, library, ViolationLevel.Warning));
                    }

                    if (featureAllowance.Lifecycle)
                    {
                        // A null value means no lifecycle was chosen; a chosen one must also
                        // validate against the entity's content type GUID.
                        if (entitySetting.LifeCycleDefinition?.Value == null)
                        {
                            errorText = entitySetting.EntityName + " entity settings in library " + library.Name + " have empty Lifecycle Definition.";
                            library.ViolationList.Add(new ViolationLibrarySettings(errorText, library, ViolationLevel.Warning));
                        }
                        else if (!serverDataProvider.GetLifeCycleDefinitionManager().ValidateLifeCycleDefinition(entitySetting.EntityContentTypeGuid, entitySetting.LifeCycleDefinition.Value.Guid))
                        {
                            errorText = $"Lifecycle Definition {entitySetting.LifeCycleDefinition.Value.DisplayValue} for {entitySetting.EntityName} entity settings in library {library.Name} is not found.";
                            library.ViolationList.Add(new ViolationLibrarySettings(errorText, library, ViolationLevel.Warning));
                        }
                    }

                    if (featureAllowance.RevisionNamingSchemes)
                    {
                        if (entitySetting.RevisionNamingScheme?.Value == null)
                        {
                            errorText = entitySetting.EntityName + " entity settings in library " + library.Name + " have empty Revision Naming Scheme.";
                            library.ViolationList.Add(new ViolationLibrarySettings(errorText, library, ViolationLevel.Warning));
                        }
                        else if (!serverDataProvider.GetRevisionNamingSchemeManager().ValidateRevisionNamingScheme(entitySetting.EntityContentTypeGuid, entitySetting.RevisionNamingScheme.Value.Guid))
                        {
                            errorText = $"Revision Naming Scheme {entitySetting.RevisionNamingScheme.Value.DisplayValue} for {entitySetting.EntityName} entity settings in library {library.Name} is not found.";
                            library.ViolationList.Add(new ViolationLibrarySettings(errorText, library, ViolationLevel.Warning));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fields are checked in the order server parameter, source parameter, type, and the first
        /// empty one sets the message. For example, an empty server parameter and an empty source
        /// parameter give only "Parameter cannot be empty".
        /// </summary>
        private bool IsValidParameterMapping(ParameterMapping parameterMapping, out string errorText)
        {
            if (string.IsNullOrEmpty(parameterMapping.ServerParameter))
            {
                errorText = "Parameter cannot be empty";
                return false;
            }

            if (string.IsNullOrEmpty(parameterMapping.SourceParameter))
            {
                errorText = "Source Library Parameter for '" + parameterMapping.ServerParameter + "' cannot be empty";
                return false;
            }

            if (string.IsNullOrEmpty(parameterMapping.Type))
            {
                errorText = "Type of '" + parameterMapping.ServerParameter + "' cannot be empty";
                return false;
            }

            errorText = string.Empty;
            return true;
        }

        /// <summary>
        /// A mapping is invalid only when exactly one of the two field names is set; both empty or
        /// both set pass.
        /// </summary>
        private bool IsValidPartChoiceMapping(PartChoiceMapping partChoiceMapping, out string errorText)
        {
            if (string.IsNullOrEmpty(partChoiceMapping.NameFieldName) && !string.IsNullOrEmpty(partChoiceMapping.PartNumberFieldName))
            {
                errorText = "Manufacturer parameter not selected";
                return false;
            }

            if (string.IsNullOrEmpty(partChoiceMapping.PartNumberFieldName) && !string.IsNullOrEmpty(partChoiceMapping.NameFieldName))
            {
                errorText = "Part Number parameter not selected";
                return false;
            }

            errorText = string.Empty;
            return true;
        }

        /// <summary>
        /// Skipped entirely when templates are not allowed. Otherwise each template in each
        /// library's priority list is checked for a server duplicate and for a release conflict
        /// between libraries.
        /// </summary>
        private void CheckComponentTemplatesViolations(List<ILibrary> libraryList)
        {
            if (!serverDataProvider.GetFeatureAllowance().ComponentTemplates)
            {
                return;
            }

            foreach (var library in libraryList)
            {
                foreach (var componentTemplate in componentTemplateManager.GetPrioritySourceLibraryTemplateList(library as Library))
                {
                    CheckComponentTemplateDuplicatesViolations(componentTemplate, library);
                    CheckComponentTemplateLibraryViolations(componentTemplate, library);
                }
            }
        }

        /// <summary>
        /// Only new templates (IsExistent false) that have a component type name and belong to
        /// component libraries are checked. If the server already links a template revision to that
        /// type name and its info is found, a duplicate violation is added at the configured level.
        /// </summary>
        private void CheckComponentTemplateDuplicatesViolations(ComponentTemplate componentTemplate, ILibrary library)
        {
            if (library.Kind != TLibraryKind.eComponent || componentTemplate.IsExistent || string.IsNullOrEmpty(componentTemplate.ComponentTypeName))
            {
                return;
            }

            var level = GetConfiguredViolationLevel(library, ViolationKind.ComponentTemplateIsDuplicated);
            if (level != ViolationLevel.NoReport)
            {
                var foundItemGuid = serverDataProvider.GetAssociatedComponentTemplateRevisionGuid(componentTemplate.ComponentTypeName);
                if (!string.IsNullOrEmpty(foundItemGuid))
                {
                    var foundComponentTemplate = serverDataProvider.GetComponentTemplateInfoByRevisionGuid(foundItemGuid, out bool isActualRevision);
                    if (foundComponentTemplate != null)
                    {
                        componentTemplate.ViolationList.Add(new ViolationComponentTemplateIsDuplicated(componentTemplate, library, foundComponentTemplate.Name, level));
                    }
                }
            }
        }

        /// <summary>
        /// Applies when a component library cannot be released and shares a new template with
        /// another library that can. The violation is then put on the template itself.
        /// </summary>
        private void CheckComponentTemplateLibraryViolations(ComponentTemplate componentTemplate, ILibrary library)
        {
            if (library.Kind != TLibraryKind.eComponent || library.CanBeReleased || componentTemplate.IsExistent)
            {
                return;
            }

            if (componentTemplate.SourceLibraryList.Any(i => i != library && i.CanBeReleased))
            {
                var text = $"Component template {componentTemplate.Name} used in different libraries but source library {library.Name} has errors and cannot be released";
                componentTemplate.ViolationList.Add(new ViolationComponentTemplatePriorityLibraryHasErrors(text, componentTemplate, null));
            }
        }

        /// <summary>
        /// Runs every per-component check on non-skipped components. IDs that are not automatic are
        /// collected in one dictionary across all libraries, so duplicates are caught between
        /// libraries too. Server item checks then run on the collected components, followed by
        /// duplicate searches and, when templates are allowed, reports for components without a
        /// template.
        /// </summary>
        private void CheckComponentsViolations(List<ILibrary> libraryList)
        {
            var featureAllowance = serverDataProvider.GetFeatureAllowance();

            // Keyed by the upper-cased ID and holding the first component seen with each ID.
            var totalComponentHridList = new Dictionary<string, ServerComponent>();

            foreach (var library in libraryList)
            {
                // Skipped components get no violations from any check below.
                var libraryComponentList = library.ComponentList.Where(i => !i.IsSkipped).ToList();
                foreach (var component in libraryComponentList)
                {
                    if (featureAllowance.ComponentTemplates)
                    {
                        CheckComponentTemplateHasErrorsViolations(library, component);
                    }

                    CheckComponentHRIDViolations(component, totalComponentHridList);
                    CheckComponentDescription(component);
                    CheckComponentModelsViolations(component);
                    CheckComponentDatasheetsViolations(library, component);
                    CheckComponentTypeViolations(library, component);
                    CheckComponentParametersViolations(library, component);
                    CheckComponentPinMappingsViolations(library, component);
                    CheckComponentSimulationViolations(library, component);
                }
            }

            // Only components with a manual, non-empty ID that was seen first reach the server
            // item check.
            var totalComponentList = totalComponentHridList.Values.ToList();
            CheckServerItemsViolations(serverDataProvider.Vault, totalComponentList);

            CheckComponentDuplicatesViolations(libraryList);

            if (featureAllowance.ComponentTemplates)
            {
                CheckComponentsTemplateNotFoundViolations(libraryList);
            }
        }

        /// <summary>
        /// Builds one search parameter set for each component library that has non-skipped
        /// components and at least one duplicate kind enabled. Parameter search also needs a unique
        /// field name. The local search always runs once parameters exist; the server search runs
        /// only when the vault supports REST search, and a failed server search adds an error.
        /// </summary>
        private void CheckComponentDuplicatesViolations(List<ILibrary> libraryList)
        {
            var paramList = new List<ComponentDuplicateSearchParams>();
            var libraryComponentList = new List<ServerComponent>();
            foreach (var library in libraryList)
            {
                if (library.Kind != TLibraryKind.eComponent)
                {
                    continue;
                }

                var componentList = library.ComponentList.Where(i => !i.IsSkipped).ToList();
                if (!componentList.Any())
                {
                    continue;
                }

                // Added before the enabled check, so components of libraries with both searches
                // off are still compared against by the local search.
                libraryComponentList.AddRange(componentList);

                var uniqueParameterName = library.Settings.ComponentUniqueField?.Value;
                var lookForDuplicatesByParameter = !string.IsNullOrEmpty(uniqueParameterName) && GetConfiguredViolationLevel(library, ViolationKind.ComponentIsDuplicatedByParameter) != ViolationLevel.NoReport;
                var lookForDuplicatesByPartChoice = GetConfiguredViolationLevel(library, ViolationKind.ComponentIsDuplicatedByPartChoice) != ViolationLevel.NoReport;
                if (lookForDuplicatesByParameter || lookForDuplicatesByPartChoice)
                {
                    var param = new ComponentDuplicateSearchParams(componentList, lookForDuplicatesByParameter, uniqueParameterName, lookForDuplicatesByPartChoice);
                    paramList.Add(param);
                }
            }

            if (!paramList.Any())
            {
                return;
            }

            // serverDuplicateInfoList stays empty when the vault lacks REST search support.
            var localDuplicateInfoList = new LocalComponentDuplicatesSearchService(serverDataProvider).Search(paramList, libraryComponentList);
            var serverDuplicateInfoList = new Dictionary<ServerComponent, List<ComponentDuplicateInfoBase>>();
            if (serverDataProvider.Vault.IsFeatureSupported("RestSearchSupport"))
            {
                if (!new ServerComponentDuplicatesSearchService(serverDataProvider).Search(paramList, out serverDuplicateInfoList, out string errorText))
                {
                    ViolationList.Add(new ViolationGeneralCustom(errorText, ViolationLevel.Error));
                }
            }

            CreateComponentsDuplicateViolations(localDuplicateInfoList, serverDuplicateInfoList);
        }

        /// <summary>
        /// When a component's template cannot be released, the descriptions of its error and
        /// warning violations are joined with "; " into one violation on the component. For
        /// example, template violations A and B give "A; B".
        /// </summary>
        private void CheckComponentTemplateHasErrorsViolations(ILibrary library, ServerComponent component)
        {
            if (library.Kind != TLibraryKind.eComponent || component.Template == null)
            {
                return;
            }

            if (component.Template.CanBeReleased)
            {
                return;
            }

            var errorTextList = component.Template.ViolationList.Where(i => i.Level == ViolationLevel.Error || i.Level == ViolationLevel.Warning).Select(i => i.Description).ToArray();
            var errorText = string.Join("; ", errorTextList);
            component.ViolationList.Add(new ViolationComponentTemplateHasErrors(errorText, component, null));
        }

        /// <summary>
        /// Components with automatic IDs are skipped, and an empty manual ID is a violation. Other
        /// IDs are compared upper-cased, so res1 and RES1 collide and the later component gets a
        /// duplicate violation pointing to the first.
        /// </summary>
        private void CheckComponentHRIDViolations(ServerComponent component, Dictionary<string, ServerComponent> totalComponentHridList)
        {
            if (component.IsAutoID)
            {
                return;
            }

            if (string.IsNullOrEmpty(component.ID))
            {
                component.ViolationList.Add(new ViolationComponentHRIDIsEmpty(component, null));
                return;
            }

            var hrid = component.ID.ToUpper();
            if (!totalComponentHridList.ContainsKey(hrid))
            {
                totalComponentHridList.Add(hrid, component);
            }
            else
            {
                var duplicateComponent = totalComponentHridList[hrid];
                component.ViolationList.Add(new ViolationComponentHRIDIsDuplicated(component, duplicateComponent, null));
            }
        }

        private void CheckComponentDescription(ServerComponent component)
        {
            if (component.Description.Length > DescriptionMaxLength)
            {
                component.ViolationList.Add(new ViolationComponentDescriptionTooLong(DescriptionMaxLength, component, null));
            }
        }

        /// <summary>
        /// Skipped when components may be released without models. Simulation files are looked for
        /// on disk unless they are VFS files, and each missing symbol or footprint adds a
        /// violation. A component with no symbol or footprint entries is reported in one of two
        /// ways: database libraries report the symbol from component data as missing, other kinds
        /// report no models. Then each resolved model is checked for description length and for
        /// symbol relinks.
        /// </summary>
        private void CheckComponentModelsViolations(ServerComponent component)
        {
            if (Utils.ReleaseComponentsWithoutModels)
            {
                return;
            }

            var containsFootprintModels = false;
            foreach (var model in component.ComponentData.Models)
            {
                if (model.Type == ModelType.Simulation)
                {
                    // VFS files and empty paths are not looked up on disk.
                    if (!model.IsVFSFile && !string.IsNullOrEmpty(model.FilePath) && !File.Exists(model.FilePath))
                    {
                        component.ViolationList.Add(new ViolationComponentSimulationFileNotFound(model.FilePath, component, null));
                    }
                }
                else if (model.Type == ModelType.Symbol || model.Type == ModelType.Footprint)
                {
                    // Set for symbols too, so any symbol or footprint entry counts as having
                    // models.
                    containsFootprintModels = true;
                    if (!component.IsModelExists(model))
                    {
                        if (model.Type == ModelType.Symbol)
                        {
                            component.ViolationList.Add(new ViolationComponentSymbolNotFound(model.Name, model.DisplayFilePath, component, null));
                        }
                        else if (model.Type == ModelType.Footprint)
                        {
                            var isIntegratedLinrary = component.Library.Type == TLibraryType.eLibIntegrated;
                            component.ViolationList.Add(new ViolationComponentFootprintNotFound(model.Name, model.DisplayFilePath, isIntegratedLinrary, component, null));
                        }
                    }
                }
            }

            if (!containsFootprintModels)
            {
                if (component.Library.Type == TLibraryType.eLibDatabase)
                {
                    component.ViolationList.Add(new ViolationComponentSymbolNotFound(component.ComponentData.SymbolName, component.ComponentData.SymbolPath, component, null));
                }
                else
                {
                    component.ViolationList.Add(new ViolationComponentHasNoModels(component, null));
                }
            }

            // This loop reads component.Models, the resolved models, while the checks above read
            // the ComponentData.Models entries.
            foreach (var model in component.Models)
            {
                // Models with a null description skip both the length check and the relink check.
                if (model.Description == null)
                {
                    continue;
                }

                if (model.Description.Length > DescriptionMaxLength)
                {
                    component.ViolationList.Add(new ViolationComponentModelDescriptionTooLong(DescriptionMaxLength, model.Name, component, null));
                }

                if (model.IsMultipleRelinked && model.Type == ModelType.Symbol)
                {
                    // A symbol marked as multiply relinked is reported only when the model from
                    // GetOriginalModel has a name different from OriginalName, ignoring case.
                    var originalModel = component.GetOriginalModel(model);
                    if (originalModel != null && !originalModel.Name.Equals(model.OriginalName, StringComparison.OrdinalIgnoreCase))
                    {
                        component.ViolationList.Add(new ViolationComponentHasDuplicatesByGeometryModels(model, originalModel, component, null));
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the four model violation types before rechecking, so the component's other
        /// violations stay.
        /// </summary>
        private void RecheckComponentModelsViolations(ServerComponent component)
        {
            component.ViolationList.Where(i => IsComponentModelViolation(i)).ToList().ForEach(i => component.ViolationList.Remove(i));
            CheckComponentModelsViolations(component);
        }

        /// <summary>
        /// Applies to component libraries only, and NoReport turns it off. Otherwise each absent
        /// datasheet URL gets its own violation.
        /// </summary>
        private void CheckComponentDatasheetsViolations(ILibrary library, ServerComponent component)
        {
            if (library.Kind != TLibraryKind.eComponent)
            {
                return;
            }

            var level = GetConfiguredViolationLevel(library, ViolationKind.ComponentDatasheetNotFound);
            if (level == ViolationLevel.NoReport)
            {
                return;
            }

            foreach (var dataSheet in component.Datasheets.Where(i => i.IsAbsent))
            {
                component.ViolationList.Add(new ViolationComponentDatasheetNotFound(dataSheet.URL, component, level));
            }
        }

        /// <summary>
        /// An empty type name, or the name None compared with Utils.IsSameText, counts as
        /// undefined.
        /// </summary>
        private void CheckComponentTypeViolations(ILibrary library, ServerComponent component)
        {
            if (library.Kind != TLibraryKind.eComponent)
            {
                return;
            }

            var level = GetConfiguredViolationLevel(library, ViolationKind.ComponentTypeIsUndefined);
            if (level == ViolationLevel.NoReport)
            {
                return;
            }

            if (string.IsNullOrEmpty(component.ComponentTypeName) || Utils.IsSameText(component.ComponentTypeName, "None"))
            {
                component.ViolationList.Add(new ViolationComponentTypeIsUndefined(component, level));
            }
        }

        /// <summary>
        /// Invalid values are reported when that kind is enabled, and always for required
        /// parameters. A valid but empty required value gets its own violation. System parameters
        /// are reported separately from the value checks.
        /// </summary>
        private void CheckComponentParametersViolations(ILibrary library, ServerComponent component)
        {
            if (library.Kind != TLibraryKind.eComponent)
            {
                return;
            }

            var levelInvalidParameter = GetConfiguredViolationLevel(library, ViolationKind.ComponentParameterValueIsInvalid);
            var calcInvalidParameters = levelInvalidParameter != ViolationLevel.NoReport;

            var levelSystemParameterExists = GetConfiguredViolationLevel(library, ViolationKind.ComponentParameterIsSystem);
            var calcSystemParameterExists = levelSystemParameterExists != ViolationLevel.NoReport;

            foreach (var parameter in component.Parameters)
            {
                if (parameter.IsInvalidValue)
                {
                    if (calcInvalidParameters || parameter.IsRequired)
                    {
                        // Required parameters get a null level; the configured level is used only
                        // for optional ones.
                        var level = parameter.IsRequired ? null : levelInvalidParameter;
                        component.ViolationList.Add(new ViolationComponentParameterValueIsInvalid(parameter, component, level));
                    }
                }
                else
                {
                    if (parameter.IsRequired && string.IsNullOrEmpty(parameter.DisplayValue))
                    {
                        component.ViolationList.Add(new ViolationComponentRequiredParameterValueIsEmpty(parameter, component, null));
                    }
                }

                if (parameter.IsSystem && calcSystemParameterExists)
                {
                    component.ViolationList.Add(new ViolationComponentParameterIsSystem(parameter, component, levelSystemParameterExists));
                }
            }
        }

        /// <summary>
        /// A configured pin mapping adds one violation at the configured level.
        /// </summary>
        private void CheckComponentPinMappingsViolations(ILibrary library, ServerComponent component)
        {
            if (library.Kind != TLibraryKind.eComponent)
            {
                return;
            }

            var level = GetConfiguredViolationLevel(library, ViolationKind.ComponentPinMappingNotSupported);
            if (level == ViolationLevel.NoReport)
            {
                return;
            }

            if (component.HasConfiguredPinMapping)
            {
                component.ViolationList.Add(new ViolationComponentPinMappingNotSupported(component, level));
            }
        }

        /// <summary>
        /// The raw simulation parameter text is put into the violation.
        /// </summary>
        private void CheckComponentSimulationViolations(ILibrary library, ServerComponent component)
        {
            if (library.Kind != TLibraryKind.eComponent)
            {
                return;
            }

            var level = GetConfiguredViolationLevel(library, ViolationKind.ComponentSimulationParametersSkipped);
            if (level == ViolationLevel.NoReport)
            {
                return;
            }

            var simulationParameters = component.ComponentData.SimulationParameters;
            if (!string.IsNullOrEmpty(simulationParameters))
            {
                component.ViolationList.Add(new ViolationComponentSimulationParametersSkipped(simulationParameters, component, level));
            }
        }

        /// <summary>
        /// Runs only when the library's template search data is available. Each non-skipped
        /// component without a template gets a violation, and the component type name is included
        /// only under UseLibraryApplyPattern.
        /// </summary>
        private void CheckComponentsTemplateNotFoundViolations(List<ILibrary> libraryList)
        {
            foreach (var library in libraryList.Where(i => i.Kind == TLibraryKind.eComponent))
            {
                if ((library as Library).GetSearchComponentTemplateData(libraryList, out List<ComponentTemplate> templateList, out ComponentTemplateAction action))
                {
                    foreach (var component in library.ComponentList.Where(i => !i.IsSkipped && i.Template == null))
                    {
                        var componentTypeName = action == ComponentTemplateAction.UseLibraryApplyPattern ? component.ComponentTypeName : string.Empty;
                        component.ViolationList.Add(new ViolationComponentTemplateNotFound(componentTypeName, component, null));
                    }
                }
            }
        }

        /// <summary>
        /// The no-template and pattern actions always pass. ctaUseFromLibrary needs a library in
        /// the list with that readable name, and ctaUseExisting needs the item and revision GUIDs
        /// in the cached server template list. Any other action fails.
        /// </summary>
        private bool CheckComponentTemplateValid(ILibrary library, List<ILibrary> libraryList)
        {
            var settings = library.Settings.ComponentTemplate;
            switch (settings.Action)
            {
                case ComponentTemplateAction.ctaNoTemplate:
                case ComponentTemplateAction.UseLibraryApplyPattern:
                    return true;
                case ComponentTemplateAction.ctaUseFromLibrary:
                    return libraryList.Any(i => Utils.IsSameText(i.ReadableName, settings.LibraryName));
                case ComponentTemplateAction.ctaUseExisting:
                    return FindComponentTemplateCacheItem(settings.ItemGuid, settings.RevisionGuid) != null;
            }

            return false;
        }

        /// <summary>
        /// Follows the chain of libraries that take templates from another library, remembering
        /// each one visited. The chain passes when it reaches a library that does not use
        /// ctaUseFromLibrary or a name that is not in the list, and fails when it revisits a
        /// library. Example: A→B→A returns false, A→B→C with no template returns true.
        /// </summary>
        private bool CheckComponentTemplateCircularReference(ILibrary library, List<ILibrary> libraryList)
        {
            if (library.Settings.ComponentTemplate.Action != ComponentTemplateAction.ctaUseFromLibrary)
            {
                return true;
            }

            var libraryWas = new List<ILibrary>();
            var currentLibrary = library;
            while (true)
            {
                if (currentLibrary == null || currentLibrary.Settings.ComponentTemplate.Action != ComponentTemplateAction.ctaUseFromLibrary)
                {
                    return true;
                }

                if (libraryWas.Contains(currentLibrary))
                {
                    return false;
                }

                libraryWas.Add(currentLibrary);
                var referencedLibraryName = currentLibrary.Settings.ComponentTemplate.LibraryName;
                currentLibrary = currentLibrary.Settings.ComponentTemplate.Action == ComponentTemplateAction.ctaUseFromLibrary ?
                                 libraryList.FirstOrDefault(i => Utils.IsSameText(i.ReadableName, referencedLibraryName)) :
                                 null;
            }
        }

        /// <summary>
        /// Combines local and server duplicate results per component. A component found in either
        /// dictionary gets at most one parameter-duplicate and one part-choice-duplicate violation,
        /// each combining both sources, at the level configured in that component's own library.
        /// </summary>
        private void CreateComponentsDuplicateViolations(Dictionary<ServerComponent, List<ComponentDuplicateInfoBase>> localDuplicateInfoList, Dictionary<ServerComponent, List<ComponentDuplicateInfoBase>> serverDuplicateInfoList)
        {
            var componentList = new List<ServerComponent>();
            componentList.AddRange(localDuplicateInfoList.Keys);
            componentList.AddRange(serverDuplicateInfoList.Keys);
            // Distinct, because a component can be a key in both dictionaries.
            foreach (var component in componentList.Distinct().ToList())
            {
                var localDuplicateInfoIndexedList = localDuplicateInfoList.ContainsKey(component) ? localDuplicateInfoList[component] : Enumerable.Empty<ComponentDuplicateInfoBase>();
                var serverDuplicateInfoIndexedList = serverDuplicateInfoList.ContainsKey(component) ? serverDuplicateInfoList[component] : Enumerable.Empty<ComponentDuplicateInfoBase>();

                var parameterInfoFromLocalList = localDuplicateInfoIndexedList.Where(i => i is ComponentDuplicateInfoByParameter).Select(i => i as ComponentDuplicateInfoByParameter);
                var parameterInfoFromServerList = serverDuplicateInfoIndexedList.Where(i => i is ComponentDuplicateInfoByParameter).Select(i => i as ComponentDuplicateInfoByParameter);
                if (parameterInfoFromLocalList.Any() || parameterInfoFromServerList.Any())
                {
                    var level = GetConfiguredViolationLevel(component.Library, ViolationKind.ComponentIsDuplicatedByParameter);
                    component.ViolationList.Add(new ViolationComponentIsDuplicatedByParameter(parameterInfoFromLocalList, parameterInfoFromServerList, component, level));
                }

                var partChoiceInfoFromLocalList = localDuplicateInfoIndexedList.Where(i => i is ComponentDuplicateInfoByPartChoice).Select(i => i as ComponentDuplicateInfoByPartChoice);
                var partChoiceInfoFromServerList = serverDuplicateInfoIndexedList.Where(i => i is ComponentDuplicateInfoByPartChoice).Select(i => i as ComponentDuplicateInfoByPartChoice);
                if (partChoiceInfoFromLocalList.Any() || partChoiceInfoFromServerList.Any())
                {
                    var level = GetConfiguredViolationLevel(component.Library, ViolationKind.ComponentIsDuplicatedByPartChoice);
                    component.ViolationList.Add(new ViolationComponentIsDuplicatedByPartChoice(partChoiceInfoFromLocalList, partChoiceInfoFromServerList, component, level));
                }
            }
        }

        /// <summary>
        /// These four types are the missing-file and missing-model violations that
        /// CheckComponentModelsViolations can add.
        /// </summary>
        private bool IsComponentModelViolation(ViolationComponentBase violation)
        {
            return violation is ViolationComponentHasNoModels || violation is ViolationComponentSymbolNotFound ||
                   violation is ViolationComponentFootprintNotFound || violation is ViolationComponentSimulationFileNotFound;
        }

        /// <summary>
        /// Both the item GUID and the revision GUID must match, compared with IsSameText.
        /// </summary>
        private ComponentTemplateInfo? FindComponentTemplateCacheItem(string itemGuid, string revisionGuid)
        {
            return serverDataProvider.GetComponentTemplateInfoList().FirstOrDefault(i => i.ItemGuid.IsSameText(itemGuid) && i.RevisionGuid.IsSameText(revisionGuid));
        }

        /// <summary>
        /// Ignores null data and data the report already contains.
        /// </summary>
        private void HandleUpdateReport(object sender, UpdateReportEventArgs args)
        {
            if (args.Data != null && !Report.Contains(args.Data))
            {
                Report.Add(args.Data);
            }
        }

        /// <summary>
        /// This handler and the three below only raise the Migrator's callbacks again as this
        /// service's events, with this service as sender.
        /// </summary>
        private void HandleEntityMigrationProgress(object sender, EntityMigrationProgressEventArgs args)
        {
            DoEntityMigrationProgress(args);
        }

        private void HandleBeginMigration(object sender, BeginMigrationEventArgs args)
        {
            DoBeginMigration(args);
        }

        private void HandleEndMigration(object sender, EndMigrationEventArgs args)
        {
            DoEndMigration(args);
        }

        private void HandleUpdateMigrationProgress(object sender, UpdateMigrationProgressEventArgs args)
        {
            DoUpdateMigrationProgress(args);
        }

        /// <summary>
        /// Clears general violations, the violations of every template in the manager, and those of
        /// the given libraries only.
        /// </summary>
        private void ClearViolations(List<ILibrary> libraryList)
        {
            ViolationList.Clear();
            componentTemplateManager.TemplateList.ForEach(i => i.ViolationList.Clear());
            libraryList.ForEach(i => i.ClearViolations());
        }

        /// <summary>
        /// This returns null when the library has no setting for this kind. Null is not equal to
        /// ViolationLevel.NoReport, so an unconfigured kind counts as enabled, and callers pass null
        /// through as the violation level.
        /// </summary>
        private ViolationLevel? GetConfiguredViolationLevel(ILibrary library, ViolationKind kind)
        {
            var level = library.Settings.ViolationList.FirstOrDefault(i => i.Kind == kind)?.Level;
            return level;
        }

        /// <summary>
        /// Clears every component's template and then, when the library has template search data,
        /// gives each component the first matching template. Under UseLibraryApplyPattern a
        /// template matches by component type name, and a template with no type name matches
        /// components of type None. Under any other action the first template in the list goes to
        /// every component.
        /// </summary>
        private void UpdateComponentTemplateLinks(List<ILibrary> libraryList)
        {
            foreach (var sourceLibrary in libraryList.Where(i => i.Kind == TLibraryKind.eComponent))
            {
                // Reset first, so components of a library that no longer has template search data
                // end up with no template.
                sourceLibrary.ComponentList.ForEach(i => i.Template = null);

                if ((sourceLibrary as Library).GetSearchComponentTemplateData(libraryList, out List<ComponentTemplate> templateList, out ComponentTemplateAction action))
                {
                    foreach (var component in sourceLibrary.ComponentList)
                    {
                        var template = templateList.FirstOrDefault(i =>
                        {
                            if (action == ComponentTemplateAction.UseLibraryApplyPattern)
                            {
                                if (!string.IsNullOrEmpty(i.ComponentTypeName) && Utils.IsSameText(i.ComponentTypeName, component.ComponentTypeName))
                                {
                                    return true;
                                }

                                if (string.IsNullOrEmpty(i.ComponentTypeName) && Utils.IsSameText(component.ComponentTypeName, "None"))
                                {
                                    return true;
                                }

                                return false;
                            }

                            // For any action other than the pattern, the first template matches.
                            return true;
                        });
                        if (template != null)
                        {
                            component.Template = template;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects models used by releasable components of component libraries: source-library
        /// models go into a set, datasheet models into a list. A model that appears more than once
        /// across both is flagged. A datasheet model listed twice, or found in both, is flagged; a
        /// source model shared by two components appears in the set only once.
        /// </summary>
        private void MarkMultipleRelinkedModels()
        {
            var sourceLibraryModelList = new HashSet<LibraryModel>();
            var datasheetModelList = new List<LibraryModel>();
            GetLibraryListToProcess().Where(i => i.Kind == TLibraryKind.eComponent).SelectMany(i => i.ComponentList.Where(j => j.CanBeReleased)).ToList()
                          .ForEach(i => i.AddModelsToInfoList(sourceLibraryModelList, datasheetModelList));

            var modelInfoList = new List<LibraryModel>();
            modelInfoList.AddRange(sourceLibraryModelList);
            modelInfoList.AddRange(datasheetModelList);

            // GroupBy uses the same default equality as the HashSet above.
            foreach (var modelList in modelInfoList.GroupBy(i => i).Where(i => i.Count() > 1))
            {
                modelList.Key.IsMultipleRelinked = true;
            }
        }

        /// <summary>
        /// Clears the release and migrated flags on every model and template, then lets each
        /// process-list library mark what it needs released. Entities no longer used therefore stay
        /// unmarked.
        /// </summary>
        private void MarkEntitiesToRelease()
        {
            modelManager.GetModelList(ModelLibraryType.Undefined).ForEach(i =>
            {
                i.IsMustBeReleased = false;
                i.IsMigrated = false;
            });
            componentTemplateManager.TemplateList.ForEach(i =>
            {
                i.IsMustBeReleased = false;
                i.IsMigrated = false;
            });

            // The null-conditional skips list entries that are not Library instances.
            GetLibraryListToProcess().ForEach(i => (i as Library)?.MarkMustBeReleasedEntities());
        }

        private void WriteConfiguration(Stream stream)
        {
            // Writes indented UTF-8 JSON without taking ownership of the stream; the caller's
            // using block closes the file.
            using var writer = JsonReaderWriterFactory.CreateJsonWriter(stream, Encoding.UTF8, false, true, "  ");

            var config = PrepareConfigurationDataToExport();

            var ser = new DataContractJsonSerializer(typeof(ConfigurationStoreData));
            ser.WriteObject(writer, config);

            writer.Flush();
        }

        /// <summary>
        /// Reads only the version part, using its own contract type, so an unsupported major
        /// version is rejected before the full contract is parsed.
        /// </summary>
        private void ReadAndCheckConfigurationVersion(byte[] data)
        {
            using var reader = JsonReaderWriterFactory.CreateJsonReader(data, 0, data.Length, Encoding.UTF8, XmlDictionaryReaderQuotas.Max, null);

            var ser = new DataContractJsonSerializer(typeof(ConfigurationVersionStoreData));
            var loadedData = ser.ReadObject(reader) as ConfigurationVersionStoreData;
            CheckVersion(loadedData);
        }

        /// <summary>
        /// Parses the same bytes again with the full contract. A result that is not a
        /// ConfigurationStoreData becomes null and throws in AnalizeImportedConfigurationData.
        /// </summary>
        private void ReadAndApplyConfiguration(byte[] data, out bool isApplied)
        {
            using var reader = JsonReaderWriterFactory.CreateJsonReader(data, 0, data.Length, Encoding.UTF8, XmlDictionaryReaderQuotas.Max, null);

            var ser = new DataContractJsonSerializer(typeof(ConfigurationStoreData));
            var loadedData = ser.ReadObject(reader) as ConfigurationStoreData;
            AnalizeImportedConfigurationData(loadedData, out isApplied);
        }

        private ConfigurationStoreData PrepareConfigurationDataToExport()
        {
            var data = new ConfigurationStoreData();
            data.Version = ExportVersion();
            data.LibraryList = ExportLibraryListConfiguration();
            return data;
        }

        private VersionStoreData ExportVersion()
        {
            return new VersionStoreData
            {
                Major = ConfigStructureMajorVersion,
                Minor = ConfigStructureMinorVersion
            };
        }

        /// <summary>
        /// Writes one entry per top-level library with an empty sub-library name, followed by one
        /// entry per child carrying the parent's file path and table name plus the child's readable
        /// name. On import, an empty sub-library name marks a parent entry.
        /// </summary>
        private List<LibraryStoreData> ExportLibraryListConfiguration()
        {
            var libraryList = new List<LibraryStoreData>();

            foreach (var library in LibraryList)
            {
                var libraryData = new LibraryStoreData();
                libraryData.FilePath = library.FilePath;
                libraryData.TableName = library.TableName;
                libraryData.SubLibraryName = string.Empty;
                libraryData.Settings = ExportService.ExportLibrarySettings(library.Settings);
                libraryList.Add(libraryData);

                foreach(var childLibrary in library.ChildLibraryList)
                {
                    var childLibraryData = new LibraryStoreData();
                    // The parent's path and table are stored here, so on import a child is found
                    // by its parent's file path and table name plus its own name.
                    childLibraryData.FilePath = library.FilePath;
                    childLibraryData.TableName = library.TableName;
                    childLibraryData.SubLibraryName = childLibrary.ReadableName;
                    childLibraryData.Settings = ExportService.ExportLibrarySettings(childLibrary.Settings);
                    libraryList.Add(childLibraryData);
                }
            }

            return libraryList;
        }

        /// <summary>
        /// Null data, a missing version or a major version outside 1..2 throws. For example, major
        /// 3 is rejected, while majors 1 and 2 pass whatever the minor number.
        /// </summary>
        private void CheckVersion(ConfigurationVersionStoreData data)
        {
            if (data == null)
            {
                throw new Exception("Read version data error");
            }

            if (data.Version == null)
            {
                throw new Exception("Version data is absent");
            }

            if (data.Version.Major <= 0 || data.Version.Major > ConfigStructureMajorVersion)
            {
                throw new Exception("File version not supported");
            }
        }

        /// <summary>
        /// Entries without a file path are ignored. Each parent entry that matches a loaded library
        /// by path and table name has its settings imported, and the library is then merged and
        /// split again. After that, each child's stored settings are applied when a matching entry
        /// exists. Every child of a matched parent is adjusted to the allowed features and
        /// prepared, whether or not it had stored settings.
        /// </summary>
        private void AnalizeImportedConfigurationData(ConfigurationStoreData data, out bool isApplied)
        {
            if (data == null)
            {
                throw new Exception("Read data error");
            }

            isApplied = false;

            // Parents and children are told apart only by whether SubLibraryName is empty.
            var parentLibraryDataList = data.LibraryList.Where(i => !string.IsNullOrEmpty(i.FilePath) && string.IsNullOrEmpty(i.SubLibraryName));
            var childLibraryDataList = data.LibraryList.Where(i => !string.IsNullOrEmpty(i.FilePath) && !string.IsNullOrEmpty(i.SubLibraryName));

            foreach (var parentLibraryData in parentLibraryDataList)
            {
                var parentLibrary = LibraryList.FirstOrDefault(i => i.FilePath.IsSameText(parentLibraryData.FilePath) && i.TableName.IsSameText(parentLibraryData.TableName));
                if (parentLibrary == null)
                {
                    continue;
                }

                // One ImportService instance is used for the parent and all its children.
                var importService = new ImportService(directoryService);
                importService.ImportLibrarySettings(parentLibraryData.Settings, parentLibrary.Settings, parentLibrary.ParameterNameList,
                                                    serverDataProvider.GetRevisionNamingSchemeManager(), serverDataProvider.GetLifeCycleDefinitionManager());
                // Set as soon as any parent is applied, so a partial match still counts as a
                // success.
                isApplied = true;

                var parentLibraryList = new List<ILibrary> { parentLibrary };
                MergeLibraries(parentLibraryList);
                // Children are rebuilt after the parent's settings are imported, and the loop
                // below walks the rebuilt list.
                SplitLibraries(parentLibraryList);

                foreach (var childLibrary in parentLibrary.ChildLibraryList)
                {
                    // The child entry must match on path, table name and readable name, all
                    // ignoring case.
                    var childLibraryData = childLibraryDataList.FirstOrDefault(i => i.FilePath.IsSameText(childLibrary.FilePath) && i.TableName.IsSameText(childLibrary.TableName) && i.SubLibraryName.IsSameText(childLibrary.ReadableName));
                    if (childLibraryData != null)
                    {
                        importService.ImportLibrarySettings(childLibraryData.Settings, childLibrary.Settings, childLibrary.ParameterNameList,
                                                            serverDataProvider.GetRevisionNamingSchemeManager(), serverDataProvider.GetLifeCycleDefinitionManager());
                        isApplied = true;
                    }

                    childLibrary.FixSettingsAccordingToFeaturesAllowance();
                    childLibrary.PrepareContent();
                }
            }

            ResetLibraryListToProcess();

            UpdateModelsAttributes();
        }

        /// <summary>
        /// Created on first use and kept for the life of the service.
        /// </summary>
        private ILibraryLoadContext GetLoadContext()
        {
            if (loadContext == null)
            {
                var libraryDataReader = CommonHelper.GetLibraryDataReader();
                loadContext = libraryDataReader.CreateLibraryLoadContext();
            }

            return loadContext;
        }

        /// <summary>
        /// One entry per missing footprint reference, so a component can appear several times.
        /// </summary>
        private List<Tuple<ServerComponent, ComponentModel>> GetAbsentFootprintModelInfoList()
        {
            var list = new List<Tuple<ServerComponent, ComponentModel>>();

            foreach (var library in GetLibraryListToProcess())
            {
                foreach (var component in library.ComponentList)
                {
                    foreach (var model in component.ComponentData.Models)
                    {
                        if (model.Type == ModelType.Footprint && !component.IsModelExists(model))
                        {
                            list.Add(new Tuple<ServerComponent, ComponentModel>(component, model));
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Stops at the second missing footprint seen, on the same component or another; true means
        /// at least two.
        /// </summary>
        private bool IsMultipleAbsentFootprintModelCase()
        {
            var count = false;
            foreach (var library in GetLibraryListToProcess())
            {
                foreach (var component in library.ComponentList)
                {
                    foreach (var model in component.ComponentData.Models)
                    {
                        if (model.Type == ModelType.Footprint && !component.IsModelExists(model))
                        {
                            if (count)
                            {
                                return true;
                            }

                            count = true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The first option keeps the choice to this footprint; the second, returned as trButton2,
        /// applies it to all missing footprints. Cancel returns false, and any other result goes
        /// ahead with applyToAll false.
        /// </summary>
        private bool AskToChooseNewLocationForAllMissedFootprints(string libraryName, string footprintName, out bool applyToAll)
        {
            var caption = "Apply PcbLib Selection";
            var title = "Selected library can be used as a source library to fix missing footprint issues";
            var text = "Choose when it should be used:";

            var items = new List<string>
            {
                $"Use {libraryName} as a source for current case\nUse this library for {footprintName} only",
                "Use " + libraryName + " as a source for all cases\nLibrary will be used for all missing footprints"
            };

            var taskDialogResult = DXP.Utils.RunTaskDialog(caption, title, text, items, TaskDialogIcon.Warning, TaskDialogCommonButtons.Cancel, null);
            applyToAll = taskDialogResult == TaskDialogResult.trButton2;
            return taskDialogResult != TaskDialogResult.Cancel;
        }

        /// <summary>
        /// Reads the installed relative path from the IntegratedLibrary server options. The result
        /// is empty when no options reader is available or the value is absent.
        /// </summary>
        private string GetDefaultLibrariesPath()
        {
            var installedRootPath = string.Empty;

            var serverReader = DXP.Utils.ServerOptionsReader("IntegratedLibrary", false);
            if (serverReader == null)
            {
                return installedRootPath;
            }

            installedRootPath = serverReader.ReadString("Add Remove", "InstalledRelativePath", string.Empty);
            return installedRootPath;
        }

        /// <summary>
        /// Each loaded PcbLib is tried in LibraryList order against the footprints still missing
        /// that it can contain. The models are created in the manager and each component is
        /// relinked. On success, the matching footprint-not-found violation is removed and the
        /// entry dropped, so later PcbLibs do not try it again.
        /// </summary>
        private void FixMissedFootprintsIssues()
        {
            if (!canTryToFixMissedFootprintsIssues)
            {
                return;
            }

            // Cleared before any work, so the flag stays off even when relinking finds nothing.
            canTryToFixMissedFootprintsIssues = false;

            // Only top-level loaded libraries are used as candidate PcbLibs.
            var pcbLibraryPathList = LibraryList.Select(i => i.FilePath).Where(i => CommonHelper.IsPcbLibraryFile(i)).ToList();
            if (!pcbLibraryPathList.Any())
            {
                return;
            }

            var modelInfoList = GetAbsentFootprintModelInfoList();
            if (!modelInfoList.Any())
            {
                return;
            }

            foreach (var pcbLibraryPath in pcbLibraryPathList)
            {
                // Stops early once every missing footprint has been relinked.
                if (!modelInfoList.Any())
                {
                    return;
                }

                // CanBeLocatedInLibrary decides for each model whether this PcbLib is a candidate.
                var modelInfoIndexList = modelInfoList.Where(i => i.Item2.CanBeLocatedInLibrary(pcbLibraryPath)).ToList();
                if (modelInfoIndexList.Any())
                {
                    var modelNameList = modelInfoIndexList.Select(i => i.Item2.Name).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                    modelManager.CreateModelList(pcbLibraryPath, modelNameList);
                    modelInfoIndexList.ForEach(i =>
                    {
                        // Only a successful relink removes the violation and the pending entry; a
                        // failed one stays for the next PcbLib.
                        if (i.Item1.Library.PrepareContentComponentFootprint(i.Item1, i.Item2.Name, pcbLibraryPath))
                        {
                            // The violation is matched by footprint name and display location,
                            // both compared ignoring case.
                            var violation = i.Item1.ViolationList.FirstOrDefault(j => j is ViolationComponentFootprintNotFound label && label.Name.IsSameText(i.Item2.Name) && label.Location.IsSameText(i.Item2.DisplayFilePath));
                            if (violation != null)
                            {
                                i.Item1.ViolationList.Remove(violation);
                            }

                            // Removing from modelInfoList here does not disturb the loop, which
                            // iterates the separate modelInfoIndexList.
                            modelInfoList.Remove(i);
                        }
                    });
                }
            }
        }
    }
}
