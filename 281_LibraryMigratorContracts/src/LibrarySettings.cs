/*
 * Gathers every migration setting for one source library: component type and template, parameter,
 * datasheet and part-choice mappings, per-entity naming and folder settings, and violation checks.
 * The constructor fills in defaults, building entity settings from the library kind and type, the
 * feature flags and the life cycle and revision naming scheme managers. Clone, CreateBackup and
 * RestoreBackup all copy through CopySettings, which clones each list item, so a backup keeps its
 * own items and can be restored again and again. RecreateEntityNamingTemplateList rebuilds the
 * entity list and the datasheet template once, stamping a library index into the naming schemes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Contracts.Violations;
using Rt_EDMS;
using RT_IntegratedLibrary;

namespace LibraryMigrator.Contracts
{
    public class LibrarySettings : ICloneable
    {
        /// <summary>
        /// Supplies the vault paths preferred for symbol, footprint and simulation folders; Clone
        /// hands the same storage to the copy.
        /// </summary>
        private readonly IVaultSettingsStorage vaultSettingsStorage;
        /// <summary>
        /// The managers are asked for the first life cycle definition and revision naming scheme of
        /// a content type each time entity settings are built; clones share these same managers.
        /// </summary>
        private LifeCycleDefinitionManager lifeCycleDefinitionManager;
        private RevisionNamingSchemeManager revisionNamingSchemeManager;
        /// <summary>
        /// One-shot guard for RecreateEntityNamingTemplateList. CopySettings does not copy it, so a
        /// clone starts at false and a restored instance keeps its own value.
        /// </summary>
        private bool isRecreatedEntityNamingTemplateList;

        /// <summary>
        /// Used only for component templates, so template names never carry the library index.
        /// </summary>
        private const string EntityNamingScheme = "$CONTENT_TYPE_CODE-{000000}";
        /// <summary>
        /// Default for every other entity and for the datasheet template; PrepareEntityNamingScheme
        /// replaces $LIBRARY_INDEX when it is given an index.
        /// </summary>
        private const string EntityNamingSchemeLibraryRelated = "$CONTENT_TYPE_CODE-$LIBRARY_INDEX-{000000}";

        /// <summary>
        /// GetDefaultComponentLibraryFolderPath picks the [ComponentType*] form when features allow
        /// component templates and the plain [ComponentType] form otherwise, including when
        /// features is null.
        /// </summary>
        private const string DefaultComponentLibraryFolderPathProLicense = "Components\\[ComponentType*]";
        private const string DefaultComponentLibraryFolderPathStdLicense = "Components\\[ComponentType]";
        private const string DefaultTemplatesFolderPath = "Managed Content\\Templates\\Component Templates";
        private const string DefaultSymbolsFolderPath = "Components\\Models\\Symbols";
        private const string DefaultFootprintsFolderPath = "Components\\Models\\Footprints";
        private const string DefaultSimulationFolderPath = "Components\\Models\\Simulation";

        /// <summary>
        /// Snapshot made by CreateBackup and null until then. A backup's own Backup is always null,
        /// because CopySettings does not copy this property.
        /// </summary>
        public LibrarySettings Backup { get; set; }
        public bool IsBackupCreated => Backup != null;

        public TLibraryKind LibraryKind { get; }

        public TLibraryType LibraryType { get; }

        public string FolderPath { get; }

        public List<PartChoiceMapping> PartChoiceMappingList { get; set; }

        public SettingsKind Kind { get; set; }
        public bool IsSkipped { get; set; }
        public bool IsSplitted { get; set; }
        public ValueSettingsString ComponentType { get; set; }
        public ValueSettingsComponentTemplate ComponentTemplate { get; set; }
        public ValueSettingsString ComponentUniqueField { get; set; }
        public ValueSettingsBool IncludeDatasheets { get; set; }
        public List<ParameterMapping> ParameterMappingList { get; set; }
        public List<DatasheetMapping> DatasheetMappingList { get; set; }
        public List<EntityTypeSetting> EntityTypeSettingList { get; set; }
        /// <summary>
        /// Get-only, so CopySettings clears and refills this list in place instead of replacing it.
        /// </summary>
        public List<ViolationSettingsBase> ViolationList { get; }
        public string DatasheetNameTemplate { get; set; }
        public Splitting Splitting { get; set; }

        /// <summary>
        /// RestoreBackup resets this to false.
        /// </summary>
        public bool ConfigurationUsed { get; set; }
        public bool FolderNotFound { get; set; }

        /// <summary>
        /// features may be null, as Clone passes it; the component folder then falls back to
        /// DefaultComponentLibraryFolderPathStdLicense. Kind is not set here, so it holds its enum
        /// default.
        /// </summary>
        public LibrarySettings(
            TLibraryKind libraryKind,
            TLibraryType libraryType,
            IVaultSettingsStorage vaultSettingsStorage,
            string folderPath,
            LifeCycleDefinitionManager lifeCycleDefinitionManager,
            RevisionNamingSchemeManager revisionNamingSchemeManager,
            FeatureAllowance features)
        {
            this.LibraryKind = libraryKind;
            this.LibraryType = libraryType;
            this.FolderPath = folderPath;
            this.lifeCycleDefinitionManager = lifeCycleDefinitionManager;
            this.revisionNamingSchemeManager = revisionNamingSchemeManager;
            this.vaultSettingsStorage = vaultSettingsStorage;
            this.ComponentType = new ValueSettingsString(string.Empty);
            this.ComponentTemplate = new ValueSettingsComponentTemplate(ComponentTemplateAction.ctaCreateNew, "", "", "", "");
            this.ComponentUniqueField = new ValueSettingsString(string.Empty);
            this.IncludeDatasheets = new ValueSettingsBool(true);
            this.ParameterMappingList = new List<ParameterMapping>();
            this.DatasheetMappingList = new List<DatasheetMapping>();
            this.PartChoiceMappingList = new List<PartChoiceMapping>();
            this.ViolationList = CreateViolationSettingsList();
            // No library index is given here, so $LIBRARY_INDEX stays literal in these schemes,
            // for example $CONTENT_TYPE_CODE-$LIBRARY_INDEX-{000000}, until
            // RecreateEntityNamingTemplateList runs.
            this.EntityTypeSettingList = CreateEntityTypeSettingList(features);
            this.DatasheetNameTemplate = CreateDatasheetEntityNameTemplate();
            this.Splitting = new Splitting();
            this.IsSplitted = false;
            this.IsSkipped = false;
            this.ConfigurationUsed = false;
        }

        /// <summary>
        /// Builds a fresh instance that shares the storage and managers, then overwrites its
        /// defaults through CopySettings. Kind, IsSkipped, ConfigurationUsed, FolderNotFound and
        /// Backup are not copied, so the clone has a new instance's values for them.
        /// </summary>
        public object Clone()
        {
            var clone = new LibrarySettings(
                LibraryKind,
                LibraryType,
                vaultSettingsStorage,
                FolderPath,
                lifeCycleDefinitionManager,
                revisionNamingSchemeManager,
                null);

            CopySettings(this, clone);

            return clone;
        }

        /// <summary>
        /// Each call replaces the previous snapshot with a fresh clone.
        /// </summary>
        public void CreateBackup()
        {
            Backup = Clone() as LibrarySettings;
        }

        /// <summary>
        /// Does nothing when there is no backup. Items are cloned out of the backup, so the backup
        /// stays unchanged and can be restored again; afterwards ConfigurationUsed is false and
        /// Kind is skDefault.
        /// </summary>
        public void RestoreBackup()
        {
            if (Backup == null)
            {
                return;
            }

            CopySettings(Backup, this);
            ConfigurationUsed = false;
            Kind = SettingsKind.skDefault;
        }

        /// <summary>
        /// Acts only on the first call; later calls are ignored, even with another index or other
        /// features. For example, libraryIndex 7 turns the default schemes and the datasheet
        /// template into $CONTENT_TYPE_CODE-007-{000000}, while a component base value with Source
        /// dsTemplate is kept.
        /// </summary>
        public void RecreateEntityNamingTemplateList(FeatureAllowance features, int libraryIndex, List<EntityTypeSetting> baseEntityTypeSettingList = null)
        {
            if (!isRecreatedEntityNamingTemplateList)
            {
                this.EntityTypeSettingList = CreateEntityTypeSettingList(features, libraryIndex, baseEntityTypeSettingList);
                this.DatasheetNameTemplate = CreateDatasheetEntityNameTemplate(libraryIndex);
                isRecreatedEntityNamingTemplateList = true;
            }
        }

        /// <summary>
        /// Returns the first setting of that kind, or null. Libraries that get only a footprint
        /// setting return null for every other kind.
        /// </summary>
        public EntityTypeSetting GetEntityTypeSetting(EntityType entityType)
        {
            return this.EntityTypeSettingList.FirstOrDefault(i => i.EntityType == entityType);
        }

        /// <summary>
        /// The mapping stores the parameter type name looked up from typeGuid, not the GUID itself.
        /// </summary>
        public void AddParameterMapping(DataSource source, bool isRequired, string serverParameter, string sourceParameter, string typeGuid)
        {
            var parameterMapping = new ParameterMapping()
            {
                Source = source,
                IsRequired = isRequired,
                ServerParameter = serverParameter,
                SourceParameter = sourceParameter,
                Type = Utils.GetParameterTypeNameByGuid(typeGuid),
            };

            ParameterMappingList.Add(parameterMapping);
        }

        public void AddDatasheetMapping(string descriptionParameter, string urlParameter)
        {
            var datasheetMapping = new DatasheetMapping()
            {
                DescriptionParameter = descriptionParameter,
                URLParameter = urlParameter,
            };

            DatasheetMappingList.Add(datasheetMapping);
        }

        /// <summary>
        /// Only integrated libraries get choices; every other kind gets an empty list. The choices
        /// are the server parameters of imported mappings, with empty names and ID left out,
        /// duplicates removed and the rest sorted: imported Value, Tolerance, Value and ID yield
        /// Tolerance, Value. The default comparers are used, so names that differ only in case are
        /// both kept.
        /// </summary>
        public List<string> GetAvailableUniqueFieldList()
        {
            if (this.LibraryKind != TLibraryKind.IntegratedLibrary)
            {
                return new List<string>();
            }

            return this.ParameterMappingList
                .Where(i => i.IsImported && !string.IsNullOrEmpty(i.ServerParameter) && !Utils.IsSameText(i.ServerParameter, Consts.SystemParameterNameID))
                .Select(j => j.ServerParameter)
                .Distinct()
                .OrderBy(l => l)
                .ToList();
        }

        /// <summary>
        /// Integrated libraries, and any library whose type is not ntExternal, get five settings in
        /// fixed order: component, template, symbol, footprint and simulation. All other libraries
        /// get a single footprint setting.
        /// </summary>
        private List<EntityTypeSetting> CreateEntityTypeSettingList(FeatureAllowance features, int libraryIndex = -1, List<EntityTypeSetting> baseEntityTypeSettingList = null)
        {
            var result = new List<EntityTypeSetting>();
            var entityNamingScheme = PrepareEntityNamingScheme(libraryIndex);

            if (this.LibraryKind == TLibraryKind.IntegratedLibrary || this.LibraryType != TLibraryType.ntExternal)
            {
                // components
                var baseEntity = baseEntityTypeSettingList?.FirstOrDefault(i => i.EntityType == EntityType.etComponent);
                // Each of the four component values is taken from the base component only when
                // that base value's Source is dsTemplate; otherwise the computed default is used.
                // NamingScheme and FolderPath reuse the base object itself, while the other two
                // copy only Value.
                var component = new EntityTypeSetting(EntityType.etComponent);
                component.NamingScheme = (baseEntity != null && baseEntity.NamingScheme != null && baseEntity.NamingScheme.Source == DataSource.dsTemplate) ? baseEntity.NamingScheme : new ValueSettingsString(entityNamingScheme);
                // A non-empty FolderPath on the library takes priority over the feature-based
                // default folder.
                component.FolderPath = (baseEntity != null && baseEntity.FolderPath != null && baseEntity.FolderPath.Source == DataSource.dsTemplate) ? baseEntity.FolderPath : new ValueSettingsString(string.IsNullOrEmpty(this.FolderPath) ? GetDefaultComponentLibraryFolderPath(features) : this.FolderPath);
                component.LifeCycleDefinition.Value = (baseEntity != null && baseEntity.LifeCycleDefinition != null && baseEntity.LifeCycleDefinition.Source == DataSource.dsTemplate) ? baseEntity.LifeCycleDefinition.Value : lifeCycleDefinitionManager.FindFirstLifeCycleDefinition(component.EntityContentTypeGuid);
                component.RevisionNamingScheme.Value = (baseEntity != null && baseEntity.RevisionNamingScheme != null && baseEntity.RevisionNamingScheme.Source == DataSource.dsTemplate) ? baseEntity.RevisionNamingScheme.Value : revisionNamingSchemeManager.FindFirstRevisionNamingScheme(component.EntityContentTypeGuid);

                result.Add(component);

                // templates
                EntityTypeSetting template = new EntityTypeSetting(EntityType.etComponentTemplate);
                // Templates always use the unindexed scheme, whatever libraryIndex is.
                template.NamingScheme = new ValueSettingsString(EntityNamingScheme);
                // Templates fall back to a fixed default folder, not a vault path.
                template.FolderPath = new ValueSettingsString(string.IsNullOrEmpty(FolderPath) ? DefaultTemplatesFolderPath : FolderPath);
                template.LifeCycleDefinition.Value = lifeCycleDefinitionManager.FindFirstLifeCycleDefinition(template.EntityContentTypeGuid);
                template.RevisionNamingScheme.Value = revisionNamingSchemeManager.FindFirstRevisionNamingScheme(template.EntityContentTypeGuid);

                result.Add(template);

                // symbols
                var symbol = new EntityTypeSetting(EntityType.etSymbol);
                symbol.NamingScheme = new ValueSettingsString(entityNamingScheme);
                // The order of priority is the library FolderPath, then the vault's symbol path,
                // then DefaultSymbolsFolderPath; footprints and simulations below follow the same
                // order with their own paths.
                symbol.FolderPath = new ValueSettingsString(string.IsNullOrEmpty(FolderPath) ? GetSymbolsFolderPath() : FolderPath);
                symbol.LifeCycleDefinition.Value = lifeCycleDefinitionManager.FindFirstLifeCycleDefinition(symbol.EntityContentTypeGuid);
                symbol.RevisionNamingScheme.Value = revisionNamingSchemeManager.FindFirstRevisionNamingScheme(symbol.EntityContentTypeGuid);

                result.Add(symbol);

                // footprints
                var footprint = new EntityTypeSetting(EntityType.etFootprint);
                footprint.NamingScheme = new ValueSettingsString(entityNamingScheme);
                footprint.FolderPath = new ValueSettingsString(string.IsNullOrEmpty(FolderPath) ? GetFootprintFolderPath() : FolderPath);
                footprint.LifeCycleDefinition.Value = lifeCycleDefinitionManager.FindFirstLifeCycleDefinition(footprint.EntityContentTypeGuid);
                footprint.RevisionNamingScheme.Value = revisionNamingSchemeManager.FindFirstRevisionNamingScheme(footprint.EntityContentTypeGuid);

                result.Add(footprint);

                // simulations
                var simulation = new EntityTypeSetting(EntityType.etSimulation);
                simulation.NamingScheme = new ValueSettingsString(entityNamingScheme);
                simulation.FolderPath = new ValueSettingsString(string.IsNullOrEmpty(FolderPath) ? GetSimulationFolderPath() : FolderPath);
                simulation.LifeCycleDefinition.Value = lifeCycleDefinitionManager.FindFirstLifeCycleDefinition(simulation.EntityContentTypeGuid);
                simulation.RevisionNamingScheme.Value = revisionNamingSchemeManager.FindFirstRevisionNamingScheme(simulation.EntityContentTypeGuid);

                result.Add(simulation);
            }
            else
            {
                var footprint = new EntityTypeSetting(EntityType.etFootprint);
                footprint.NamingScheme = new ValueSettingsString(entityNamingScheme);
                // This branch does not consult the vault footprint path: an empty FolderPath goes
                // straight to DefaultFootprintsFolderPath.
                footprint.FolderPath = new ValueSettingsString(string.IsNullOrEmpty(FolderPath) ? DefaultFootprintsFolderPath : FolderPath);
                footprint.LifeCycleDefinition.Value = lifeCycleDefinitionManager.FindFirstLifeCycleDefinition(footprint.EntityContentTypeGuid);
                footprint.RevisionNamingScheme.Value = revisionNamingSchemeManager.FindFirstRevisionNamingScheme(footprint.EntityContentTypeGuid);

                result.Add(footprint);
            }

            return result;
        }

        /// <summary>
        /// Uses the same library test as CreateEntityTypeSettingList, so only libraries that get a
        /// component setting get a datasheet name template; all others get an empty string.
        /// </summary>
        private string CreateDatasheetEntityNameTemplate(int libraryIndex = -1)
        {
            if (this.LibraryKind == TLibraryKind.IntegratedLibrary || this.LibraryType != TLibraryType.ntExternal)
            {
                return PrepareEntityNamingScheme(libraryIndex, EntityNamingSchemeLibraryRelated);
            }

            return string.Empty;
        }

        /// <summary>
        /// Ten violation settings in fixed order; CopySettings later replaces them with clones of
        /// another instance's list.
        /// </summary>
        private List<ViolationSettingsBase> CreateViolationSettingsList()
        {
            return new List<ViolationSettingsBase>()
            {
                new ViolationSettingsLibraryPartChoiceMappingIsInvalid(),
                new ViolationSettingsComponentTemplateIsDuplicated(),
                new ViolationSettingsComponentTypeIsUndefined(),
                new ViolationSettingsComponentIsDuplicatedByParameter(),
                new ViolationSettingsComponentIsDuplicatedByPartChoice(),
                new ViolationSettingsComponentParameterValueIsInvalid(),
                new ViolationSettingsComponentParameterIsSystem(),
                new ViolationSettingsComponentDatasheetNotFound(),
                new ViolationSettingsComponentPinMappingNotSupported(),
                new ViolationSettingsComponentSimulationParametersSkipped(),
            };
        }

        /// <summary>
        /// Uses the library-related template when none is given. An index of -1 means none and
        /// leaves $LIBRARY_INDEX in place; any other value is written with at least three digits,
        /// so 5 gives 005 and 1234 stays 1234.
        /// </summary>
        private string PrepareEntityNamingScheme(int libraryIndex, string entityNameTemplate = null)
        {
            var result = entityNameTemplate ?? EntityNamingSchemeLibraryRelated;

            if (libraryIndex != -1 && result.Contains("$LIBRARY_INDEX"))
            {
                result = result.Replace("$LIBRARY_INDEX", libraryIndex.ToString("000"));
            }

            return result;
        }

        /// <summary>
        /// Copies through each item's Clone: value settings and Splitting are cloned, strings are
        /// assigned, and the destination lists are cleared and refilled in place. Source and
        /// destination must be different objects, since each list is cleared before the source is
        /// read.
        /// </summary>
        private void CopySettings(LibrarySettings source, LibrarySettings destination)
        {
            destination.IsSplitted = source.IsSplitted;
            destination.DatasheetNameTemplate = source.DatasheetNameTemplate;
            destination.IncludeDatasheets = source.IncludeDatasheets.Clone() as ValueSettingsBool;
            destination.ComponentType = source.ComponentType.Clone() as ValueSettingsString;
            destination.ComponentTemplate = source.ComponentTemplate.Clone() as ValueSettingsComponentTemplate;
            destination.ComponentUniqueField = source.ComponentUniqueField.Clone() as ValueSettingsString;
            destination.Splitting = source.Splitting.Clone() as Splitting;

            // copy parameter mapping
            destination.ParameterMappingList.Clear();
            foreach (ParameterMapping pm in source.ParameterMappingList)
            {
                ParameterMapping pmClone = pm.Clone() as ParameterMapping;
                destination.ParameterMappingList.Add(pmClone);
            }

            // copy datasheet mapping
            destination.DatasheetMappingList.Clear();
            foreach (DatasheetMapping dm in source.DatasheetMappingList)
            {
                DatasheetMapping cm = dm.Clone() as DatasheetMapping;
                destination.DatasheetMappingList.Add(cm);
            }

            // copy part choice mapping
            destination.PartChoiceMappingList.Clear();
            foreach (PartChoiceMapping pm in source.PartChoiceMappingList)
            {
                PartChoiceMapping cm = pm.Clone() as PartChoiceMapping;
                destination.PartChoiceMappingList.Add(cm);
            }

            // copy entity types
            destination.EntityTypeSettingList.Clear();
            foreach (EntityTypeSetting enm in source.EntityTypeSettingList)
            {
                EntityTypeSetting enmClone = enm.Clone() as EntityTypeSetting;
                destination.EntityTypeSettingList.Add(enmClone);
            }

            // copy violations
            destination.ViolationList.Clear();
            foreach (ViolationSettingsBase vm in source.ViolationList)
            {
                ViolationSettingsBase vmClone = vm.Clone() as ViolationSettingsBase;
                destination.ViolationList.Add(vmClone);
            }
        }

        /// <summary>
        /// The check features?.ComponentTemplates != true treats null features and a false flag the
        /// same way.
        /// </summary>
        private string GetDefaultComponentLibraryFolderPath(FeatureAllowance features)
        {
            if (features?.ComponentTemplates != true)
            {
                return DefaultComponentLibraryFolderPathStdLicense;
            }

            return DefaultComponentLibraryFolderPathProLicense;
        }

        /// <summary>
        /// A null or empty vault path falls back to DefaultSymbolsFolderPath; the footprint and
        /// simulation lookups below work the same way.
        /// </summary>
        private string GetSymbolsFolderPath()
        {
            if (!string.IsNullOrEmpty(vaultSettingsStorage.ComponentsSymbolReleaseVaultPath))
            {
                return vaultSettingsStorage.ComponentsSymbolReleaseVaultPath;
            }

            return DefaultSymbolsFolderPath;
        }

        private string GetFootprintFolderPath()
        {
            if (!string.IsNullOrEmpty(vaultSettingsStorage.ComponentsFootprintReleaseVaultPath))
            {
                return vaultSettingsStorage.ComponentsFootprintReleaseVaultPath;
            }

            return DefaultFootprintsFolderPath;
        }

        private string GetSimulationFolderPath()
        {
            if (!string.IsNullOrEmpty(vaultSettingsStorage.ComponentsSimulationReleaseVaultPath))
            {
                return vaultSettingsStorage.ComponentsSimulationReleaseVaultPath;
            }

            return DefaultSimulationFolderPath;
        }
    }
}
