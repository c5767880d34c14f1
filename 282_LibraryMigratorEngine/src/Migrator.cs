/*
 * Migrates a set of source libraries into a server vault and reports each step through handlers
 * supplied by the caller. RunAsync fixes the order of work. It first hashes templates and rewrites
 * model parameters, then assigns Item IDs and GUIDs to everything still to be released. Next it
 * creates template folders, component types and templates, and releases models unless components
 * are released without them. Last, each component library gets its folders, datasheets,
 * components, part choices and item manager rule. Progress is counted against a total fixed before
 * any work starts. Stop sets a flag that CheckStopped turns into a StopException at the next
 * checkpoint.
 */
using Melnotro.Common.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;
using Melnotro.Services.PartCatalog.Contracts.LegacyCompatible;
using Melnotro.SupplyChain.Views;
using static Basic.DotNetHelpers;
using DXP;
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.ComponentTemplateManager;
using LibraryMigrator.Engine.ComponentTemplateManager.Types;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Engine.ModelManager;
using LibraryMigrator.Engine.ModelManager.Types;
using LibraryMigrator.Engine.PartChoices;
using LibraryMigrator.Engine.Report;
using LibraryMigrator.Engine.Violations;
using Microsoft.Win32;
using RT_ClientServerInterface;
using Rt_ComponentLibrary;
using Rt_EDesignData;
using Rt_EDMS;
using Rt_Schematic;
using RT_PCB;
using TObjectId = Rt_Schematic.TObjectId;
using TObjectSet = Rt_Schematic.TObjectSet;
using rt_basic;
using RT_CommonInterfaces;
using RT_InterfaceListAdapter;
using IULB_ItemRevisionsResult = Rt_EDMS.IULB_ItemRevisionsResult;
using Utils = LibraryMigrator.Contracts.Utils;
using Rt_AdvSim;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.IO;

namespace LibraryMigrator.Engine
{
    public partial class Migrator
    {
        /// <summary>
        /// The target vault, taken from serverDataProvider.Vault in the constructor. Folder
        /// creation, HRID requests, item and link creation and revision lookups all go through it.
        /// </summary>
        private IEDMS_Vault vault;
        private IServerDataProvider serverDataProvider;
        /// <summary>
        /// The design data server, fetched once at construction. Here it is used only to set the
        /// initial revision id of datasheet and component revisions from their revision naming
        /// scheme.
        /// </summary>
        private IEDesignDataInterface designData;
        /// <summary>
        /// A running counter behind ReportData.Id. CreateReportData increments it before use, so
        /// the first entry gets 1 and ids keep rising across runs of the same instance.
        /// </summary>
        private int reportDataId;
        /// <summary>
        /// Set by Stop and polled by CheckStopped. Nothing here clears it, so after a stop, a later
        /// RunAsync on the same instance throws at its first checkpoint.
        /// </summary>
        private bool isStopped;
        /// <summary>
        /// Set when a component library fails with anything other than StopException. The run
        /// carries on, and RunAsync ends with the "Released with errors" message.
        /// </summary>
        private bool hasErrors;
        /// <summary>
        /// True when a finished run had library errors, or when an exception other than
        /// StopException escaped. ThrowEndMigrationEvent then computes and tracks the failure
        /// percentage.
        /// </summary>
        private bool hasFailure;
        /// <summary>
        /// The libraries to migrate. Component-kind libraries supply components and datasheets, and
        /// the component steps skip libraries of model kind.
        /// </summary>
        private List<ILibrary> libraryList;
        /// <summary>
        /// Holds the symbol, footprint and simulation models with their release flags.
        /// GetModelList(ModelLibraryType.Undefined) is used wherever all models are counted.
        /// </summary>
        private LibraryModelManager modelManager;
        /// <summary>
        /// The source of component templates, selected per library through
        /// GetPrioritySourceLibraryTemplateList.
        /// </summary>
        private LibraryComponentTemplateManager componentTemplateManager;
        /// <summary>
        /// Part providers queried for part choices. When the sequence is empty,
        /// ReleaseComponentLibrary skips part choice migration altogether.
        /// </summary>
        private readonly IEnumerable<IPartProvider> partProviders;

        private const string CTemplateVaultGUID = "TemplateVaultGUID";
        private const string CTemplateItemGUID = "TemplateItemGUID";
        private const string CTemplateRevisionGUID = "TemplateRevisionGUID";
        private const string CNamingScheme = "$$!NAMING_SCHEME!$$";

        private const string CConfigureVisibilityOnAdd = "ConfigureVisibilityOnAdd";
        private const string CFmtParameterVisibility = "ParameterVisibility_{0}";
        /// <summary>
        /// The HRID prefix tested by IsFolderColumnVisibilityParameterExists. It is matched as a
        /// case-insensitive prefix, not as a whole name.
        /// </summary>
        private const string FolderParamColumnVisibility = "ColumnVisibility_";
        /// <summary>
        /// Subfolder name appended to a component folder path, giving the folder that holds that
        /// component's file datasheets.
        /// </summary>
        private const string FolderNameDatasheets = "Datasheets";
        private const string ComponentParamLifeCycle = "LifeCycle";
        /// <summary>
        /// The one hidden parameter name that UpdateSchComponentParameters keeps on symbols.
        /// CreateComponentTemplate also adds it as the first template parameter.
        /// </summary>
        private const string ComponentParamComment = "Comment";

        #region Events
        /// <summary>
        /// Any of these handlers may be null. Each Throw method checks its handler before raising
        /// the event.
        /// </summary>
        private EventHandler<UpdateReportEventArgs> handleUpdateReport;
        private EventHandler<EntityMigrationProgressEventArgs> handleEntityMigrationProgress;
        private EventHandler<BeginMigrationEventArgs> handleBeginMigration;
        private EventHandler<EndMigrationEventArgs> handleEndMigration;
        private EventHandler<UpdateMigrationProgressEventArgs> handleUpdateMigrationProgress;

        /// <summary>
        /// The progress position. FireNextProgressEvent advances it in the same units that
        /// InitProgressHandler summed into totalProgressItemCount.
        /// </summary>
        private int currentProgressItemIndex;
        /// <summary>
        /// The label sent with progress events. UpdateReport replaces it with the Event text of
        /// each general-level report entry.
        /// </summary>
        private string currentProgressItemDescription;
        /// <summary>
        /// The total number of progress units, announced in the begin event and computed once per
        /// run before any work starts.
        /// </summary>
        private int totalProgressItemCount;
        #endregion

        /// <summary>
        /// Stores its arguments, then resolves the design data server and the vault right away.
        /// serverDataProvider must therefore be non-null and expose its Vault at construction time.
        /// </summary>
        public Migrator(List<ILibrary> libraryList,
            LibraryModelManager modelManager,
            LibraryComponentTemplateManager componentTemplateManager,
            IServerDataProvider serverDataProvider,
            IEnumerable<IPartProvider> partProviders,
            EventHandler<UpdateReportEventArgs> handleUpdateReport,
            EventHandler<EntityMigrationProgressEventArgs> handleEntityMigrationProgress,
            EventHandler<BeginMigrationEventArgs> handleBeginMigration,
            EventHandler<EndMigrationEventArgs> handleEndMigration,
            EventHandler<UpdateMigrationProgressEventArgs> handleUpdateMigrationProgress)
        {
            this.libraryList = libraryList;
            this.modelManager = modelManager;
            this.componentTemplateManager = componentTemplateManager;
            this.serverDataProvider = serverDataProvider;
            this.partProviders = partProviders;
            this.handleUpdateReport = handleUpdateReport;
            this.handleEntityMigrationProgress = handleEntityMigrationProgress;
            this.handleBeginMigration = handleBeginMigration;
            this.handleEndMigration = handleEndMigration;
            this.handleUpdateMigrationProgress = handleUpdateMigrationProgress;

            // The design data server is fetched here once and reused by every release that sets an
            // initial revision id.
            designData = ServerHelper.GetEDesignDataServer();
            vault = serverDataProvider.Vault;
        }

        /// <summary>
        /// Returns true when the pipeline reaches its end, even if some libraries failed; the end
        /// event then carries success false and a log hint. Returns false when any exception
        /// escapes, StopException included, after sending the end event with that message. The
        /// order matters. Models and templates must be released before components, because
        /// components link to their revision GUIDs. IDs must exist before any item is created.
        /// </summary>
        public async Task<bool> RunAsync()
        {
            // Error flags are reset for each run. The counters inside ThrowEndMigrationEvent read
            // them later.
            hasErrors = false;
            hasFailure = false;
            // Must run before ThrowBeginMigrationEvent, because the begin event carries
            // totalProgressItemCount.
            InitProgressHandler();
            ThrowBeginMigrationEvent();
            try
            {
                // The inner try exists so that tracking sees every exception before it is rethrown
                // to the outer handler.
                TrackingEngine.TrackFeatureMigrationBegin();
                try
                {
                    // Must precede GenerateItemsHrids. Template hashes computed here are how
                    // already-released templates are found on the server, and found templates
                    // receive no new IDs.
                    PrepareDataToProcessing(libraryList, modelManager, componentTemplateManager);
                    // Assigns HRIDs and fresh GUIDs in memory only. Later steps write these values
                    // into items, links and report entries.
                    await GenerateItemsHrids(libraryList, modelManager, componentTemplateManager);

                    // Folder GUIDs set here on each template are read when the templates are
                    // released in the next step.
                    await CreateGeneralFolderStructure(libraryList);
                    await CreateComponentTypesAndTemplates(libraryList);
                    // The same flag makes GenerateItemsHrids skip model IDs, so models are neither
                    // numbered nor released when it is set.
                    if (!Utils.ReleaseComponentsWithoutModels)
                    {
                        await ReleaseModelList(modelManager);
                    }

                    // Runs last, because component revisions link to released models and templates
                    // and tag component types created earlier.
                    await ReleaseComponentList(libraryList);

                    // Only per-library errors count as failure when the pipeline completes,
                    // because exceptions leave through the catch below.
                    hasFailure = hasErrors;
                    TrackingEngine.TrackFeatureMigrationEnd(hasErrors);
                }
                catch (Exception e)
                {
                    // A user stop is not a failure, so a stopped run does not trigger the failure
                    // percentage tracking.
                    if (!(e is StopException))
                    {
                        hasFailure = true;
                    }
                    TrackingEngine.TrackFeatureMigrationEnd(e);
                    // Rethrown to the outer catch, which turns it into an end event with success
                    // false.
                    throw;
                }

                // The completion notification is only broadcast when no exception escaped the
                // pipeline.
                SendCompletedNotification();

                string errorMessage = hasErrors ? "Released with errors. See details in Log." : string.Empty;
                // Success is reported only when no library failed. An empty message means no
                // errors.
                ThrowEndMigrationEvent(!hasErrors, errorMessage);

                return true;
            }
            catch (Exception ex)
            {
                // For a user stop, ex.Message is "Terminated by user", taken from CheckStopped.
                ThrowEndMigrationEvent(false, ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Only raises the flag. Work halts at the next CheckStopped call, so a batch script
        /// already executing runs to completion first.
        /// </summary>
        public void Stop()
        {
            isStopped = true;
        }

        #region Throw Events
        /// <summary>
        /// Sums every unit of work that later raises FireNextProgressEvent. For example, with one
        /// component library of 10 components spanning 3 distinct non-empty type names, 4 pending
        /// datasheets, 5 models to release and 2 templates, the total is 2 + 3 + 10 + 4 + 5 + 2 =
        /// 26.
        /// </summary>
        private void InitProgressHandler()
        {
            currentProgressItemIndex = 0;

            // A fixed base count of 2 before any per-entity counts are added.
            totalProgressItemCount = 2;

            // Only component libraries contribute here; model libraries reach the total through
            // the model manager count below.
            foreach (var library in libraryList.Where(i => i.Kind == TLibraryKind.eComponent))
            {
                // ComponentTypes + ComponentCount
                totalProgressItemCount += library.ComponentList.Select(i => i.ComponentTypeName).Where(j => !string.IsNullOrEmpty(j)).Distinct().Count();
                // Every component is counted, releasable or not. ReportSkippedComponentList
                // advances progress for skipped ones, so the totals still meet.
                totalProgressItemCount += library.ComponentList.Count();

                // Only datasheets that still need a release count; already-released ones never
                // advance progress.
                if (library.Settings.IncludeDatasheets.Value)
                {
                    // DatasheetCount
                    totalProgressItemCount += library.DatasheetList.Where(i => i.IsMustBeReleased && !i.IsReleased).Count();
                }
            }

            // ModelCount
            totalProgressItemCount += modelManager.GetModelList(ModelLibraryType.Undefined).Where(i => i.IsMustBeReleased).Count();

            // ComponentTemplateCount
            totalProgressItemCount += componentTemplateManager.TemplateList.Where(i => i.IsMustBeReleased).Count();
        }

        /// <summary>
        /// Callers pass batch sizes, so a 200-component batch moves the bar 200 units at once.
        /// </summary>
        private void FireNextProgressEvent(int count = 1)
        {
            currentProgressItemIndex += count;

            ThrowUpdateMigrationProgressEvent();
        }

        #endregion

        #region Utils

        /// <summary>
        /// Builds a fingerprint of a template's content. Each input becomes a "key=value" string;
        /// the list is sorted, joined and hashed. For example, type "Resistors" with parameter
        /// "Value" of type GUID g and datasheet "Spec.PDF" yields entries such as
        /// "ComponentTypeName=Resistors", "Value(g)=" and "ComponentLink1Description=spec.pdf". A
        /// null GUID concatenates as an empty string, giving "LifeCycleDefinitionGuid=".
        /// </summary>
        private string GetComponentTemplateHash(string vaultGuid, string componentTypeName, List<ComponentTemplateParameter> parameterList, IReadOnlyList<string> datasheetNameList, string lifeCycleDefinitionGuid, string revisionNamingSchemeGuid, string componentNamingTemplate)
        {
            // The version literal equals the one CreateComponentTemplate sets on the entity.
            // Changing one without the other means released templates are no longer matched by
            // hash.
            var strList = new List<string>
                {
                    "VaultGuid=" + vaultGuid,
                    "ComponentTypeName=" + componentTypeName,
                    "LifeCycleDefinitionGuid=" + lifeCycleDefinitionGuid,
                    "RevisionNamingSchemeGuid=" + revisionNamingSchemeGuid,
                    "ItemNamingTemplate=" + componentNamingTemplate,
                    "Version=" + "2.0.2",
                    "Comment=",
                    "Description="
                };

            // Only parameter name and type GUID go in, so two templates that differ only in
            // parameter values hash the same.
            foreach (var parameter in parameterList)
            {
                strList.Add(parameter.Name + "(" + parameter.TypeGuid + ")=");
            }

            var componentNumber = 1;
            foreach (var datasheetName in datasheetNameList)
            {
                // Datasheet names are lower-cased, so names differing only in case give one hash.
                // Numbering from 1 follows the ComponentLinkN parameter names used in
                // CreateComponentTemplate and ReleaseComponents.
                strList.Add(string.Format($"ComponentLink{componentNumber}Description") + "=" + datasheetName.ToLower());
                strList.Add(string.Format($"ComponentLink{componentNumber}URL") + "=");
                componentNumber++;
            }

            // Sorting makes the order of parameters irrelevant. Datasheet order still matters,
            // because the index is part of each entry.
            strList.Sort();

            // Entries are joined with "|" and hashed with MD5. The result is matched against the
            // "melnotro.hash" parameter written on release in ReleaseComponentTemplates.
            return DXP.Utils.GetStringMD5Hash(string.Join("|", strList));
        }

        /// <summary>
        /// Runs in memory before any server writes. It computes template hashes and rewrites symbol
        /// and footprint data that will be released.
        /// </summary>
        private void PrepareDataToProcessing(List<ILibrary> libraryList, LibraryModelManager libraryModelManager, LibraryComponentTemplateManager componentTemplateManager)
        {
            CalculateComponentTemplatesHash(libraryList, componentTemplateManager);
            UpdateSchModelParameters(libraryModelManager);
            UpdatePcbModelParameters(libraryModelManager);
        }

        /// <summary>
        /// Only templates that do not yet exist and must be released get a hash.
        /// FindReleasedComponentTemplates later keys its lookup on exactly these templates' Hash
        /// values.
        /// </summary>
        private void CalculateComponentTemplatesHash(List<ILibrary> libraryList, LibraryComponentTemplateManager componentTemplateManager)
        {
            foreach (var library in libraryList)
            {
                var templateList = componentTemplateManager.GetPrioritySourceLibraryTemplateList(library as Library).Where(i => !i.IsExistent && i.IsMustBeReleased).ToList();
                if (templateList.Any())
                {
                    // The component entity settings supply the lifecycle and naming scheme GUIDs.
                    // A missing LifeCycleDefinition or RevisionNamingScheme value gives null
                    // through ?., which hashes as empty text.
                    var setting = library.Settings.EntityTypeSettingList.FirstOrDefault(i => i.EntityType == EntityType.etComponent);
                    var lifeCycleDefinitionGuid = setting.LifeCycleDefinition.Value?.Guid;
                    var revisionNamingSchemeGuid = setting.RevisionNamingScheme.Value?.Guid;

                    // The same naming template is embedded in the template entity by
                    // ReleaseComponentTemplates, keeping the hash and the released content
                    // consistent.
                    var componentNamingTemplate = CommonHelper.GetComponentNamingScheme(library);
                    foreach (var componentTemplate in templateList)
                    {
                        // The vault GUID is part of the hash, so the same template migrated to
                        // another vault hashes differently.
                        componentTemplate.Hash = GetComponentTemplateHash(
                            vault.GetVaultGUID(), componentTemplate.ComponentTypeName, componentTemplate.ParameterList,
                            componentTemplate.DatasheetNameList, lifeCycleDefinitionGuid, revisionNamingSchemeGuid, componentNamingTemplate);
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites every schematic model to be released whose entity is a schematic component;
        /// other entity kinds are left alone.
        /// </summary>
        private void UpdateSchModelParameters(LibraryModelManager libraryModelManager)
        {
            var schModelList = libraryModelManager.GetModelList(ModelLibraryType.Sch).Where(i => i.IsMustBeReleased).ToList();

            foreach (var schModel in schModelList.ToList())
            {
                if (schModel.EntityData is ISch_Component schComponent)
                {
                    UpdateSchComponentParameters(schModel, schComponent);
                }
            }
        }

        /// <summary>
        /// Footprints can arrive either as plain library components or as batch-release wrappers.
        /// The wrapper is unwrapped through GetState_Component so both get the same treatment.
        /// </summary>
        private void UpdatePcbModelParameters(LibraryModelManager libraryModelManager)
        {
            var pcbModelList = libraryModelManager.GetModelList(ModelLibraryType.Pcb).Where(i => i.IsMustBeReleased).ToList();

            foreach (var pcbModel in pcbModelList.ToList())
            {
                if (pcbModel.EntityData is IPCB_LibComponent pcbComponent)
                {
                    UpdatePcbComponentParameters(pcbModel, pcbComponent);
                }
                else if (pcbModel.EntityData is IPCB_LibComponent_BatchRelease pcbComponentBatch)
                {
                    UpdatePcbComponentParameters(pcbModel, pcbComponentBatch.GetState_Component());
                }
            }
        }

        /// <summary>
        /// Sets the library reference and description from the model. It clears the text of every
        /// visible parameter and of a hidden Comment, and deletes all other hidden parameters. For
        /// example, visible Value "10k", hidden Comment and hidden Supplier end as Value "",
        /// Comment "" and no Supplier.
        /// </summary>
        private void UpdateSchComponentParameters(LibraryModel model, ISch_Component component)
        {
            component.SetState_LibReference(model.Name);
            component.SetState_ComponentDescription(model.Description);

            var removedParamList = new List<ISch_Parameter>();
            var paramIterator = component.SchIterator_Create();
            try
            {
                // The filter limits the iterator to parameter objects, so pins and graphics are
                // never visited.
                var objSet = new TObjectSet(new[] { TObjectId.eParameter });
                paramIterator.AddFilter_ObjectSet(ref objSet);
                var currObj = paramIterator.FirstSchObject() as ISch_Parameter;
                while (currObj != null)
                {
                    // Hidden parameters are only collected here. Removing them while the iterator
                    // walks the same component's objects is avoided by the deferred loop below.
                    if (currObj.GetState_IsHidden() && !Utils.IsSameText(currObj.GetState_Name(), ComponentParamComment))
                    {
                        removedParamList.Add(currObj);
                    }
                    else
                    {
                        currObj.SetState_Text(string.Empty);
                    }

                    currObj = paramIterator.NextSchObject() as ISch_Parameter;
                }
            }
            finally
            {
                // The iterator is destroyed even when the loop throws, and before any removal
                // takes place.
                component.SchIterator_Destroy(ref paramIterator);
            }

            // Removal happens only after the iterator is gone. Visible parameters keep their place
            // with empty text.
            foreach (var param in removedParamList)
            {
                component.RemoveSchObject(param);
            }
        }

        /// <summary>
        /// Footprints only get their pattern name and description from the model; their parameters
        /// are not touched.
        /// </summary>
        private void UpdatePcbComponentParameters(LibraryModel model, IPCB_LibComponent component)
        {
            component.SetState_Pattern(model.Name);
            component.SetState_Description(model.Description);
        }

        /// <summary>
        /// For each library that is not of model kind, creates its component types and then
        /// releases its templates. Types must come first, because CreateComponentTemplate looks up
        /// the type tag by name to embed it in the template.
        /// </summary>
        private async Task CreateComponentTypesAndTemplates(List<ILibrary> libraryList)
        {
            CheckStopped();
            // OperationSucceeded is reached only when no exception escapes, so the tracker ends
            // without success on a stop or failure.
            using var tracker = TrackingEngine.TrackStartCreateComponentTypesAndTemplates();
            foreach (var library in libraryList)
            {
                CheckStopped();
                if (library.Kind == TLibraryKind.eModel)
                {
                    continue;
                }

                // Each library gets one component-types report entry and one progress unit, even
                // when it has no typed components.
                CreateComponentTypes(library.ComponentList, library.ReadableName);

                if (CommonHelper.IsNeedCreateTemplates(library))
                {
                    CheckStopped();
                    // The whole template list is passed on. ReleaseComponentTemplates filters out
                    // the templates that are already released or need no release.
                    var templateList = componentTemplateManager.GetPrioritySourceLibraryTemplateList(library as Library);
                    if (templateList.Any())
                    {
                        await ReleaseComponentTemplates(library, templateList, library.ReadableName);
                    }
                }
            }

            tracker.OperationSucceeded();
        }

        /// <summary>
        /// Creates the folder at folderPath, or reuses an existing one, and returns its GUID. A
        /// null folder becomes an exception named after infoMessage. The report entry shows whether
        /// the folder was new or reused, and any error is logged and rethrown.
        /// </summary>
        private async Task<string> CreateGeneralFolder(string folderPath, string targetFolderType, string rootFolderType, string infoMessage)
        {
            var reportData = CreateReportData(infoMessage, folderPath, String.Empty, String.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkDetails);
            try
            {
                reportData.SetStateInProgress();
                UpdateReport(reportData);
                // The tuple tells whether the folder was newly created, which chooses between the
                // success and "Already created" report states.
                var (folder, created) = await ServerHelper.CreateFolderWithType(vault, folderPath, targetFolderType, rootFolderType);
                if (folder == null)
                {
                    throw new Exception(infoMessage + " error");
                }

                if (created)
                {
                    reportData.SetStateSuccess();
                }
                else
                {
                    reportData.SetStateCustom("Already created. Used existing.");
                }

                return folder.GetGUID();
            }
            catch (Exception ex)
            {
                reportData.SetStateError(ex.Message);
                UpdateReport(reportData);
                throw;
            }
        }

        /// <summary>
        /// Collects every entity that needs a new HRID, grouped by its resolved naming scheme. It
        /// then asks the server for IDs once per scheme. Groups use OrdinalIgnoreCase keys, so
        /// schemes that differ only in case share one request. Any failure is logged and rethrown,
        /// which aborts the whole run before anything is created.
        /// </summary>
        private async Task GenerateItemsHrids(List<ILibrary> libraryList, LibraryModelManager libraryModelManager, LibraryComponentTemplateManager componentTemplateManager)
        {
            CheckStopped();
            var reportData = CreateReportData("Generate Item ID list", String.Empty, String.Empty, String.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkGeneral);
            try
            {
                reportData.SetStateInProgress();
                UpdateReport(reportData);
                var componentAutoHridGroupList = new Dictionary<string, List<ServerComponent>>(StringComparer.OrdinalIgnoreCase);
                var componentUserHridList = new List<ServerComponent>();
                var componentTemplateHridGroupList = new Dictionary<string, List<ComponentTemplate>>(StringComparer.OrdinalIgnoreCase);
                var datasheetHridList = new Dictionary<string, List<LibraryDatasheet>>(StringComparer.OrdinalIgnoreCase);
                var modelHridGroupList = new Dictionary<string, List<LibraryModel>>(StringComparer.OrdinalIgnoreCase);

                // Components are collected first and need no server lookup. The other collectors
                // first query the server, so already-released entities are left out.
                FillComponentListToGenerateHrids(libraryList, componentAutoHridGroupList, componentUserHridList);
                await FillComponentTemplateListToGenerateHrids(libraryList, componentTemplateManager, componentTemplateHridGroupList);
                await FillDatasheetListToGenerateHrids(libraryList, datasheetHridList);
                // Matches the check in RunAsync. Models get no IDs when components are released
                // without them.
                if (!Utils.ReleaseComponentsWithoutModels)
                {
                    await FillModelListToGenerateHrids(libraryModelManager, modelHridGroupList);
                }

                // IDs are generated only after all collection is done, so each scheme is requested
                // once with the full count.
                GenerateComponentHridList(componentAutoHridGroupList, componentUserHridList);
                GenerateComponentTemplateHridList(componentTemplateHridGroupList);
                GenerateDatasheetHridList(datasheetHridList, libraryList);
                GenerateModelHridList(modelHridGroupList);

                reportData.SetStateSuccess();
                // Counts as a single progress unit however many IDs were generated.
                FireNextProgressEvent(1);
            }
            catch (Exception ex)
            {
                reportData.SetStateError(ex.Message);
                UpdateReport(reportData);
                throw;
            }
        }

        /// <summary>
        /// Only components that can be released are numbered. Auto-ID components are grouped by
        /// their resolved naming scheme. Components with user IDs keep their existing ID and are
        /// listed separately, to receive only GUIDs.
        /// </summary>
        private void FillComponentListToGenerateHrids(List<ILibrary> libraryList, Dictionary<string, List<ServerComponent>> autoHridGroupList, List<ServerComponent> userHridList)
        {
            foreach (var library in libraryList)
            {
                if (library.Kind == TLibraryKind.eModel)
                {
                    continue;
                }

                var componentList = library.ComponentList.Where(i => i.CanBeReleased).ToList();
                foreach (var component in componentList)
                {
                    if (component.IsAutoID)
                    {
                        // The naming scheme is resolved per component, so components of one
                        // library can fall into different groups.
                        var namingScheme = CommonHelper.GetResolvedComponentNamingScheme(library, component, serverDataProvider);

                        List<ServerComponent> autoHridList;
                        if (!autoHridGroupList.TryGetValue(namingScheme, out autoHridList))
                        {
                            autoHridList = new List<ServerComponent>();
                            autoHridGroupList.Add(namingScheme, autoHridList);
                        }

                        autoHridList.Add(component);
                    }
                    else
                    {
                        userHridList.Add(component);
                    }
                }
            }
        }

        /// <summary>
        /// For each library, takes templates that do not yet exist and must be released, and marks
        /// the ones whose hash already matches a released revision. Only those still unreleased are
        /// grouped by naming scheme for ID generation.
        /// </summary>
        private async Task FillComponentTemplateListToGenerateHrids(List<ILibrary> libraryList, LibraryComponentTemplateManager componentTemplateManager, Dictionary<string, List<ComponentTemplate>> hridGroupList)
        {
            using var tracker = TrackingEngine.TrackStartFillComponentTemplateList();
            foreach (var library in libraryList)
            {
                var templateList = componentTemplateManager.GetPrioritySourceLibraryTemplateList(library as Library).Where(i => !i.IsExistent && i.IsMustBeReleased).ToList();

                if (templateList.Any())
                {
                    // Depends on the hashes from CalculateComponentTemplatesHash. Matching
                    // templates receive the server's item and revision GUIDs and HRID instead of
                    // new ones.
                    await FindReleasedComponentTemplates(templateList);

                    var unreleasedTemplateList = templateList.Where(i => !i.IsReleased).ToList();
                    foreach (var template in unreleasedTemplateList)
                    {
                        var namingScheme = CommonHelper.GetResolvedComponentTemplateNamingScheme(library, template, serverDataProvider);

                        List<ComponentTemplate> idList;
                        // A new list is started the first time a scheme is seen; later templates
                        // with an equal key, ignoring case, join it.
                        if (!hridGroupList.ContainsKey(namingScheme))
                        {
                            idList = new List<ComponentTemplate>();
                            hridGroupList.Add(namingScheme, idList);
                        }
                        else
                        {
                            idList = hridGroupList[namingScheme];
                        }

                        idList.Add(template);
                    }
                }
            }
            tracker.OperationSucceeded();
        }

        /// <summary>
        /// Only component libraries with datasheets included take part. Found datasheets are marked
        /// released first, then present, file-based, unreleased datasheets are grouped by the
        /// library's datasheet naming scheme.
        /// </summary>
        private async Task FillDatasheetListToGenerateHrids(List<ILibrary> libraryList, Dictionary<string, List<LibraryDatasheet>> hridGroupList)
        {
            using var tracker = TrackingEngine.TrackStartFillDatasheetList();
            foreach (var library in libraryList)
            {
                if ((library.Kind != TLibraryKind.eComponent) || !library.Settings.IncludeDatasheets.Value)
                {
                    continue;
                }

                await FindReleasedDatasheets(library.DatasheetList);

                // Link-only datasheets (IsFile false) are excluded. ReleaseComponents writes them
                // as ComponentLinkN parameters instead of items.
                var datasheetsForRelease = library.DatasheetList.Where(datasheet => !datasheet.IsAbsent && datasheet.IsFile && !datasheet.IsReleased).ToList();
                if (datasheetsForRelease.Any())
                {
                    var namingScheme = CommonHelper.GetResolvedDatasheetNamingScheme(library);
                    if (!hridGroupList.ContainsKey(namingScheme))
                    {
                        // The first library's new list is stored as is, and later libraries with
                        // the same scheme AddRange into it. The list came from ToList, so
                        // library.DatasheetList itself is not changed.
                        hridGroupList.Add(namingScheme, datasheetsForRelease);
                    }
                    else
                    {
                        hridGroupList[namingScheme].AddRange(datasheetsForRelease);
                    }
                }
            }
            tracker.OperationSucceeded();
        }

        /// <summary>
        /// Covers all models that must be released. When the duplicate check is off, IsReleased
        /// keeps whatever value it already had. Each unreleased symbol, footprint or simulation
        /// model gets its naming scheme resolved and its lifecycle settings copied, then joins its
        /// scheme's group.
        /// </summary>
        private async Task FillModelListToGenerateHrids(LibraryModelManager libraryModelManager, Dictionary<string, List<LibraryModel>> hridGroupList)
        {
            using var tracker = TrackingEngine.TrackStartFillModelList();
            var modelList = libraryModelManager.GetModelList(ModelLibraryType.Undefined);
            modelList = modelList.Where(i => i.IsMustBeReleased).ToList();
            if (Utils.IsEnableDuplicatedModelCheck)
            {
                // FindReleasedModels first resets IsReleased on every model it gets, so the flags
                // below reflect only what the server lookup found.
                await FindReleasedModels(modelList);
            }

            modelList = modelList.Where(i => !i.IsReleased).ToList();
            foreach (var model in modelList)
            {
                var library = model.PrioritySourceLibrary;
                var namingScheme = String.Empty;
                switch (model.Type)
                {
                    case ModelType.Symbol:
                        namingScheme = CommonHelper.GetResolvedSymbolNamingScheme(library, model, serverDataProvider);
                        // ConfigureModel must run before release: the model release methods read
                        // model.LifeCycleDefinition.Guid and RevisionNamingScheme.Guid.
                        ConfigureModel(library, EntityType.etSymbol, model);
                        break;
                    case ModelType.Footprint:
                        namingScheme = CommonHelper.GetResolvedFootprintNamingScheme(library, model, serverDataProvider);
                        ConfigureModel(library, EntityType.etFootprint, model);
                        break;
                    case ModelType.Simulation:
                        namingScheme = CommonHelper.GetResolvedSimulationNamingScheme(library, model, serverDataProvider);
                        ConfigureModel(library, EntityType.etSimulation, model);
                        break;
                    // Models of any other type get neither an ID nor lifecycle settings and are
                    // left out of the groups.
                    default:
                        continue;
                }

                List<LibraryModel> idList;
                if (!hridGroupList.ContainsKey(namingScheme))
                {
                    idList = new List<LibraryModel>();
                    hridGroupList.Add(namingScheme, idList);
                }
                else
                {
                    idList = hridGroupList[namingScheme];
                }

                idList.Add(model);
            }
            tracker.OperationSucceeded();
        }

        /// <summary>
        /// Copies lifecycle definition and revision naming scheme from the library's settings for
        /// the entity type. With no matching setting the model keeps its current values.
        /// </summary>
        private void ConfigureModel(ILibrary library, EntityType entityType, LibraryModel model)
        {
            var setting = library.Settings.EntityTypeSettingList.FirstOrDefault(e => e.EntityType == entityType);
            if (setting != null)
            {
                model.LifeCycleDefinition = setting.LifeCycleDefinition.Value;
                model.RevisionNamingScheme = setting.RevisionNamingScheme.Value;
            }
        }

        /// <summary>
        /// Looks up templates that do not yet exist by their content hash. The server lookup runs
        /// in two steps: hashes to revision GUIDs, then revision GUIDs to item details.
        /// Dictionary.Add throws if two such templates share a hash. Templates with no match keep
        /// their current GUIDs and IsReleased value.
        /// </summary>
        private async Task FindReleasedComponentTemplates(List<ComponentTemplate> componentTemplateList)
        {
            var hashDictionary = new Dictionary<string, ComponentTemplate>();
            componentTemplateList.Where(i => !i.IsExistent).ToList().ForEach(i => hashDictionary.Add(i.Hash, i));
            if (!hashDictionary.Any())
            {
                return;
            }

            var hashList = hashDictionary.Keys.ToList();
            // The result is read as pairs of hash and revision GUID, then reshaped into tuples for
            // the item lookup below.
            var revisionHashGuidMapList = await FindRevisionGuidsByHash(hashList);
            var revisionParameters = new List<Tuple<string, string>>();
            foreach (var revisionHashGuidMap in revisionHashGuidMapList)
            {
                revisionParameters.Add(new Tuple<string, string>(revisionHashGuidMap.Key, revisionHashGuidMap.Value));
            }
            var revisionInfoList = FindRevisionInfosByHash(revisionParameters);
            foreach (var revisionHashGuidMap in revisionInfoList)
            {
                if (hashDictionary.ContainsKey(revisionHashGuidMap.Key))
                {
                    var componentTemplate = hashDictionary[revisionHashGuidMap.Key];
                    componentTemplate.ItemGuid = revisionHashGuidMap.Value.ItemGuid;
                    componentTemplate.ItemHrid = revisionHashGuidMap.Value.ItemHrid;
                    componentTemplate.RevisionGuid = revisionHashGuidMap.Value.RevisionGuid;
                    // Counts as released only when both the item and the revision GUID came back
                    // non-empty.
                    componentTemplate.IsReleased = !string.IsNullOrEmpty(componentTemplate.ItemGuid) && !string.IsNullOrEmpty(componentTemplate.RevisionGuid);
                }
            }
        }

        /// <summary>
        /// Clears RevisionGuid and IsReleased on every model, then groups models with a non-empty
        /// ServerHash by the upper-cased hash. One server lookup follows. Every model in a matching
        /// group is marked released with the same revision GUID. Models need no item details,
        /// because components link to model revisions only.
        /// </summary>
        private async Task FindReleasedModels(List<LibraryModel> libraryModelList)
        {
            var hashDictionary = new Dictionary<string, List<LibraryModel>>();
            foreach (var model in libraryModelList)
            {
                model.RevisionGuid = string.Empty;
                model.IsReleased = false;
                var serverHash = model.ServerHash;
                if (!string.IsNullOrEmpty(serverHash))
                {
                    // Keys are upper-cased because the dictionary compares them case-sensitively;
                    // hashes differing only in case fall into one group.
                    var key = serverHash.ToUpper();
                    List<LibraryModel> modelList = null;
                    if (hashDictionary.ContainsKey(key))
                    {
                        modelList = hashDictionary[key];
                    }
                    else
                    {
                        modelList = new List<LibraryModel>();
                        hashDictionary.Add(key, modelList);
                    }

                    modelList.Add(model);
                }
            }

            // Returns before any server call when no model has a hash, leaving all models marked
            // unreleased.
            if (!hashDictionary.Any())
            {
                return;
            }

            // Search entities by hash.
            var hashList = hashDictionary.Keys.ToList();
            var revisionHashGuidMapList = await FindRevisionGuidsByHash(hashList);
            foreach (var revisionHashGuidMap in revisionHashGuidMapList)
            {
                if (hashDictionary.ContainsKey(revisionHashGuidMap.Key))
                {
                    var modelList = hashDictionary[revisionHashGuidMap.Key];

                    foreach (var model in modelList)
                    {
                        model.RevisionGuid = revisionHashGuidMap.Value;
                        model.IsReleased = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same two-step hash lookup as for templates, limited to datasheets that must be released.
        /// Dictionary.Add throws if two such datasheets share a hash. A datasheet counts as
        /// released only when both item and revision GUID are found.
        /// </summary>
        private async Task FindReleasedDatasheets(List<LibraryDatasheet> datasheetList)
        {
            var hashDictionary = new Dictionary<string, LibraryDatasheet>();
            foreach (var datasheet in datasheetList.Where(i => i.IsMustBeReleased))
            {
                hashDictionary.Add(datasheet.Hash, datasheet);
            }

            if (!hashDictionary.Any())
            {
                return;
            }

            // Search entities by hash.
            var hashList = hashDictionary.Keys.ToList();
            var revisionHashGuidMapList = await FindRevisionGuidsByHash(hashList);
            var revisionParameters = new List<Tuple<string, string>>();
            foreach (var revisionHashGuidMap in revisionHashGuidMapList)
            {
                revisionParameters.Add(new Tuple<string, string>(revisionHashGuidMap.Key, revisionHashGuidMap.Value));
            }
            var revisionInfoList = FindRevisionInfosByHash(revisionParameters);
            foreach (var revisionInfo in revisionInfoList)
            {
                if (hashDictionary.ContainsKey(revisionInfo.Key))
                {
                    var datasheet = hashDictionary[revisionInfo.Key];
                    datasheet.ItemGuid = revisionInfo.Value.ItemGuid;
                    datasheet.ItemHrid = revisionInfo.Value.ItemHrid;
                    datasheet.RevisionGuid = revisionInfo.Value.RevisionGuid;
                    datasheet.IsReleased = !string.IsNullOrEmpty(datasheet.ItemGuid) && !string.IsNullOrEmpty(datasheet.RevisionGuid);
                }
            }
        }

        /// <summary>
        /// Maps each hash to the item GUID, item HRID and revision GUID of its released revision.
        /// Revision GUIDs are sent in groups of up to 100, joined with "|". For 250 entries,
        /// queries run after indexes 99, 199 and 249, covering 100, 100 and 50 GUIDs. An empty
        /// input makes no query and returns an empty map.
        /// </summary>
        private Dictionary<string, ReleasedRevisionInfo> FindRevisionInfosByHash(List<Tuple<string, string>> revisionHashGuidMapList)
        {
            var result = new Dictionary<string, ReleasedRevisionInfo>();
            var maxRecords = 100;

            var clause = string.Empty;
            for (var i = 0; i < revisionHashGuidMapList.Count; i++)
            {
                var revisionHashGuidMap = revisionHashGuidMapList[i];
                if (!string.IsNullOrEmpty(clause))
                {
                    clause += "|";
                }
                clause += revisionHashGuidMap.Item2;

                // A chunk is flushed when it reaches 100 entries or at the last entry, so no GUID
                // is left unsent.
                if ((i + 1) % maxRecords == 0 || i == revisionHashGuidMapList.Count - 1)
                {
                    var revisionResult = vault.GetItemRevisionsByGUID(clause, new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]), null, null);
                    // A failed query adds nothing, so those hashes are simply missing from the
                    // result and their entities count as unreleased.
                    if (revisionResult.GetResult().GetSuccess())
                    {
                        foreach (var revision in revisionResult.GetItemRevisions().GetEnumerable<IULB_ItemRevision>().ToList())
                        {
                            if (revision != null && !string.IsNullOrEmpty(revision.GetGUID()))
                            {
                                // Revisions are matched back to their hash by GUID, ignoring case.
                                // If two hashes share a GUID, the first one wins, and duplicates
                                // are not added again.
                                var hashInfo = revisionHashGuidMapList.FirstOrDefault(map => string.Equals(map.Item2, revision.GetGUID(), StringComparison.OrdinalIgnoreCase));
                                if (hashInfo != null && !result.ContainsKey(hashInfo.Item1))
                                {
                                    var releasedRevisionInfo = new ReleasedRevisionInfo { ItemGuid = revision.GetItemGUID(), ItemHrid = revision.GetItemHRID(), RevisionGuid = revision.GetGUID() };
                                    result.Add(hashInfo.Item1, releasedRevisionInfo);
                                }
                            }
                        }
                    }

                    // The clause is reset after each query so the next chunk starts empty.
                    clause = string.Empty;
                }
            }

            return result;
        }
        
        /// <summary>
        /// Requests as many IDs as a scheme has templates and assigns them by position. An empty or
        /// missing ID throws, which aborts the run through GenerateItemsHrids. Item and revision
        /// GUIDs are freshly generated and upper-cased.
        /// </summary>
        private void GenerateComponentTemplateHridList(Dictionary<string, List<ComponentTemplate>> hridGroupList)
        {
            foreach (var namingScheme in hridGroupList.Keys)
            {
                var templateList = hridGroupList[namingScheme];
                var ids = ServerHelper.GetItemHrids(vault, namingScheme, templateList.Count, "D26647D6-2546-4945-852E-CDE06B7E55AD");
                for (var i = 0; i < templateList.Count; i++)
                {
                    var id = string.Empty;
                    // The server may return fewer IDs than requested. The missing positions stay
                    // empty and hit the exception below.
                    if (i < ids.GetCount())
                    {
                        id = ids.GetItem(i);
                    }

                    var template = templateList[i];
                    if (string.IsNullOrEmpty(id))
                    {
                        throw new Exception($"Generate {template.Name} ({template.PrioritySourceLibrary.ReadableName}) component template Item ID error. Check the naming template settings.");
                    }

                    template.ItemHrid = id;
                    template.ItemGuid = Guid.NewGuid().ToString().ToUpper();
                    template.RevisionGuid = Guid.NewGuid().ToString().ToUpper();
                }
            }
        }

        /// <summary>
        /// Auto-ID components get an ID per scheme by position, exactly like templates. The fixed
        /// GUID passed here is the same one ReleaseComponents sets as the component content type.
        /// Components with user IDs keep their ID and only get new item and revision GUIDs.
        /// </summary>
        private void GenerateComponentHridList(Dictionary<string, List<ServerComponent>> autoHridGroupList, List<ServerComponent> userHridList)
        {
            foreach (var namingScheme in autoHridGroupList.Keys)
            {
                var componentList = autoHridGroupList[namingScheme];
                var ids = ServerHelper.GetItemHrids(vault, namingScheme, componentList.Count, "CB3C11C4-E317-11DF-B822-12313F0024A2");
                for (var i = 0; i < componentList.Count; i++)
                {
                    var id = string.Empty;
                    if (i < ids.GetCount())
                    {
                        id = ids.GetItem(i);
                    }

                    var component = componentList[i];
                    if (string.IsNullOrEmpty(id))
                    {
                        throw new Exception($"Generate {component.Name} ({component.Library.ReadableName}) component Item ID error. Check the naming template settings.");
                    }

                    component.ID = id;
                    component.ItemGuid = Guid.NewGuid().ToString().ToUpper();
                    component.RevisionGuid = Guid.NewGuid().ToString().ToUpper();
                }
            }

            // User-ID components keep component.ID as entered. Duplicates with existing server
            // items would only surface when the release script runs.
            foreach (var component in userHridList)
            {
                component.ItemGuid = Guid.NewGuid().ToString().ToUpper();
                component.RevisionGuid = Guid.NewGuid().ToString().ToUpper();
            }
        }

        /// <summary>
        /// Models receive an HRID and a revision GUID but no item GUID. Their release entity data
        /// carries only the revision GUID and HRID.
        /// </summary>
        private void GenerateModelHridList(Dictionary<string, List<LibraryModel>> hridGroupList)
        {
            foreach (var namingScheme in hridGroupList.Keys)
            {
                var modelList = hridGroupList[namingScheme];
                var ids = ServerHelper.GetItemHrids(vault, namingScheme, modelList.Count, "CBBE3E6A-E317-11DF-B822-12313F0024A2");
                for (var i = 0; i < modelList.Count; i++)
                {
                    var id = string.Empty;
                    if (i < ids.GetCount())
                    {
                        id = ids.GetItem(i);
                    }

                    var model = modelList[i];
                    if (string.IsNullOrEmpty(id))
                    {
                        throw new Exception($"Generate {model.Name} ({model.PrioritySourceLibrary.ReadableName}) model Item ID error. Check the naming template settings.");
                    }

                    model.ItemHrid = id;
                    model.RevisionGuid = Guid.NewGuid().ToString().ToUpper();
                }
            }
        }

        /// <summary>
        /// Same positional assignment for datasheets. The GUID passed is the one ReleaseDatasheets
        /// uses as the datasheet content type. The owning library is searched only to name it in
        /// the error message, found by reference equality.
        /// </summary>
        private void GenerateDatasheetHridList(Dictionary<string, List<LibraryDatasheet>> hridGroupList, List<ILibrary> libraryList)
        {
            foreach (var namingScheme in hridGroupList.Keys)
            {
                var datasheetList = hridGroupList[namingScheme];
                var ids = ServerHelper.GetItemHrids(vault, namingScheme, datasheetList.Count, "E7A7EE4E-DBDC-4997-A540-238752C22516");
                for (var i = 0; i < datasheetList.Count; i++)
                {
                    var id = string.Empty;
                    if (i < ids.GetCount())
                    {
                        id = ids.GetItem(i);
                    }

                    var datasheet = datasheetList[i];
                    if (string.IsNullOrEmpty(id))
                    {
                        var library = libraryList.FirstOrDefault(l => l.DatasheetList.Exists(d => d == datasheet));

                        throw new Exception($"Generate {datasheet.Description} ({library.ReadableName}) datasheet Item ID error. Check the naming template settings.");
                    }

                    datasheet.ItemHrid = id;
                    datasheet.ItemGuid = Guid.NewGuid().ToString().ToUpper();
                    datasheet.RevisionGuid = Guid.NewGuid().ToString().ToUpper();
                }
            }
        }

        /// <summary>
        /// For each library that needs templates, groups all of its templates by FolderPath,
        /// creates or reuses one folder per distinct path, and stores that folder's GUID on each
        /// template. GroupBy uses ordinal, case-sensitive keys, so paths differing only in case get
        /// separate folder calls.
        /// </summary>
        private async Task CreateGeneralFolderStructure(List<ILibrary> libraryList)
        {
            var reportData = CreateReportData("Create general folder structure", String.Empty, String.Empty, String.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkGeneral);
            try
            {
                using var tracker = TrackingEngine.TrackStartCreateFolderStructure();
                reportData.SetStateInProgress();
                UpdateReport(reportData);
                foreach (var library in libraryList)
                {
                    if (CommonHelper.IsNeedCreateTemplates(library))
                    {
                        var templateGroupList = componentTemplateManager.GetPrioritySourceLibraryTemplateList(library as Library).GroupBy(i => i.FolderPath);
                        foreach (var templateGroup in templateGroupList)
                        {
                            // Every template needs a folder path. An empty one aborts the run,
                            // because the run's first step already rethrows.
                            if (string.IsNullOrEmpty(templateGroup.Key))
                            {
                                throw new Exception("Component template path is empty");
                            }

                            // The target and root folder types are fixed GUIDs. The first is
                            // labelled by its inline comment.
                            var folderGuid = await CreateGeneralFolder(
                                templateGroup.Key,
                                "CB449B31-5EA7-460D-BA8D-03E27DE04F84", // ContentTypeID for ComponentTemplates.
                                "28E8A24F-56A4-4384-93B1-BEC0FB2687AD",
                                "Create component templates folder for " + library.ReadableName + " library");
                            foreach (var template in templateGroup)
                            {
                                template.FolderGuid = folderGuid;
                            }
                        }
                    }
                }

                reportData.SetStateSuccess();
                tracker.OperationSucceeded();
            }
            catch (Exception ex)
            {
                reportData.SetStateError(ex.Message);
                UpdateReport(reportData);
                throw;
            }
        }

        /// <summary>
        /// Writes one warning entry per component that cannot be released, joining its fatal errors
        /// and warnings with "; ". Progress then moves by the number of skipped components, because
        /// InitProgressHandler counted them in the total.
        /// </summary>
        private void ReportSkippedComponentList(List<ServerComponent> componentList)
        {
            foreach (var component in componentList)
            {
                CheckStopped();

                var resultInfo = component.ViolationList.Where(i => i.Level == ViolationLevel.FatalError || i.Level == ViolationLevel.Warning).Select(i => i.Description).ToArray();
                var details = string.Join("; ", resultInfo);
                SendDataToReport("Component skipped", component.Name, String.Empty, details, ReportDataKind.rdkWarning);
            }

            FireNextProgressEvent(componentList.Count);
        }
        #endregion

        /// <summary>
        /// Releases symbols, then footprints, then simulation models, each as a separate pass with
        /// its own folders and report entry.
        /// </summary>
        private async Task ReleaseModelList(LibraryModelManager libraryModelManager)
        {
            await ReleaseModelListByType(libraryModelManager, ModelLibraryType.Sch);
            await ReleaseModelListByType(libraryModelManager, ModelLibraryType.Pcb);
            await ReleaseModelListByType(libraryModelManager, ModelLibraryType.Simulation);
        }

        /// <summary>
        /// Filters to models that must be released, creates their folders, then releases them. The
        /// release step itself is synchronous.
        /// </summary>
        private async Task ReleaseModelListByType(LibraryModelManager libraryModelManager, ModelLibraryType type)
        {
            CheckStopped();
            using var tracker = TrackingEngine.TrackStartReleaseModelList(type);
            var modelList = libraryModelManager.GetModelList(type).Where(i => i.IsMustBeReleased).ToList();
            if (modelList.Any())
            {
                await CreateModelsFolderStructure(modelList);
                ReleaseModels(modelList, GetLibraryModelTypeByModelLibraryType(type));
            }
            tracker.OperationSucceeded();
        }

        /// <summary>
        /// Maps the manager's library type to the model type used in report text and release
        /// dispatch. Undefined or any other value throws.
        /// </summary>
        private ModelType GetLibraryModelTypeByModelLibraryType(ModelLibraryType type)
        {
            switch (type)
            {
                case ModelLibraryType.Sch:
                    return ModelType.Symbol;
                case ModelLibraryType.Pcb:
                    return ModelType.Footprint;
                case ModelLibraryType.Simulation:
                    return ModelType.Simulation;
                default:
                    throw new Exception("Unknown model library type");
            }
        }

        /// <summary>
        /// Handles each component library on its own. It reports skipped components, then releases
        /// the releasable ones. A failure other than StopException marks that library's entry as
        /// failed, sets hasErrors and moves on to the next library. A StopException is rethrown and
        /// ends the run.
        /// </summary>
        private async Task ReleaseComponentList(List<ILibrary> libraryList)
        {
            CheckStopped();
            using var tracker = TrackingEngine.TrackStartReleaseComponentList();
            foreach (var library in libraryList)
            {
                if (library.Kind != TLibraryKind.eComponent)
                {
                    continue;
                }
                CheckStopped();

                var reportData = CreateReportData(string.Format("Import {0} library", library.ReadableName), String.Empty, String.Empty, String.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkGeneral);
                try
                {
                    reportData.SetStateInProgress();
                    UpdateReport(reportData);
                    var skippedComponentList = library.ComponentList.Where(i => !i.CanBeReleased).ToList();
                    if (skippedComponentList.Any())
                    {
                        // The skipped count is reported before each skipped component is listed.
                        SendDataToReport("Select component list to skip", string.Empty, string.Empty, string.Format("Component count: {0}", skippedComponentList.Count), ReportDataKind.rdkNormal);
                        ReportSkippedComponentList(skippedComponentList);
                    }

                    var componentList = library.ComponentList.Where(i => i.CanBeReleased).ToList();
                    SendDataToReport("Select component list to import", string.Empty, string.Empty, string.Format("Component count: {0}", componentList.Count), ReportDataKind.rdkNormal);
                    // With no releasable components, the folder, datasheet and part choice steps
                    // for this library do not run at all.
                    if (componentList.Any())
                    {
                        await ReleaseComponentLibrary(library, componentList);
                    }

                    reportData.SetStateSuccess();
                }
                catch (Exception ex)
                {
                    reportData.SetStateError(ex.Message);
                    UpdateReport(reportData);
                    // A user stop must escape so RunAsync ends the run; every other error is
                    // contained to this library.
                    if (ex is StopException)
                    {
                        throw;
                    }

                    hasErrors = true;
                }
            }
            tracker.OperationSucceeded();
        }

        /// <summary>
        /// Component type names are backslash paths such as "Passive\Resistors\SMD". Each level is
        /// looked up under its parent and created if missing. The leaf tag's GUID goes to every
        /// component whose type name matches through Utils.IsSameText. Names that are empty or
        /// "None" are ignored.
        /// </summary>
        private void CreateComponentTypes(List<ServerComponent> componentList, string libraryName)
        {
            var reportData = CreateReportData("Create component types (" + libraryName + ")", String.Empty, String.Empty, String.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkGeneral);
            try
            {
                reportData.SetStateInProgress();
                UpdateReport(reportData);
                var validComponentList = componentList.Where(i => !string.IsNullOrEmpty(i.ComponentTypeName) && !Utils.IsSameText(i.ComponentTypeName, "None")).ToList();
                // Distinct here is ordinal, so names differing only in case are walked separately.
                // The second walk finds the tags the first one created.
                var componentTypeList = validComponentList.Select(i => i.ComponentTypeName).Distinct().ToList();
                foreach (var type in componentTypeList)
                {
                    var reportDataExt = CreateReportData("Create component type", type, type, String.Empty);
                    try
                    {
                        reportDataExt.SetStateInProgress();
                        UpdateReport(reportDataExt);
                        var created = false;
                        // Only the whole name is trimmed. Empty segments, as from a leading or
                        // doubled backslash, are skipped, so "\A\\B" resolves to A then B.
                        var nodes = type.Trim().Split(new char[] { '\\' });
                        IULB_Tag parentTag = null;
                        IULB_Tag tag = null;
                        foreach (var node in nodes)
                        {
                            if (!string.IsNullOrEmpty(node))
                            {
                                // An empty parent GUID means the lookup starts at the top level.
                                tag = serverDataProvider.FindComponentTypeTag(node, parentTag?.GetGUID() ?? string.Empty);
                                if (tag == null)
                                {
                                    tag = serverDataProvider.AddComponentTypeTag(node, parentTag?.GetGUID() ?? string.Empty);
                                    created = true;
                                }
                                parentTag = tag;
                            }
                        }

                        // If every segment was empty, no tag exists and the components keep no
                        // type GUID.
                        if (tag != null)
                        {
                            var validComponentListExt = validComponentList.Where(i => Utils.IsSameText(i.ComponentTypeName, type)).ToList();
                            foreach (var component in validComponentListExt)
                            {
                                component.ComponentTypeGuid = tag.GetGUID();
                            }
                        }

                        // One new level is enough to count as created. The entry says "Already
                        // created" only when every level was found.
                        if (created)
                        {
                            reportDataExt.SetStateSuccess();
                        }
                        else
                        {
                            reportDataExt.SetStateCustom("Already created. Used existing.");
                        }
                    }
                    catch (Exception ex)
                    {
                        reportDataExt.SetStateError(ex.Message);
                        UpdateReport(reportData);
                        throw;
                    }
                }

                reportData.SetStateSuccess();
                FireNextProgressEvent(1);
            }
            catch (Exception ex)
            {
                reportData.SetStateError(ex.Message);
                UpdateReport(reportData);
                throw;
            }
        }

        /// <summary>
        /// Groups the unreleased models that must be released by folder path, ignoring case, and
        /// creates or reuses one folder per path. The first model's Type selects the folder content
        /// type for the whole group. Models with an empty path, or of an unlisted type, get no
        /// FolderGuid.
        /// </summary>
        private async Task CreateModelsFolderStructure(List<LibraryModel> modelList)
        {
            CheckStopped();
            // Returns before any report entry exists when every model is already released.
            var modelsForRelease = modelList.Where(i => !i.IsReleased && i.IsMustBeReleased).ToList();
            if (!modelsForRelease.Any())
            {
                return;
            }

            var reportData = CreateReportData("Create models folder structure", String.Empty, String.Empty, String.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkGeneral);
            try
            {
                reportData.SetStateInProgress();
                UpdateReport(reportData);
                var folderPathInfoList = new Dictionary<string, List<LibraryModel>>(StringComparer.OrdinalIgnoreCase);
                foreach (var model in modelsForRelease)
                {
                    var folderPath = model.FolderPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        List<LibraryModel> modelListExt = null;
                        if (folderPathInfoList.ContainsKey(folderPath))
                        {
                            modelListExt = folderPathInfoList[folderPath];
                        }
                        else
                        {
                            modelListExt = new List<LibraryModel>();
                            folderPathInfoList.Add(folderPath, modelListExt);
                        }
                        modelListExt.Add(model);
                    }
                }

                foreach (var folderPath in folderPathInfoList.Keys)
                {
                    var folderModelList = folderPathInfoList[folderPath];
                    var firstModel = folderModelList[0];
                    var folderFamily = string.Empty;
                    if (firstModel.Type == ModelType.Symbol)
                    {
                        folderFamily = "CA9FB298-E317-11DF-B822-12313F0024A2"; // ContentTypeID for Schematic Symbols.
                    }
                    else if (firstModel.Type == ModelType.Footprint)
                    {
                        folderFamily = "CA868FAC-E317-11DF-B822-12313F0024A2";  // ContentTypeID for PCB Footprints.
                    }
                    else if (firstModel.Type == ModelType.Simulation)
                    {
                        folderFamily = "6F88FE8D-EA44-4A12-AA14-209931C6EBA9";  // ContentTypeID for Simulation Models.
                    }
                    else
                    {
                        continue;
                    }

                    var reportDataExt = CreateReportData("Create models folder", folderPath, String.Empty, String.Empty);
                    try
                    {
                        reportDataExt.SetStateInProgress();
                        UpdateReport(reportDataExt);
                        var (folder, created) = await ServerHelper.CreateFolderWithType(vault, folderPath, folderFamily, "28E8A24F-56A4-4384-93B1-BEC0FB2687AD");
                        // Models keep an empty FolderGuid if no folder came back, and the entry is
                        // still marked by the created flag.
                        if (folder != null)
                        {
                            foreach (var model in folderModelList)
                            {
                                model.FolderGuid = folder.GetGUID();
                            }
                        }

                        if (created)
                        {
                            reportDataExt.SetStateSuccess();
                        }
                        else
                        {
                            reportDataExt.SetStateCustom("Already created. Used existing.");
                        }
                    }
                    catch (Exception ex)
                    {
                        reportDataExt.SetStateError(ex.Message);
                        UpdateReport(reportDataExt);
                        throw;
                    }
                }

                reportData.SetStateSuccess();
            }
            catch (Exception ex)
            {
                reportData.SetStateError(ex.Message);
                UpdateReport(reportData);
                throw;
            }
        }

        /// <summary>
        /// Creates component folders and datasheet folders for one library, storing folder GUIDs on
        /// components and datasheets. Each unreleased datasheet that must be released goes into a
        /// "Datasheets" subfolder of the first releasable component that uses it. Each step has its
        /// own report entry, and failures are logged and rethrown.
        /// </summary>
        private async Task CreateLibraryFolderStructure(ILibrary library, List<ServerComponent> componentList)
        {
            var reportData = CreateReportData("Create library folder structure", String.Empty, String.Empty, String.Empty);
            try
            {
                reportData.SetStateInProgress();
                UpdateReport(reportData);

                Dictionary<string, List<LibraryDatasheet>> datasheetFolderPathInfoList = null;

                if (library.Kind == TLibraryKind.eComponent)
                {
                    datasheetFolderPathInfoList = new Dictionary<string, List<LibraryDatasheet>>();

                    // Already-released datasheets need no folder and are left out of the grouping.
                    foreach (var datasheet in library.DatasheetList.Where(datasheet => !datasheet.IsReleased && datasheet.IsMustBeReleased))
                    {
                        // The datasheet can be used by several components, so we take the folder path of the first one.
                        var firstComponent = library.ComponentList.First(i => i.CanBeReleased && i.Datasheets.Exists(d => d == datasheet));
                        // For a first component at "Components\Resistors", the datasheet folder is
                        // "Components\Resistors\Datasheets". Note that First throws
                        // InvalidOperationException when no releasable component uses the
                        // datasheet.
                        var folderPath = Path.Combine(firstComponent.FolderPath, FolderNameDatasheets);

                        List<LibraryDatasheet> datasheetListExt = null;
                        if (datasheetFolderPathInfoList.ContainsKey(folderPath))
                        {
                            datasheetListExt = datasheetFolderPathInfoList[folderPath];
                        }
                        else
                        {
                            datasheetListExt = new List<LibraryDatasheet>();
                            datasheetFolderPathInfoList.Add(folderPath, datasheetListExt);
                        }

                        datasheetListExt.Add(datasheet);
                    }
                }

                // Create component folders.
                if (componentList != null)
                {
                    // Empty paths are dropped, so components without a path keep an empty
                    // FolderGuid.
                    var folderPathList = componentList.Select(i => i.FolderPath).Where(i => !string.IsNullOrEmpty(i)).Distinct().ToList();
                    foreach (var folderPath in folderPathList)
                    {
                        CheckStopped();
                        var reportDataExt = CreateReportData("Create components folder", folderPath, String.Empty, String.Empty);
                        try
                        {
                            reportDataExt.SetStateInProgress();
                            UpdateReport(reportDataExt);
                            var (folder, created) = await ServerHelper.CreateFolderWithType(vault, folderPath, "89B6B381-D64E-456E-BF2A-E08CBB186A84", "89B6B381-D64E-456E-BF2A-E08CBB186A84");
                            if (folder != null)
                            {
                                // Components are matched to the folder by ordinal, case-sensitive
                                // path comparison.
                                foreach (var component in componentList.Where(i => string.Equals(i.FolderPath, folderPath)).ToList())
                                {
                                    component.FolderGuid = folder.GetGUID();
                                }
                            }

                            if (created)
                            {
                                reportDataExt.SetStateSuccess();
                            }
                            else
                            {
                                reportDataExt.SetStateCustom("Already created. Used existing.");
                            }
                        }
                        catch (Exception ex)
                        {
                            reportDataExt.SetStateError(ex.Message);
                            UpdateReport(reportDataExt);
                            throw;
                        }
                    }
                }

                // Create datasheet folders.
                if (datasheetFolderPathInfoList != null)
                {
                    foreach (var folderPath in datasheetFolderPathInfoList.Keys)
                    {
                        var datasheetList = datasheetFolderPathInfoList[folderPath];
                        var reportDataExt = CreateReportData("Create datasheets folder", folderPath, String.Empty, String.Empty);
                        try
                        {
                            reportDataExt.SetStateInProgress();
                            UpdateReport(reportDataExt);
                            // Datasheet folders are made through the variant that takes extra
                            // attribute values, passed as fixed numbers.
                            var (folder, created) = await ServerHelper.CreateFolderWithTypeAndAttributes(vault, folderPath, "3893BDB4-A89C-477A-B5BB-D4D52E424DF1", 1, "28E8A24F-56A4-4384-93B1-BEC0FB2687AD", 0);
                            if (folder != null)
                            {
                                datasheetList.ForEach(i => i.FolderGuid = folder.GetGUID());
                            }

                            if (created)
                            {
                                reportDataExt.SetStateSuccess();
                            }
                            else
                            {
                                reportDataExt.SetStateCustom("Already created. Used existing.");
                            }
                        }
                        catch (Exception ex)
                        {
                            reportDataExt.SetStateError(ex.Message);
                            UpdateReport(reportDataExt);
                            throw;
                        }
                    }
                }

                reportData.SetStateSuccess();
            }
            catch (Exception ex)
            {
                reportData.SetStateError(ex.Message);
                UpdateReport(reportData);
                throw;
            }
        }

        /// <summary>
        /// Scans the folder's parameters in order and returns the first whose HRID equals the name,
        /// ignoring case, or null when none matches.
        /// </summary>
        private IULB_FolderParameter FindFolderParameter(IULB_Folder folder, string parameterName)
        {
            for (int i = 0; i < folder.GetParameterCount(); i++)
            {
                var parameter = folder.GetParameter(i);
                if (parameter != null && string.Equals(parameter.GetHRID(), parameterName, StringComparison.OrdinalIgnoreCase))
                {
                    return parameter;
                }
            }

            return null;
        }

        private bool IsFolderParameterExists(IULB_Folder folder, string parameterName)
        {
            return FindFolderParameter(folder, parameterName) != null;
        }

        /// <summary>
        /// True when any parameter's HRID starts with the column-visibility prefix, ignoring case.
        /// </summary>
        private bool IsFolderColumnVisibilityParameterExists(IULB_Folder folder)
        {
            for (int i = 0; i < folder.GetParameterCount(); i++)
            {
                var parameter = folder.GetParameter(i);
                if (parameter != null && !string.IsNullOrEmpty(parameter.GetHRID()) && parameter.GetHRID().StartsWith(FolderParamColumnVisibility, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a vault folder parameter bound to the folder's GUID, names it by HRID, sets its
        /// default value, and attaches it to the folder object.
        /// </summary>
        private void AddFolderParameter(IULB_Folder folder, string name, string value)
        {
            var parameter = vault.CreateFolderParameter();
            parameter.SetFolderGUID(folder.GetGUID());
            parameter.SetHRID(name);
            parameter.SetDefaultValue(value);
            folder.AddFolderParameter(parameter);
        }

        /// <summary>
        /// Runs a library's release steps in a fixed order, checking for stop between each. Folders
        /// must exist first, because items are created in them by GUID. Datasheets are released
        /// before components, since component item links point at datasheet items. Part choices
        /// come after components, because they reference component item and revision GUIDs.
        /// </summary>
        private async Task ReleaseComponentLibrary(ILibrary library, List<ServerComponent> componentList)
        {
            CheckStopped();
            await CreateLibraryFolderStructure(library, componentList);
            CheckStopped();
            // Only adds report errors for unreleased models. It never throws, so the components
            // are still released without those model links.
            VerifyReleasedComponentModels(componentList);
            CheckStopped();
            await ReleaseDatasheets(library, library.DatasheetList);
            CheckStopped();
            await ReleaseComponents(library, componentList);
            CheckStopped();
            SetFolderAttributes(library, componentList);
            CheckStopped();
            // Part choices are migrated only when the vault supports them, the library has
            // mappings, and at least one provider exists.
            if (ServerHelper.IsMigratePartChoicesSupports(vault) && componentList.Any() && library.Settings.PartChoiceMappingList.Any() && partProviders.Any())
            {
                MigratePartChoices(componentList);
            }
            CheckStopped();
            SetItemManagerSettings(library);
        }

        /// <summary>
        /// Reports models already released as reused and advances progress for them. The rest go to
        /// the release method for their type, which returns false when a batch failed. The local
        /// hasErrors only sets this entry to "Completed with errors", without throwing. Exceptions
        /// mark the entry as failed and propagate.
        /// </summary>
        private void ReleaseModels(List<LibraryModel> modelList, ModelType type)
        {
            CheckStopped();
            bool hasErrors = false;
            var reportData = CreateReportData("Release model list (" + CommonHelper.ModelTypeToStr(type) + ")", String.Empty, String.Empty, String.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkGeneral);
            try
            {
                reportData.SetStateInProgress();
                UpdateReport(reportData);
                var alreadyReleasedModelList = modelList.Where(i => i.IsReleased && i.IsMustBeReleased).ToList();
                if (alreadyReleasedModelList.Any())
                {
                    foreach (var model in alreadyReleasedModelList)
                    {
                        var reportDataExt = CreateReportData("Release model", model.Name, model.ItemHrid, "Already released. Used existing.");
                        try
                        {
                            // Per-model entries skip the progress event; progress moves once by
                            // the number of already-released models.
                            UpdateReport(reportDataExt, false);
                        }
                        catch (Exception ex)
                        {
                            reportDataExt.SetStateError(ex.Message);
                            UpdateReport(reportDataExt);
                            throw;
                        }
                    }

                    FireNextProgressEvent(alreadyReleasedModelList.Count);
                }

                var unreleasedModelList = modelList.Where(i => !i.IsReleased && i.IsMustBeReleased).ToList();
                if (unreleasedModelList.Any())
                {
                    // The release manager is fetched only when there is something to release.
                    IEDesignData_ReleaseManager releaseManager = ServerHelper.GetEDesignDataServer().GetState_ReleaseManager();
                    switch (type)
                    {
                        case ModelType.Symbol:
                            hasErrors = !ReleaseSchModelList(vault, releaseManager, unreleasedModelList);
                            break;
                        case ModelType.Footprint:
                            hasErrors = !ReleasePcbModelList(vault, releaseManager, unreleasedModelList);
                            break;
                        case ModelType.Simulation:
                            hasErrors = !ReleaseSimModelList(vault, releaseManager, unreleasedModelList);
                            break;
                        default:
                            throw new Exception("Unknown library model type");
                    }
                }

                if (hasErrors)
                {
                    reportData.SetStateError("Completed with errors");
                }
                else
                {
                    reportData.SetStateSuccess();
                }
            }
            catch (Exception ex)
            {
                reportData.SetStateError(ex.Message);
                UpdateReport(reportData);
                throw;
            }
        }

        /// <summary>
        /// Releases a library's datasheet files as items in batches of 40, with a new script every
        /// 10 datasheets. For 95 datasheets, batches hold 40, 40 and 15, and the first batch runs 4
        /// scripts. Each file is copied into its own temporary folder, which is deleted once all
        /// batches finish. The lifecycle and naming scheme are the first ones defined for the
        /// datasheet content type, not the library's settings.
        /// </summary>
        private async Task ReleaseDatasheets(ILibrary library, List<LibraryDatasheet> datasheets)
        {
            CheckStopped();
            var datasheetsForRelease = datasheets.Where(datasheet => datasheet.IsMustBeReleased).ToList();
            if (datasheetsForRelease.Count == 0)
            {
                return;
            }

            var reportDataGroupList = new Dictionary<string, List<ReportData>>();
            var reportData = CreateReportData("Release datasheets (" + library.ReadableName + ")", String.Empty, String.Empty, String.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkGeneral);
            try
            {
                reportData.SetStateInProgress();
                UpdateReport(reportData);
                CheckStopped();
                // Already-released datasheets are only reported. They never advance progress,
                // since InitProgressHandler left them out of the total.
                var alreadyReleasedDatasheets = datasheetsForRelease.Where(datasheet => datasheet.IsReleased).ToList();
                if (alreadyReleasedDatasheets.Any())
                {
                    foreach (var datasheet in alreadyReleasedDatasheets)
                    {
                        var reportDataExt = CreateReportData("Release datasheet", datasheet.Description, datasheet.ItemHrid, "Already released. Used existing.");
                        try
                        {
                            UpdateReport(reportDataExt, false);
                        }
                        catch (Exception ex)
                        {
                            reportDataExt.SetStateError(ex.Message);
                            UpdateReport(reportDataExt);
                            throw;
                        }
                    }
                }
                CheckStopped();
                var datasheetsToRelease = datasheetsForRelease.Where(datasheet => !datasheet.IsReleased).ToList();
                if (datasheetsToRelease.Count > 0)
                {
                    var processedItemCount = 0;
                    // Opens the entity progress bar at 0. The finally below closes it with a null
                    // event.
                    ThrowEntityMigrationProgressEvent("Datasheets released", processedItemCount, datasheetsToRelease.Count);
                    try
                    {
                        var lifeCycleDefinition = serverDataProvider.GetLifeCycleDefinitionManager().GetFirstLifeCycleDefinition("E7A7EE4E-DBDC-4997-A540-238752C22516");
                        var initialLifeCycleStateGuid = lifeCycleDefinition.GetInitialLifeCycleStateGuid();
                        var revisionNamingScheme = serverDataProvider.GetRevisionNamingSchemeManager().GetFirstRevisionNamingScheme("E7A7EE4E-DBDC-4997-A540-238752C22516");
                        var folderPathListToDelete = new List<string>();
                        try
                        {
                            var page = 0;
                            var scripter = new ServerBatchScripter(vault);
                            var datasheetsBatch = datasheetsToRelease.Take(40).ToList();
                            while (datasheetsBatch.Any())
                            {
                                CheckStopped();
                                scripter.Clear();
                                reportDataGroupList.Clear();
                                var scriptCount = 0;
                                // The script name keys reportDataGroupList, so
                                // HandleReleaseScriptResults can find the entries of the script
                                // that failed.
                                var script = scripter.AddScript(out var scriptName);
                                var reportDataList = new List<ReportData>();
                                reportDataGroupList.Add(scriptName, reportDataList);
                                foreach (var datasheet in datasheetsBatch)
                                {
                                    CheckStopped();
                                    // Starts a new script after every 10 datasheets, each with its
                                    // own report group.
                                    if (scriptCount > 0 && scriptCount % 10 == 0)
                                    {
                                        script = scripter.AddScript(out scriptName);
                                        reportDataList = new List<ReportData>();
                                        reportDataGroupList.Add(scriptName, reportDataList);
                                    }

                                    // The item and revision GUIDs are stored as internal ids, so a
                                    // failed command can be matched to this entry by GUID.
                                    var reportDataExt = CreateReportData("Release datasheet", datasheet.Description, datasheet.ItemHrid, string.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkDetails, datasheet.ItemGuid, datasheet.RevisionGuid);
                                    reportDataExt.SetStateInProgress();
                                    reportDataList.Add(reportDataExt);
                                    UpdateReport(reportDataExt, false);

                                    IULB_Item item = vault.CreateItem();
                                    item.SetGUID(datasheet.ItemGuid);
                                    item.SetFolderGUID(datasheet.FolderGuid);
                                    item.SetHRID(datasheet.ItemHrid);
                                    item.SetDescription(datasheet.Description);
                                    item.SetRevisionNamingSchemeGUID(revisionNamingScheme.Guid);
                                    item.SetLifeCycleDefinitionGUID(lifeCycleDefinition.Guid);
                                    item.SetContentTypeGUID("E7A7EE4E-DBDC-4997-A540-238752C22516");
                                    IULB_ItemRevision itemRevision = vault.CreateItemRevision();
                                    itemRevision.SetGUID(datasheet.RevisionGuid);
                                    designData.SetInitialRevisionId(itemRevision, revisionNamingScheme.Inner);
                                    itemRevision.SetFolderGUID(datasheet.FolderGuid);
                                    // The revision HRID is the item HRID, a dash and the initial
                                    // revision id. With a hypothetical id "A", item "DS-00012"
                                    // gets revision "DS-00012-A".
                                    itemRevision.SetHRID(datasheet.ItemHrid + "-" + itemRevision.GetRevisionId());
                                    itemRevision.SetDescription(datasheet.Description);
                                    itemRevision.SetComment(datasheet.FileName);
                                    itemRevision.SetLifeCycleStateGUID(initialLifeCycleStateGuid);
                                    itemRevision.SetContentTypeGUID("E7A7EE4E-DBDC-4997-A540-238752C22516");
                                    itemRevision.SetItemGUID(datasheet.ItemGuid);
                                    itemRevision.SetParameter("FileName", datasheet.FileName);
                                    itemRevision.SetParameter("FileHash", datasheet.FileHash);
                                    itemRevision.SetParameter("FileSize", datasheet.FileSize);
                                    itemRevision.SetParameter("Caption", datasheet.Caption);
                                    // Stores the datasheet's hash on the revision.
                                    // FindReleasedDatasheets finds datasheets by this same hash in
                                    // later runs.
                                    itemRevision.SetParameter("melnotro.hash", datasheet.Hash);
                                    script.AddItem(item, itemRevision);

                                    IInterfaceList interfaceList = vault.CreateInterfaceList();
                                    IULB_DataFoldersList folderList = vault.CreateDataFoldersList();
                                    var tempFolderPath = CommonHelper.CreateTempFolder();
                                    folderPathListToDelete.Add(tempFolderPath);
                                    // datasheet.URL is used as a local file path. The copy keeps
                                    // its file name inside a new temporary folder.
                                    var tempFilePath = Path.Combine(tempFolderPath, Path.GetFileName(datasheet.URL));
                                    File.Copy(datasheet.URL, tempFilePath);
                                    // The folder is registered as the design files of the revision
                                    // release.
                                    folderList.Add(TULB_ReleasedFileType.eReleasedFileType_Design, tempFolderPath);

                                    script.ReleaseItemRevision(itemRevision, interfaceList, folderList, string.Empty);
                                    scriptCount++;
                                }

                                CheckStopped();
                                var scriptResultInfoList = await scripter.ExecuteAsync();

                                // Throws if any script failed, so the IsMigrated marking below
                                // happens only when the whole batch succeeded.
                                HandleReleaseScriptResults(scriptResultInfoList, reportDataGroupList, "E7A7EE4E-DBDC-4997-A540-238752C22516");
                                datasheetsBatch.ForEach(i => i.IsMigrated = true);

                                processedItemCount += datasheetsBatch.Count;
                                ThrowEntityMigrationProgressEvent("Datasheets released", processedItemCount, datasheetsToRelease.Count);
                                FireNextProgressEvent(datasheetsBatch.Count);

                                // Go to next page.
                                page++;
                                // Pages through the full list by offset. An empty page ends the
                                // loop.
                                datasheetsBatch = datasheetsToRelease.Skip(page * 40).Take(40).ToList();
                            }
                        }
                        finally
                        {
                            // Temporary folders are deleted even when a batch throws or the user
                            // stops.
                            folderPathListToDelete.ForEach(path => CommonHelper.DeleteFolder(path));
                        }
                    }
                    finally
                    {
                        ThrowEntityMigrationProgressEvent(null);
                    }
                }

                reportData.SetStateSuccess();
            }
            catch (Exception ex)
            {
                reportData.SetStateError(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Adds a report error for each model of a releasable component that is not yet released.
        /// It does not stop the release, and ReleaseComponents simply omits links to such models.
        /// </summary>
        private void VerifyReleasedComponentModels(List<ServerComponent> componentList)
        {
            foreach (var component in componentList)
            {
                foreach (var model in component.Models)
                {
                    if (!model.IsReleased)
                    {
                        var details = string.Format("Model '{0} ({1})' for component '{2}' not released", model.ItemHrid, model.Name, component.ID);
                        SendDataToReport("Released component model verification error", string.Empty, string.Empty, details, ReportDataKind.rdkError);
                    }
                }
            }
        }

        #region Throw Event
        /// <summary>
        /// Raises the report event for an entry. General-level entries also become the progress
        /// label, and the progress event is raised unless updateProgress is false. Detail entries
        /// inside batches pass false, so progress moves once per batch.
        /// </summary>
        private void UpdateReport(ReportData data, bool updateProgress = true)
        {
            if (data != null && data.MessageType == ReportMessageType.rmkGeneral)
            {
                currentProgressItemDescription = data.Event;
            } 
            ThrowUpdateReportEvent(data);

            if (updateProgress)
            {
                ThrowUpdateMigrationProgressEvent();
            }
        }

        private void ThrowUpdateReportEvent(ReportData data)
        {
            if (handleUpdateReport != null)
            {
                var eventArgs = new UpdateReportEventArgs(data);
                handleUpdateReport(this, eventArgs);
            }
        }

        /// <summary>
        /// An empty or null description sends null event arguments. Callers do this in finally
        /// blocks to signal that an entity progress display has ended.
        /// </summary>
        private void ThrowEntityMigrationProgressEvent(string description = null, int processedItemCount = 0, int totalItemCount = 0)
        {
            if (handleEntityMigrationProgress != null)
            {
                var eventArgs = string.IsNullOrEmpty(description) ? null : new EntityMigrationProgressEventArgs(description, processedItemCount, totalItemCount);
                handleEntityMigrationProgress(this, eventArgs);
            }
        }

        /// <summary>
        /// Carries the total computed by InitProgressHandler, so that method must have run first.
        /// </summary>
        private void ThrowBeginMigrationEvent()
        {
            if (handleBeginMigration != null)
            {
                var eventArgs = new BeginMigrationEventArgs(totalProgressItemCount);
                handleBeginMigration(this, eventArgs);
            }
        }

        /// <summary>
        /// Counts migrated models, templates, components and datasheets, sends them with the end
        /// event, and on failure tracks the share of releasable components left unmigrated. For 120
        /// components with 10 skipped and 10 not releasable, 100 remain; with 75 migrated,
        /// round((100 - 75) * 100 / 100) gives 25.
        /// </summary>
        private void ThrowEndMigrationEvent(bool isSucceed, string errorMessage)
        {
            if (handleEndMigration != null || hasFailure)
            {
                var migratedModelCount = modelManager.GetModelList(ModelLibraryType.Undefined).Where(i => i.IsMigrated).Count();
                var migratedComponentTemplateCount = componentTemplateManager.TemplateList.Where(i => i.IsMigrated).Count();
                var migratedDatasheetCount = 0;
                var migratedComponentCount = 0;
                var skippedComponentCount = 0;
                var canNotBeReleasedComponentCount = 0;
                var totalComponentCount = 0;

                foreach (var library in libraryList.Where(i => i.Kind == TLibraryKind.eComponent))
                {
                    migratedComponentCount += library.ComponentList.Where(i => i.IsMigrated).Count();
                    skippedComponentCount += library.ComponentList.Where(i => i.IsSkipped).Count();
                    canNotBeReleasedComponentCount += library.ComponentList.Where(i => !i.IsSkipped && !i.CanBeReleased).Count();
                    // The total uses the library's ComponentDataCount rather than the size of its
                    // component list.
                    totalComponentCount += library.ComponentDataCount;
                    if (library.Settings.IncludeDatasheets.Value)
                    {
                        migratedDatasheetCount += library.DatasheetList.Where(i => i.IsMigrated).Count();
                    }
                }

                if (hasFailure)
                {
                    var totalCount = Convert.ToDouble(totalComponentCount - skippedComponentCount - canNotBeReleasedComponentCount);
                    var instancePercentage = (int)Math.Round(((totalCount - migratedComponentCount) * 100) / totalCount);
                    TrackingEngine.TrackFailPercentage(instancePercentage);
                }

                if (handleEndMigration != null)
                {
                    var result = new MigrationResult();
                    result.IsSucceed = isSucceed;
                    result.ErrorMessage = errorMessage;
                    result.MigratedModelCount = migratedModelCount;
                    result.MigratedDatasheetCount = migratedDatasheetCount;
                    result.MigratedComponentTemplateCount = migratedComponentTemplateCount;
                    result.MigratedComponentCount = migratedComponentCount;
                    var eventArgs = new EndMigrationEventArgs(result);
                    handleEndMigration(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Sends the current label with the current index; the receiver relates it to the total
        /// from the begin event.
        /// </summary>
        private void ThrowUpdateMigrationProgressEvent()
        {
            if (handleUpdateMigrationProgress != null)
            {
                var eventArgs = new UpdateMigrationProgressEventArgs(currentProgressItemDescription, currentProgressItemIndex);
                handleUpdateMigrationProgress(this, eventArgs);
            }
        }
        #endregion

        #region ReportData

        /// <summary>
        /// Creates a report entry with the next id and the local time as HH:mm:ss. By default it is
        /// a normal entry at detail level. The two internal ids let batch result handling find the
        /// entry by item or revision GUID.
        /// </summary>
        private ReportData CreateReportData(
            string eventStr,
            string sourceEntity,
            string targetEntity,
            string details,
            ReportDataKind kind = ReportDataKind.rdkNormal,
            ReportMessageType type = ReportMessageType.rmkDetails,
            string internalId1 = "",
            string internalId2 = "")
        {
            reportDataId++;
            return new ReportData()
            {
                Id = reportDataId,
                Time = DateTime.Now.ToString("HH:mm:ss"),
                Event = eventStr,
                SourceEntity = sourceEntity,
                TargetEntity = targetEntity,
                Details = details,
                Kind = kind,
                MessageType = type,
                InternalId1 = internalId1,
                InternalId2 = internalId2
            };
        }

        /// <summary>
        /// Creates and immediately raises a detail-level entry, so it never changes the progress
        /// label, though it still raises a progress event.
        /// </summary>
        private void SendDataToReport(string eventStr, string sourceEntity, string targetEntity, string details, ReportDataKind kind = ReportDataKind.rdkNormal)
        {
            var reportData = CreateReportData(eventStr, sourceEntity, targetEntity, details, kind);
            UpdateReport(reportData);
        }

        #endregion

        /// <summary>
        /// Called at the start of most steps and inside batch loops. The StopException it throws is
        /// treated as a stop rather than a failure by ReleaseComponentList and RunAsync.
        /// </summary>
        private void CheckStopped()
        {
            if (isStopped)
            {
                throw new StopException("Terminated by user");
            }
        }

        /// <summary>
        /// Serializes a footprint link record, holding the footprint index and the default flag, to
        /// JSON with DataContractJsonSerializer. The stream is rewound before reading, so the whole
        /// serialized text is returned.
        /// </summary>
        private string GetComponentItemLinkData(int modelIndex, bool isDefault)
        {
            FootprintInfo footprint = new FootprintInfo() { FootprintIndex = modelIndex, IsDefaultFootprint = isDefault };
            ComponentLinkInfo linkInfo = new ComponentLinkInfo() { Footprint = footprint };
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ComponentLinkInfo));
            using (var memoryStream = new MemoryStream())
            {
                ser.WriteObject(memoryStream, linkInfo);
                memoryStream.Position = 0;
                var result = new StreamReader(memoryStream).ReadToEnd();

                return result;
            }
        }

        /// <summary>
        /// Marks the first entry whose item or revision GUID equals reportId, ignoring case, as
        /// failed. Returns whether one was found, so callers can tell if a message reached a
        /// specific entry.
        /// </summary>
        private bool SetReportDataError(List<ReportData> reportDataList, string reportId, string errorMessage)
        {
            var reportData = reportDataList.FirstOrDefault(i => string.Equals(i.InternalId1, reportId, StringComparison.OrdinalIgnoreCase) || string.Equals(i.InternalId2, reportId, StringComparison.OrdinalIgnoreCase));
            if (reportData != null)
            {
                reportData.SetStateError(errorMessage);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies the message to every entry in the group except those whose Kind is already
        /// rdkError.
        /// </summary>
        private void SetReportDataError(List<ReportData> reportDataList, string errorMessage)
        {
            foreach (var reportData in reportDataList)
            {
                if (reportData.Kind != ReportDataKind.rdkError)
                {
                    reportData.SetStateError(errorMessage);
                }
            }
        }

        /// <summary>
        /// Releases components in batches of 200, with a new script every 50 components. For 450
        /// components, batches hold 200, 200 and 50, and a full batch runs 4 scripts. Each
        /// component becomes an item and revision carrying its valid parameters and link-only
        /// datasheets as parameters. It gets links to file datasheets, released models and its
        /// template, plus a type tag. Lifecycle and naming come from the library's component
        /// settings.
        /// </summary>
        private async Task ReleaseComponents(ILibrary library, List<ServerComponent> componentList)
        {
            var entityTypeSetting = library.Settings.EntityTypeSettingList.FirstOrDefault(i => i.EntityType == EntityType.etComponent);
            var lifeCycleDefinition = entityTypeSetting.LifeCycleDefinition.Value;
            var lifeCycleStateGuid = lifeCycleDefinition.GetInitialLifeCycleStateGuid();
            var revisionNamingScheme = entityTypeSetting.RevisionNamingScheme.Value;
            // One release note per library, shared by every component in it.
            var releaseNote = GetComponentReleaseNote(library);
            var reportDataGroupList = new Dictionary<string, List<ReportData>>();
            var reportData = CreateReportData("Release components (" + library.ReadableName + ")", string.Empty, string.Empty, string.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkGeneral);
            try
            {
                reportData.SetStateInProgress();
                UpdateReport(reportData);
                var page = 0;
                var vaultGuid = vault.GetVaultGUID();
                var scripter = new ServerBatchScripter(vault);
                var processedItemCount = 0;
                ThrowEntityMigrationProgressEvent("Components released", processedItemCount, componentList.Count);
                try
                {
                    var componentsBatch = componentList.Take(200).ToList();
                    while (componentsBatch.Count > 0)
                    {
                        CheckStopped();
                        scripter.Clear();
                        reportDataGroupList.Clear();
                        var scriptCount = 0;
                        var script = scripter.AddScript(out var scriptName);
                        var reportDataList = new List<ReportData>();
                        reportDataGroupList.Add(scriptName, reportDataList);
                        // Tags are gathered per script, so each script assigns the tags of its own
                        // components.
                        IInterfaceListAdapter tagListAdapter = Factory.CreateInterfaceListAdapter();
                        foreach (var component in componentsBatch)
                        {
                            // A new script, report group and tag list every 50 components within
                            // the batch.
                            if (scriptCount > 0 && scriptCount % 50 == 0)
                            {
                                script = scripter.AddScript(out scriptName);
                                reportDataList = new List<ReportData>();
                                reportDataGroupList.Add(scriptName, reportDataList);
                                tagListAdapter = Factory.CreateInterfaceListAdapter();
                            }

                            var reportDataExt = CreateReportData("Release component", component.Name, component.ID, string.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkDetails, component.ItemGuid, component.RevisionGuid);
                            reportDataExt.SetStateInProgress();
                            reportDataList.Add(reportDataExt);
                            UpdateReport(reportDataExt, false);
                            IULB_Item item = vault.CreateItem();
                            item.SetGUID(component.ItemGuid);
                            item.SetFolderGUID(component.FolderGuid);
                            item.SetHRID(component.ID);
                            item.SetDescription(component.Description);
                            item.SetRevisionNamingSchemeGUID(revisionNamingScheme.Guid);
                            item.SetLifeCycleDefinitionGUID(lifeCycleDefinition.Guid);
                            item.SetContentTypeGUID("CB3C11C4-E317-11DF-B822-12313F0024A2");
                            IULB_ItemRevision itemRevision = vault.CreateItemRevision();
                            itemRevision.SetGUID(component.RevisionGuid);
                            designData.SetInitialRevisionId(itemRevision, revisionNamingScheme.Inner);
                            itemRevision.SetFolderGUID(component.FolderGuid);
                            itemRevision.SetHRID(component.ID + "-" + itemRevision.GetRevisionId());
                            itemRevision.SetDescription(component.Description);
                            itemRevision.SetComment(component.Name);
                            itemRevision.SetLifeCycleStateGUID(lifeCycleStateGuid);
                            itemRevision.SetContentTypeGUID("CB3C11C4-E317-11DF-B822-12313F0024A2");
                            itemRevision.SetItemGUID(component.ItemGuid);
                            foreach (var parameter in component.Parameters)
                            {
                                // Parameters flagged with invalid values are left off the revision
                                // entirely.
                                if (!parameter.IsInvalidValue)
                                {
                                    itemRevision.SetParameterWithRealValue(parameter.Name, parameter.DisplayValue, parameter.TypeGuid, parameter.RealValue);
                                }
                            }

                            // Link-only datasheets become numbered ComponentLinkN Description and
                            // URL parameter pairs, starting at 1, the same names the template
                            // defines.
                            var compNumber = 1;
                            foreach (var ds in component.Datasheets.Where(i => !i.IsFile))
                            {
                                var paramDesc = string.Format($"ComponentLink{compNumber}Description");
                                itemRevision.SetParameter(paramDesc, ds.Description);

                                var paramUrl = string.Format($"ComponentLink{compNumber}URL");
                                itemRevision.SetParameter(paramUrl, ds.URL);

                                compNumber++;
                            }

                            script.AddItem(item, itemRevision);
                            // Absent files are skipped. The link points at the datasheet item GUID
                            // created by ReleaseDatasheets.
                            foreach (var datasheet in component.Datasheets.Where(i => i.IsFile && !i.IsAbsent))
                            {
                                IULB_ItemLink itemLink = vault.CreateItemLink();
                                itemLink.SetGUID(System.Guid.NewGuid().ToString().ToUpper());
                                itemLink.SetParentVaultGUID(vaultGuid);
                                itemLink.SetChildVaultGUID(vaultGuid);
                                itemLink.SetParentItemGUID(component.ItemGuid);
                                itemLink.SetChildItemGUID(datasheet.ItemGuid);
                                itemLink.SetLinkTypeGUID("3F4AE0F7-CE34-4626-B5AE-C87D2E3AE56D");
                                itemLink.SetParameter("FileName", datasheet.FileName);
                                itemLink.SetParameter("FileHash", datasheet.FileHash);
                                itemLink.SetParameter("FileSize", datasheet.FileSize);
                                itemLink.SetParameter("Caption", datasheet.Caption);
                                script.AddItemLink(itemLink);
                            }

                            IInterfaceListAdapter modelListAdapter = Factory.CreateInterfaceListAdapter();
                            var modelIndex = 0;
                            // Footprint links carry a running index over released footprints only.
                            // With footprints F1 released, F2 unreleased and F3 released, F1 gets
                            // index 0 and F3 index 1. A footprint is marked default when its
                            // original name matches the default PCB model name.
                            var defaultPcbModelName = component.ComponentData.GetDefaultPcbModelName();
                            foreach (var model in component.Models)
                            {
                                // Unreleased models get no link. VerifyReleasedComponentModels has
                                // already reported them.
                                if (model.IsReleased)
                                {
                                    IULB_ItemRevisionLink itemRevisionLink = vault.CreateItemRevisionLink();
                                    itemRevisionLink.SetGUID(System.Guid.NewGuid().ToString().ToUpper());
                                    itemRevisionLink.SetParentVaultGUID(vaultGuid);
                                    itemRevisionLink.SetChildVaultGUID(vaultGuid);
                                    itemRevisionLink.SetParentItemRevisionGUID(component.RevisionGuid);
                                    itemRevisionLink.SetChildItemRevisionGUID(model.RevisionGuid);
                                    if (model.Type == ModelType.Footprint)
                                    {
                                        var isDefault = !string.IsNullOrEmpty(defaultPcbModelName) && Utils.IsSameText(model.OriginalName, defaultPcbModelName);
                                        var data = GetComponentItemLinkData(modelIndex, isDefault);
                                        itemRevisionLink.SetData(data);
                                        modelIndex++;
                                    }

                                    modelListAdapter.Add(itemRevisionLink);
                                }
                            }

                            // The template link is named "ComponentTemplate" and points at the
                            // template's revision GUID, which is known once templates are released
                            // or found.
                            if (component.Template != null)
                            {
                                IULB_ItemRevisionLink itemRevisionLink = vault.CreateItemRevisionLink();
                                itemRevisionLink.SetGUID(System.Guid.NewGuid().ToString().ToUpper());
                                itemRevisionLink.SetHRID("ComponentTemplate");
                                itemRevisionLink.SetParentVaultGUID(vaultGuid);
                                itemRevisionLink.SetChildVaultGUID(vaultGuid);
                                itemRevisionLink.SetParentItemRevisionGUID(component.RevisionGuid);
                                itemRevisionLink.SetChildItemRevisionGUID(component.Template.RevisionGuid);
                                modelListAdapter.Add(itemRevisionLink);
                            }

                            if (!string.IsNullOrEmpty(component.ComponentTypeGuid))
                            {
                                IULB_ItemTag itemTag = vault.CreateItemTag();
                                itemTag.SetItemGUID(component.ItemGuid);
                                itemTag.SetTagGUID(component.ComponentTypeGuid);
                                tagListAdapter.Add(itemTag);
                            }

                            IULB_DataFoldersList folderList = vault.CreateDataFoldersList();
                            script.ReleaseItemRevision(itemRevision, modelListAdapter.AsInterfaceList(), folderList, releaseNote);
                            // AssignItemTags runs after each component that follows a tagged one,
                            // passing the script's tag list so far.
                            if (tagListAdapter.GetCount() > 0)
                            {
                                script.AssignItemTags(tagListAdapter.AsInterfaceList());
                            }
                            scriptCount++;
                        }

                        CheckStopped();
                        var scriptResultInfoList = await scripter.ExecuteAsync();

                        // Throws when any script in the batch failed. ReleaseComponentList then
                        // logs the library as failed and leaves the remaining batches unreleased.
                        HandleReleaseScriptResults(scriptResultInfoList, reportDataGroupList, "CB3C11C4-E317-11DF-B822-12313F0024A2");
                        componentsBatch.ForEach(i => i.IsMigrated = true);

                        processedItemCount += componentsBatch.Count;
                        ThrowEntityMigrationProgressEvent("Components released", processedItemCount, componentList.Count);
                        FireNextProgressEvent(componentsBatch.Count);

                        // Go to next page.
                        page++;
                        componentsBatch = componentList.Skip(page * 200).Take(200).ToList();
                    }
                }
                finally
                {
                    ThrowEntityMigrationProgressEvent(null);
                }

                reportData.SetStateSuccess();
            }
            catch (Exception ex)
            {
                reportData.SetStateError(ex.Message);
                UpdateReport(reportData);
                throw;
            }
        }

        /// <summary>
        /// Collects release data for schematic symbols and releases them 200 at a time, plus the
        /// remainder. A failed batch makes the result false but later batches still run. Models
        /// whose data is not a schematic component are skipped and never advance progress. Unlike
        /// footprints and simulation models, no hash parameter is attached here.
        /// </summary>
        private bool ReleaseSchModelList(IEDMS_Vault vault, IEDesignData_ReleaseManager releaseManager, List<LibraryModel> modelList)
        {
            var result = true;
            IInterfaceListAdapter entityDataListAdapter = Factory.CreateInterfaceListAdapter();
            int processedItemCount = 0;
            ThrowEntityMigrationProgressEvent("Symbol models released", processedItemCount, modelList.Count);
            try
            {
                foreach (var model in modelList)
                {
                    CheckStopped();
                    if (model.EntityData is ISch_Component component)
                    {
                        IEDM_ReleaseEntityData entityData = releaseManager.CreateReleaseEntityData();
                        entityData.SetGUID(model.RevisionGuid);
                        entityData.SetItemHRID(model.ItemHrid);
                        entityData.SetFolderGUID(model.FolderGuid);
                        entityData.SetComment(model.Name);
                        entityData.SetDescription(model.Description);
                        entityData.SetLifeCycleDefinitionGUID(model.LifeCycleDefinition.Guid);
                        entityData.SetRevisionNamingSchemeGUID(model.RevisionNamingScheme.Guid);
                        entityData.SetEntity(component);
                        entityDataListAdapter.Add(entityData);

                        if (entityDataListAdapter.GetCount() == 200)
                        {
                            // The release call comes first in the && so it always runs, even after
                            // an earlier batch has already made result false.
                            result = ReleaseModelEntityList(vault, releaseManager, entityDataListAdapter.AsInterfaceList(), "SCHLIB", modelList) && result;
                            processedItemCount += entityDataListAdapter.GetCount();
                            ThrowEntityMigrationProgressEvent("Symbol models released", processedItemCount, modelList.Count);
                            FireNextProgressEvent(entityDataListAdapter.GetCount());
                            // Cleared after each flush, so the same adapter holds the next batch.
                            entityDataListAdapter.Clear();
                        }
                    }
                }

                if (entityDataListAdapter.GetCount() > 0)
                {
                    result = ReleaseModelEntityList(vault, releaseManager, entityDataListAdapter.AsInterfaceList(), "SCHLIB", modelList) && result;
                    processedItemCount += entityDataListAdapter.GetCount();
                    ThrowEntityMigrationProgressEvent("Symbol models released", processedItemCount, modelList.Count);
                    FireNextProgressEvent(entityDataListAdapter.GetCount());
                    entityDataListAdapter.Clear();
                }
            }
            finally
            {
                ThrowEntityMigrationProgressEvent(null);
            }

            return result;
        }

        /// <summary>
        /// Same batching as for symbols. A plain library component and a batch-release wrapper are
        /// both accepted, and the entity is passed as is, without unwrapping. The model's
        /// ServerHash is stored as the hash parameter, which is the value FindReleasedModels
        /// searches by.
        /// </summary>
        private bool ReleasePcbModelList(IEDMS_Vault vault, IEDesignData_ReleaseManager releaseManager, List<LibraryModel> modelList)
        {
            var result = true;
            IInterfaceListAdapter entityDataListAdapter = Factory.CreateInterfaceListAdapter();
            int processedItemCount = 0;
            ThrowEntityMigrationProgressEvent("Footprint models released", processedItemCount, modelList.Count);
            try
            {
                foreach (var model in modelList)
                {
                    CheckStopped();
                    object component = model.EntityData as IPCB_LibComponent;
                    if (component == null)
                    {
                        component = model.EntityData as IPCB_LibComponent_BatchRelease;
                    }

                    if (component != null)
                    {
                        IEDM_ReleaseEntityData entityData = releaseManager.CreateReleaseEntityData();
                        entityData.SetGUID(model.RevisionGuid);
                        entityData.SetItemHRID(model.ItemHrid);
                        entityData.SetFolderGUID(model.FolderGuid);
                        entityData.SetComment(model.Name);
                        entityData.SetDescription(model.Description);
                        entityData.SetLifeCycleDefinitionGUID(model.LifeCycleDefinition.Guid);
                        entityData.SetRevisionNamingSchemeGUID(model.RevisionNamingScheme.Guid);
                        entityData.SetEntity(component);
                        entityData.SetParameter("melnotro.hash", model.ServerHash);
                        entityDataListAdapter.Add(entityData);

                        if (entityDataListAdapter.GetCount() == 200)
                        {
                            result = ReleaseModelEntityList(vault, releaseManager, entityDataListAdapter.AsInterfaceList(), "PCBLIB", modelList) && result;
                            processedItemCount += entityDataListAdapter.GetCount();
                            ThrowEntityMigrationProgressEvent("Footprint models released", processedItemCount, modelList.Count);
                            FireNextProgressEvent(entityDataListAdapter.GetCount());
                            entityDataListAdapter.Clear();
                        }
                    }
                }

                if (entityDataListAdapter.GetCount() > 0)
                {
                    result = ReleaseModelEntityList(vault, releaseManager, entityDataListAdapter.AsInterfaceList(), "PCBLIB", modelList) && result;
                    processedItemCount += entityDataListAdapter.GetCount();
                    ThrowEntityMigrationProgressEvent("Footprint models released", processedItemCount, modelList.Count);
                    FireNextProgressEvent(entityDataListAdapter.GetCount());
                    entityDataListAdapter.Clear();
                }
            }
            finally
            {
                ThrowEntityMigrationProgressEvent(null);
            }

            return result;
        }

        /// <summary>
        /// Builds a simulation implementation file from each model's SimulationModelData and
        /// releases them in the same batches of 200. A missing simulation module throws before any
        /// progress event. A model file name is set only when FilePath is non-empty.
        /// </summary>
        private bool ReleaseSimModelList(IEDMS_Vault vault, IEDesignData_ReleaseManager releaseManager, List<LibraryModel> modelList)
        {
            ISimSupportServerModule simServer = DXP.GlobalVars.Client.GetServerModuleByName("SIM") as ISimSupportServerModule;
            if (simServer == null)
            {
                throw new Exception("Simulation server not available");
            }

            var result = true;
            IInterfaceListAdapter entityDataListAdapter = Factory.CreateInterfaceListAdapter();
            int processedItemCount = 0;
            ThrowEntityMigrationProgressEvent("Simulation models released", processedItemCount, modelList.Count);
            try
            {
                foreach (var model in modelList)
                {
                    CheckStopped();
                    var entity = model.EntityData as SimulationModelData;
                    if (entity != null)
                    {
                        ISimImplementationFile simModel = simServer.CreateSimImplementationFile();
                        simModel.SetModelName(model.Name);
                        if (!String.IsNullOrEmpty(entity.FilePath))
                        {
                            simModel.SetModelFilename(entity.FilePath);
                        }
                        simModel.SetDescription(model.Description);
                        simModel.SetKind(entity.Kind);
                        simModel.SetSubKind(entity.SubKind);
                        simModel.SetNetlist(entity.Netlist);
                        simModel.SetSpicePrefix(entity.SpicePrefix);
                        simModel.SetExcludedParts(entity.ExcludedParts);
                        foreach (var pair in entity.Parameters)
                        {
                            simModel.SetParameterValueByName(pair.Key, pair.Value);
                        }
                        IEDM_ReleaseEntityData entityData = releaseManager.CreateReleaseEntityData();
                        entityData.SetGUID(model.RevisionGuid);
                        entityData.SetItemHRID(model.ItemHrid);
                        entityData.SetFolderGUID(model.FolderGuid);
                        entityData.SetEntity(simModel);
                        entityData.SetParameter("melnotro.hash", model.ServerHash);
                        entityData.SetComment(model.Name);
                        entityData.SetDescription(model.Description);
                        entityData.SetLifeCycleDefinitionGUID(model.LifeCycleDefinition.Guid);
                        entityData.SetRevisionNamingSchemeGUID(model.RevisionNamingScheme.Guid);
                        entityDataListAdapter.Add(entityData);

                        if (entityDataListAdapter.GetCount() == 200)
                        {
                            result = ReleaseModelEntityList(vault, releaseManager, entityDataListAdapter.AsInterfaceList(), "SIMMODEL", modelList) && result;
                            processedItemCount += entityDataListAdapter.GetCount();
                            ThrowEntityMigrationProgressEvent("Simulation models released", processedItemCount, modelList.Count);
                            FireNextProgressEvent(entityDataListAdapter.GetCount());
                            entityDataListAdapter.Clear();
                        }
                    }
                }

                if (entityDataListAdapter.GetCount() > 0)
                {
                    result = ReleaseModelEntityList(vault, releaseManager, entityDataListAdapter.AsInterfaceList(), "SIMMODEL", modelList) && result;
                    processedItemCount += entityDataListAdapter.GetCount();
                    ThrowEntityMigrationProgressEvent("Simulation models released", processedItemCount, modelList.Count);
                    FireNextProgressEvent(entityDataListAdapter.GetCount());
                    entityDataListAdapter.Clear();
                }
            }
            finally
            {
                ThrowEntityMigrationProgressEvent(null);
            }

            return result;
        }

        /// <summary>
        /// Adds a report entry for each template in the batch, then releases the batch as "CMPT"
        /// with the template entity type's lifecycle and naming GUIDs. On a reported failure it
        /// spreads the server messages over the entries and returns false. On success it marks the
        /// templates migrated. An exception fails every entry and is rethrown.
        /// </summary>
        private bool ReleaseComponentTemplateEntityList(IEDMS_Vault vault, IEDesignData_ReleaseManager releaseManager, IInterfaceList entityDataList, string lifeCycleDefinitionGuid, string revisionNamingSchemeGuid, List<ComponentTemplate> componentTemplateList)
        {
            CheckStopped();
            var reportDataList = new List<ReportData>();
            foreach (var componentTemplate in componentTemplateList)
            {
                var reportDataExt = CreateReportData("Release component template", componentTemplate.Name, componentTemplate.ItemHrid, string.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkDetails, componentTemplate.ItemGuid, componentTemplate.RevisionGuid);
                reportDataExt.SetStateInProgress();
                reportDataList.Add(reportDataExt);
                UpdateReport(reportDataExt, false);
            }
            try
            {
                IInterfaceList resultList;
                string generalErrorMessage;
                if (!releaseManager.ReleaseEntityListExt(vault, entityDataList, "CMPT", lifeCycleDefinitionGuid, revisionNamingSchemeGuid, out resultList, out generalErrorMessage))
                {
                    HandleFailedReleaseEntityResultList(resultList, "Release component template batch error", generalErrorMessage, reportDataList);
                    
                    return false;
                }

                componentTemplateList.ForEach(i => i.IsMigrated = true);
                reportDataList.ForEach(i => i.SetStateSuccess());
            }
            catch (Exception ex)
            {
                foreach (var reportData in reportDataList)
                {
                    reportData.SetStateError(ex.Message);
                }
                throw;
            }

            return true;
        }

        /// <summary>
        /// Spreads server errors over a batch's report entries. Messages from item-creation
        /// commands are applied by GUID. A revision-release command uses its own message, or falls
        /// back to the preceding item-creation message, then clears it. If no entry was matched by
        /// GUID, the first non-empty message goes to all. Finally every entry gets "general:
        /// detail", or only the general text when detail is empty.
        /// </summary>
        private void HandleFailedReleaseEntityResultList(IInterfaceList results, string generalErrorMessage, string detailErrorMessage, List<ReportData> reportDataList)
        {
            var errorMessage = string.Empty;
            if (results != null)
            {
                var existenceHandled = false;
                var commandList = results.GetEnumerable<IEDM_ScriptCommandResult>().Where(i => i != null).ToList();
                foreach (IEDM_ScriptCommandResult result in commandList)
                {
                    var operation = result.GetOperation();
                    if (Utils.IsSameText(operation, "AddALU_Items"))
                    {
                        errorMessage = result.GetMessage();
                        if (!string.IsNullOrEmpty(errorMessage) && !string.IsNullOrEmpty(result.GetGUID()))
                        {
                            existenceHandled = SetReportDataError(reportDataList, result.GetGUID(), errorMessage) || existenceHandled;
                        }
                    }
                    else if (Utils.IsSameText(operation, "ReleaseALU_ItemRevisions"))
                    {
                        // For example, an item-creation message "Duplicate" for GUID X followed by
                        // an empty release message for GUID Y also marks Y's entry with
                        // "Duplicate".
                        errorMessage = !string.IsNullOrEmpty(result.GetMessage()) ? result.GetMessage() : errorMessage;
                        if (!string.IsNullOrEmpty(errorMessage) && !string.IsNullOrEmpty(result.GetGUID()))
                        {
                            existenceHandled = SetReportDataError(reportDataList, result.GetGUID(), errorMessage) || existenceHandled;
                        }

                        errorMessage = string.Empty;
                    }
                }

                if (!existenceHandled)
                {
                    var firstResult = commandList.FirstOrDefault(i => !string.IsNullOrEmpty(i.GetMessage()));
                    if (firstResult != null)
                    {
                        SetReportDataError(reportDataList, firstResult.GetMessage());
                    }
                }
            }

            errorMessage = string.IsNullOrEmpty(detailErrorMessage) ? generalErrorMessage : generalErrorMessage + ": " + detailErrorMessage;
            SetReportDataError(reportDataList, errorMessage);
        }

        /// <summary>
        /// Adds a report entry for each entity whose revision GUID matches a model, then releases
        /// the list with empty lifecycle and naming arguments; each entity carries its own GUIDs.
        /// On success, every non-item-creation result whose GUID matches a model revision marks
        /// that model released and migrated. A reported failure returns false, and an exception
        /// fails all entries and is rethrown.
        /// </summary>
        private bool ReleaseModelEntityList(IEDMS_Vault vault, IEDesignData_ReleaseManager releaseManager, IInterfaceList entityDatas, string entityKind, List<LibraryModel> modelList)
        {
            CheckStopped();
            var entityDataList = entityDatas.GetEnumerable<IEDM_ReleaseEntityData>().ToList();
            var reportDataList = new List<ReportData>();
            foreach (var entityData in entityDataList)
            {
                var model = modelList.FirstOrDefault(model => string.Equals(model.RevisionGuid, entityData.GetGUID(), StringComparison.OrdinalIgnoreCase));
                if (model != null)
                {
                    var reportDataExt = CreateReportData("Release model", model.Name, model.ItemHrid, string.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkDetails, entityData.GetItemGUID(), entityData.GetGUID());
                    reportDataExt.SetStateInProgress();
                    reportDataList.Add(reportDataExt);
                    UpdateReport(reportDataExt, false);
                }
            }
            try
            {
                IInterfaceList resultList;
                string generalErrorMessage;
                if (!releaseManager.ReleaseEntityListExt(vault, entityDatas, entityKind, string.Empty, string.Empty, out resultList, out generalErrorMessage))
                {
                    HandleFailedReleaseEntityResultList(resultList, "Release model batch error", generalErrorMessage, reportDataList);

                    return false;
                }

                IInterfaceListAdapter adapter = Factory.CreateInterfaceListAdapter(resultList);
                for (int i = 0; i < adapter.GetCount(); i++)
                {
                    var resultObj = adapter.Get(i);
                    IEDM_ScriptCommandResult commandResult = resultObj as IEDM_ScriptCommandResult;
                    if (commandResult != null)
                    {
                        if (!commandResult.GetOperation().Equals("AddALU_Items", StringComparison.OrdinalIgnoreCase))
                        {
                            if (!string.IsNullOrEmpty(commandResult.GetGUID()))
                            {
                                var model = modelList.FirstOrDefault(model => string.Equals(model.RevisionGuid, commandResult.GetGUID(), StringComparison.OrdinalIgnoreCase));
                                if (model != null)
                                {
                                    model.IsReleased = true;
                                    model.IsMigrated = true;
                                }
                            }
                        }
                    }
                }
                
                foreach (var reportData in reportDataList)
                {
                    reportData.SetStateSuccess();
                }
            }
            catch (Exception ex)
            {
                foreach (var reportData in reportDataList)
                {
                    reportData.SetStateError(ex.Message);
                }
                throw;
            }

            return true;
        }

        /// <summary>
        /// Adds a hint to duplicate-HRID messages according to the content type GUID used by
        /// ReleaseComponents or ReleaseDatasheets. For the component type, "Duplicate item HRID X"
        /// becomes "Duplicate item HRID X. Component with that HRID already released." Other
        /// messages and types are returned unchanged.
        /// </summary>
        private string UpdateReleaseEntityErrorMessage(string message, string contentTypeGuid)
        {
            if (Utils.IsContainsText(message, "Duplicate item HRID"))
            {
                if (Utils.IsSameText(contentTypeGuid, "CB3C11C4-E317-11DF-B822-12313F0024A2"))
                {
                    return message + ". Component with that HRID already released.";
                }
                else if (Utils.IsSameText(contentTypeGuid, "E7A7EE4E-DBDC-4997-A540-238752C22516"))
                {
                    return message + ". Datasheet with that HRID already released.";
                }
            }

            return message;
        }

        /// <summary>
        /// Matches each script result to its report group by script name. A successful script marks
        /// its entries done. A failed script with no atomic groups puts its message on all entries.
        /// Otherwise each failed command's message goes to its entry by GUID, or to all when there
        /// is no GUID, and "Release data error" fills the rest. Once all scripts are processed, any
        /// failure throws.
        /// </summary>
        private void HandleReleaseScriptResults(List<Tuple<string, IEDM_AsyncScriptResult>> scriptResultInfoList, Dictionary<string, List<ReportData>> reportDataGroupList, string contentTypeGuid)
        {
            var existenceHandled = false;
            foreach (var scriptResultInfo in scriptResultInfoList)
            {
                List<ReportData> reportDataList;
                if (reportDataGroupList.TryGetValue(scriptResultInfo.Item1, out reportDataList))
                {
                    if (scriptResultInfo.Item2.GetResult().GetSuccess())
                    {
                        foreach (var reportData in reportDataList)
                        {
                            reportData.SetStateSuccess();
                        }
                    }
                    else
                    {
                        // The flag records that at least one script failed; the exception is
                        // delayed so every group's entries get their state first.
                        existenceHandled = true;
                        var atomicGroupCount = scriptResultInfo.Item2.GetResult().GetAtomicGroupCount();
                        if (atomicGroupCount == 0)
                        {
                            var errorMessage = UpdateReleaseEntityErrorMessage(scriptResultInfo.Item2.GetResult().GetMessage(), contentTypeGuid);
                            SetReportDataError(reportDataList, errorMessage);
                        }
                        else
                        {
                            for (var i = 0; i < atomicGroupCount; i++)
                            {
                                var group = scriptResultInfo.Item2.GetResult().GetAtomicGroup(i);
                                if (!group.GetSuccess())
                                {
                                    for (var j = 0; j < group.GetCommandCount(); j++)
                                    {
                                        var result = group.GetCommand(j);
                                        if (!result.GetSuccess() && !string.IsNullOrEmpty(result.GetMessage()))
                                        {
                                            var errorMessage = UpdateReleaseEntityErrorMessage(result.GetMessage(), contentTypeGuid);
                                            var reportId = result.GetGUID();
                                            if (string.IsNullOrEmpty(reportId))
                                            {
                                                SetReportDataError(reportDataList, errorMessage);
                                            }
                                            else
                                            {
                                                SetReportDataError(reportDataList, reportId, errorMessage);
                                            }
                                        }
                                    }
                                }
                            }

                            SetReportDataError(reportDataList, "Release data error");
                        }
                    }
                }
            }

            if (existenceHandled)
            {
                throw new Exception("Release data batch error");
            }
        }

        /// <summary>
        /// Pairs each component with its supplier part descriptors and sends them all to every
        /// provider in one batch request. The first manufacturer part returned for a descriptor
        /// becomes a choice. A pair of component GUID and part id is added only once, but different
        /// providers can add different parts for the same descriptor.
        /// </summary>
        private void AddSupplierPartChoicesToList(List<ServerComponent> componentList, List<ComponentPartChoice> list)
        {
            var supplierPartChoiceComponentInfoList = new List<Tuple<ServerComponent, SupplierPartDescriptor>>();
            foreach (var component in componentList)
            {
                foreach (var supplierSourceInfo in component.PartChoiceLists.SupplierPartChoiceList)
                {
                    var header = new SupplierPartDescriptor(supplierSourceInfo.Name, supplierSourceInfo.PartNumber);
                    supplierPartChoiceComponentInfoList.Add(new Tuple<ServerComponent, SupplierPartDescriptor>(component, header));
                }
            }

            // Returns before any provider call when no component has supplier choices.
            if (!supplierPartChoiceComponentInfoList.Any())
            {
                return;
            }

            foreach (var partProvider in partProviders)
            {
                var request = new BatchGetBySpnRequest();
                request.Options.Clear();
                // Every request carries the single option "AllowShadowComponent".
                request.Options.Add("AllowShadowComponent");
                request.Descriptors = supplierPartChoiceComponentInfoList.Select(i => i.Item2).ToList();

                var response = partProvider.Get(request);
                var results = response.Results;
                
                foreach (var componentInfo in supplierPartChoiceComponentInfoList)
                {
                    if (results.TryGetValue(componentInfo.Item2, out var result))
                    {
                        var manufacturerPart = result?.ManufacturerParts is { Count: > 0 } ? result.ManufacturerParts[0] : null;
                        if (manufacturerPart != null && !list.Any(i => Utils.IsSameText(i.ComponentGuid, componentInfo.Item1.ItemGuid) && Utils.IsSameText(i.PartId, manufacturerPart.Id)))
                        {
                            var choice = CreatePartChoice(partProvider, componentInfo.Item1, manufacturerPart);
                            list.Add(choice);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up manufacturer and part number pairs that the supplier step has not already
        /// covered, querying each provider in a batch. A match adds a linked choice unless that
        /// component GUID and part id already exist. No match adds an unlinked choice, but only for
        /// providers of the source type tested below. Afterwards, a component holding both an
        /// unlinked choice and a choice of the second listed type loses its unlinked ones.
        /// </summary>
        private void AddManufacturerPartChoicesToList(List<ServerComponent> componentList, List<ComponentPartChoice> list)
        {
            var manufacturerPartChoiceComponentInfoList = new List<Tuple<ServerComponent, PartDescriptor>>();
            foreach (var component in componentList)
            {
                foreach (var manufacturerPartChoice in component.PartChoiceLists.ManufacturerPartChoiceList)
                {
                    // Skips a manufacturer pair when a choice for this component with the same
                    // manufacturer and part number was already added, typically by the supplier
                    // step.
                    if (!list.Any(i => Utils.IsSameText(i.ComponentGuid, component.ItemGuid) && Utils.IsSameText(i.ManufacturerName, manufacturerPartChoice.Name) && Utils.IsSameText(i.Mpn, manufacturerPartChoice.PartNumber)))
                    {
                        var header = new PartDescriptor(manufacturerPartChoice.Name, manufacturerPartChoice.PartNumber);
                        manufacturerPartChoiceComponentInfoList.Add(new Tuple<ServerComponent, PartDescriptor>(component, header));
                    }
                }
            }

            if (!manufacturerPartChoiceComponentInfoList.Any())
            {
                return;
            }

            foreach (var partProvider in partProviders)
            {
                var request = new BatchPartsRequest();
                request.Options.Clear();
                request.Descriptors = manufacturerPartChoiceComponentInfoList.Select(i => i.Item2).ToList();

                var response = partProvider.Get(request);
                var results = response.Results;
                
                foreach (var componentInfo in manufacturerPartChoiceComponentInfoList)
                {
                    var manufacturerPartList = results.TryGetValue(componentInfo.Item2, out var result) ? result?.ManufacturerParts : null;
                    var manufacturerPart = manufacturerPartList is { Count: > 0 } ? manufacturerPartList[0] : null;
                    if (manufacturerPart == null)
                    {
                        if (partProvider.ProviderInfo.SourceType == PartProviderType.Melnotro)
                        {
                            var choice = CreateUnlinkedPartChoice(componentInfo.Item1, componentInfo.Item2);
                            list.Add(choice);
                        }
                    }
                    else if (!list.Any(i => Utils.IsSameText(i.ComponentGuid, componentInfo.Item1.ItemGuid) && Utils.IsSameText(i.PartId, manufacturerPart.Id)))
                    {
                        var choice = CreatePartChoice(partProvider, componentInfo.Item1, manufacturerPart);
                        list.Add(choice);
                    }
                }
            }

            var unlinkedChoiceList = new List<ComponentPartChoice>();
            int[] priorityList = { (int)PartChoiceType.UnlinkedMpn, (int)PartChoiceType.Alnevio };
            // Only components with more than one choice are considered for pruning.
            var groupList = list.GroupBy(c => c.ComponentGuid).Where(w => w.Count() > 1);
            foreach (var group in groupList)
            {
                // Both types in priorityList must be present. A component with an unlinked choice
                // X and a choice Y of the second type loses X, while X paired with any other type
                // is kept.
                if (priorityList.All(g => group.Select(s => s.Type).ToList().Contains(g)))
                {
                    unlinkedChoiceList.AddRange(group.Where(w => w.Type == (int)PartChoiceType.UnlinkedMpn));
                }
            }

            foreach (var unlinkedChoice in unlinkedChoiceList)
            {
                list.Remove(unlinkedChoice);
            }
        }

        /// <summary>
        /// A linked choice carrying the provider's GUID and part choice type plus the part's id,
        /// number, manufacturer and description. The rank is always 0.
        /// </summary>
        private ComponentPartChoice CreatePartChoice(IPartProvider partProvider, ServerComponent component, ManufacturerPart manufacturerPart)
        {
            return new ComponentPartChoice
                       {
                           ComponentGuid = component.ItemGuid,
                           ComponentRevisionGuid = component.RevisionGuid,
                           PartSourceGuid = partProvider.ProviderInfo.Guid,
                           PartId = manufacturerPart.Id,
                           Mpn = manufacturerPart.PartNumber,
                           ManufacturerName = manufacturerPart.Manufacturer,
                           Description = manufacturerPart.Description,
                           Type = (int) partProvider.GetPartChoiceType(),
                           Rank = 0
                       };
        }

        /// <summary>
        /// An unlinked choice with a fixed part source GUID, an empty part id and description, and
        /// only the manufacturer and part number from the descriptor.
        /// </summary>
        private ComponentPartChoice CreateUnlinkedPartChoice(ServerComponent component, PartDescriptor partDescriptor)
        {
            return new ComponentPartChoice
                       {
                           ComponentGuid = component.ItemGuid,
                           ComponentRevisionGuid = component.RevisionGuid,
                           PartSourceGuid = "7A819525-F41E-4ADC-9CD0-9D9FA8B5FCE8",
                           PartId = string.Empty,
                           Mpn = partDescriptor.PartNumber,
                           ManufacturerName = partDescriptor.Manufacturer,
                           Description = string.Empty,
                           Type = (int) PartChoiceType.UnlinkedMpn,
                           Rank = 0
                       };
        }
        
        /// <summary>
        /// Creates a template parameter whose data type follows from the type GUID, sets the value
        /// as a string default, and appends it to the template.
        /// </summary>
        private void AddComponentTemplateParameter(IComponentLibraryManager libraryManager, IComponentTemplate template, string name, string value, string typeGuid)
        {
            var parameter = libraryManager.CreateTemplateParameter();
            parameter.SetDataType(Utils.GetParameterTypeByGuid(typeGuid));
            parameter.SetParamType(typeGuid);
            parameter.SetName(name);
            parameter.GetDefaultValue().SetAsString(value);
            template.GetParameters().Add(parameter);
        }

        /// <summary>
        /// Adds a "ComponentType" entry whose default value is the type tag's GUID.
        /// </summary>
        private void AddComponentTemplateComponentType(IComponentLibraryManager libraryManager, IComponentTemplate template, string value)
        {
            var componentType = libraryManager.CreateTemplateComponentType();
            componentType.SetDataType("ComponentType");
            componentType.SetName("ComponentType");
            componentType.SetDefaultValue(value);
            template.GetComponentTypes().Add(componentType);
        }

        /// <summary>
        /// Builds the template entity from the same inputs GetComponentTemplateHash uses: version,
        /// vault, lifecycle, naming scheme, naming template, parameters and datasheet links. It
        /// adds Comment and Description parameters first. The default folder is created or reused
        /// at componentFolderPath. A component type is added only when a tag with that name exists,
        /// which is why component types are created before templates.
        /// </summary>
        private async Task<IComponentTemplate> CreateComponentTemplate(
            string vaultGuid, 
            string itemGuid, 
            string revisionGuid, 
            string componentTypeName, 
            List<ComponentTemplateParameter> parameterList,
            IReadOnlyList<string> datasheetNameList,
            string componentLifeCycleDefinitionGuid,
            string componentRevisionNamingSchemeGuid,
            string componentFolderPath,
            string componentNamingTemplate)
        {
            var libraryManager = CommonHelper.GetComponentLibraryManager();

            var template = libraryManager.CreateTemplate();
            template.SetVersion("2.0.2");
            template.GetTargetVault().SetVaultGUID(vaultGuid);
            template.SetVaultGUID(vaultGuid);
            template.SetItemGUID(itemGuid);
            template.SetRevisionGUID(revisionGuid);
            template.GetLifecycleDefinition().SetLifecycleDefinitionGUID(componentLifeCycleDefinitionGuid);
            template.GetRevisionNamingScheme().SetRevisionNamingSchemeGUID(componentRevisionNamingSchemeGuid);
            template.GetItemNamingTemplate().SetItemNamingTemplate(componentNamingTemplate);

            // Stays empty when no path is given. It becomes null when the folder call returns no
            // folder.
            string folderGuid = string.Empty;
            if (!String.IsNullOrEmpty(componentFolderPath))
            {
                var (folder, created) = await ServerHelper.CreateFolderWithType(vault, componentFolderPath, "89B6B381-D64E-456E-BF2A-E08CBB186A84", "89B6B381-D64E-456E-BF2A-E08CBB186A84");
                folderGuid = folder?.GetGUID();
            }
            template.GetDefaultFolder().SetDefaultFolderGUID(folderGuid);

            AddComponentTemplateParameter(libraryManager, template, ComponentParamComment, string.Empty, Utils.GetDefaultParameterTypeInfo().Guid);
            AddComponentTemplateParameter(libraryManager, template, "Description", string.Empty, Utils.GetDefaultParameterTypeInfo().Guid);
            foreach (var param in parameterList)
            {
                AddComponentTemplateParameter(libraryManager, template, param.Name, string.Empty, param.TypeGuid);
            }

            var componentNumber = 1;
            foreach (var datasheetName in datasheetNameList)
            {
                var paramDesc = string.Format($"ComponentLink{componentNumber}Description");
                // The datasheet name is stored as the default description, with its original case,
                // even though the hash lower-cases it.
                AddComponentTemplateParameter(libraryManager, template, paramDesc, datasheetName, Utils.GetDefaultParameterTypeInfo().Guid);

                var paramUrl = string.Format($"ComponentLink{componentNumber}URL");
                AddComponentTemplateParameter(libraryManager, template, paramUrl, string.Empty, Utils.GetDefaultParameterTypeInfo().Guid);

                componentNumber++;
            }

            if (!String.IsNullOrEmpty(componentTypeName))
            {
                var tag = serverDataProvider.FindComponentTypeTagByName(componentTypeName);
                var typeTaGuid = tag?.GetGUID();
                if (!string.IsNullOrEmpty(typeTaGuid))
                {
                    AddComponentTemplateComponentType(libraryManager, template, typeTaGuid);
                }
            }

            return template;
        }

        /// <summary>
        /// Wraps part choice migration in one report entry. Any exception, a StopException
        /// included, is rethrown as a plain Exception whose message starts "PCL importing error.",
        /// so ReleaseComponentList records it as a library error.
        /// </summary>
        private void MigratePartChoices(List<ServerComponent> componentList)
        {
            var reportData = CreateReportData("Import component part choices", string.Empty, string.Empty, string.Empty);
            try
            {
                reportData.SetStateInProgress();
                UpdateReport(reportData);
                var releaser = ServerHelper.CreatePartChoiceReleaser(vault);
                MigratePartChoices(releaser, componentList);
                reportData.SetStateSuccess();
            }
            catch (Exception ex)
            {
                var message = "PCL importing error. " + ex.Message;
                reportData.SetStateError(message);
                UpdateReport(reportData);
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Processes components 100 at a time, reusing one list cleared per page. Supplier choices
        /// are gathered before manufacturer ones, so the manufacturer step can skip pairs already
        /// covered. The releaser is called only for non-empty lists.
        /// </summary>
        private void MigratePartChoices(PartChoiceReleaser releaser, List<ServerComponent> componentList)
        {
            var page = 0;
            var list = new List<ComponentPartChoice>();
            int pageSize = 100;

            var componentsBatch = componentList.Take(pageSize).ToList();
            while (componentsBatch.Any())
            {
                CheckStopped();
                list.Clear();
                AddSupplierPartChoicesToList(componentsBatch, list);
                AddManufacturerPartChoicesToList(componentsBatch, list);
                if (list.Any())
                {
                    releaser.Release(list);
                }

                // Go to next page.
                page++;
                componentsBatch = componentList.Skip(page * pageSize).Take(pageSize).ToList();
            }
        }

        /// <summary>
        /// Reports templates already found on the server as reused. It builds and releases the rest
        /// in batches of 200. The template's own lifecycle and naming come from the library's
        /// component template settings, while the component lifecycle and naming are embedded in
        /// each template entity. ret turns true when any batch fails, giving "Completed with
        /// errors" without throwing. With nothing to release, the report entry is never raised.
        /// </summary>
        private async Task ReleaseComponentTemplates(ILibrary library, List<ComponentTemplate> componentTemplateList, string libraryName)
        {
            var reportData = CreateReportData("Release component templates (" + libraryName + ")", string.Empty, string.Empty, string.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkGeneral);
            try
            {
                var ret = false;
                if (componentTemplateList.Any(i => i.IsMustBeReleased))
                {
                    reportData.SetStateInProgress();
                    UpdateReport(reportData);
                    CheckStopped();
                    
                    var alreadyReleasedComponentList = componentTemplateList.Where(i => !i.IsExistent && i.IsReleased && i.IsMustBeReleased).ToList();
                    if (alreadyReleasedComponentList.Any())
                    {
                        foreach (var component in alreadyReleasedComponentList)
                        {
                            // Reused templates get a report entry, but no progress step, here.
                            SendDataToReport("Release component template", component.Name, string.Empty, "Already created. Used existing.", ReportDataKind.rdkNormal);
                        }
                    }
                    CheckStopped();
                    var componentTemplatesForReleaseList = componentTemplateList.Where(i => !i.IsReleased && i.IsMustBeReleased).ToList();
                    if (componentTemplatesForReleaseList.Any())
                    {
                        var index = 0;
                        IEDesignData_ReleaseManager releaseManager = ServerHelper.GetEDesignDataServer().GetState_ReleaseManager();
                        IInterfaceListAdapter entityDataListAdapter = Factory.CreateInterfaceListAdapter();
                        // Both setting lookups assume the library defines component template and
                        // component entity settings with values.
                        var componentType = library.Settings.EntityTypeSettingList.FirstOrDefault(i => i.EntityType == EntityType.etComponentTemplate);
                        var lifeCycleDefinitionGuid = componentType.LifeCycleDefinition.Value.Guid;
                        var revisionNamingSchemeGuid = componentType.RevisionNamingScheme.Value.Guid;
                        var componentLifeCycleDefinition = library.Settings.EntityTypeSettingList.FirstOrDefault(i => i.EntityType == EntityType.etComponent);
                        var componentLifeCycleDefinitionGuid = componentLifeCycleDefinition.LifeCycleDefinition.Value.Guid;
                        var componentRevisionNamingSchemeGuid = componentLifeCycleDefinition.RevisionNamingScheme.Value.Guid;
                        var componentNamingTemplate = CommonHelper.GetComponentNamingScheme(library);
                        ThrowEntityMigrationProgressEvent("Component templates released", 0, componentTemplatesForReleaseList.Count);
                        try
                        { 
                            var processedItemCount = 0;
                            var componentsBatch = componentTemplatesForReleaseList.Take(200).ToList();
                            while (componentsBatch.Any())
                            {
                                CheckStopped();
                                entityDataListAdapter.Clear();
                                foreach (var componentTemplate in componentsBatch)
                                {
                                    IEDM_ReleaseEntityData entityData = releaseManager.CreateReleaseEntityData();
                                    entityData.SetGUID(componentTemplate.RevisionGuid);
                                    entityData.SetItemGUID(componentTemplate.ItemGuid);
                                    entityData.SetItemHRID(componentTemplate.ItemHrid);
                                    entityData.SetFolderGUID(componentTemplate.FolderGuid);
                                    entityData.SetComment(componentTemplate.Name);
                                    entityData.SetDescription(componentTemplate.Name);
                                    // The default component folder embedded in the template is the
                                    // first non-empty folder path among its priority source
                                    // library's components.
                                    var folderPath = componentTemplate.PrioritySourceLibrary?.ComponentList.FirstOrDefault(i => !string.IsNullOrEmpty(i.FolderPath))?.FolderPath;
                                    // Awaited once per template, because building each entity may
                                    // create or look up its default folder on the server.
                                    var componentTemplateEntity = await CreateComponentTemplate(vault.GetVaultGUID(), componentTemplate.ItemGuid, componentTemplate.RevisionGuid, componentTemplate.ComponentTypeName, componentTemplate.ParameterList, componentTemplate.DatasheetNameList, componentLifeCycleDefinitionGuid, componentRevisionNamingSchemeGuid, folderPath, componentNamingTemplate);
                                    entityData.SetEntity(componentTemplateEntity);
                                    // Stores the hash computed during preparation, the value
                                    // FindReleasedComponentTemplates searches by.
                                    entityData.SetParameter("melnotro.hash", componentTemplate.Hash);
                                    entityDataListAdapter.Add(entityData);
                                }

                                // The release runs before the || so every batch is attempted. Its
                                // failure is negated into ret, which sticks at true once set.
                                ret = !ReleaseComponentTemplateEntityList(vault, releaseManager, entityDataListAdapter.AsInterfaceList(), lifeCycleDefinitionGuid, revisionNamingSchemeGuid, componentsBatch) || ret;
                                processedItemCount += componentsBatch.Count;
                                ThrowEntityMigrationProgressEvent("Component templates released", processedItemCount, componentTemplatesForReleaseList.Count);
                                FireNextProgressEvent(componentsBatch.Count);

                                // Go to next page.
                                index++;
                                componentsBatch = componentTemplatesForReleaseList.Skip(index * 200).Take(200).ToList();
                            }
                        } 
                        finally
                        {
                            ThrowEntityMigrationProgressEvent(null);
                        }
                    }

                    if (ret)
                    {
                        reportData.SetStateError("Completed with errors");
                    }
                    else
                    {
                        reportData.SetStateSuccess();
                    }
                }
            }
            catch (Exception ex)
            {
                reportData.SetStateError(ex.Message);
                UpdateReport(reportData);
                throw;
            }
        }

        /// <summary>
        /// Builds a pipe-separated command and sends it to the workspace manager module. With rule
        /// "R" and mappings (a, b) and (c, d), the text is
        /// "RuleTitle=R|LocalParameter0=a|VaultParameter0=b|LocalParameter1=c|VaultParameter1=d".
        /// </summary>
        private void UpdateItemManagerSettings(string ruleTitle, List<KeyValuePair<string, string>> mappingList)
        {
            string cmdParameters = string.Format("RuleTitle={0}", ruleTitle);

            int index = 0;
            foreach (var map in mappingList)
            {
                cmdParameters += string.Format("|LocalParameter{0}={1}|VaultParameter{2}={3}", index, map.Key, index, map.Value);
                index++;
            }

            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:AddItemManagerMapping", ref cmdParameters, DXP.GlobalVars.Client.GetCurrentView());
        }

        /// <summary>
        /// Creates one item manager mapping rule per library, from its sorted key parameters to the
        /// mapped server parameters. Schematic source libraries, and libraries without key
        /// parameters, are skipped. In database and integrated libraries, "Design Item ID" and
        /// "Component Name" map from "[ComponentName]" instead of their own names. No command is
        /// sent when no mapping results.
        /// </summary>
        private void SetItemManagerSettings(ILibrary library)
        {
            if (library.Type == RT_IntegratedLibrary.TLibraryType.eLibSourceSchematicLibrary)
            {
                return;
            }

            var itemParamNameList = library.GetSortedKeyParamNameList();
            if (!itemParamNameList.Any())
            {
                return;
            }

            var reportData = CreateReportData("Create Item Manager rule", string.Empty, string.Empty, string.Empty, ReportDataKind.rdkNormal, ReportMessageType.rmkGeneral);
            try
            {
                reportData.SetStateInProgress();
                UpdateReport(reportData);
                var mappingList = new List<KeyValuePair<string, string>>();
                foreach (var itemParamName in itemParamNameList)
                {
                    // One local parameter can map to several server parameters, each becoming its
                    // own pair.
                    var serverParamNameList = library.FindMappedServerParameterNameList(itemParamName, true);
                    
                    var localParamName = (library.Type == RT_IntegratedLibrary.TLibraryType.eLibDatabase || library.Type == RT_IntegratedLibrary.TLibraryType.eLibIntegrated) && (Utils.IsSameText(itemParamName, "Design Item ID") || Utils.IsSameText(itemParamName, "Component Name"))? "[ComponentName]" : itemParamName;
                    
                    foreach (var serverParamName in serverParamNameList)
                    {
                        var map = new KeyValuePair<string, string>(localParamName, serverParamName);
                        mappingList.Add(map);
                    }
                }

                if (mappingList.Any())
                {
                    var ruleTitle = "Imported '" + library.ReadableName + "' Library Mapping Rule";
                    UpdateItemManagerSettings(ruleTitle, mappingList);
                }

                reportData.SetStateSuccess();
            }
            catch (Exception ex)
            {
                reportData.SetStateError(ex.Message);
                UpdateReport(reportData);
                throw;
            }
        }

        /// <summary>
        /// Broadcasts a system notification, built from a fixed code, through the client once a run
        /// completes.
        /// </summary>
        private void SendCompletedNotification()
        {
            SystemNotification notification = new SystemNotification(37);
            DXP.GlobalVars.Client.BroadcastNotification(notification);
        }

        /// <summary>
        /// The release note names the source by file name, followed by the table in parentheses
        /// when one is set. For "C:\Libs\Parts.DbLib" with table "Resistors", the note ends with
        /// "Parts.DbLib (Resistors)".
        /// </summary>
        private string GetComponentReleaseNote(ILibrary library)
        {
            string libName = System.IO.Path.GetFileName(library.FilePath);
            string libInfo = string.IsNullOrEmpty(library.TableName) ? libName : libName + " (" + library.TableName + ")";

            return "Released by Library Importer from the source library " + libInfo;
        }
    }
}
