/*
 * Builds the summary shown before a simple migration: a tree of item counts (components grouped by
 * category, required unreleased models by type, unreleased datasheet files) plus one warning text.
 * LoadData is the entry point. It stores the service and takes a target folder name from the first
 * library's folder path. It then builds the tree, takes a destination folder from the lone
 * category if there is exactly one, and finally checks for models relinked more than once. The
 * warning properties are computed on read from the tree and those stored names, so they reflect
 * whatever LoadData last set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Converters;
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Engine.ModelManager.Types;
using LibraryMigrator.Infrastructure.InversionOfControl;
using LibraryMigrator.Server.Models;
using LibraryMigrator.Server.Properties;
using LibraryMigrator.Server.Services;
using LibraryMigrator.Server.Services.Interfaces;

namespace LibraryMigrator.Server.ViewModels.SimpleMigration
{
    public class SimpleMigrationDescriptionViewModel : NotifyPropertyChangedBase
    {
        private ILibraryMigratorService migratorService;
        /// <summary>
        /// Top-level nodes of the tree; the Component node carries one child per category.
        /// </summary>
        public ObservableCollectionEx<MigrationItemModel> Items { get; } = new ObservableCollectionEx<MigrationItemModel>();
        private int noFootPrintComponentCount;
        public int NoFootPrintComponentCount
        {
            get => noFootPrintComponentCount;
            set
            {
                Set(ref noFootPrintComponentCount, value);
                // The dependent flag is computed from this count, so its change has to be raised
                // here as well.
                OnPropertyChanged(nameof(HasComponentsWithNoFootPrints));
            }
        }
        
        /// <summary>
        /// Children of the Component node, or an empty list when the tree has no Component node,
        /// which happens when no library had components because zero-count nodes are left out of
        /// the tree.
        /// </summary>
        private List<MigrationItemModel> LibraryCategories => Items.FirstOrDefault(n=> n.Type == MigrationItemType.Component)?.Items ??
                                                              new List<MigrationItemModel>();
        private string TargetFolderName { get; set; }
        private string DestinationFolderName { get; set; }

        /// <summary>
        /// True only when there is at most one category, a target folder is known, and the
        /// destination differs ignoring case. For example, target "Resistors" with destination
        /// "resistors" gives false, while a null destination with target "Resistors" gives true.
        /// </summary>
        private bool ShowDifferentFolderMessage =>
            !ShowSeveralCategories && !string.IsNullOrEmpty(TargetFolderName) &&
            !string.Equals(TargetFolderName, DestinationFolderName, StringComparison.OrdinalIgnoreCase);

        private bool ShowSeveralCategories => LibraryCategories.Count > 1;
    
        public bool ShowAdditionalMessage => HasDuplicateModels || ShowSeveralCategories || ShowDifferentFolderMessage;
        
        public bool HasComponentsWithNoFootPrints => NoFootPrintComponentCount > 0;
        
        private bool HasDuplicateModels { get; set; }
        
        public bool HasLoadedLibraries => Items.Any();
        
        /// <summary>
        /// Only one warning is shown, chosen by priority: duplicated models, then several
        /// categories, then a different folder; empty when none applies.
        /// </summary>
        public string WarningMessage
        {
            get
            {
                if (HasDuplicateModels)
                {
                    return Resources.SimpleMigration_DuplicatedModelsText;
                }

                if (ShowSeveralCategories)
                {
                    return Resources.SeveralCategoriesText;
                }
                
                if (ShowDifferentFolderMessage)
                {
                    return string.Format(Resources.DifferentFolderText, TargetFolderName, DestinationFolderName);
                }

                return string.Empty;
            }
        }
        
        public void LoadData(ILibraryMigratorService migratorService)
        {
            this.migratorService = migratorService;
            
            NavigateToSettingsHelpCommand = new SimpleCommand(NavigateToSettingsHelp);
            // Going through the property setter also notifies HasComponentsWithNoFootPrints.
            NoFootPrintComponentCount = migratorService.GetComponentCountWithMissedFootprintModels();

            var libraryList = migratorService.GetLibraryListToProcess();
            // Only the first library's folder decides the target name; it stays unset when the
            // list is empty or that path is empty.
            if (libraryList.Any() && !string.IsNullOrEmpty(libraryList.First().Settings.FolderPath))
            {
                TargetFolderName = CommonHelper.GetLastFolderSegment(libraryList.First().Settings.FolderPath);
            }

            // TargetFolderName must be set before this build, because the build uses it to rename
            // the "Uncategorized" category.
            Items.ReplaceAllSuppressChangeEvents(BuildSimpleModeTree(libraryList));

            // A destination folder is taken only when the components fall into exactly one
            // category; with several, the several-categories warning applies instead.
            if (LibraryCategories.Count == 1)
            {
                DestinationFolderName = LibraryCategories.First().Title;
            }

            Items.ReplaceAllSuppressChangeEvents(BuildSimpleModeTree(migratorService.GetLibraryListToProcess()));

            HasDuplicateModels = IsDuplicateModels();
        }

        /// <summary>
        /// True when any model of any component in any library to process is flagged
        /// IsMultipleRelinked.
        /// </summary>
        private bool IsDuplicateModels()
        {
            return migratorService.GetLibraryListToProcess()
                .Any(library => library.ComponentList
                    .Any(serverComponent => serverComponent.Models.Any(n => n.IsMultipleRelinked)));
        }
        
        public ICommand NavigateToSettingsHelpCommand { get; private set; }

        /// <summary>
        /// For a non-empty list this needs migratorService already set by LoadData, since the model
        /// counts read its ModelManager. A null list throws and an empty one yields an empty tree.
        /// Only nodes whose count is above zero reach the result.
        /// </summary>
        public List<MigrationItemModel> BuildSimpleModeTree(List<ILibrary> flatLibraryList)
        {
            if (flatLibraryList == null)
            {
                throw new ArgumentNullException(nameof(flatLibraryList));
            }

            var result = new List<MigrationItemModel>();

            if (flatLibraryList.Count == 0)
            {
                return result;
            }

            MigrationItemModel componentsItem = null;
            var itemsByType = new Dictionary<MigrationItemType, MigrationItemModel>();
            IValueConverter typeConverter = new EnumDescriptionConverter();

            // One node is created up front per item type and titled through the enum description
            // converter; the Component node is kept so category children can be added to it.
            foreach (MigrationItemType itemType in Enum.GetValues(typeof(MigrationItemType)))
            {
                var item = new MigrationItemModel { Type = itemType };
                item.Title = typeConverter.Convert(item.Type, null, null, null) as string;
                itemsByType.Add(itemType, item);
                if (itemType == MigrationItemType.Component)
                {
                    componentsItem = item;
                }
            }

            var categories = new Dictionary<string, MigrationItemModel>();
            var serverComponentList = new List<ServerComponent>();
            flatLibraryList.ForEach(lib => serverComponentList.AddRange(lib.ComponentList));
            foreach (var comp in serverComponentList)
            {
                // For example, components in "Capacitors", "Capacitors" and "Uncategorized" with
                // target folder "Passives" give children Capacitors (2) and Passives (1) and a
                // Component total of 3.
                string category = ComponentCategoryMapper.CategoryFromType(comp.ComponentTypeName);
                if (string.Equals(category, "Uncategorized", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(TargetFolderName))
                {
                    category = TargetFolderName;
                }

                if (categories.TryGetValue(category, out var child))
                {
                    child.Count++;
                }
                else
                {
                    // The first component seen in a category decides, from its library, whether
                    // the category node is marked new.
                    var categoryItem = new MigrationItemModel { Count = 1, Title = category, Type = MigrationItemType.Component, IsNew = comp.Library.CategoryIsNew };
                    categories.Add(category, categoryItem);
                    componentsItem.Items.Add(categoryItem);
                }

                componentsItem.Count++;
            }

            var manager = migratorService.ModelManager;
            // The set skips a model that comes up again, so each equal model is counted once.
            var modelTypeCounts = new HashSet<LibraryModel>();
            foreach (var model in manager.GetModelList(ModelLibraryType.Undefined).Where(model => model.IsRequired && !model.IsReleased))
            {
                if (modelTypeCounts.Contains(model))
                {
                    continue;
                }

                modelTypeCounts.Add(model);
                // Any model type other than symbol, footprint or simulation throws here.
                var modelType = MapModelTypeToMigrationItemType(model.Type);
                var modelItem = itemsByType.TryGetValue(modelType, out var item);
                if (modelItem)
                {
                    item.Count++;
                }
                else
                {
                    itemsByType.Add(modelType, new MigrationItemModel { Count = 1, Type = modelType });
                }
            }

            // The Datasheet node created up front never gets a count in the loops above, so it is
            // filtered out; the datasheet node is appended separately below.
            result.AddRange(itemsByType.Values.Where(item => item.Count > 0));

            int dataSheetsCount = 0;
            // Counts only datasheets that are files and not yet released, summed over all
            // libraries.
            flatLibraryList.ForEach(i => dataSheetsCount += i.DatasheetList.Count(dt => dt.IsFile && !dt.IsReleased));
            if (dataSheetsCount > 0)
            {
                result.Add(new MigrationItemModel
                {
                    Type = MigrationItemType.Datasheet,
                    Count = dataSheetsCount,
                    Title = typeConverter.Convert(MigrationItemType.Datasheet, null, null, null) as string
                });
            }

            return result;
        }

        private MigrationItemType MapModelTypeToMigrationItemType(ModelType modelType)
        {
            switch (modelType)
            {
                case ModelType.Symbol:
                    return MigrationItemType.Symbol;
                case ModelType.Footprint:
                    return MigrationItemType.Footprint;
                case ModelType.Simulation:
                    return MigrationItemType.Simulation;
                default:
                    throw new ArgumentOutOfRangeException(nameof(modelType));
            }
        }
        
        private void NavigateToSettingsHelp()
        {
            HelpLogic.ShowHelp("LibraryMigrator", "DefaultSettings");
        }
    }
}
