/*
 * Declares what the migrator asks of a source library. It exposes read-only properties for its
 * names, file, table, category, settings, mappings, models, components, datasheets, child
 * libraries and violations. Its methods load, refresh, fix, cancel or clear that content and query
 * its parameter names, and its events report changes. A library holds child libraries of this same
 * interface, so a caller can walk them as a tree.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine.Violations;

namespace LibraryMigrator.Engine.Interfaces
{
    /// <summary>
    /// A source library taking part in a migration (a component library, or one table or group of
    /// one split from it): its settings, the components it releases, their datasheets, and the
    /// violations found for it.
    /// </summary>
    public interface ILibrary : LibraryMigrator.Contracts.Interfaces.ILibraryMigratorEntity
    {
        string Name { get; }
        string ReadableName { get; }
        string ReadableType { get; }
        string FilePath { get; }
        string TableName { get; }
        string Category { get; }
        TLibraryKind Kind { get; }
        /// <summary>
        /// The host's RT_IntegratedLibrary type, not the Contracts TLibraryType enum of the same
        /// name; Kind is a separate value of TLibraryKind.
        /// </summary>
        RT_IntegratedLibrary.TLibraryType Type { get; }
        LibrarySettings Settings { get; }
        List<PartChoiceMapping> PartChoiceMappingList { get; }
        List<string> ParameterNameList { get; }
        string DisplayName { get; }
        bool CategoryIsNew { get; }
        List<ModelManager.Types.LibraryModel> ModelList { get; }

        List<ServerComponent> ComponentList { get; }
        int ComponentDataCount { get; }
        List<LibraryDatasheet> DatasheetList { get; }
        /// <summary>
        /// Children are ILibrary themselves, so every member here can be asked of a child just as
        /// of its parent.
        /// </summary>
        List<ILibrary> ChildLibraryList { get; }
        List<ViolationLibraryBase> ViolationList { get; }
        bool CanBeReleased { get; }

        void LoadComponentDataList();
        /// <summary>
        /// The only member that returns a task, so a caller awaits it; the other load and refresh
        /// methods run synchronously.
        /// </summary>
        Task LoadModels();
        void LoadParameterNameList();
        void UpdateSettings();
        void FixSettingsAccordingToFeaturesAllowance();
        void PrepareContent();
        void RefreshComponentTemplate();
        void RefreshLifeCycleDefinition();
        void RefreshRevisionNamingScheme();
        bool IsUsedEntityType(EntityType entityType);
        List<string> GetSortedKeyParamNameList();
        /// <summary>
        /// The importedOnly flag is passed with the source parameter name and may narrow which
        /// mapped server parameter names come back.
        /// </summary>
        List<string> FindMappedServerParameterNameList(string sourceParameterName, bool importedOnly);
        List<string> GetComponentTypeParameterNameList();
        /// <summary>
        /// Each entry pairs two strings in a Tuple, read in the order the returned sequence yields
        /// them.
        /// </summary>
        IEnumerable<System.Tuple<string, string>> GetDesignatorCategoryList();
        void ClearViolations();
        void CancelProcessing();
        void Clear();

        // Raised when what the library migrates changes, so the views showing it reload.
        event System.EventHandler SettingsRestoredEvent;
        event System.EventHandler ComponentTemplateChangedEvent;
        event System.EventHandler ComponentTypeChangedEvent;
        event System.EventHandler ComponentParametersChangedEvent;
        event System.EventHandler ComponentPartChoicesChangedEvent;
        event System.EventHandler EntityIncludedChangedEvent;
        event System.EventHandler EntityFolderPathChangedEvent;
        event System.EventHandler IncludeDatasheetChangedEvent;
    }
}
