using Melnotro.Dxp.Classes.Parameters.Constraints;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Cache;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Collectors;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.ProjectUtils.DataFile;
using Melnotro.Sch.Core.Wrappers;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Attributes;
using Melnotro.Sch.Interfaces.Data.Harness;
using Melnotro.Sch.Interfaces.Model;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Project;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Interfaces;
using NLog;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Debug;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.Core.Model.Harness;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces.Utils;
using Melnotro.Sch.HTMLReports.FileVersionInfo;
using Melnotro.Sch.Core.Performance;
using Melnotro.Sch.Core.Design.Project;
using IProjectDataManager = Melnotro.Sch.Core.Design.Project.IProjectDataManager;
using Melnotro.Sch.Core.ProjectUtils.ProjectTree;

namespace Melnotro.Sch.Core.Design
{
    public class ProjectData : CoreObject, IObjectProvider, IUpdateSchematicData, ISingleHarnessDefinitionsProvider
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public IProjectContainer Owner { get; }

        /// <summary>
        /// Each instance, copies included, gets its own new collector; documents are reported to it
        /// as they join or leave the schematics collection, but the ESD document is never reported.
        /// </summary>
        public ProjectScopeObjectsCollector ObjectsCollector { get; } = new ProjectScopeObjectsCollector();

        public ProjectHarnessDefinitionsStatic HarnessDefinitions { get; }

        public ProjectSynchronization Synchronization { get; }

        /// <summary>
        /// Starts at 1 and is raised only by ProjectDataChanged, which every document add, remove
        /// and rename calls. It is passed with post-compile notifications and with unique id
        /// mapping registration.
        /// </summary>
        public int Version { get; private set; } = 1;

        public IIdGenerator IdGenerator { get; }

        public string ProjectFilePath { get; private set; }

        public ProjectDocumentsOrder ProjectDocumentsOrder { get; private set; }

        public ProjectSpecialStringResolver SpecialStringResolver { get; private set; }

        public ProjectContentTracker ProjectContentTracker { get; }

        public ISchematicsCollection Schematics => schematics;
        /// <summary>
        /// Never edited in place from this class: Add, Remove and Rename on the collection return a
        /// collection that SetSchematics stores in this field and registers.
        /// </summary>
        private SchematicsCollection schematics;

        /// <summary>
        /// Keyed by harness file path, ignoring case. Edits assign a map obtained from ProjectUtils
        /// to this field instead of writing through the read-only interface, and each edit is
        /// followed by a refresh of HarnessDefinitions.
        /// </summary>
        private IReadOnlyDictionary<string, CustomHarnessDefinitionsStatic> customHarnessDefinitionsMap;

        public ElectronicsSystemDesignDocumentData ElectronicsSystemDesignDocument { get; private set; }

        public IFileVersionInfoManager FileVersionInfoManager { get; }

        /// <summary>
        /// No constructor assigns this. DeviceManagedSheetsAnalyzer and
        /// CreateFixedVersionOfDeviceManagedSheet both use it, so it has to be set before a content
        /// analysis runs.
        /// </summary>
        public ISheetContentLoader SheetContentLoader { get; set; }

        /// <summary>
        /// Guards document add, update, remove and rename, the content passes and the custom
        /// harness map refresh. The copy constructor locks the source project's instance while it
        /// reads the source schematics.
        /// </summary>
        private readonly object schematicsSynchObject = new object();

        /// <summary>
        /// Pending managed sheet symbol updates, keyed by string ignoring case.
        /// ProjectContentChanged(OngoingProjectContentChanges) fills it, and a later value for the
        /// same key overwrites the earlier one. DeviceManagedSheetsAnalyzer reads it, and the keys
        /// that analyzer reports for post-compile reset are then removed.
        /// </summary>
        private readonly Dictionary<string, ManagedSheetSymbolUpdateInfo> managedSheetSymbolsUpdates;

        /// <summary>
        /// Pending reuse block updates, filled, merged and trimmed in the same way as
        /// managedSheetSymbolsUpdates.
        /// </summary>
        private readonly Dictionary<string, ReuseBlockUpdateInfo> reuseBlocksUpdates;

        /// <summary>
        /// Pending reuse block dissolves. As a case-insensitive set, a key added twice is stored
        /// once; keys leave the set when the analyzer reports them for reset.
        /// </summary>
        private readonly HashSet<string> reuseBlocksDissolves;

        public static void Init()
        { }

        /// <summary>
        /// Builds an empty project tied to its container. The schematics collection, the custom
        /// harness map and the three pending-update stores start empty, the document order is an
        /// empty order and there is no ESD document.
        /// </summary>
        public ProjectData(IIdGenerator idGenerator, IProjectContainer owner, string projectFilePath)
            : base(Layer2Id.Create())
        {
            Owner = owner;

            Synchronization = new ProjectSynchronization();

            ProjectFilePath = projectFilePath;
            IdGenerator = idGenerator;

            schematics = new SchematicsCollection();
            customHarnessDefinitionsMap = new Dictionary<string, CustomHarnessDefinitionsStatic>(StringComparer.OrdinalIgnoreCase);
            // Both lambdas are evaluated on each use, so a path assigned later by
            // SetProjectFilePath is seen, and the global settings are re-read every time. The
            // tuple holds (backward enabled, forward enabled) as the negation of the two disable
            // flags; with backward reporting disabled and forward not, it yields (false, true).
            FileVersionInfoManager = new FileVersionInfoManager(() => ProjectFilePath,
                () =>
                {
                    var globalSettings = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings;
                    return (!globalSettings.GetDisableFileFormatReportBackward(), !globalSettings.GetDisableFileFormatReportForward());
                }, "Schematic document");
            ProjectDocumentsOrder = ProjectDocumentsOrder.CreateEmpty();
            // In this constructor HarnessDefinitions is built over this project itself.
            // AddCustomHarnessDefinitionsIfRequired and RemoveCustomHarnessDefinitionsIfRequired
            // call RefreshHarnessDefinitions on it.
            HarnessDefinitions = new ProjectHarnessDefinitions(this);

            SpecialStringResolver = new ProjectSpecialStringResolver(projectFilePath);
            ProjectContentTracker = new ProjectContentTracker(this);

            managedSheetSymbolsUpdates = new Dictionary<string, ManagedSheetSymbolUpdateInfo>(StringComparer.OrdinalIgnoreCase);
            reuseBlocksUpdates = new Dictionary<string, ReuseBlockUpdateInfo>(StringComparer.OrdinalIgnoreCase);
            reuseBlocksDissolves = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Copy Project Constructor
        /// </summary>
        public ProjectData(ProjectData project, ProjectCopyOptions copyOptions)
            : base(project.Id)
        {
            //deep copied project schematics
            var projectSchematicCopies = new List<SchematicData>();
            // While the source's lock is held, its locked add, update and remove calls cannot run
            // mid-copy. Each copy is created with this new project passed in as its owner.
            lock (project.schematicsSynchObject)
            {
                foreach (var schematic in project.schematics.Values)
                {
                    var schematicCopy = ProjectUtils.ProjectUtils.CopySchematic<SchematicData>(this, schematic, copyOptions);

                    projectSchematicCopies.Add(schematicCopy);
                }
            }

            // Collector registration happens after the lock is released and before the new
            // collection is built, and it uses this copy's own fresh collector, not the source's.
            projectSchematicCopies.ForEach(schematicCopy => ObjectsCollector.AddedSchematic(schematicCopy));

            schematics = new SchematicsCollection(projectSchematicCopies);
            customHarnessDefinitionsMap = ProjectUtils.ProjectUtils.CopyCustomHarnessDefinitionsMap(project.customHarnessDefinitionsMap, useOriginalHarnessDefinitions: false);
            // The copy has no owner while sharing synchronization, document order, resolver,
            // content tracker and file version manager with the source; the harness definitions
            // are taken as a static snapshot.
            Owner = null;
            Synchronization = project.Synchronization;
            ProjectFilePath = project.ProjectFilePath;
            IdGenerator = project.IdGenerator;
            Version = project.Version;
            // The ESD document is deep copied with the same options when the source has one;
            // otherwise the copy has none.
            ElectronicsSystemDesignDocument = project.ElectronicsSystemDesignDocument is null ? null : ProjectUtils.ProjectUtils.CopySchematic<ElectronicsSystemDesignDocumentData>(this, project.ElectronicsSystemDesignDocument, copyOptions);
            ProjectDocumentsOrder = project.ProjectDocumentsOrder;
            HarnessDefinitions = new ProjectHarnessDefinitionsStatic(project.HarnessDefinitions.HarnessDefs);

            SpecialStringResolver = project.SpecialStringResolver;
            ProjectContentTracker = project.ProjectContentTracker;
            FileVersionInfoManager = project.FileVersionInfoManager;
        }

        /// <summary>
        /// Project data with only one copy of the schematic for Net Label to ports comversion purpose
        /// </summary>
        /// <param name="schematic"></param>
        /// <param name="project"></param>
        /// <param name="copyOptions"></param>
        protected ProjectData(SchematicData schematic, ProjectData project, ProjectCopyOptions copyOptions)
            : base(Layer2Id.Create())
        {
            // Only the given sheet is copied. The copy gets a fresh id, its own synchronization
            // object, Version 1 and no ESD document, and ProjectDocumentsOrder is never assigned.
            // The path, id generator, resolver, content tracker and file version manager are taken
            // from the source project.
            var schematicCopy = ProjectUtils.ProjectUtils.CopySchematic<SchematicData>(this, schematic, copyOptions);

            schematics = new SchematicsCollection(new List<SchematicData>() { schematicCopy });
            ObjectsCollector.AddedSchematic(schematicCopy);

            customHarnessDefinitionsMap = ProjectUtils.ProjectUtils.CopyCustomHarnessDefinitionsMap(project.customHarnessDefinitionsMap, useOriginalHarnessDefinitions: false);
            Owner = null;
            Synchronization = new ProjectSynchronization();
            ProjectFilePath = project.ProjectFilePath;
            IdGenerator = project.IdGenerator;
            HarnessDefinitions = new ProjectHarnessDefinitionsStatic(project.HarnessDefinitions.HarnessDefs);

            SpecialStringResolver = project.SpecialStringResolver;
            ProjectContentTracker = project.ProjectContentTracker;
            FileVersionInfoManager = project.FileVersionInfoManager;
        }

        /// <summary>
        /// Looks only in the schematics collection by id and never returns the ESD document;
        /// GetSchDocument adds that fallback.
        /// </summary>
        public SchematicData GetSchematic(Layer2Id schematicId)
        {
            return schematics.Get(schematicId);
        }

        /// <summary>
        /// Returns either schematic data or ESD data(if available) for the provided file id.
        /// </summary>
        /// <param name="schDocumentId"></param>
        /// <returns></returns>
        public SchematicData GetSchDocument(Layer2Id schDocumentId) 
        {
            var schDocument = GetSchematic(schDocumentId);

            if (schDocument is null)
            {
                // The ESD document is considered only when no schematic has the id, so a schematic
                // match takes precedence; when there is no ESD document the result stays null.
                if (schDocumentId == ElectronicsSystemDesignDocument?.Id)
                {
                    schDocument = ElectronicsSystemDesignDocument;
                }
            }

            return schDocument;
        }

        public SchematicData GetSchematicByPath(string schematicFilePath)
        {
            // Linear scan with an ordinal case-insensitive compare, and the first match wins. For
            // example, 'C:\P\A.SchDoc' finds a sheet whose stored path is 'c:\p\a.schdoc'.
            return schematics.Values.FirstOrDefault(sch => sch.GetFilePath().Equals(schematicFilePath, StringComparison.OrdinalIgnoreCase));
        }

        public SchematicData GetSchDocumentByPath(string schDocumentFilePath)
        {
            // Same precedence as GetSchDocument: a schematic at the path wins, and the ESD
            // document's path is compared, ignoring case, only when none matched.
            var schDocument = GetSchematicByPath(schDocumentFilePath);

            if (schDocument is null)
            {
                if (schDocumentFilePath.EqualsIgnoreCase(ElectronicsSystemDesignDocument?.GetFilePath()))
                {
                    schDocument = ElectronicsSystemDesignDocument;
                }
            }

            return schDocument;
        }

        /// <summary>
        /// Asks each schematic in collection order and returns the first non-null object, or null
        /// when none has the id. The ESD document is not searched.
        /// </summary>
        public CoreObject GetCoreObject(Layer2Id coreObjectId)
        {
            foreach (var schematic in schematics.Values)
            {
                var coreObject = schematic.GetCoreObject(coreObjectId);
                if (coreObject != null)
                {
                    return coreObject;
                }
            }

            return null;
        }

        /// <summary>
        /// The IObjectProvider lookup is exactly the schematic-only search of GetCoreObject.
        /// </summary>
        CoreObject IObjectProvider.GetObject(Layer2Id id)
        {
            return GetCoreObject(id);
        }

        /// <summary>
        /// Deferred: nothing is read until the caller enumerates. The objects of type T from each
        /// schematic are then yielded schematic by schematic, without the ESD document.
        /// </summary>
        public IEnumerable<T> GetCoreObjectsByType<T>() where T : CoreObject
        {
            foreach (var schematic in schematics.Values)
            {
                var objects = schematic.GetCoreObjectsByType<T>();
                foreach (var obj in objects)
                {
                    yield return obj;
                }
            }
        }

        /// <summary>
        /// Same first-hit search as GetCoreObject, but for schematic objects, and likewise skipping
        /// the ESD document.
        /// </summary>
        public SchematicObject GetObject(Layer2Id schObjectId)
        {
            foreach (var schematic in schematics.Values)
            {
                var schObject = schematic.GetObject(schObjectId);
                if (schObject != null)
                {
                    return schObject;
                }
            }

            return null;
        }

        public IEnumerable<T> GetObjectsByType<T>() where T : SchematicObject
        {
            foreach (var schematic in schematics.Values)
            {
                var objects = schematic.GetObjectsByType<T>();
                foreach (var obj in objects)
                {
                    yield return obj;
                }
            }
        }

		/// <summary>
		/// Deferred like the other per-type iterators; the links of each schematic are yielded in
		/// turn.
		/// </summary>
		public IEnumerable<ConnectionLink> GetConnectionLinksByType(ConnectionType connectionsType)
        {
            foreach (var schematic in schematics.Values)
            {
                var links = schematic.GetConnectionLinksByType(connectionsType);
                foreach (var link in links)
                    yield return link;
            }
        }

        /// <summary>
        /// Walks every core object of every schematic and lazily yields only those that implement
        /// ITraceObject.
        /// </summary>
        public IEnumerable<ITraceObject> GetTraceObjects()
        {
            foreach (var schematic in schematics.Values)
            {
                foreach (var coreObject in schematic.GetCoreObjects())
                {
                    if (coreObject is ITraceObject traceObject)
                        yield return traceObject;
                }
            }
        }

        /// <remarks>If one already has the reference to <see cref="ProjectSpecialStringResolver"/> then don't use this
        /// method. Reason is that this method is now going to create new instance of <see cref="ProjectSpecialStringResolver"/>
        /// because <see cref="ProjectSpecialStringResolver"/> is immutable. This new instance is fix. It'll not be updated
        /// by next operations which could have been performed on project.</remarks>
        public void InvalidateSpecialStringResolver()
        {
            // Built from the current ProjectFilePath. SetProjectFilePath already does the same
            // rebuild after a path change.
            SpecialStringResolver = new ProjectSpecialStringResolver(ProjectFilePath);
        }

        /// <summary>
        /// This call-back has been added to replace late binding used by extension method
        /// "RegisterCompilationNotification()" during copy project, therefore this method should
        /// not trigger any complex logic other than incrementing the version.
        /// </summary>
        public void ProjectDataChanged()
        {
            // Apart from the copy constructor, this is the only place that writes Version.
            Version++;
        }

        public void SetProjectFilePath(string newProjectFilePath)
        {
            // Order matters here: the cache rename and the unregister both need the old
            // ProjectFilePath, so they run before the field is reassigned. The new registration
            // carries the current schematics and ESD document.
            SchDataModel2.Instance.RenameProjectOfSheetsInCache(schematics.GetFilesPaths(),
                ProjectFilePath, newProjectFilePath);

            var projectReference = IoCProvider.Resolve<IProjectReference>();
            projectReference.UnregisterProject(ProjectFilePath);
            projectReference.RegisterProject(newProjectFilePath, ProjectDocumentsRelation.GetOrCreate(schematics, ElectronicsSystemDesignDocument));

            ProjectFilePath = newProjectFilePath;
            // The resolver is rebuilt from the new path, since the old instance was created for
            // the previous path.
            SpecialStringResolver = new ProjectSpecialStringResolver(newProjectFilePath);
        }

        /// <summary>
        /// This implementation is to be used when forceProjectContentAnalyze is true else please use
        /// overloaded implementation "ProjectContentChanged(OngoingProjectContentChanges ongoingProjectContentChanges)".
        ///
        /// When implementation with argument ongoingProjectContentChanges is called we know the source of call.
        /// 
        /// Whereas if we do not know the source then all devices/managed sheets updates need to be taken ongoing because
        /// maybe this leads to opening of devices/managed sheets. For those devices/managed sheets added to project content,
        /// we don't have software update related information. If call is from some unknown area but part of any user operation
        /// then it will be fine because reverting of symbol updates on undo can not be possible.
        /// </summary>
        /// <param name="forceProjectContentAnalyze">Force Content analyze</param>
        public void ProjectContentChanged(bool forceProjectContentAnalyze = false)
        {
            // Takes the same lock as document edits, so the analysis and the unique id repair do
            // not interleave with locked adds, updates or removes.
            lock (schematicsSynchObject)
            {
                ProjectContentChangedInternal(forceProjectContentAnalyze);
            }
        }

        public void ProjectContentChanged(OngoingProjectContentChanges ongoingProjectContentChanges)
        {
            lock (schematicsSynchObject)
            {
                // The pending changes are merged under the lock. For a key that is already
                // pending, the newer update overwrites the older one. These records stay pending
                // until the analyzer lists them for post-compile reset.
                foreach (var managedSheetSymbolUpdate in ongoingProjectContentChanges.ManagedSheetSymbolsUpdates)
                {
                    managedSheetSymbolsUpdates[managedSheetSymbolUpdate.Key] = managedSheetSymbolUpdate.Value;
                }

                foreach (var reuseBlockUpdate in ongoingProjectContentChanges.ReuseBlocksUpdates)
                {
                    reuseBlocksUpdates[reuseBlockUpdate.Key] = reuseBlockUpdate.Value;
                }

                foreach (var reuseBlockDissolve in ongoingProjectContentChanges.ReuseBlocksDissolves)
                {
                    reuseBlocksDissolves.Add(reuseBlockDissolve);
                }

                // Never forced from here, so the analysis part runs only when the owner reports
                // the project as loaded.
                ProjectContentChangedInternal(forceProjectContentAnalyze: false);
            }
        }

        private void ProjectContentChangedInternal(bool forceProjectContentAnalyze = false)
        {
            // Dereferences Owner, so this requires a project that has an owning container. The
            // analysis is skipped while Owner.IsProjectLoaded is false, unless the caller forces
            // it.
            if (Owner.IsProjectLoaded || forceProjectContentAnalyze)
            {
                ProjectContentAnalyze();
            }

            // Runs whether or not the analysis ran. The mapping infos are handed over with the
            // owner and the current Version, which already includes any bumps made during the
            // analysis above.
            if (schematics.HasAnyUniqueIdFixOccurred())
            {
                //This has to be called before any decision is taken on the basis of fixed unique ids
                UniqueIdConsistencyStrategyExt.FixUniqueIdsAndIds(this);
                schematics.RegisterAndClearAllUniqueIdMappingInfos(Owner, Version);
            }
        }

        private void ProjectContentAnalyze()
        {
            // Get all the managed sheets references in the schematics, but not available in project tree
            var projectOptions = Owner.ProjectOptions;
            // Device sheet folders combine the project's folders followed by the global ones.
            // Managed sheet folders come from the project options only.
            var deviceSheetsFolders = projectOptions.DeviceSheetsFolders
                .Concat(IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.DeviceSheetsFolders).ToList();
            var managedSheetsFolders = projectOptions.ManageSheetFolders;
            var documentsOptions = projectOptions.DocumentsOptions.GetAll();

            // The analyzer gets the current schematics, the folders, the pending updates, the
            // sheet loader and the document options. It returns the sheets to remove, the sheets
            // to add, and the pending-update keys to drop at the end of this pass.
            DeviceManagedSheetsAnalyzer.Analyze(
                schematics,
                deviceSheetsFolders,
                managedSheetsFolders,
                managedSheetSymbolsUpdates,
                reuseBlocksUpdates,
                reuseBlocksDissolves,
                SheetContentLoader,
                documentsOptions,
                ProjectFilePath,
                out var schematicsToRemove,
                out var schematicsToBeAdded,
                out var managedSheetsToResetOnPostCompile,
                out var reuseBlocksToResetOnPostCompile,
                out var reuseBlocksDissolvesToResetOnPostCompile);

            Melnotro.Sch.Data.Project.Project.DocumentsOptions newDocumentsOptions = null;
            // The document options are copied lazily. The first edit builds a case-insensitive,
            // path-keyed copy of all current options, and later edits reuse that copy. If nothing
            // needs changing, the copy stays null and ProjectOptions are left untouched. Add
            // throws if the current options contain the same path twice.
            Melnotro.Sch.Data.Project.Project.DocumentsOptions NewDocumentsOptions()
            {
                if (newDocumentsOptions is null)
                {
                    var newDocumentsOptionsDict = new Dictionary<string, Melnotro.Sch.Data.Project.Project.DocumentOptions>(StringComparer.OrdinalIgnoreCase);
                    foreach (var documentOptions in documentsOptions)
                    {
                        newDocumentsOptionsDict.Add(documentOptions.DocumentFullPath, new Melnotro.Sch.Data.Project.Project.DocumentOptions(documentOptions));
                    }
                    newDocumentsOptions = new Melnotro.Sch.Data.Project.Project.DocumentsOptions(newDocumentsOptionsDict);
                }
                return newDocumentsOptions;
            }

            // Each sheet is removed with full cleanup, a post-compile removal notification is
            // queued for its path, and its entry is dropped from the document options.
            foreach (var schematicToRemove in schematicsToRemove)
            {
                RemoveSchematicInternal(schematicToRemove, isUpdate: false);
                var removedDeviceManagedSheetFilePath = schematicToRemove.GetFilePath();
                SendInfoAboutRemovedDeviceManagedSheets(removedDeviceManagedSheetFilePath);
                NewDocumentsOptions().Remove(removedDeviceManagedSheetFilePath);
            }

            foreach (var schematicToBeAdded in schematicsToBeAdded)
            {
                // A sheet is added only when no schematic with that name is already present;
                // otherwise it is skipped and its document options are left as they are.
                if (schematics.Get(schematicToBeAdded.GetName()) is null) //If device sheet with same name already exist in project, then add it into project
                {
                    // The rebuilt version of the sheet is the one that gets added, and it is
                    // marked as a device sheet in the document options under its own file path.
                    var fixedVersionOfDeviceManagedSheet = CreateFixedVersionOfDeviceManagedSheet(schematicToBeAdded);
                    AddSchematicInternal(fixedVersionOfDeviceManagedSheet);
                    NewDocumentsOptions().GetOrAdd(fixedVersionOfDeviceManagedSheet.GetFilePath()).IsDeviceSheet = true;
                }
            }

            // Preference is with device/Managed sheets
            foreach (var documentOptions in documentsOptions.Where(documentOptions => documentOptions.IsDeviceSheet))
            {
                var deviceManagedSheetFilePath = documentOptions.DocumentFullPath;
                if (FileExtensionsHelper.IsSchematicDocument(deviceManagedSheetFilePath) && GetSchematicByPath(deviceManagedSheetFilePath) is null)
                {
                    SendInfoAboutRemovedDeviceManagedSheets(deviceManagedSheetFilePath);
                    NewDocumentsOptions().Remove(deviceManagedSheetFilePath);
                }
                else if (FileExtensionsHelper.IsHarnessFile(deviceManagedSheetFilePath) &&
                         schematics.Values.All(sch => !FileExtensionsHelper.ChangeToHarnessFilePath(sch.GetFilePath()).Equals(deviceManagedSheetFilePath, StringComparison.OrdinalIgnoreCase)))
                {
                    NewDocumentsOptions().Remove(deviceManagedSheetFilePath);
                }
            }

            // ProjectOptions are replaced as a whole, and only when at least one document option
            // was added or removed in this pass.
            if (newDocumentsOptions is object)
            {
                Owner.ProjectOptions = Owner.ProjectOptions.UpdateDocumentsOptions(newDocumentsOptions);
            }

            // The pending records are trimmed only after the analyzer has used them and the sheet
            // set has been reconciled, so the analysis saw the full set.
            foreach (var managedSheetsToRemove in managedSheetsToResetOnPostCompile)
            {
                managedSheetSymbolsUpdates.Remove(managedSheetsToRemove);
            }

            foreach (var reuseBlocksUpdateToRemove in reuseBlocksToResetOnPostCompile)
            {
                reuseBlocksUpdates.Remove(reuseBlocksUpdateToRemove);
            }

            foreach (var reuseBlocksDissolveToRemove in reuseBlocksDissolvesToResetOnPostCompile)
            {
                reuseBlocksDissolves.Remove(reuseBlocksDissolveToRemove);
            }
        }

        private void SendInfoAboutRemovedDeviceManagedSheets(string removedDeviceManagedSheetFilePath)
        {
            // The action runs after compile, against the owner's OriginalProject when one is
            // present, and is registered with the current Version.
            Owner.RegisterCompilationNotification(() => Owner.OriginalProject?.DM_DeviceSheetRemoved(removedDeviceManagedSheetFilePath),
                Version, CompileNotificationType.ePostCompile, ActionId.eCommonAction);
            Logger.Info("Notification registered: Device/Managed Sheet '{0}' removed from project", removedDeviceManagedSheetFilePath);
        }

        /// <summary>
        /// Reloads the sheet from its file when its unique ids were remapped, using the unique id
        /// that the project records for that path. If there were no mappings or the load failed,
        /// the sheet is rebuilt from its in-memory SchData after fixing unique ids, and it takes
        /// the original revision data and the new mappings.
        /// </summary>
        private SchematicData CreateFixedVersionOfDeviceManagedSheet(SchematicData deviceManagedSheet)
        {
            SchematicData fixedDeviceSheet = null;
            var deviceFilePath = deviceManagedSheet.GetFilePath();
            var deviceUniqueId = Extensions.ProjectDataExtensions.GetDocumentUniqueIdFromProject(this, deviceFilePath);

            if (deviceManagedSheet.UniqueIdMappingInfos.Count != 0)
            {
                var loadedDeviceManagedSheet = SheetContentLoader.LoadSheet(deviceFilePath, deviceUniqueId, IdGenerator);
                if (loadedDeviceManagedSheet.Loaded)
                {
                    fixedDeviceSheet = loadedDeviceManagedSheet.Schematic;

                    // The GUID compare ignores case, so values that differ only in letter case are
                    // left alone; any other mismatch is overwritten with the in-memory sheet's
                    // GUID.
                    if (!fixedDeviceSheet.RevisionGuid.Equals(deviceManagedSheet.RevisionGuid, StringComparison.OrdinalIgnoreCase))
                    {
                        Logger.Warn("Revision GUID stored in Device/Managed Sheet {0} is incorrect and will be corrected.", deviceFilePath);
                        fixedDeviceSheet.RevisionGuid = deviceManagedSheet.RevisionGuid;
                    }
                }
            }

            if (fixedDeviceSheet == null)
            {
                //No separate SchDoc file - can happen 99% due to different Unique Id
                var schDataDeviceSheet = deviceManagedSheet.SchData;
                // Unique ids are fixed against the project-level unique id before the build, and
                // the resulting mappings are stored on the rebuilt sheet.
                var uniqueIdMappingInfos = UniqueIdConsistencyStrategyExt.FixUniqueIdsIfRequired((SchDataSheet)schDataDeviceSheet, IdGenerator,
                    new FixUniqueIdsContext(deviceFilePath, deviceUniqueId));
                fixedDeviceSheet = SchematicBuilder.Build(deviceFilePath, schDataDeviceSheet, IdGenerator, deviceManagedSheet.State).GetSchematicData();
                fixedDeviceSheet.IsDeviceSheet = true;
                fixedDeviceSheet.RevisionGuid = deviceManagedSheet.RevisionGuid;
                fixedDeviceSheet.RevisionName = deviceManagedSheet.RevisionName;
                fixedDeviceSheet.UniqueIdMappingInfos = uniqueIdMappingInfos;
            }

            return fixedDeviceSheet;
        }

        public void UpdateProjectDocumentsOrder(IReadOnlyDictionary<string, int> positionsMap)
        {
            // Replaces the whole order; the new positions are not merged with the previous order.
            UpdateProjectDocumentsOrder(new ProjectDocumentsOrder(positionsMap));
        }

        public void UpdateProjectDocumentsOrder(ProjectDocumentsOrder projectDocumentsOrder)
        {
            ProjectDocumentsOrder = projectDocumentsOrder;
        }

        /// <summary>
        /// Adds each sheet under one lock and runs a single content pass afterwards, even when
        /// every sheet was null or already existed.
        /// </summary>
        public void AddSchematicsIfNotExists(List<SchematicData> schematicList)
        {
            lock (schematicsSynchObject)
            {
                foreach (var schematicData in schematicList)
                {
                    AddSchematicIfNotExistsInternal(schematicData);
                }

                SchematicsContentChanged();
            }
        }

        /// <summary>
        /// Unlike the list form, the content pass runs here only when a new document was actually
        /// added. A match is updated in place and false is returned.
        /// </summary>
        public bool AddSchematicIfNotExists(SchematicData schematic)
        {
            lock (schematicsSynchObject)
            {
                var success = AddSchematicIfNotExistsInternal(schematic);
                if (success)
                {
                    SchematicsContentChanged();
                }
                return success;
            }
        }

        private bool AddSchematicIfNotExistsInternal(SchematicData schematic)
        {
            //this API would be supposed to get called again by every set_SchDoc() of wrapper
            //(even if does not have ProjectDataChanged() invocation)
            if (schematic is null)
            {
                return false;
            }

            // ESD documents never enter the schematics collection; the project holds at most one,
            // in its own property.
            if (schematic is ElectronicsSystemDesignDocumentData esdDocument)
            {
                return AddElectronicsSystemDesignDocumentIfNotExistsInternal(esdDocument);
            }

            Logger.Debug("(V{3}) Adding SchematicData -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                schematic.Id, schematic.GetFilePath(), Id, Version);

            // Matches by id first, then by path. On a match the incoming data is copied onto the
            // stored document, which stays in place with its registrations, and nothing is added.
            if (TryGetMatchingSchematic(schematic, out var matchingSchematic))
            {
                matchingSchematic.CopyData(schematic);
                return false;
            }

            AddSchematicInternal(schematic);
            return true;
        }

        private bool AddElectronicsSystemDesignDocumentIfNotExistsInternal(ElectronicsSystemDesignDocumentData esdDocument)
        {
            Logger.Debug("(V{3}) Adding ESDDocumentData -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                esdDocument.Id, esdDocument.GetFilePath(), Id, Version);

            // An incoming ESD document never replaces the held one here; instead its data is
            // merged into the held document.
            if (ElectronicsSystemDesignDocument is object)
            {
                ElectronicsSystemDesignDocument.CopyData(esdDocument);
                return false;
            }

            AddElectronicsSystemDesignDocumentInternal(esdDocument);
            return true;
        }

        public void UpdateSchematic(SchematicData schematic)
        {
            if (schematic is null)
            {
                return;
            }

            if(schematic is ElectronicsSystemDesignDocumentData esdDocument)
            {
                UpdateElectronicsSystemDesignDocument(esdDocument);
                return;
            }

            Logger.Debug("(V{3}) Updating SchematicData -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                schematic.Id, schematic.GetFilePath(), Id, Version);

            lock (schematicsSynchObject)
            {
                // Data flows the opposite way from AddSchematicIfNotExists: the stored document's
                // data is copied onto the incoming one, which then replaces it. The SchData
                // instance id is carried over only when both documents wrap the same SchData
                // object.
                if (TryGetMatchingSchematic(schematic, out var matchingSchematic))
                {
                    schematic.CopyData(matchingSchematic);
                    if(schematic.SchData == matchingSchematic.SchData)
                    {
                        schematic.SchDataInstanceId = matchingSchematic.SchDataInstanceId;
                    }
                }

                // With no match, matchingSchematic is null, the remove does nothing, and the call
                // simply adds. isUpdate true keeps ids, file version tracking and custom harness
                // entries, because a document is added straight back.
                RemoveSchematicInternal(matchingSchematic, true);
                AddSchematicInternal(schematic);

                SchematicsContentChanged();
            }
        }

        private void UpdateElectronicsSystemDesignDocument(ElectronicsSystemDesignDocumentData esdDocument)
        {
            Logger.Debug("(V{3}) Updating ESDDocumentData -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                esdDocument.Id, esdDocument.GetFilePath(), Id, Version);

            lock (schematicsSynchObject)
            {
                if (ElectronicsSystemDesignDocument is object)
                {
                    esdDocument.CopyData(ElectronicsSystemDesignDocument);
                    if (esdDocument.SchData == ElectronicsSystemDesignDocument.SchData)
                    {
                        esdDocument.SchDataInstanceId = ElectronicsSystemDesignDocument.SchDataInstanceId;
                    }
                }

                // Passing the held document, possibly null, clears the property; the incoming
                // document is then added with update semantics.
                RemoveElectronicsSystemDesignDocumentInternal(ElectronicsSystemDesignDocument, true);
                AddElectronicsSystemDesignDocumentInternal(esdDocument);

                SchematicsContentChanged();
            }
        }

        /// <summary>
        /// An id match wins over a path match. A path match can return a stored document with a
        /// different id, and callers then remove it by that stored id.
        /// </summary>
        private bool TryGetMatchingSchematic(SchematicData schematic, out SchematicData matchingSchematic)
        {
            matchingSchematic = schematics.Get(schematic.Id);
            if (matchingSchematic is null)//If matching Schematic document is not found Id, then basis on File path
            {
                matchingSchematic = GetSchematicByPath(schematic.GetFilePath());
            }

            return matchingSchematic is not null;
        }

        public bool RemoveSchematic(SchematicData schematic)
        {
            if (schematic is null)
            {
                return false;
            }

            if(schematic is ElectronicsSystemDesignDocumentData esdDocument)
            {
                return RemoveElectronicsSystemDesignDocument(esdDocument);
            }

            Logger.Debug("(V{3}) Removing SchematicData -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
               schematic.Id, schematic.GetFilePath(), Id, Version);

            lock (schematicsSynchObject)
            {
                // The content pass runs even when nothing was removed.
                var removed = RemoveSchematicInternal(schematic);

                SchematicsContentChanged();

                return removed;
            }
        }

        private bool RemoveElectronicsSystemDesignDocument(ElectronicsSystemDesignDocumentData esdDocument)
        {
            Logger.Debug("(V{3}) Removing ESDDocumentData -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
               esdDocument.Id, esdDocument.GetFilePath(), Id, Version);

            lock (schematicsSynchObject)
            {
                var removed = RemoveElectronicsSystemDesignDocumentInternal(esdDocument);

                SchematicsContentChanged();

                return removed;
            }
        }

        /// <summary>
        /// Every swap of the collection re-registers the project path with a relation built from
        /// that collection and the current ESD document.
        /// </summary>
        private void SetSchematics(SchematicsCollection collection)
        {
            schematics = collection;
            IoCProvider.Resolve<IProjectReference>().RegisterProject(ProjectFilePath, ProjectDocumentsRelation.GetOrCreate(collection, ElectronicsSystemDesignDocument));
        }

        private void SetElectronicsSystemDesignDocument(ElectronicsSystemDesignDocumentData esdDocument)
        {
            ElectronicsSystemDesignDocument = esdDocument;
            IoCProvider.Resolve<IProjectReference>().RegisterProject(ProjectFilePath, ProjectDocumentsRelation.GetOrCreate(schematics, esdDocument));
        }

        private bool RemoveSchematicInternal(SchematicData schematic, bool isUpdate = false)
        {
            if (schematic is null)
            {
                return false;
            }

            // Removal is by id only. On success the sheet is cleaned up, with ids kept when this
            // is an update, Version is bumped and the collector is told. A real removal also drops
            // file version tracking and may restore a custom harness entry for the sheet's harness
            // path.
            SetSchematics(schematics.Remove(schematic.Id, out var removed));
            if (removed)
            {
                SchematicUtils.CleanupAfterSchematic(schematic, this, cleanupIds: !isUpdate);

                ProjectDataChanged();
                ObjectsCollector.RemovedSchematic(schematic);

                if (!isUpdate)
                {
                    FileVersionInfoManager.RemoveDocument(schematic);
                    AddCustomHarnessDefinitionsIfRequired(FileExtensionsHelper.ChangeToHarnessFilePath(schematic.GetFilePath()));
                }

                Logger.Debug("(V{3}) Removed SchematicData -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                    schematic.Id, schematic.GetFilePath(), Id, Version);
            }

            return removed;
        }

        private bool RemoveElectronicsSystemDesignDocumentInternal(ElectronicsSystemDesignDocumentData esdDocument, bool isUpdate = false)
        {
            // The result says whether any ESD document was held, not whether it was the one passed
            // in, and the property is cleared either way. Cleanup then runs on the document that
            // was passed in.
            var removed = ElectronicsSystemDesignDocument is object;
            SetElectronicsSystemDesignDocument(null);
            if (removed)
            {
                SchematicUtils.CleanupAfterSchematic(esdDocument, this, cleanupIds: !isUpdate);

                ProjectDataChanged();

                if (!isUpdate)
                {
                    FileVersionInfoManager.RemoveDocument(esdDocument);
                }

                Logger.Debug("(V{3}) Removed ESDDocumentData -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                    esdDocument.Id, esdDocument.GetFilePath(), Id, Version);
            }

            return removed;
        }

        private void AddSchematicInternal(SchematicData schematic)
        {
            if (schematic is null)
            {
                return;
            }

            // Ownership and the version bump come first. The sheet cache entry is added or updated
            // under this project's path before the collection is swapped.
            schematic.SetOwner(this);

            ProjectDataChanged();

            var schFilePath = schematic.GetFilePath();

            var schDataModel2Instance = SchDataModel2.Instance;
            // SchData that is not a SchDataSheet reaches the cache as null through the as-cast.
            schDataModel2Instance.AddOrUpdateSheetInCache(schFilePath, ProjectFilePath, schematic.SchData as SchDataSheet);

            SetSchematics(schematics.Add(schematic));

            ObjectsCollector.AddedSchematic(schematic);

            FileVersionInfoManager.AddDocument(schematic);

            // If the sheet's harness path is in the custom map, that entry is taken out.
            // RemoveSchematicInternal puts it back on a real removal when the document options
            // still list the path.
            RemoveCustomHarnessDefinitionsIfRequired(FileExtensionsHelper.ChangeToHarnessFilePath(schFilePath));

            Logger.Debug("(V{3}) Added SchematicData -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                schematic.Id, schFilePath, Id, Version);
        }

        private void AddElectronicsSystemDesignDocumentInternal(ElectronicsSystemDesignDocumentData esdDocument)
        {
            // Mirrors AddSchematicInternal, except that there is no objects collector registration
            // and no custom harness handling.
            esdDocument.SetOwner(this);

            ProjectDataChanged();

            var schFilePath = esdDocument.GetFilePath();

            var schDataModel2Instance = SchDataModel2.Instance;
            schDataModel2Instance.AddOrUpdateSheetInCache(schFilePath, ProjectFilePath, esdDocument.SchData as SchDataSheet);

            SetElectronicsSystemDesignDocument(esdDocument);

            FileVersionInfoManager.AddDocument(esdDocument);

            Logger.Debug("(V{3}) Added ESDDocumentData -> Id:{0}, FilePath:{1}, ProjectDataId:{2}",
                esdDocument.Id, schFilePath, Id, Version);
        }

        public void UpdateSchematicPathAndName(Layer2Id schematicId, string oldFilePath, string newFilePath)
        {
            lock (schematicsSynchObject)
            {
                if (schematics.Contains(schematicId))
                {
                    // Another document already at the new path is removed first, with full
                    // cleanup, so the renamed sheet does not share its path with a different id.
                    var existingSchematicWithSameFilePath = GetSchematicByPath(newFilePath);
                    if (existingSchematicWithSameFilePath is object && existingSchematicWithSameFilePath.Id != schematicId)
                    {
                        //It means deleted schematics is not removed from project, hence removing before updating schematic path
                        RemoveSchematicInternal(existingSchematicWithSameFilePath);
                    }

                    ProjectDataChanged();

                    var schDataModel2Instance = SchDataModel2.Instance;
                    schDataModel2Instance.RenameSheetInCache(oldFilePath, newFilePath, ProjectFilePath);

                    ((IUniqueIdGenerator)IdGenerator).UpdateSchHandleOfSheetUniqueIdMappingIfExists(schematicId.ToString(), oldFilePath, newFilePath);

                    // The returned collection replaces the current one. Then the old harness path
                    // may return to the custom map and the new one leaves it, as on remove and
                    // add.
                    SetSchematics(schematics.Rename(schematicId, newFilePath));

                    AddCustomHarnessDefinitionsIfRequired(FileExtensionsHelper.ChangeToHarnessFilePath(oldFilePath));
                    RemoveCustomHarnessDefinitionsIfRequired(FileExtensionsHelper.ChangeToHarnessFilePath(newFilePath));
                }
                else if (ElectronicsSystemDesignDocument?.Id == schematicId)
                {
                    ProjectDataChanged();

                    var schDataModel2Instance = SchDataModel2.Instance;
                    schDataModel2Instance.RenameSheetInCache(oldFilePath, newFilePath, ProjectFilePath);
                    // For the ESD document the path is set on the object itself, and the same
                    // instance is re-registered.
                    ElectronicsSystemDesignDocument.SetFilePath(newFilePath);

                    SetElectronicsSystemDesignDocument(ElectronicsSystemDesignDocument);
                }

                // The content pass runs even when the id matches neither a schematic nor the ESD
                // document.
                SchematicsContentChanged();
            }
        }

        /// <summary>
        /// Shared tail of the locked document edits: an unforced content pass, followed by the
        /// integrity checker when the debug flag is on.
        /// </summary>
        private void SchematicsContentChanged()
        {
            ProjectContentChangedInternal();

            if (DebugAdapter.Instance.IntegrityCheckersEnabled)
            {
                // Debug code. In production it will be always empty.
                new ProjectIntegrityChecker(this).Check();
            }
        }

        /// <summary>
        /// Returns true only when the map was rebuilt from the current document options and
        /// schematics; otherwise the map is left as it is and false is returned.
        /// </summary>
        public bool UpdateCustomHarnessDefinitionsMap()
        {
            lock (schematicsSynchObject)
            {
                var documentOptions = Owner.ProjectOptions.DocumentsOptions.GetAll();
                var customeHarnessPaths = ProjectUtils.ProjectUtils.GetCustomHarnessFilesPaths(documentOptions, schematics);
                if (ProjectUtils.ProjectUtils.IsUpdateOfCustomHarnessDefinitionsMapRequired(customeHarnessPaths,
                    customHarnessDefinitionsMap))
                {
                    customeHarnessPaths = ProjectUtils.ProjectUtils.GetCustomHarnessFilesPaths(documentOptions, schematics);
                    customHarnessDefinitionsMap = ProjectUtils.ProjectUtils.CreateUpdatedCustomHarnessDefinitionsMap(
                        customeHarnessPaths, customHarnessDefinitionsMap);

                    return true;
                }

                return false;
            }
        }

        private void AddCustomHarnessDefinitionsIfRequired(string possibleCustomHarnessFilePath)
        {
            // An entry is added only when the path is absent from the map and is listed in the
            // document options. The field then gets the edited map and HarnessDefinitions is
            // refreshed.
            if (!customHarnessDefinitionsMap.ContainsKey(possibleCustomHarnessFilePath) &&
                Owner.ProjectOptions.DocumentsOptions.Contains(possibleCustomHarnessFilePath))
            {
                var newMap = ProjectUtils.ProjectUtils.CopyCustomHarnessDefinitionsMapToEdit(customHarnessDefinitionsMap, true);
                newMap.Add(possibleCustomHarnessFilePath,
                    new CustomHarnessDefinitions(possibleCustomHarnessFilePath));
                customHarnessDefinitionsMap = newMap;
                HarnessDefinitions.RefreshHarnessDefinitions();
            }
        }

        private void RemoveCustomHarnessDefinitionsIfRequired(string possibleCustomHarnessFilePath)
        {
            // Does nothing when the path is absent. Otherwise the field gets a map without that
            // path and HarnessDefinitions is refreshed.
            if (customHarnessDefinitionsMap.ContainsKey(possibleCustomHarnessFilePath))
            {
                var newMap = ProjectUtils.ProjectUtils.CopyCustomHarnessDefinitionsMapToEdit(customHarnessDefinitionsMap, true);
                newMap.Remove(possibleCustomHarnessFilePath);
                customHarnessDefinitionsMap = newMap;
                HarnessDefinitions.RefreshHarnessDefinitions();
            }
        }

        /// <summary>
        /// Update the sheet numbers of the schematic.
        /// The changes will be undoable.
        /// </summary>
        /// <param name="schematicId"> ID of the schematic. </param>
        /// <param name="sheetNumber"> The new sheet number. </param>
        /// <param name="sheetTotal"> The new sheet total. </param>
        /// <returns> true if the sheet numbers updated. </returns>
        public bool UpdateSheetNumbering(Layer2Id schematicId, string sheetNumber, string sheetTotal)
        {
            var wasModified = false;
            // Nothing changes, and false is returned, when the id is unknown, or the sheet is a
            // device sheet and the global settings forbid device sheet editing.
            if (schematics.TryGet(schematicId, out var schematic) && SheetNumberCanBeUpdated(schematic))
            {
                var newParameters = new List<Parameter>();
                foreach (var existingParam in schematic.Parameters)
                {
                    var name = existingParam.Name;

                    // Parameter names match ignoring case, but values are compared exactly. For
                    // example, with SheetNumber '1', SheetTotal '3' and arguments '2' and '3',
                    // only SheetNumber is rewritten and true is returned.
                    if (name.Equals("SheetNumber", StringComparison.OrdinalIgnoreCase)
                        && !existingParam.Value.Equals(sheetNumber))
                    {
                        var schDataParameter = existingParam.SchData;
                        // The underlying parameter text is set first. A new Parameter is then
                        // built around the same SchData and takes the old one's place in the list.
                        schDataParameter.SetText(sheetNumber);

                        var newParam = DataModelUtils.CreateParameter(schDataParameter, name, sheetNumber, existingParam.Description);
                        newParameters.Add(newParam);

                        wasModified = true;
                    }
                    else if (name.Equals("SheetTotal", StringComparison.OrdinalIgnoreCase)
                             && !existingParam.Value.Equals(sheetTotal))
                    {
                        var schDataParameter = existingParam.SchData;
                        schDataParameter.SetText(sheetTotal);

                        var newParam = DataModelUtils.CreateParameter(schDataParameter, name, sheetTotal, existingParam.Description);
                        newParameters.Add(newParam);

                        wasModified = true;
                    }
                    else
                    {
                        newParameters.Add(existingParam);
                    }
                }

                // The parameter list is replaced as a whole, in its original order, and only when
                // some value actually changed.
                if (wasModified)
                {
                    schematic.SetParameters(newParameters);
                }
            }

            return wasModified;
        }

        public bool SheetNumberCanBeUpdated(Layer2Id schematicId)
        {
            return schematics.TryGet(schematicId, out var schematic)
                && SheetNumberCanBeUpdated(schematic);
        }

        private bool SheetNumberCanBeUpdated(SchematicData schematic)
        {
            // Non-device sheets can always be renumbered; device sheets only when the global
            // allow-editing setting is on.
            return !schematic.IsDeviceSheet
                || IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.GetAllowDeviceSheetEditing();
        }

        public void UpdateConstraintManagerData(Func<Layer2Id, CoreObject> objectsProvider, IEnumerable<string> importedDirectivesUniqueId)
        {
            foreach (var stringId in importedDirectivesUniqueId)
            {
                var id = new Layer2Id(stringId);
                // Ids that resolve to nothing, or to an object without SchData support, are
                // skipped, as are objects whose SchData owner is not a parameter set.
                if (objectsProvider.Invoke(id) is IHasSchData obj)
                {
                    var schData = (RT_SchDataModel.ISchDataObject)obj.GetSchData();
                    var parameterSet = schData?.GetOwner() as IParameterSet;
                    if (parameterSet is not null)
                    {
                        parameterSet.SetState_IsImportedToConstraintManager(true);

                        // Only first-level parameters of the set are scanned. Rule parameters and
                        // the ClassName and CompClassName parameters (names compared ignoring
                        // case) are flagged, and the rest are left unchanged.
                        foreach (var paramSchData in SchIterator.GetObjects<ISchParameter>(parameterSet, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter))
                        {
                            var paramName = paramSchData.GetState_Name();
                            if (paramSchData.GetState_IsRule() ||
                                paramName.EqualsIgnoreCase("ClassName") ||
                                paramName.EqualsIgnoreCase("CompClassName"))
                            {
                                paramSchData.SetState_IsImportedToConstraintManager(true);
                            }
                        }

                        // Invalidated once per parameter set, after its flags and those of its
                        // parameters have been set.
                        parameterSet.GraphicallyInvalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Deferred; yields one harness definitions object per schematic, and none for the ESD
        /// document.
        /// </summary>
        public IEnumerable<SchematicHarnessDefinitionsStatic> GetSchematicHarnessDefinitions()
        {
            foreach (var schematic in schematics.Values)
            {
                yield return schematic.HarnessDefinitions;
            }
        }

        public IReadOnlyDictionary<string, CustomHarnessDefinitionsStatic> GetCustomHarnessDefinitionsMap()
        {
            return customHarnessDefinitionsMap;
        }

        public void Close(ICollection<string> sheetsToKeepInCache)
        {
            // Log some analytics before clearing project
            ProjectContentTracker.SendStatistics();
            // An empty keep-list clears every sheet; otherwise only paths absent from it are
            // cleared, compared ignoring case. For example, keeping {'C:\A.SchDoc'} with sheets
            // 'c:\a.schdoc' and 'C:\B.SchDoc' removes only B from the cache.
            Func<string, bool> clearCache;
            if (sheetsToKeepInCache.Count == 0)
            {
                clearCache = schFilePath => true;
            }
            else
            {
                clearCache = schFilePath => !sheetsToKeepInCache.Contains(schFilePath, StringComparer.OrdinalIgnoreCase);
            }

            //Remove sheets from the cache
            foreach (var item in schematics.GetFilesPaths().Where((string schFilePath) => clearCache(schFilePath)))
            {
                // Only cache entries for schematics are removed. The schematics collection, the
                // ESD document and its cache entry, and the project registration are left as they
                // are.
                SchDataModel2.Instance.RemoveSheetFromCache(item, ProjectFilePath);
            }
        }
    }
}
