/*
 * Maps one data source table onto server component settings: component type, template, folder,
 * lifecycle definition, revision naming scheme, key parameter, parameter mappings and part choice
 * mappings. AutoMapAsync derives all of these from a sample of table rows and from the template
 * tied to the detected type. InitializeForExistingMappingAndFixIssuesAsync instead reloads the
 * saved settings from DataSourceTable and repairs entries that no longer resolve on the server or
 * in the table. Both first load rows and column names, then detect the category and column
 * definitions that later automapping depends on. The mapper edits a working copy held in its
 * properties and lists and writes it back through SaveMappingToConfiguration, while the per-edit
 * handlers update the stored parameter mappings directly.
 */
using Melnotro.Edp.Classes;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.Interfaces;
using Rt_ComponentLibrary;
using Rt_EDMS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Data;
using System.Text.Json;
using System.Globalization;

namespace ComponentSync.Server.Mapping
{
    /// <summary>
    /// Holds the mapping state for a single ComponentDataSourceTable. Callers must run one of the
    /// two initialization methods before using the automapping or edit methods, because those need
    /// the loaded columns, components and definitions.
    /// </summary>
    public class DataSourceTableMapper
    {
        /// <summary>
        /// Segment separator for folder paths such as "Lib\Resistors". DoesFolderExistOnServer
        /// splits on it.
        /// </summary>
        private const char FolderPathSeparator = '\\';
        private readonly RT_LoggerInterfaces.ILogger log = LoggerManager.GetLogger();
        /// <summary>
        /// Passed to the table's data loader as the row count for the sample. That sample is used
        /// for category detection and automapping.
        /// </summary>
        private const int DetectComponentTypeRowsCount = 1000;

        /// <summary>
        /// Working list of parameter mappings. AutoMapParameters,
        /// LoadParameterMappingsFromConfiguration and the constructors replace it wholesale, and
        /// SaveMappingToConfiguration copies it into DataSourceTable in list order.
        /// </summary>
        public List<ComponentParameterMapping> ParameterMappings { get; set; } = new List<ComponentParameterMapping>();

        /// <summary>
        /// Working list of part choice mappings. Each entry is linked to its stored counterpart
        /// through PartChoiceMapping, and that link is reassigned on every save.
        /// </summary>
        public List<ComponentPartChoiceMapping> PartChoiceMappings { get; set; } = new List<ComponentPartChoiceMapping>();
        /// <summary>
        /// Starts as an empty list so that lookups work before any template is resolved. Template
        /// resolution replaces it, but it keeps its previous value when a configured template
        /// cannot be loaded during existing-mapping initialization.
        /// </summary>
        private List<ParameterMappingDefinition> TemplateParameterDefinitions { get; set; } = new List<ParameterMappingDefinition>();
        /// <summary>
        /// Stays null until an initializer has run. It is passed unchanged to the mapping assistant
        /// by AutoMapParameters.
        /// </summary>
        private List<ParameterMappingDefinition> TableColumnDefinitions { get; set; }
        /// <summary>
        /// Sample rows built by LoadComponentsAndColumnNamesAsync. They are used for category
        /// detection and automapping.
        /// </summary>
        private List<ComponentData> Components { get; set; }
        /// <summary>
        /// Category detected from the sample rows. It feeds column definitions, type detection and
        /// automapping.
        /// </summary>
        private string ComponentCategory { get; set; }

        /// <summary>
        /// Requires both arguments and throws ArgumentNullException for either null. No data is
        /// loaded here; that happens in the initialization methods.
        /// </summary>
        public DataSourceTableMapper(ComponentMapper componentMapper, ComponentDataSourceTable dataSourceTable)
        {
            this.ComponentMapper = componentMapper ?? throw new ArgumentNullException("dataSourceTable");
            this.DataSourceTable = dataSourceTable ?? throw new ArgumentNullException("dataSourceTable");
        }

        /// <summary>
        /// Parent component mapper
        /// </summary>
        public ComponentMapper ComponentMapper { get; }
        /// <summary>
        /// Read through the parent mapper on every access, so it follows whatever provider the
        /// parent currently holds.
        /// </summary>
        public IServerDataProvider ServerDataProvider => this.ComponentMapper.ServerDataProvider;
        public ComponentDataSourceTable DataSourceTable { get; }
        public ComponentMappingAssistant MappingAssistant => this.ComponentMapper.MappingAssistant;

        /// <summary>
        /// Name/HRID of component type
        /// </summary>
        public string ComponentType { get; private set; }
        /// <summary>
        /// Null means the mapper works without a template. In that case there are no template
        /// parameter definitions and the lifecycle and naming scheme fall back to the first
        /// available entries.
        /// </summary>
        public ComponentTemplateInfo ComponentTemplateInfo { get; private set; }
        /// <summary>
        /// Name of the parameter used as the component key. CheckAndFixKeyParameterIfRequired may
        /// switch it to "Name" or "ID" when the current key is not an included mapping.
        /// </summary>
        public string KeyParameter { get; private set; }
        /// <summary>
        /// An empty string means no folder is set. Configured paths that cannot be found on the
        /// server are cleared to empty during existing-mapping initialization.
        /// </summary>
        public string FolderPath { get; private set; }
        public LifeCycleDefinition LifeCycleDefinition { get; private set; }
        public RevisionNamingScheme RevisionNamingScheme { get; private set; }
        public bool KeepLifecycleState { get; private set; }
        /// <summary>
        /// Column names of the loaded table. Used to check that configured columns still exist and
        /// as input for automapping.
        /// </summary>
        public string[] ColumnNames { get; set; }
        /// <summary>
        /// Reset to NotInitialized at the start of each initialization. It ends as Success,
        /// CannotLoadDataSourceTableData or UnexpectedError, because initialization errors are
        /// reported here rather than thrown.
        /// </summary>
        public DataSourceTableMapperInitializationStatus InitializationStatus { get; private set; }        

        /// <summary>
        /// Builds a fresh mapping with no regard to the saved configuration. It loads a sample,
        /// detects category and type, applies the template tied to that type, automaps parameters,
        /// sets the key to "Name" and saves everything to DataSourceTable.
        /// </summary>
        internal async Task AutoMapAsync()
        {
            try
            {
                // Set before any work so that a run that ends early never shows the status of an
                // earlier run.
                this.InitializationStatus = DataSourceTableMapperInitializationStatus.NotInitialized;
                this.log.Trace($"Starting automapping of '{this.DataSourceTable.FullName}'");
                this.log.Trace("Loading table data");
                // A load failure gets its own status and returns at once. Components and
                // ColumnNames keep whatever values they held before this call.
                try
                {
                    var tuple = await this.LoadComponentsAndColumnNamesAsync();
                    this.Components = tuple.Item1;
                    this.ColumnNames = tuple.Item2;
                }
                catch (Exception ex)
                {
                    this.log.Error($"An error occured while loading data for '{this.DataSourceTable}':\n{ex}");
                    this.InitializationStatus = DataSourceTableMapperInitializationStatus.CannotLoadDataSourceTableData;
                    return;
                }

                // The category must be known before the column definitions and the type name are
                // computed, since both calls take it as input.
                this.ComponentCategory = await Task.Run(() => this.MappingAssistant.TryDetectComponentCategory(this.Components));
                this.TableColumnDefinitions = await Task.Run(() => this.MappingAssistant.GetLibraryParameterMappingDefinitionList(this.ComponentCategory, this.ColumnNames));
                // The type name is guessed from the detected category and the table's name.
                this.ComponentType = this.MappingAssistant.TryDetectComponentTypeName(this.ComponentCategory, this.DataSourceTable.Name);

                // The template revision GUID tied to the detected type. When it is empty,
                // SetTemplateAndRelatedSettings clears the template and falls back to the first
                // lifecycle definition and naming scheme.
                var templateRevisionGuid = this.ServerDataProvider.GetAssociatedComponentTemplateRevisionGuid(this.ComponentType);
                this.SetTemplateAndRelatedSettings(templateRevisionGuid);

                // Must run after SetTemplateAndRelatedSettings, because automapping reads
                // TemplateParameterDefinitions.
                this.AutoMapParameters();

                // An automapped mapping always uses "Name" as key. No check is made here that a
                // "Name" mapping is included.
                this.KeyParameter = "Name";

                // Writes the new mapping over any stored configuration for this table.
                this.SaveMappingToConfiguration();
                this.LogMapping();

                this.log.Trace($"Automapping of '{this.DataSourceTable.FullName}' finished");
                this.InitializationStatus = DataSourceTableMapperInitializationStatus.Success;
            }
            catch (Exception ex)
            {
                this.log.Fatal($"Unexpected error occured while automapping '{this.DataSourceTable}'. This indicates issues in initialization procedure:\n{ex}");
                this.InitializationStatus = DataSourceTableMapperInitializationStatus.UnexpectedError;
            }
        }
        /// <summary>
        /// Rebuilds the mapper from the saved configuration and resolves each stored setting
        /// against the server and the table. The flags in options control which missing pieces are
        /// filled in. The repaired result is then saved back, so the fixes persist.
        /// </summary>
        internal async Task InitializeForExistingMappingAndFixIssuesAsync(DataSourceTableMapperFixOptions options)
        {
            try
            {
                this.InitializationStatus = DataSourceTableMapperInitializationStatus.NotInitialized;
                // Because this check sits inside the outer try, a null options is not thrown to
                // the caller. It is logged as fatal and ends with UnexpectedError.
                if (options == null)
                {
                    throw new ArgumentNullException("options");
                }
                this.log.Trace($"Initializing for existing mapping for table '{this.DataSourceTable}'");
                try
                {
                    var tuple = await this.LoadComponentsAndColumnNamesAsync();
                    this.Components = tuple.Item1;
                    this.ColumnNames = tuple.Item2;
                }
                catch (Exception ex)
                {
                    this.log.Error($"An error occured while loading data for '{this.DataSourceTable}':\n{ex}");
                    this.InitializationStatus = DataSourceTableMapperInitializationStatus.CannotLoadDataSourceTableData;
                    return;
                }

                // Category and column definitions are recomputed from fresh data rather than read
                // from the configuration.
                this.ComponentCategory = await Task.Run(() => this.MappingAssistant.TryDetectComponentCategory(this.Components));
                this.TableColumnDefinitions = await Task.Run(() => this.MappingAssistant.GetLibraryParameterMappingDefinitionList(this.ComponentCategory, this.ColumnNames));

                this.KeyParameter = this.DataSourceTable.KeyParameter;

                // A stored type is kept only when the strict server lookup returns a non-empty
                // result. Otherwise ComponentType becomes empty, with a warning only if a type had
                // been configured.
                var componentTypeExists = !string.IsNullOrEmpty(this.ServerDataProvider.FindFullComponentTypeStrict(this.DataSourceTable.ComponentType));

                this.ComponentType = componentTypeExists ? this.DataSourceTable.ComponentType : string.Empty;

                if (string.IsNullOrEmpty(this.ComponentType) && !string.IsNullOrEmpty(this.DataSourceTable.ComponentType))
                {
                    this.log.Warn("Component type '" + this.DataSourceTable.ComponentType + "' not found.");
                }

                // The stored template is matched by HRID against all template infos, and the first
                // match wins.
                this.ComponentTemplateInfo = this.ServerDataProvider.GetComponentTemplateInfoList()
                    .FirstOrDefault(ct => ct.ItemHrid == this.DataSourceTable.ComponentTemplate);

                if (this.ComponentTemplateInfo == null && !string.IsNullOrEmpty(this.DataSourceTable.ComponentTemplate))
                {
                    this.log.Warn("Cannot find component template " + this.DataSourceTable.ComponentTemplate + ". Will operate without template");
                }

                // If the template info is found but the template itself cannot be loaded, the info
                // is cleared so the rest of the method runs as if there were no template.
                if (this.ComponentTemplateInfo != null)
                {
                    this.log.Trace($"Found '{this.ComponentTemplateInfo.Name}' for HRID '{this.DataSourceTable.ComponentTemplate}'");
                    IComponentTemplate template = this.MappingAssistant.GetComponentTemplateByRevisionGuid(this.ComponentTemplateInfo.RevisionGuid);
                    if (template != null)
                    {
                        this.TemplateParameterDefinitions = this.MappingAssistant.GetComponentTemplateParameterMappingDefinitionList(template);
                    }
                    else
                    {
                        this.log.Error($"Cannot load component template '{this.ComponentTemplateInfo.Name}' having revision Guid ({this.ComponentTemplateInfo.RevisionGuid})");
                        this.ComponentTemplateInfo = null;
                    }
                }

                var lifeCycleDefinitionManager = this.ServerDataProvider.GetLifeCycleDefinitionManager();
                var revisionNamingSchemeManager = this.ServerDataProvider.GetRevisionNamingSchemeManager();

                // When neither type nor template is configured and the option allows it, the type
                // and template are detected as in AutoMapAsync, which also sets folder, lifecycle
                // and naming scheme. Otherwise those three are resolved from their stored values.
                if (string.IsNullOrEmpty(this.DataSourceTable.ComponentType) && string.IsNullOrEmpty(this.DataSourceTable.ComponentTemplate) && options.FixUndefinedComponentTypeAndTemplate)
                {
                    this.ComponentType = this.MappingAssistant.TryDetectComponentTypeName(this.ComponentCategory, this.DataSourceTable.Name);
                    var componentTemplateRevisionGuid = this.ServerDataProvider.GetAssociatedComponentTemplateRevisionGuid(this.ComponentType);
                    this.SetTemplateAndRelatedSettings(componentTemplateRevisionGuid);
                }
                else
                {
                    // Stored definitions are matched by DisplayValue within the list returned for
                    // the fixed identifier string. A null list leaves the result null.
                    this.LifeCycleDefinition = lifeCycleDefinitionManager.FindLifeCycleDefinitionList("CB3C11C4-E317-11DF-B822-12313F0024A2")?.FirstOrDefault(d => d.DisplayValue == this.DataSourceTable.LifeCycleDefinition);

                    // The fallback to the first definition happens only when a name was configured
                    // but not found. An empty stored name leaves the value null unless
                    // FixUndefinedLifecycleDefinition applies below.
                    if (this.LifeCycleDefinition == null && !string.IsNullOrEmpty(this.DataSourceTable.LifeCycleDefinition))
                    {
                        this.log.Warn("LifeCycleDefinition '" + this.DataSourceTable.LifeCycleDefinition + "' not found.");
                        this.LifeCycleDefinition = lifeCycleDefinitionManager.FindLifeCycleDefinitionList("CB3C11C4-E317-11DF-B822-12313F0024A2")?.FirstOrDefault();
                    }

                    this.RevisionNamingScheme = revisionNamingSchemeManager.FindRevisionNamingSchemeList("CB3C11C4-E317-11DF-B822-12313F0024A2")?.FirstOrDefault(s => s.DisplayValue == this.DataSourceTable.RevisionNamingScheme);

                    if (this.RevisionNamingScheme == null && !string.IsNullOrEmpty(this.DataSourceTable.RevisionNamingScheme))
                    {
                        this.log.Warn("RevisionNamingScheme '" + this.DataSourceTable.RevisionNamingScheme + "' not found.");
                        this.RevisionNamingScheme = revisionNamingSchemeManager.FindRevisionNamingSchemeList("CB3C11C4-E317-11DF-B822-12313F0024A2").FirstOrDefault();
                    }

                    // The stored path is kept only if every segment resolves on the server. An
                    // empty path is kept without a check.
                    this.FolderPath = DataSourceTable.FolderPath;

                    if (!string.IsNullOrEmpty(this.DataSourceTable.FolderPath) && !this.DoesFolderExistOnServer(this.DataSourceTable.FolderPath))
                    {
                        this.FolderPath = string.Empty;
                        this.log.Warn("Folder '" + this.DataSourceTable.FolderPath + "' not found.'");
                    }
                    
                }
                
                // Fills a lifecycle definition that is still null after either branch with the
                // first available one.
                if (options.FixUndefinedLifecycleDefinition && this.LifeCycleDefinition == null)
                {
                    this.LifeCycleDefinition = lifeCycleDefinitionManager.FindLifeCycleDefinitionList("CB3C11C4-E317-11DF-B822-12313F0024A2")?.FirstOrDefault();
                }

                // Same fallback for the revision naming scheme, also controlled by its own option.
                if (options.FixUndefinedRevisionNamingScheme && this.RevisionNamingScheme == null)
                {
                    this.RevisionNamingScheme = revisionNamingSchemeManager.FindRevisionNamingSchemeList("CB3C11C4-E317-11DF-B822-12313F0024A2")?.FirstOrDefault();
                }

                this.KeepLifecycleState = this.DataSourceTable.KeepLifecycleState;

                // The key check must follow this assignment, because it looks up the key in the
                // newly loaded ParameterMappings.
                this.ParameterMappings = await Task.Run(() => this.LoadParameterMappingsFromConfiguration(options));
                this.CheckAndFixKeyParameterIfRequired();
                // Loaded entries are not yet linked to stored part choice entries.
                // SaveMappingToConfiguration below creates and assigns those links.
                this.PartChoiceMappings = this.LoadPartChoiceMappingsFromConfiguration();

                this.SaveMappingToConfiguration();
                this.LogMapping();
                this.InitializationStatus = DataSourceTableMapperInitializationStatus.Success;
                this.log.Trace($"Initializing for table '{this.DataSourceTable}' finished");
            }
            catch (Exception ex)
            {
                this.log.Fatal($"Unexpected error occured while initialization for '{this.DataSourceTable}'. This indicates issues in initialization procedure:\n{ex}");
                this.InitializationStatus = DataSourceTableMapperInitializationStatus.UnexpectedError;
            }
        }

        /// <summary>
        /// Throws away the current mapping and reruns the full automapping, including a fresh load
        /// of the table sample.
        /// </summary>
        public async Task ResetMappingToDefault()
        {
            await this.AutoMapAsync();
        }

        /// <summary>
        /// Converts stored parameter mappings into working mappings. It classifies each one by
        /// source, takes its data type from the template where there is one, and clears columns
        /// that no longer exist in the table. Optionally it adds system and template parameters
        /// that were never stored, and it always makes sure an "ID" mapping exists.
        /// </summary>
        private List<ComponentParameterMapping> LoadParameterMappingsFromConfiguration(DataSourceTableMapperFixOptions options)
        {
            var list = new List<ComponentParameterMapping>();
            // Added parameters get no column and come before the stored mappings in the list. A
            // system or template parameter is only added when no stored mapping already uses its
            // name.
            if (options.AddMissedSystemAndTemplateParameters)
            {
                // Add system parameters
                string[] systemParameters = { "Name", "Description", "Comment" };
                foreach (var systemParameterName in systemParameters)
                {
                    if (this.DataSourceTable.ParameterMappings.All(m => m.ParameterName != systemParameterName))
                    {
                        list.Add(new ComponentParameterMapping(this, ParameterSource.System, systemParameterName, null, false, Utils.GetDefaultParameterTypeInfo().Type, true));
                    }
                }
                // Add template parameters
                foreach (var p in this.TemplateParameterDefinitions.Where(d => this.DataSourceTable.ParameterMappings.All(p => p.ParameterName != d.Name)).ToArray())
                {
                    list.Add(new ComponentParameterMapping(this, ParameterSource.Template, p.Name, null, false, Utils.GetParameterTypeNameByGuid(p.TypeGuid), true));
                }
            }
            foreach (var parameterMapping in this.DataSourceTable.ParameterMappings)
            {
                // Stored names are matched to template definitions by exact name. No template
                // means no match, so the default branch decides between DataTable and User.
                var templateParameterDefinition = this.TemplateParameterDefinitions?.FirstOrDefault(d => d.Name == parameterMapping.ParameterName);
                bool isRequired = templateParameterDefinition?.IsRequired ?? false;
                ParameterSource source;
                // Example: a stored "Voltage" mapped to column "Voltage" with no template
                // definition becomes DataTable with type "Text". The same mapping to column "V"
                // becomes User. "ID" is always System and required, while "Comment" is not listed
                // here and falls to the default branch.
                switch (parameterMapping.ParameterName)
                {
                    case "Name":
                    case "Description":
                        source = ParameterSource.System;
                        break;
                    case "ID":
                        source = ParameterSource.System;
                        isRequired = true;
                        break;
                    default:
                        if (templateParameterDefinition != null)
                        {
                            source = ParameterSource.Template;
                        }
                        else if (parameterMapping.ColumnName == parameterMapping.ParameterName)
                        {
                            source = ParameterSource.DataTable;
                        }
                        else
                        {
                            source = ParameterSource.User;
                        }
                        break;
                }

                // A stored data type that differs from the derived one is only logged. The derived
                // type always replaces it.
                var dataType = templateParameterDefinition != null ? Utils.GetParameterTypeNameByGuid(templateParameterDefinition.TypeGuid) : "Text";
                if (dataType != parameterMapping.DataType)
                {
                    this.log.Warn($"Parameter type for {parameterMapping.ParameterName} changed from {parameterMapping.DataType} to {dataType}");
                }

                var tableColumnName = parameterMapping.ColumnName;
                // A column that is missing from the table is cleared and the mapping is kept
                // without a column. Empty names and the "<Auto>" placeholder pass through
                // unchanged.
                if (!string.IsNullOrEmpty(tableColumnName) && !this.ColumnNames.Contains(tableColumnName)
                    && tableColumnName != "<Auto>")
                {
                    tableColumnName = string.Empty;
                    this.log.Warn($"Column '{parameterMapping.ColumnName}' (mapped to {parameterMapping.ParameterName}) is not found in '{this.DataSourceTable}'. It will be skipped.");
                }
                var mapping = new ComponentParameterMapping(this, source, parameterMapping.ParameterName, tableColumnName, isRequired, dataType, parameterMapping.IsRevisionParameter);
                list.Add(mapping);
            }

            // Add ID parameter
            if (list.All(m => m.ComponentParameter != "ID"))
            {
                list.Insert(0, new ComponentParameterMapping(this, ParameterSource.System, "ID", "<Auto>", true, Utils.GetDefaultParameterTypeInfo().Type, true));
            }

            return list;
        }
        /// <summary>
        /// Converts stored part choice mappings into working ones and clears any manufacturer or
        /// part number column that the table lacks. The entry is still kept even when both of its
        /// columns end up empty.
        /// </summary>
        private List<ComponentPartChoiceMapping> LoadPartChoiceMappingsFromConfiguration()
        {
            List<ComponentPartChoiceMapping> list = new List<ComponentPartChoiceMapping>();
            foreach (var mapping in this.DataSourceTable.PartChoiceMappings)
            {
                string manufacturerColumnName = mapping.ManufacturerColumnName;
                if (!string.IsNullOrEmpty(manufacturerColumnName) && !this.ColumnNames.Contains(manufacturerColumnName))
                {
                    manufacturerColumnName = string.Empty;
                    this.log.Warn($"Manufacturer column '{mapping.ManufacturerColumnName}' is not found in '{this.DataSourceTable}'. It will be skipped.");
                }
                string manufacturerPartNumberColumnName = mapping.ManufacturerPartNumberColumnName;
                if (!string.IsNullOrEmpty(manufacturerPartNumberColumnName) && !this.ColumnNames.Contains(manufacturerPartNumberColumnName))
                {
                    manufacturerPartNumberColumnName = string.Empty;
                    this.log.Warn($"Manufacturer Part Number column '{mapping.ManufacturerPartNumberColumnName}' is not found in '{this.DataSourceTable}'. It will be skipped.");
                }
                ComponentPartChoiceMapping item = new ComponentPartChoiceMapping(this, manufacturerColumnName, manufacturerPartNumberColumnName);
                list.Add(item);
            }
            return list;

        }

        /// <summary>
        /// Loads the sample on a thread pool thread and disposes the loaded data before returning.
        /// Each row becomes a ComponentData whose parameters are keyed by column name, with values
        /// turned into strings using the invariant culture. It returns the components together with
        /// the column names in table order.
        /// </summary>
        private async Task<Tuple<List<ComponentData>, string[]>> LoadComponentsAndColumnNamesAsync()
        {
            return await Task.Run(() =>
            {
                using (DataSourceTableData tableData = this.DataSourceTable.GetDataLoader().LoadData(null, DetectComponentTypeRowsCount))
                {
                    List<ComponentData> components = new List<ComponentData>();

                    foreach (object[] rowData in tableData.Rows)
                    {
                        var sample = new ComponentData(null, default(TLibraryKind), null, null);

                        for (int columnIx = 0; columnIx < tableData.ColumnNames.Count; columnIx++)
                        {
                            var name = tableData.ColumnNames[columnIx];
                            var value = rowData[columnIx];

                            sample.Parameters[name] = new Parameter()
                            {
                                IsVisible = true,
                                Name = name,
                                Value = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)
                            };

                            // Looked up again after every column, so the final value comes from
                            // the whole row. Example: columns ["Name","DESIGNATOR"] with row
                            // ["R1","R?"] give Designator "R?". A row with no such column leaves
                            // it null.
                            sample.Designator = sample.Parameters.Values.FirstOrDefault(p => string.Equals(p.Name, "Designator", StringComparison.OrdinalIgnoreCase))?.Value;
                        }

                        components.Add(sample);
                    }

                    return new Tuple<List<ComponentData>, string[]>(components, tableData.ColumnNames.ToArray());
                }
            });
        }
        /// <summary>
        /// Applies the template identified by a revision GUID and derives folder, lifecycle
        /// definition and naming scheme from it. An empty GUID clears the template and definitions,
        /// empties the folder and takes the first lifecycle definition and naming scheme. If the
        /// info resolves but the template does not load, the error is logged, ComponentTemplateInfo
        /// stays set, and the remaining settings fall back as if there were no template.
        /// </summary>
        private void SetTemplateAndRelatedSettings(string templateRevisionGuid)
        {
            this.ComponentTemplateInfo = !string.IsNullOrEmpty(templateRevisionGuid)
                ? this.ServerDataProvider.GetComponentTemplateInfoByRevisionGuid(templateRevisionGuid, out _) : null;
            var template = this.ComponentTemplateInfo != null ? this.MappingAssistant.GetComponentTemplateByRevisionGuid(this.ComponentTemplateInfo.RevisionGuid) : null;
            if (this.ComponentTemplateInfo != null && template == null)
            {
                this.log.Error("Unable to load component template details " + this.ComponentTemplateInfo.Name + " for revision " + this.ComponentTemplateInfo.RevisionGuid);
            }
            this.TemplateParameterDefinitions = template != null ? this.MappingAssistant.GetComponentTemplateParameterMappingDefinitionList(template) : new List<ParameterMappingDefinition>();

            // A loaded template without a default folder leaves FolderPath unchanged from its
            // earlier value. The folder is cleared only when there is no template at all.
            if (template != null)
            {
                IComponentTemplateDefaultFolder defaultFolder = template.GetDefaultFolder();
                if (defaultFolder != null)
                {
                    this.FolderPath = this.ServerDataProvider.GetFolderFullPath(defaultFolder.GetDefaultFolderGUID());
                }
            }
            else
            {
                this.FolderPath = string.Empty;
            }

            // The template's own lifecycle definition is used when it has one; otherwise the first
            // definition for the fixed identifier string is used.
            IComponentTemplateLifecyleDefinition lifecycleDefinition = template != null ? template.GetLifecycleDefinition() : null;
            if (lifecycleDefinition != null)
            {
                this.LifeCycleDefinition = this.ServerDataProvider.GetLifeCycleDefinitionManager().FindLifeCycleDefinition("CB3C11C4-E317-11DF-B822-12313F0024A2", lifecycleDefinition.GetLifecycleDefinitionGUID());
            }
            else
            {
                this.LifeCycleDefinition = this.ServerDataProvider.GetLifeCycleDefinitionManager().FindFirstLifeCycleDefinition("CB3C11C4-E317-11DF-B822-12313F0024A2");
            }

            // Same choice for the revision naming scheme: the template's own scheme if set,
            // otherwise the first one.
            var revisionNamingScheme = template != null ? template.GetRevisionNamingScheme() : null;
            if (revisionNamingScheme != null)
            {
                this.RevisionNamingScheme = this.ServerDataProvider.GetRevisionNamingSchemeManager().FindRevisionNamingScheme("CB3C11C4-E317-11DF-B822-12313F0024A2", revisionNamingScheme.GetRevisionNamingSchemeGUID());
            }
            else
            {
                this.RevisionNamingScheme = this.ServerDataProvider.GetRevisionNamingSchemeManager().FindFirstRevisionNamingScheme("CB3C11C4-E317-11DF-B822-12313F0024A2");
            }
        }

        /// <summary>
        /// Changing the type reapplies the associated template and re-automaps every parameter, so
        /// manual parameter edits are replaced before the result is saved.
        /// </summary>
        public void SetComponentType(string newComponentType)
        {
            this.log.Trace($"Changing component type for '{this.DataSourceTable}': {this.ComponentType} -> {newComponentType}");
            this.ComponentType = newComponentType;
            var templateRevisionGuid = this.ServerDataProvider.GetAssociatedComponentTemplateRevisionGuid(this.ComponentType);
            this.log.Trace($"Automapping '{this.DataSourceTable}'");
            this.SetTemplateAndRelatedSettings(templateRevisionGuid);
            this.AutoMapParameters();
            this.LogMapping();
            this.SaveMappingToConfiguration();
        }

        /// <summary>
        /// Changing the template derives the component type from the template. It takes the first
        /// entry whose data type and name both match "ComponentType" and whose default value
        /// resolves to a tag. After that it re-automaps and saves.
        /// </summary>
        public void SetComponentTemplate(ComponentTemplateInfo componentTemplateInfo)
        {
            this.log.Trace($"Changing component template for '{this.DataSourceTable}': {this.ComponentTemplateInfo?.Name} -> {componentTemplateInfo?.Name}");
            var template = componentTemplateInfo != null ? this.MappingAssistant.GetComponentTemplateByRevisionGuid(componentTemplateInfo.RevisionGuid) : null;
            var componentTypeHrid = string.Empty;
            // A loaded template without a resolvable type entry sets ComponentType to empty. When
            // the template is null or fails to load, the current type stays as it was.
            if (template != null)
            {
                IComponentTemplateComponentTypeList componentTypes = template.GetComponentTypes();
                for (int i = 0; i < componentTypes.GetCount(); i++)
                {
                    IComponentTemplateComponentType componentType = componentTypes.Get(i);
                    if (Utils.IsSameText(componentType.GetDataType(), "ComponentType") && Utils.IsSameText(componentType.GetName(), "ComponentType"))
                    {
                        IULB_Tag componentTypeTag = this.ServerDataProvider.FindComponentTypeTag(componentType.GetDefaultValue());
                        if (componentTypeTag != null)
                        {
                            componentTypeHrid = componentTypeTag.GetHRID();
                            break;
                        }
                    }
                }
                this.ComponentType = componentTypeHrid;
            }
            this.log.Trace($"Automapping '{this.DataSourceTable}'");
            // A null template info passes a null GUID, which clears the template and applies the
            // fallbacks.
            this.SetTemplateAndRelatedSettings(componentTemplateInfo?.RevisionGuid);
            this.AutoMapParameters();
            this.LogMapping();
            this.SaveMappingToConfiguration();
        }

        /// <summary>
        /// Replaces ParameterMappings with the assistant's suggestion built from the category,
        /// columns, definitions and sample rows. It does not save by itself, so callers follow it
        /// with SaveMappingToConfiguration.
        /// </summary>
        public void AutoMapParameters()
        {
            List<LibraryMigrator.Contracts.ParameterMapping> list = this.MappingAssistant.CreateParameterMappingList(this.ComponentCategory, new string[0], this.ColumnNames, this.TableColumnDefinitions, this.TemplateParameterDefinitions, this.Components);
            this.ParameterMappings = new List<ComponentParameterMapping>(list.Select(m => new ComponentParameterMapping(this, m, true)));
        }

        /// <summary>
        /// Writes straight to the stored key without a full save and without checking that the
        /// parameter is mapped.
        /// </summary>
        public void SetKeyParameter(string keyParameter)
        {
            this.KeyParameter = keyParameter;
            this.DataSourceTable.KeyParameter = keyParameter;
        }

        /// <summary>
        /// Only the empty string is rejected; a null path is accepted. The stored folder is updated
        /// directly.
        /// </summary>
        public void SetFolderPath(string folderPath)
        {
            if (folderPath == string.Empty)
            {
                throw new ArgumentException("folderPath", "Folder cannot be empty");
            }
            this.FolderPath = folderPath;
            this.DataSourceTable.FolderPath = this.FolderPath;
        }

        /// <summary>
        /// Each of these setters saves the whole mapping, which also rebuilds the stored parameter
        /// and part choice lists.
        /// </summary>
        public void SetLifeCycleDefinition(LifeCycleDefinition lifeCycleDefinition)
        {
            this.LifeCycleDefinition = lifeCycleDefinition;
            this.SaveMappingToConfiguration();
        }

        public void SetRevisionNamingScheme(RevisionNamingScheme revisionNamingScheme)
        {
            this.RevisionNamingScheme = revisionNamingScheme;
            this.SaveMappingToConfiguration();
        }

        public void SetKeepLifecycleState(bool keepLifecycleState)
        {
            this.KeepLifecycleState = keepLifecycleState;
            this.SaveMappingToConfiguration();
        }

        /// <summary>
        /// Reclassifies a mapping after its parameter was renamed and updates the stored entry
        /// keyed by the old name. The four system names become System with type "Text". A template
        /// parameter takes the template's type. A name equal to the mapped column becomes DataTable
        /// and keeps its current type. Anything else becomes User with type "Text".
        /// </summary>
        public void ComponentParameterNameChanged(ComponentParameterMapping mapping, string oldValue, string newValue)
        {
            var templateParameterDefinition = this.TemplateParameterDefinitions.FirstOrDefault(t => t.Name == newValue);

            if (new[] { "ID", "Name", "Comment", "Description" }.Contains(newValue))
            {
                mapping.Source = ParameterSource.System;
                mapping.DataType = "Text";
            }
            else if (templateParameterDefinition != null)
            {
                mapping.Source = ParameterSource.Template;
                mapping.DataType = Utils.GetParameterTypeNameByGuid(templateParameterDefinition.TypeGuid);
            }
            else if (newValue == mapping.TableColumn)
            {
                mapping.Source = ParameterSource.DataTable;
            }
            else
            {
                mapping.Source = ParameterSource.User;
                mapping.DataType = "Text";
            }

            this.DataSourceTable.ParameterMappings.Set(oldValue, newValue, mapping.TableColumn, mapping.DataType, mapping.IsRevisionParameter);
            // A rename can move the key parameter away, so the key is checked again.
            this.CheckAndFixKeyParameterIfRequired();
        }

        /// <summary>
        /// Updates only the stored column for this parameter; the source is not reclassified. The
        /// key is checked again because the key parameter's column may have changed.
        /// </summary>
        public void TableColumnValueChanged(ComponentParameterMapping mapping, string oldValue, string newValue)
        {
            this.DataSourceTable.ParameterMappings.Set(mapping.ComponentParameter, mapping.ComponentParameter, newValue, mapping.DataType, mapping.IsRevisionParameter);
            this.CheckAndFixKeyParameterIfRequired();
        }

        public void IsRevisionValueChanged(ComponentParameterMapping mapping, bool oldValue, bool newValue)
        {
            this.DataSourceTable.ParameterMappings.Set(mapping.ComponentParameter, mapping.ComponentParameter, mapping.TableColumn, mapping.DataType, newValue);
        }

        /// <summary>
        /// Creates a User mapping with no column, type "Text" and the revision flag on. It is added
        /// to both the stored configuration and the working list.
        /// </summary>
        public ComponentParameterMapping AddUserComponentParameterMapping(string parameterName)
        {
            var mapping = new ComponentParameterMapping(this, ParameterSource.User, parameterName, string.Empty, false, "Text", true);
            this.DataSourceTable.ParameterMappings.Add(mapping.ComponentParameter, mapping.TableColumn, mapping.DataType, mapping.IsRevisionParameter);
            this.ParameterMappings.Add(mapping);
            return mapping;
        }

        /// <summary>
        /// Removes the parameter by name from both stores, then checks again that the key still
        /// refers to an included mapping.
        /// </summary>
        public void RemoveComponentParameterMapping(string parameterName)
        {
            var mapping = this.ParameterMappings.FirstOrDefault(p => p.ComponentParameter == parameterName);
            this.DataSourceTable.ParameterMappings.Remove(parameterName);
            this.ParameterMappings.Remove(mapping);
            this.CheckAndFixKeyParameterIfRequired();
        }

        /// <summary>
        /// Updates the stored entry through the link set by the last save or by
        /// AddComponentPartChoiceMapping.
        /// </summary>
        public void SetComponentPartChoiceMappingManufacturerColumn(ComponentPartChoiceMapping mapping, string manufacturerColumnName)
        {
            this.DataSourceTable.PartChoiceMappings.SetManufacturerColumnName(mapping.PartChoiceMapping, manufacturerColumnName);
        }
        public void SetComponentPartChoiceMappingPartNumberColumn(ComponentPartChoiceMapping mapping, string partNumberColumnName)
        {
            this.DataSourceTable.PartChoiceMappings.SetManufacturerPartNumberColumnName(mapping.PartChoiceMapping, partNumberColumnName);
        }

        /// <summary>
        /// The stored entry is created first so the new working mapping can be linked to it before
        /// it is returned.
        /// </summary>
        public ComponentPartChoiceMapping AddComponentPartChoiceMapping()
        {
            var mapping = new ComponentPartChoiceMapping(this, string.Empty, string.Empty);
            var pcmapping = this.DataSourceTable.PartChoiceMappings.Add(mapping.ManufacturerColumn, mapping.PartNumberColumn);
            mapping.PartChoiceMapping = pcmapping;
            this.PartChoiceMappings.Add(mapping);
            return mapping;
        }

        public void RemoveComponentPartChoiceMapping(ComponentPartChoiceMapping mapping)
        {
            this.DataSourceTable.PartChoiceMappings.Remove(mapping.PartChoiceMapping);
            this.PartChoiceMappings.Remove(mapping);
        }        

        /// <summary>
        /// Keeps the current key if it refers to an included mapping. Otherwise it tries "Name" and
        /// then "ID". If neither is included, the key stays unchanged and only a warning is logged.
        /// The change reaches DataSourceTable on the next save. Example: key "PartNo" was removed
        /// and "Name" is included, so the key becomes "Name".
        /// </summary>
        private void CheckAndFixKeyParameterIfRequired()
        {
            var keyParameter = this.ParameterMappings.FirstOrDefault(p => p.ComponentParameter == this.KeyParameter);
            if (keyParameter?.IsIncluded ?? false) return;

            this.log.Warn(string.IsNullOrEmpty(this.KeyParameter) ? "KeyParameter is not set" : "KeyParameter (" + this.KeyParameter + ") is not mapped.");
            var nameParameter = this.ParameterMappings.FirstOrDefault(p => p.ComponentParameter == "Name");
            if (nameParameter?.IsIncluded ?? false)
            {
                this.KeyParameter = "Name";
                this.log.Warn("Setting KeyParameter to '" + this.KeyParameter + "'");
                return;
            }
            var idparameter = this.ParameterMappings.FirstOrDefault(p => p.ComponentParameter == "ID");
            if (idparameter?.IsIncluded ?? false)
            {
                this.KeyParameter = "ID";
                this.log.Warn("Setting KeyParameter to '" + this.KeyParameter + "'");
                return;
            }

        }

        /// <summary>
        /// Writes the working state to DataSourceTable. Template, lifecycle and naming scheme are
        /// stored as HRID and display values, or null when unset. Both stored lists are cleared and
        /// rebuilt in working-list order, and each part choice mapping is relinked to its newly
        /// created stored entry, so links taken before the save no longer point into the stored
        /// list.
        /// </summary>
        private void SaveMappingToConfiguration()
        {
            this.DataSourceTable.SetComponentProperties(this.ComponentType, this.ComponentTemplateInfo?.ItemHrid, this.FolderPath, this.KeyParameter,
                this.LifeCycleDefinition?.DisplayValue, this.RevisionNamingScheme?.DisplayValue, this.KeepLifecycleState);
            this.DataSourceTable.ParameterMappings.Clear();
            foreach (ComponentParameterMapping item in this.ParameterMappings)
            {
                this.DataSourceTable.ParameterMappings.Add(item.ComponentParameter, item.TableColumn, item.DataType, item.IsRevisionParameter);
            }
            this.DataSourceTable.PartChoiceMappings.Clear();
            foreach (ComponentPartChoiceMapping mapping in PartChoiceMappings)
            {
                var pcm = this.DataSourceTable.PartChoiceMappings.Add(mapping.ManufacturerColumn, mapping.PartNumberColumn);
                mapping.PartChoiceMapping = pcm;
            }
        }

        /// <summary>
        /// Walks the path from the root, which is an empty parent GUID, and looks up each segment
        /// under the folder found for the segment before it. It returns false at the first missing
        /// segment. Example: "Lib\Resistors" finds "Lib" at root level, then "Resistors" under
        /// Lib's GUID. Empty segments are looked up by name as well.
        /// </summary>
        private bool DoesFolderExistOnServer(string folderPath)
        {
            var folderNames = folderPath.Split(FolderPathSeparator).ToArray();

            string parentFolderGuid = string.Empty;
            foreach (var folderName in folderNames)
            {
                var folder = this.ServerDataProvider.FindFolderByName(parentFolderGuid, folderName);
                if (folder == null)
                {
                    return false;
                }
                else
                {
                    parentFolderGuid = folder.GetGUID();
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the full current mapping to the trace log, including each parameter's column,
        /// source, type and flags. It does not change any state.
        /// </summary>
        private void LogMapping()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine($"   ComponentCategory: {this.ComponentCategory}");
            stringBuilder.AppendLine($"   ComponentType: {this.ComponentType}");
            stringBuilder.AppendLine($"   ComponentTemplate: {this.ComponentTemplateInfo?.Name ?? "-"}");
            stringBuilder.AppendLine($"   KeyParameter: {this.KeyParameter}");
            stringBuilder.AppendLine($"   Folder: {this.FolderPath}");
            stringBuilder.AppendLine($"   LifeCycleDefinition: {this.LifeCycleDefinition}");
            stringBuilder.AppendLine($"   RevisionNamingScheme: {this.RevisionNamingScheme}");
            stringBuilder.AppendLine($"   KeepLifecycleState: {this.KeepLifecycleState}");
            stringBuilder.AppendLine("   Parameter mappings:");
            foreach (ComponentParameterMapping mapping in ParameterMappings)
            {
                stringBuilder.AppendLine($"      {mapping.ComponentParameter} - {mapping.TableColumn} (Source: {mapping.Source}) [{mapping.DataType}], CreateRevision: {mapping.IsRevisionParameter}, Required: {mapping.IsRequired}");
            }
            this.log.Trace($"Mapping for table '{this.DataSourceTable}':\n{stringBuilder}");
        }

    }
}
