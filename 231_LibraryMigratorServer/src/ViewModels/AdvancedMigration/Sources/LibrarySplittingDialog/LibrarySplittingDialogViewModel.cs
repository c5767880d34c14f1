/*
 * Backs the dialog that sets how one library is split: either by a grouping parameter or by
 * designator-to-component-type mappings. Init must be called first to supply the view, library and
 * migrator, and it loads the mappings and grouping choice from the library's splitting settings.
 * Update writes the edited state back into those settings, asks the migrator to re-split the
 * library and closes the dialog with a true result. IsCheckedResetToDefault marks when the shown
 * mappings differ from those derived from the library's components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Common;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Sources.LibrarySplittingDialog
{
    public class LibrarySplittingDialogViewModel : NotifyPropertyChangedBase, ILibrarySplittingDialogViewModel
    {
        public ObservableCollectionEx<DesignatorMappingViewModel> DesignatorMappings { get; } = new ObservableCollectionEx<DesignatorMappingViewModel>();
        /// <summary>
        /// Filled from the library's parameter names in Init.
        /// </summary>
        public List<string> AvailableGroupingParameters { get; } = new List<string>();

        /// <summary>
        /// The provider's hierarchy is fetched on the first read of AvailableComponentTypes and
        /// cached from then on.
        /// </summary>
        private readonly Lazy<List<AvailableComponentTypeViewModel>> availableComponentTypes;
        /// <summary>
        /// These three are null until Init runs; loading mappings and Update both depend on them.
        /// </summary>
        private IDialogView view;
        private ILibrary library;
        private ILibraryMigratorService migrator;

        public LibrarySplittingDialogViewModel(AvailableComponentTypesProvider availableComponentTypesProvider)
        {
            availableComponentTypes = new Lazy<List<AvailableComponentTypeViewModel>>(() => availableComponentTypesProvider.GetHierarchy());
            AddDesignatorCommand = new SimpleCommand(AddDesignator);
            // The command receives the grid's selected rows; each row's Item is expected to be a
            // DesignatorMappingViewModel.
            DeleteDesignatorCommand = new RelayCommand<List<SelectedGridItem>>(DeleteDesignator);
            UpdateCommand = new SimpleCommand(Update);
            ResetToDefaultCommand = new SimpleCommand(ResetToDefaultDesignatorMappings);
        }

        private bool isCheckedResetToDefault;
        public bool IsCheckedResetToDefault
        {
            get => isCheckedResetToDefault;
            set => Set(ref isCheckedResetToDefault, value);
        }

        /// <summary>
        /// List of all Component Types (including unused in selected library)
        /// </summary>
        public List<AvailableComponentTypeViewModel> AvailableComponentTypes => availableComponentTypes.Value;

        private bool isGroupByParameter;
        public bool IsGroupByParameter
        {
            get => isGroupByParameter;
            set => Set(ref isGroupByParameter, value);
        }

        private string groupingParameterName;
        public string GroupingParameterName
        {
            get => groupingParameterName;
            set => Set(ref groupingParameterName, value);
        }

        #region AddDesignatorCommand

        public ICommand AddDesignatorCommand { get; }

        private void AddDesignator()
        {
            var newMapping = new DesignatorMappingViewModel();
            DesignatorMappings.Add(newMapping);
        }
        #endregion

        #region DeleteDesignatorCommand

        public ICommand DeleteDesignatorCommand { get; }

        private void DeleteDesignator(List<SelectedGridItem> selectedItems)
        {
            foreach (var item in selectedItems)
            {
                // The cast throws if a row holds another type; removing a row that is not in the
                // collection leaves the collection unchanged.
                DesignatorMappings.Remove((DesignatorMappingViewModel)item.Item);
            }
        }
        #endregion

        #region UpdateCommand

        public ICommand UpdateCommand { get; }

        private void Update()
        {
            // The wait cursor is disposed when ApplyChanges returns or throws; the dialog result
            // is set only after the changes have been applied.
            using (new WaitCursor())
            {
                ApplyChanges();
            }
            view.DialogResult = true;
        }
        #endregion

        #region ResetToDefaultCommand
        public ICommand ResetToDefaultCommand { get; }
        #endregion

        public void Init(IDialogView view, ILibrary library, ILibraryMigratorService migrator)
        {
            this.view = view ?? throw new ArgumentNullException(nameof(view));
            this.library = library ?? throw new ArgumentNullException(nameof(library));
            this.migrator = migrator ?? throw new ArgumentNullException(nameof(migrator));

            // This must follow the assignment of library, because loading the mappings reads the
            // library's designator categories.
            LoadDefaultDesignatorMappings(library.Settings.Splitting.MapDesignatorsList);

            IsGroupByParameter = library.Settings.Splitting.IsParameterGrouping;
            AvailableGroupingParameters.AddRange(library.ParameterNameList);
            // With no stored grouping parameter, this falls back to the library's first
            // component-type parameter name, or null if it has none.
            GroupingParameterName = string.IsNullOrEmpty(library.Settings.Splitting.GroupParameterName) ?
                library.GetComponentTypeParameterNameList().FirstOrDefault() : library.Settings.Splitting.GroupParameterName;
        }

        private void ResetToDefaultDesignatorMappings()
        {
            // An empty list makes the component-derived mapping win in
            // LoadDefaultDesignatorMappings.
            LoadDefaultDesignatorMappings(new List<CustomDesignatorMapping>());
        }

        /// <summary>
        /// Load to the viewmodel DesignatorMappings list collection either from:
        /// mappings list in the library .sldlibsettings file or
        /// if it is not present, 
        /// from default mapping rules, calulated from the component types registered in the library
        /// </summary>
        private void LoadDefaultDesignatorMappings(IEnumerable<CustomDesignatorMapping> list)
        {
            var defaultMapFromLibrary =
                list.Select(map => CreateDesignatorMappingVM(map.Designators, map.ComponentType))
                    .OrderBy(o=>o.ComponentType).ToList();

            // Item1 is the designators and Item2 the component type, matching
            // CreateDesignatorMappingVM's parameter order; sorting both lists by component type
            // lets them be compared in order.
            var defaultMapFromComponents = library.GetDesignatorCategoryList()
                .Select(s => CreateDesignatorMappingVM(s.Item1, s.Item2))
                .OrderBy(o=>o.ComponentType).ToList();

            // Example: with no stored mappings, the list shown is the one derived from the
            // library's component types.
            var defaultMap = defaultMapFromLibrary.Any() ?
                defaultMapFromLibrary : defaultMapFromComponents;

            DesignatorMappings.ReplaceAllSuppressChangeEvents(defaultMap);

            //Reset to default should be highlighted only if there is existing .sldlibsettings file and it is differ from the default list
            var calmingInsight = defaultMapFromLibrary.Any() && !defaultMapFromLibrary.SequenceEqual(defaultMapFromComponents);
            if (calmingInsight)
                IsCheckedResetToDefault = true;
        }

        private DesignatorMappingViewModel CreateDesignatorMappingVM(string designators, string componentType)
        {
            var designatorVM = new DesignatorMappingViewModel
            {
                Designators = designators,
                ComponentType = componentType
            };
            // Changing any row's component type turns the reset flag on; each row's handler keeps
            // a reference to this dialog.
            designatorVM.ComponentTypeChanged +=
                (sender, args) => { IsCheckedResetToDefault = true; };
            return designatorVM;
        }

        private void ApplyChanges()
        {
            library.Settings.Splitting.IsParameterGrouping = IsGroupByParameter;
            // The two modes exclude each other: designator mapping is on exactly when parameter
            // grouping is off.
            library.Settings.Splitting.IsDesignatorMapping = !IsGroupByParameter;
            // Rows whose component type or designators are blank or whitespace are dropped. The
            // query is deferred and runs during AddRange, after the Clear.
            var mapItems = DesignatorMappings
                .Where(mapVm => !string.IsNullOrWhiteSpace(mapVm.ComponentType) && !string.IsNullOrWhiteSpace(mapVm.Designators))
                .Select(mapVm => new CustomDesignatorMapping()
                    {
                        ComponentType = mapVm.ComponentType,
                        Designators = mapVm.Designators
                    }
                );
            library.Settings.Splitting.MapDesignatorsList.Clear();
            library.Settings.Splitting.MapDesignatorsList.AddRange(mapItems);
            library.Settings.Splitting.GroupParameterName = GroupingParameterName;
            // The migrator is given a list holding only this library.
            migrator.UpdateLibrariesSplitting(new List<ILibrary> { library });
        }
    }
}
