/*
 * Wraps one host library, or one table of a database library, and turns its components into server
 * components by its settings. LoadComponentDataList reads the raw records first. LoadModels then
 * registers the model files those records name with the shared model manager, and
 * LoadParameterNameList gathers their parameter names, which UpdateSettings turns into default
 * mappings. PrepareContent builds the server components, datasheets and part choices, then asks
 * the shared template manager for templates. Split makes child Library objects that share the
 * parent's collaborators but hold cloned mappings and one group of records each; cancel, clear and
 * violation clearing pass down to those children.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.ComponentTemplateManager;
using LibraryMigrator.Engine.ComponentTemplateManager.Types;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Engine.ModelManager;
using LibraryMigrator.Engine.ModelManager.Types;
using LibraryMigrator.Engine.Violations;
using RT_IntegratedLibrary;
using Utils = LibraryMigrator.Contracts.Utils;
using LibraryType = RT_IntegratedLibrary.TLibraryType;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// A source library as the migrator takes it: the host's library data (a database library's
    /// table when subLibraryData is given), its settings, and the server components made from its
    /// components by those settings (parameter, datasheet and part choice mappings, unique field,
    /// component type and folder). A library split by a parameter's values or by designators gives a
    /// child library per group, each holding that group's components.
    /// </summary>
    public class Library : ILibrary
    {
        /// <summary>
        /// Host library read as a cursor with First/Next in LoadComponentDataList; children get the
        /// same object through the private constructor.
        /// </summary>
        private readonly ILibraryData libraryData;
        /// <summary>
        /// Null for a library without a table; when present, its name becomes TableName, which
        /// filters the records read.
        /// </summary>
        private readonly ISubLibraryData subLibraryData;
        private readonly IServerDataProvider serverDataProvider;
        private readonly IMigrationDirectoryService directoryService;
        private readonly IVaultSettingsStorage vaultSettingsStorage;
        /// <summary>
        /// Shared across libraries: FindModelByName in PrepareContent and
        /// PrepareContentComponentFootprint only finds models whose files LoadModels registered
        /// through CreateModelList.
        /// </summary>
        private readonly LibraryModelManager modelManager;
        /// <summary>
        /// Shared across libraries, so a template built for one library can be reused by another
        /// with the same data.
        /// </summary>
        private readonly LibraryComponentTemplateManager componentTemplateManager;
        private readonly ParameterValueConvertor parameterValueConvertor;
        private readonly ServerParameterFactory serverParameterFactory;
        private readonly string preferredFolderPath;
        /// <summary>
        /// Null for a top-level library and set only by the private constructor; a non-null parent
        /// makes LoadComponentDataList return at once.
        /// </summary>
        private readonly Library parent;
        /// <summary>
        /// Replaced, not appended to, by LoadComponentDataList; in a child it is the group list
        /// handed over by Split.
        /// </summary>
        private List<ComponentData> componentDataList = new List<ComponentData>();
        /// <summary>
        /// Set by CancelProcessing and checked once per record in the loading and preparing loops,
        /// so a cancel stops them at the next record and leaves their lists partly filled.
        /// </summary>
        private bool isCanceled;

        public Library(ILibraryData libraryData, ISubLibraryData subLibraryData, IServerDataProvider serverDataProvider,
                       IMigrationDirectoryService directoryService, IVaultSettingsStorage vaultSettingsStorage,
                       LibraryModelManager modelManager, LibraryComponentTemplateManager componentTemplateManager,
                       ParameterValueConvertor parameterValueConvertor, ServerParameterFactory serverParameterFactory,
                       string preferredFolderPath)
        {
            this.libraryData = libraryData;
            this.subLibraryData = subLibraryData;
            this.serverDataProvider = serverDataProvider;
            this.directoryService = directoryService;
            this.vaultSettingsStorage = vaultSettingsStorage;
            this.modelManager = modelManager;
            this.componentTemplateManager = componentTemplateManager;
            this.parameterValueConvertor = parameterValueConvertor;
            this.serverParameterFactory = serverParameterFactory;
            this.preferredFolderPath = preferredFolderPath;

            // The null-conditional reads let a Library be built without library data: the names
            // become empty and Type falls back to the enum's default.
            NativeName = libraryData?.Name() ?? string.Empty;
            FilePath = libraryData?.FilePath() ?? string.Empty;
            Type = libraryData?.Kind() ?? default;
            TableName = subLibraryData?.Name() ?? string.Empty;
            Category = string.Empty;
            // Example: NativeName "Parts" and table "Resistors" give "Parts.Resistors"; with no
            // table the name is just "Parts".
            Name = string.IsNullOrEmpty(TableName) ? NativeName : $"{NativeName}.{TableName}";
            // Settings are built last because CreateSettings reads Type and the collaborators
            // stored above.
            Settings = CreateSettings();
        }

        /// <summary>
        /// A child of a split library: the parent's data and settings, the components of one group.
        /// </summary>
        private Library(Library parent, string category, List<ComponentData> componentDataList)
            : this(parent.libraryData, parent.subLibraryData, parent.serverDataProvider, parent.directoryService,
                   parent.vaultSettingsStorage, parent.modelManager, parent.componentTemplateManager,
                   parent.parameterValueConvertor, parent.serverParameterFactory, parent.preferredFolderPath)
        {
            // The chained constructor has already built fresh settings from the parent's data; the
            // lines below overwrite or extend them with the parent's choices.
            this.parent = parent;
            Category = category;
            // Example: parent "Parts.Resistors" and group "0603" give "Parts.Resistors.0603".
            Name = $"{parent.Name}.{category}";
            this.componentDataList = componentDataList;
            ParameterNameList.AddRange(parent.ParameterNameList);
            // The mappings are cloned, so editing a child's mapping leaves the parent and its
            // sibling children unchanged.
            Settings.ParameterMappingList.AddRange(parent.Settings.ParameterMappingList.Select(i => (ParameterMapping)i.Clone()));
            Settings.DatasheetMappingList.AddRange(parent.Settings.DatasheetMappingList.Select(i => (DatasheetMapping)i.Clone()));
            Settings.PartChoiceMappingList.AddRange(parent.Settings.PartChoiceMappingList.Select(i => (PartChoiceMapping)i.Clone()));
            Settings.ComponentUniqueField = parent.Settings.ComponentUniqueField;
            // Each child's component type is its group value, so the components of one child share
            // that type.
            Settings.ComponentType = new ValueSettingsString(category);
        }

        public LibraryMigratorEntityId ObjectId => LibraryMigratorEntityId.LibraryConfiguration;
        public string Name { get; }
        public string NativeName { get; }
        public string ReadableName => Name;
        public string ReadableType => Type.ToString();
        public string FilePath { get; }
        public string TableName { get; }
        public string Category { get; }
        public TLibraryKind Kind => TLibraryKind.eComponent;
        public LibraryType Type { get; }
        public LibrarySettings Settings { get; }
        public List<PartChoiceMapping> PartChoiceMappingList => Settings.PartChoiceMappingList;
        /// <summary>
        /// Filled, sorted, by LoadParameterNameList; a child copies the parent's list when it is
        /// built.
        /// </summary>
        public List<string> ParameterNameList { get; } = new List<string>();

        /// <summary>
        /// How the library is shown: a split library's child by its group, any other by its name.
        /// </summary>
        public string DisplayName => string.IsNullOrEmpty(Category) ? ReadableName : Category;

        /// <summary>
        /// Whether the library's group names a component type the server does not have yet.
        /// </summary>
        public bool CategoryIsNew => !string.IsNullOrEmpty(Category) && serverDataProvider.FindComponentTypeTagByName(Category) == null;

        /// <summary>
        /// The models of the library's own file (a PCB or simulation model library's).
        /// </summary>
        public List<LibraryModel> ModelList => modelManager.FindCollection(FilePath)?.GetModelList() ?? new List<LibraryModel>();

        public event EventHandler SettingsRestoredEvent;
        public event EventHandler ComponentTemplateChangedEvent;
        public event EventHandler ComponentTypeChangedEvent;
        public event EventHandler ComponentParametersChangedEvent;
        public event EventHandler ComponentPartChoicesChangedEvent;
        public event EventHandler EntityIncludedChangedEvent;
        public event EventHandler EntityFolderPathChangedEvent;
        public event EventHandler IncludeDatasheetChangedEvent;

        /// <summary>
        /// The library's parameters that name a component type (the ones a library can be grouped by).
        /// </summary>
        public List<string> GetComponentTypeParameterNameList()
        {
            // Keeps the order of ParameterNameList, which LoadParameterNameList sorts, so
            // FirstOrDefault in GetDesignatorCategoryList takes the alphabetically first such
            // parameter.
            return ParameterNameList.Where(Utils.IsComponentTypeParameter).ToList();
        }

        /// <summary>
        /// The designator prefixes of the library's components by their component type ("R, RN"
        /// for resistors): the default mapping that splits a library by designators.
        /// </summary>
        public IEnumerable<Tuple<string, string>> GetDesignatorCategoryList()
        {
            // Parameters must be loaded before the grouping below reads their values.
            componentDataList.ForEach(i => i.LoadParameters());
            // Null when the library has no component type parameter; each component then falls
            // back to the library's component type name.
            var typeParameter = GetComponentTypeParameterNameList().FirstOrDefault();
            // Only components with a designator take part, grouped case-insensitively by type
            // value, and groups whose key is empty are dropped. Example: designators "R1", "RN3"
            // and "R7" under type "Resistor" give ("R, RN", "Resistor"); each prefix is listed
            // once, in first-seen order.
            return componentDataList
                .Where(i => !string.IsNullOrEmpty(i.Designator))
                .GroupBy(i => (typeParameter == null ? null : CommonHelper.GetParameterValueByName(typeParameter, i.Parameters)) ?? CommonHelper.GetComponentTypeName(this), StringComparer.OrdinalIgnoreCase)
                .Where(g => !string.IsNullOrEmpty(g.Key))
                .Select(g => Tuple.Create(string.Join(", ", g.Select(i => DesignatorPrefix(i.Designator)).Where(i => i.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase)), g.Key))
                .ToList();
        }

        /// <summary>
        /// Leading letters only: "RN12" gives "RN" and "1R" gives "", and empty prefixes are
        /// filtered out by the caller.
        /// </summary>
        private static string DesignatorPrefix(string designator) => new string(designator.TakeWhile(char.IsLetter).ToArray());

        /// <summary>
        /// Rebuilt by each PrepareContent call, one entry per record read; ComponentDataCount
        /// counts the raw records.
        /// </summary>
        public List<ServerComponent> ComponentList { get; } = new List<ServerComponent>();
        public int ComponentDataCount => componentDataList.Count;
        public List<LibraryDatasheet> DatasheetList { get; } = new List<LibraryDatasheet>();
        public List<ILibrary> ChildLibraryList { get; } = new List<ILibrary>();
        public List<ViolationLibraryBase> ViolationList { get; } = new List<ViolationLibraryBase>();

        /// <summary>
        /// A skipped library, a split one (its children are released instead) and one with a fatal
        /// violation are not released.
        /// </summary>
        public bool CanBeReleased => !Settings.IsSkipped && !Settings.IsSplitted && !ViolationList.Any(i => i.Level == ViolationLevel.FatalError);

        /// <summary>
        /// Reads the library's components (of its table, for a database library's table).
        /// </summary>
        public void LoadComponentDataList()
        {
            // A child keeps the group Split gave it; rereading here would fill it with the
            // parent's whole record set.
            if (parent != null)
            {
                return;
            }
            // A new list rather than Clear, so children made before this call keep the group lists
            // they already hold.
            componentDataList = new List<ComponentData>();
            var settingsKind = Settings.LibraryKind;
            // Walks the host cursor until Next returns null or processing is canceled.
            for (var data = libraryData.First(); data != null && !isCanceled; data = libraryData.Next())
            {
                // With a table name, records of other tables are skipped; with no table name,
                // every record is taken.
                if (!string.IsNullOrEmpty(TableName) && !Utils.IsSameText(data.DatabaseTableName(), TableName))
                {
                    continue;
                }
                var componentData = new ComponentData(data, settingsKind, libraryData, subLibraryData);
                // When several parameters are named Designator, the last one read wins, and a null
                // value becomes an empty string.
                for (var i = 0; i < data.ParamCount(); i++)
                {
                    var parameter = data.GetParameter(i);
                    if (Utils.IsSameText(parameter?.Name(), "Designator"))
                    {
                        componentData.Designator = parameter.Value() ?? string.Empty;
                    }
                }
                componentDataList.Add(componentData);
            }
        }

        /// <summary>
        /// Reads the components' models and lists the model libraries they name with the model manager.
        /// </summary>
        public Task LoadModels()
        {
            // Parameters are loaded before models for each record; a cancel stops here, but the
            // grouping below still registers whatever models were read.
            foreach (var data in componentDataList)
            {
                if (isCanceled)
                {
                    break;
                }
                data.LoadParameters();
                data.LoadModels();
            }
            // Model references without a file path are skipped, and the rest are grouped
            // case-insensitively by file. Example: three components naming "SOIC8" and one naming
            // "SOT23" in the same file lead to a single CreateModelList call for that file with
            // ["SOIC8", "SOT23"].
            foreach (var group in componentDataList.SelectMany(i => i.Models).Where(i => !string.IsNullOrEmpty(i.FilePath)).GroupBy(i => i.FilePath, StringComparer.OrdinalIgnoreCase))
            {
                modelManager.CreateModelList(group.Key, group.Select(i => i.Name).Distinct(StringComparer.OrdinalIgnoreCase).ToList());
            }
            // All work above runs synchronously, so the returned task is already complete.
            return Task.CompletedTask;
        }

        public void LoadParameterNameList()
        {
            componentDataList.ForEach(i => i.LoadParameters());
            // The union of every record's parameter names, duplicates removed case-insensitively
            // and sorted the same way.
            var names = componentDataList.SelectMany(i => i.Parameters.Keys).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(i => i, StringComparer.OrdinalIgnoreCase);
            // Clearing after the names are gathered replaces the whole list on each call.
            ParameterNameList.Clear();
            ParameterNameList.AddRange(names);
        }

        /// <summary>
        /// A library without parameter mappings maps each of its parameters to a server parameter of
        /// the same name (system parameters left out).
        /// </summary>
        public void UpdateSettings()
        {
            // Existing mappings are kept untouched, whether set by the user, restored or cloned
            // into a child, so only an empty mapping list is seeded.
            if (Settings.ParameterMappingList.Any())
            {
                return;
            }
            foreach (var name in ParameterNameList.Where(i => !CommonHelper.ParameterNameIsSystem(i)))
            {
                // Each mapping maps a library parameter to a server parameter of the same name.
                Settings.AddParameterMapping(DataSource.dsLibrary, false, name, name, string.Empty);
            }
            // Raised whenever the list was empty on entry, even if no names were added.
            ComponentParametersChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Makes the server components from the library's components by its settings.
        /// </summary>
        public void PrepareContent()
        {
            // Clearing first lets PrepareContent be run again after settings change without
            // duplicating components or datasheets.
            ComponentList.Clear();
            DatasheetList.Clear();
            // The unique field and component type name are read once and used for every component.
            var uniqueField = Settings.ComponentUniqueField?.Value;
            var componentTypeName = CommonHelper.GetComponentTypeName(this);
            foreach (var data in componentDataList)
            {
                if (isCanceled)
                {
                    break;
                }
                data.LoadParameters();
                var component = new ServerComponent(this, data)
                {
                    ComponentTypeName = componentTypeName,
                    IsSkipped = Settings.IsSkipped,
                };
                // Example: unique field "Part Number" with value "RC0603" gives ID "RC0603" and
                // IsAutoID false; no unique field or no value gives an empty ID and IsAutoID true.
                var id = string.IsNullOrEmpty(uniqueField) ? null : CommonHelper.GetParameterValueByName(uniqueField, Settings.ParameterMappingList, data.Parameters);
                component.IsAutoID = string.IsNullOrEmpty(id);
                component.ID = id ?? string.Empty;
                component.Description = CommonHelper.GetParameterValueByName("Description", data.Parameters) ?? string.Empty;
                component.FolderPath = CommonHelper.PrepareComponentPath(this, componentTypeName, serverDataProvider);

                // One server parameter per distinct imported server name, compared
                // case-insensitively, even when several source parameters map to it; a name that
                // GetParameterInfoByName cannot resolve for this record is left out.
                foreach (var serverParameter in Settings.ParameterMappingList.Where(i => i.IsImported).Select(i => i.ServerParameter).Distinct(StringComparer.OrdinalIgnoreCase))
                {
                    if (CommonHelper.GetParameterInfoByName(serverParameter, Settings.ParameterMappingList, data.Parameters,
                                                            out _, out var value, out var type, out var isVisible, out var isRequired))
                    {
                        component.Parameters.Add(serverParameterFactory.Create(serverParameter, value, Utils.GetParameterTypeGuidByName(type), isVisible, isRequired));
                    }
                }

                // Models of types the settings exclude are skipped, as are models the model
                // manager does not know (not registered by LoadModels); a model is added to a
                // component once.
                foreach (var model in data.Models.Where(i => ModelIncluded(i.Type)))
                {
                    var libraryModel = modelManager.FindModelByName(model.FilePath, model.Name);
                    if (libraryModel != null && !component.Models.Contains(libraryModel))
                    {
                        component.Models.Add(libraryModel);
                    }
                }

                // Datasheets are attached only when the settings include them.
                if (Settings.IncludeDatasheets.Value)
                {
                    foreach (var mapping in Settings.DatasheetMappingList)
                    {
                        // A mapping whose URL parameter is empty for this record adds no
                        // datasheet.
                        var url = CommonHelper.GetParameterValueByName(mapping.URLParameter, data.Parameters);
                        if (string.IsNullOrEmpty(url))
                        {
                            continue;
                        }
                        var description = CommonHelper.GetParameterValueByName(mapping.DescriptionParameter ?? string.Empty, data.Parameters) ?? string.Empty;
                        // Datasheets are shared by URL within the library, compared with
                        // Utils.IsSameText, so each file is hashed once. Example: two components
                        // naming the same PDF with different descriptions share one datasheet
                        // carrying the first description.
                        var datasheet = DatasheetList.FirstOrDefault(i => Utils.IsSameText(i.URL, url)) ?? new LibraryDatasheet(description, url);
                        if (!DatasheetList.Contains(datasheet))
                        {
                            DatasheetList.Add(datasheet);
                        }
                        component.Datasheets.Add(datasheet);
                    }
                }

                foreach (var mapping in Settings.PartChoiceMappingList)
                {
                    // Null field names are looked up as empty names, and a part choice is made
                    // only when both name and part number have values.
                    var name = CommonHelper.GetParameterValueByName(mapping.NameFieldName ?? string.Empty, data.Parameters);
                    var partNumber = CommonHelper.GetParameterValueByName(mapping.PartNumberFieldName ?? string.Empty, data.Parameters);
                    if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(partNumber))
                    {
                        continue;
                    }
                    // IsSupplierData decides which of the component's two part choice lists
                    // receives the entry.
                    var list = mapping.IsSupplierData ? component.PartChoiceLists.SupplierPartChoiceList : component.PartChoiceLists.ManufacturerPartChoiceList;
                    list.Add(new PartChoiceInfo { Name = name, PartNumber = partNumber });
                }

                ComponentList.Add(component);
            }

            // Templates come last because they gather parameters from the finished ComponentList.
            PrepareComponentTemplates();
        }

        /// <summary>
        /// The templates the library's settings make: one for the library (create new), one per
        /// component type (apply pattern), or the server's template it names (use existing); a
        /// template of the same data made for another library is shared.
        /// </summary>
        private void PrepareComponentTemplates()
        {
            // This library's earlier templates are removed first, so a rerun leaves no stale ones
            // behind.
            componentTemplateManager.RemoveLibraryTemplates(this);
            var settings = Settings.ComponentTemplate;
            // Example: one mapping with description parameter "Title" and one without give
            // ["Title", "Datasheet"].
            var datasheetNameList = Settings.DatasheetMappingList.Select(i => string.IsNullOrEmpty(i.DescriptionParameter) ? "Datasheet" : i.DescriptionParameter).ToList();
            // Other actions add no template here; ctaUseFromLibrary is resolved through
            // GetSearchComponentTemplateData.
            switch (settings.Action)
            {
                case ComponentTemplateAction.ctaUseExisting:
                    componentTemplateManager.CreateExistingTemplate(this, settings.ItemGuid, settings.RevisionGuid);
                    break;
                case ComponentTemplateAction.ctaCreateNew:
                    AddTemplate(CommonHelper.GetComponentTypeName(this), ComponentList, datasheetNameList);
                    break;
                case ComponentTemplateAction.UseLibraryApplyPattern:
                    // PrepareContent gives every component the same type name, so right after it
                    // this makes a single group.
                    foreach (var group in ComponentList.GroupBy(i => i.ComponentTypeName ?? string.Empty, StringComparer.OrdinalIgnoreCase))
                    {
                        AddTemplate(group.Key, group.ToList(), datasheetNameList);
                    }
                    break;
            }
        }

        private void AddTemplate(string componentTypeName, List<ServerComponent> components, List<string> datasheetNameList)
        {
            // Non-system parameters of all the components, merged by name case-insensitively, each
            // taking the type of its first occurrence.
            var parameterList = components.SelectMany(i => i.Parameters).Where(i => !i.IsSystem)
                                          .GroupBy(i => i.Name, StringComparer.OrdinalIgnoreCase)
                                          .Select(i => new ComponentTemplateParameter(i.Key, i.First().TypeGuid)).ToList();
            // A matching template already made, possibly for another library, is reused; otherwise
            // a new one is created.
            if (!componentTemplateManager.TryToUseExistentTemplate(this, componentTypeName, parameterList, datasheetNameList))
            {
                componentTemplateManager.CreateNewTemplate(this, componentTypeName, parameterList, datasheetNameList);
            }
        }

        /// <summary>
        /// The templates the library's components are linked to and the action they follow: a
        /// library that takes another's templates takes them (through as many libraries as name one
        /// another); false when its components take no template, or the chain of libraries loops or
        /// names a library not taking part.
        /// </summary>
        public bool GetSearchComponentTemplateData(List<ILibrary> libraryList, out List<ComponentTemplate> templateList, out ComponentTemplateAction action)
        {
            // Example: A uses B's templates, B uses C's, and C creates new ones; the walk ends at
            // C and returns C's templates, C's action and true. If B pointed back to A instead, A
            // would already be in visited and the result would be false.
            var library = this;
            var visited = new HashSet<Library>();
            while (library.Settings.ComponentTemplate.Action == ComponentTemplateAction.ctaUseFromLibrary)
            {
                visited.Add(library);
                var libraryName = library.Settings.ComponentTemplate.LibraryName;
                // Only Library instances in the list are matched by name, so a name found in no
                // such entry ends the walk with false.
                library = libraryList.OfType<Library>().FirstOrDefault(i => Utils.IsSameText(i.ReadableName, libraryName));
                if (library == null || visited.Contains(library))
                {
                    templateList = new List<ComponentTemplate>();
                    action = ComponentTemplateAction.ctaUseFromLibrary;
                    return false;
                }
            }

            // On success the action is the end library's own and is never ctaUseFromLibrary.
            action = library.Settings.ComponentTemplate.Action;
            templateList = action == ComponentTemplateAction.ctaNoTemplate ? new List<ComponentTemplate>() : componentTemplateManager.GetIncludedSourceLibraryTemplateList(library);
            return action != ComponentTemplateAction.ctaNoTemplate;
        }

        /// <summary>
        /// Links the component to a footprint of that name found in the PCB library (a footprint it
        /// names that its own library lacks); false when the library has none of that name.
        /// </summary>
        public bool PrepareContentComponentFootprint(ServerComponent component, string footprintName, string libraryPath)
        {
            // Looks the footprint up in the model manager by file path and name; a model is added
            // to the component only once.
            var model = modelManager.FindModelByName(libraryPath, footprintName);
            if (model == null)
            {
                return false;
            }
            if (!component.Models.Contains(model))
            {
                component.Models.Add(model);
            }
            return true;
        }

        /// <summary>
        /// Takes out of the settings what the server does not allow: templates, life cycle
        /// definitions and revision naming schemes.
        /// </summary>
        public void FixSettingsAccordingToFeaturesAllowance()
        {
            // Each branch only removes settings: templates fall back to none, and life cycle
            // definitions or revision naming schemes are cleared on every entity type setting.
            var features = serverDataProvider.GetFeatureAllowance();
            if (!features.ComponentTemplates)
            {
                Settings.ComponentTemplate = new ValueSettingsComponentTemplate(ComponentTemplateAction.ctaNoTemplate);
            }
            foreach (var entity in Settings.EntityTypeSettingList)
            {
                if (!features.Lifecycle)
                {
                    entity.LifeCycleDefinition.Value = null;
                }
                if (!features.RevisionNamingSchemes)
                {
                    entity.RevisionNamingScheme.Value = null;
                }
            }
        }

        /// <summary>
        /// Splits the library into one child per value of the grouping parameter (components without
        /// a value go to a child of their own); without a grouping parameter the library is not split.
        /// </summary>
        public void Split()
        {
            // Earlier children are dropped on every call, including the early return below.
            ChildLibraryList.Clear();
            var splitting = Settings.Splitting;
            if (splitting == null || !splitting.IsParameterGrouping || string.IsNullOrEmpty(splitting.GroupParameterName))
            {
                return;
            }
            componentDataList.ForEach(i => i.LoadParameters());
            // Grouping is case-insensitive and a missing value counts as empty. Example: values
            // "Resistor" and "resistor" plus a component without one give children "Resistor"
            // (first spelling) and "Uncategorized".
            foreach (var group in componentDataList.GroupBy(i => CommonHelper.GetParameterValueByName(splitting.GroupParameterName, i.Parameters) ?? string.Empty, StringComparer.OrdinalIgnoreCase))
            {
                ChildLibraryList.Add(new Library(this, string.IsNullOrEmpty(group.Key) ? "Uncategorized" : group.Key, group.ToList()));
            }
            // A library with no records gets no children and so is not marked split.
            Settings.IsSplitted = ChildLibraryList.Any();
        }

        public void Merge()
        {
            // With the children gone and IsSplitted false, the library is released as a whole
            // again by CanBeReleased.
            ChildLibraryList.Clear();
            Settings.IsSplitted = false;
        }

        /// <summary>
        /// Whether the library's settings include models of this type in the migration.
        /// </summary>
        public bool ModelIncluded(ModelType type)
        {
            // Symbol maps to etSymbol, Footprint to etFootprint, and any other model type to
            // etSimulation.
            var entityType = type == ModelType.Symbol ? EntityType.etSymbol : type == ModelType.Footprint ? EntityType.etFootprint : EntityType.etSimulation;
            var setting = Settings.GetEntityTypeSetting(entityType);
            // With no setting, or a setting without an IsIncluded value, the models are counted as
            // included.
            return setting == null || setting.IsIncluded == null || setting.IsIncluded.Value;
        }

        public bool IsUsedEntityType(EntityType entityType)
        {
            // Model entity types count only when included and at least one record has such a
            // model; components always count, and any other type is unused.
            switch (entityType)
            {
                case EntityType.etComponent:
                    return true;
                case EntityType.etComponentTemplate:
                    return CommonHelper.IsNeedCreateTemplates(this);
                case EntityType.etSymbol:
                    return ModelIncluded(ModelType.Symbol) && componentDataList.Any(i => i.HasSchModel);
                case EntityType.etFootprint:
                    return ModelIncluded(ModelType.Footprint) && componentDataList.Any(i => i.HasPcbModel);
                case EntityType.etSimulation:
                    return ModelIncluded(ModelType.Simulation) && componentDataList.Any(i => i.HasSimModel);
            }
            return false;
        }

        /// <summary>
        /// The library's parameters that an item manager rule keys on: those mapped to a server
        /// parameter, in name order.
        /// </summary>
        public List<string> GetSortedKeyParamNameList()
        {
            // Imported mappings with a source parameter, duplicates removed and sorted, both
            // case-insensitively.
            return Settings.ParameterMappingList.Where(i => i.IsImported && !string.IsNullOrEmpty(i.SourceParameter))
                           .Select(i => i.SourceParameter).Distinct(StringComparer.OrdinalIgnoreCase)
                           .OrderBy(i => i, StringComparer.OrdinalIgnoreCase).ToList();
        }

        public List<string> FindMappedServerParameterNameList(string sourceParameterName, bool importedOnly)
        {
            // With importedOnly false, mappings that are not imported count as well; empty server
            // names are dropped, but duplicates are kept.
            return Settings.ParameterMappingList.Where(i => (!importedOnly || i.IsImported) && Utils.IsSameText(i.SourceParameter, sourceParameterName))
                           .Select(i => i.ServerParameter).Where(i => !string.IsNullOrEmpty(i)).ToList();
        }

        /// <summary>
        /// Marks the models the released components use as required, so that the model manager
        /// releases them.
        /// </summary>
        public void MarkRequiredAndReplacedModels()
        {
            // Only components that are not skipped mark their models; nothing here clears a mark,
            // so a model shared with a skipped component is still marked through another
            // component.
            foreach (var component in ComponentList.Where(i => !i.IsSkipped))
            {
                component.Models.ForEach(i => i.IsRequired = true);
            }
        }

        /// <summary>
        /// Marks what the releasable components need released: their datasheets not yet released.
        /// </summary>
        public void MarkMustBeReleasedEntities()
        {
            // Only releasable components take part, and datasheets already released are left as
            // they are; a shared datasheet is marked if any such component uses it.
            foreach (var component in ComponentList.Where(i => i.CanBeReleased))
            {
                component.Datasheets.Where(i => !i.IsReleased).ToList().ForEach(i => i.IsMustBeReleased = true);
            }
        }

        public void RefreshComponentTemplate()
        {
            // Rebuilds templates from the current ComponentList without rebuilding the components
            // themselves.
            PrepareComponentTemplates();
            ComponentTemplateChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        public void RefreshLifeCycleDefinition()
        {
            // Each chosen definition is swapped for the server's current one with the same GUID;
            // if the server no longer has it, the old value stays.
            Settings.EntityTypeSettingList.Where(i => i.LifeCycleDefinition?.Value != null).ToList()
                .ForEach(i => i.LifeCycleDefinition.Value = serverDataProvider.GetLifeCycleDefinitionManager().FindLifeCycleDefinition(i.EntityContentTypeGuid, i.LifeCycleDefinition.Value.Guid) ?? i.LifeCycleDefinition.Value);
        }

        public void RefreshRevisionNamingScheme()
        {
            // Same refresh as for life cycle definitions, for revision naming schemes.
            Settings.EntityTypeSettingList.Where(i => i.RevisionNamingScheme?.Value != null).ToList()
                .ForEach(i => i.RevisionNamingScheme.Value = serverDataProvider.GetRevisionNamingSchemeManager().FindRevisionNamingScheme(i.EntityContentTypeGuid, i.RevisionNamingScheme.Value.Guid) ?? i.RevisionNamingScheme.Value);
        }

        public void ClearViolations()
        {
            // Clears violations on the library, its components and, recursively, its children.
            ViolationList.Clear();
            ComponentList.ForEach(i => i.ViolationList.Clear());
            ChildLibraryList.ForEach(i => i.ClearViolations());
        }

        public void CancelProcessing()
        {
            // Passed down so the children's loops stop too.
            isCanceled = true;
            ChildLibraryList.ForEach(i => i.CancelProcessing());
        }

        public void Clear()
        {
            // Children are cleared recursively before the list is dropped; settings and
            // ParameterNameList are kept.
            ChildLibraryList.ForEach(i => i.Clear());
            ChildLibraryList.Clear();
            ComponentList.Clear();
            DatasheetList.Clear();
            ViolationList.Clear();
            componentDataList.Clear();
        }

        private LibrarySettings CreateSettings()
        {
            // A schematic source library gets SchematicLibrary settings, and any other library
            // type gets IntegratedLibrary settings.
            var kind = Type == LibraryType.eLibSourceSchematicLibrary ? TLibraryKind.SchematicLibrary : TLibraryKind.IntegratedLibrary;
            // The server's feature allowance is read once here, when the settings are created.
            return new LibrarySettings(kind, Contracts.TLibraryType.ntInternal, vaultSettingsStorage, preferredFolderPath,
                                       serverDataProvider.GetLifeCycleDefinitionManager(), serverDataProvider.GetRevisionNamingSchemeManager(),
                                       serverDataProvider.GetFeatureAllowance());
        }
    }
}
