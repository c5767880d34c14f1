/*
 * Holds the active BOM manager's option set, made up of scalar settings and several sub-option
 * objects, and keeps them consistent with one another. The ViewMode setter is the hub: it derives
 * grouping and multi-variant flags, the visible column order and the base filter from the
 * per-view-mode column and filter sets. Assigning ActiveBomSet pushes a saved set's columns, sort,
 * filters, view mode and not-fitted setting into these options. Assign copies another instance in
 * a fixed order, and GetState and RestoreState use Assign to snapshot and restore all options.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ActiveBOM.Options
{
    using BOM;
    using BOM.Common;
    using BOM.Options;
    using BOM.Exceptions;

    internal class ActiveBomManagerOptions : BomManagerOptions, IActiveBomManagerOptions
    {
        private DesignatorGroupingType designatorGrouping;
        private ActiveBomViewMode viewMode;

        private IBomSet activeBomSet;

        private readonly FavoriteSuppliersOption favoriteSuppliers = new FavoriteSuppliersOption();
        private readonly GroupedColumnSet visibleColumns = new GroupedColumnSet();
        private readonly CustomColumnsOption customColumns = new CustomColumnsOption();
        private readonly BomCheckOptions checkOptions = new BomCheckOptions();
        private readonly LineNumberingOptions lineNumbering = new LineNumberingOptions();
        private readonly BomSetOptions bomSets = new BomSetOptions();
        private readonly GroupedFilterSet filters = new GroupedFilterSet();

        private int solutionsPerItem = 1;
        private int suppliersPerSolution = 1;
        private bool filterOutRiskySolutions = true;

        public ActiveBomManagerOptions(BOM.IBomManager manager) : base(manager)
        {
            // The base setter is called directly because this class's AutoSupplierQuantity
            // override ignores every assignment, so the value is fixed at true here.
            base.AutoSupplierQuantity = true;

            IncludeAlternatives = true;
            IncludeDocumentParameters = false;
            CheckOutdatedSolutionData = true;

            // Each sub-option's change is raised as a change of the property that exposes it.
            // Listeners therefore only need to watch this object.
            favoriteSuppliers.PropertyChanged += (sender, e) => OnPropertyChanged(nameof(FavoriteSuppliers));
            visibleColumns.PropertyChanged += (sender, e) => OnPropertyChanged(nameof(VisibleColumns));
            customColumns.PropertyChanged += (sender, e) => OnPropertyChanged(nameof(CustomColumns));
            checkOptions.PropertyChanged += (sender, e) => OnPropertyChanged(nameof(CheckOptions));
            lineNumbering.PropertyChanged += (sender, e) => OnPropertyChanged(nameof(LineNumbering));
            bomSets.PropertyChanged += (sender, e) => OnPropertyChanged(nameof(BomSets));
            filters.PropertyChanged += (sender, e) => OnPropertyChanged(nameof(Filters));
        }

        /// <summary>
        /// Creates a detached instance with a null manager. GetState uses it as a snapshot holder.
        /// </summary>
        private ActiveBomManagerOptions() : this(null)
        {
        }

        public IViewModeColumnSet VisibleColumns
        {
            get { return visibleColumns; }
        }

        public ICustomColumnsOption CustomColumns
        {
            get { return customColumns; }
        }

        public int SolutionsPerItem
        {
            get { return solutionsPerItem; }
            set { SetField(ref solutionsPerItem, value); }
        }

        public int SuppliersPerSolution
        {
            get { return suppliersPerSolution; }
            set { SetField(ref suppliersPerSolution, value); }
        }

        public IFavoriteSuppliersOption FavoriteSuppliers
        {
            get { return favoriteSuppliers; }
        }

        public bool FilterOutRiskySolutions
        {
            get { return filterOutRiskySolutions; }
            set { SetField(ref filterOutRiskySolutions, value); }
        }

        public bool CheckOutdatedSolutionData { get; set; }

        public DesignatorGroupingType DesignatorGrouping
        {
            get { return designatorGrouping; }
            set { SetField(ref designatorGrouping, value); }
        }

        public IBomCheckOptions CheckOptions
        {
            get { return checkOptions; }
        }

        public ILineNumberingOptions LineNumbering
        {
            get { return lineNumbering; }
        }

        public IBomSetOptions BomSets
        {
            get { return bomSets; }
        }

        public IBomSet ActiveBomSet
        {
            get { return activeBomSet; }
            // Assigning a set applies its contents at once. Assigning null only clears the
            // reference and leaves the current options as they are.
            set
            {
                activeBomSet = value;
                ApplyBomSet(activeBomSet);
            }
        }

        public IViewModeFilterSet Filters
        {
            get { return filters; }
        }

        public new ActiveBomViewMode ViewMode
        {
            get { return viewMode; }
            set
            {
                // The order matters. The lines below read VisibleColumns and Filters for the new
                // mode, so those sets must already contain that mode's entries.
                SetField(ref viewMode, value);
                // Automatic grouping is off only in ParametricVariant, and MultiVariant is on only
                // in MultiAssemblyVariant. For example, switching to Base gives AutoGroup true and
                // MultiVariant false.
                AutoGroup = ViewMode != ActiveBomViewMode.ParametricVariant;
                MultiVariant = ViewMode == ActiveBomViewMode.MultiAssemblyVariant;
                VisibleOrder.Set(VisibleColumns[ViewMode].ToVisibleOrder());

                // The base filter becomes the filter string stored for the current view mode.
                base.Filter = Filters[ViewMode];
            }
        }

        protected override IColumnsOption CreateColumnsOptions()
        {
            return new ActiveBomColumnsOption((IActiveBomManager)Manager);
        }

        /// <summary>
        /// Assignments through this property are discarded, so the value set in the constructor
        /// stays.
        /// </summary>
        public override bool AutoSupplierQuantity
        {
            set { }
        }

        /// <summary>
        /// Copies every option from another instance. ViewMode is assigned only after the column,
        /// filter and BOM-set collections are copied, because its setter reads them.
        /// </summary>
        public void Assign(IActiveBomManagerOptions other)
        {
            base.Assign(other);

            SolutionsPerItem = other.SolutionsPerItem;
            SuppliersPerSolution = other.SuppliersPerSolution;

            CustomColumns.AsCopyable().Assign(other.CustomColumns);
            VisibleColumns.AsCopyable().Assign(other.VisibleColumns);
            FavoriteSuppliers.AsCopyable().Assign(other.FavoriteSuppliers);
            FilterOutRiskySolutions = other.FilterOutRiskySolutions;
            CheckOutdatedSolutionData = other.CheckOutdatedSolutionData;
            DesignatorGrouping = other.DesignatorGrouping;
            CheckOptions.AsCopyable().Assign(other.CheckOptions);
            LineNumbering.AsCopyable().Assign(other.LineNumbering);
            BomSets.AsCopyable().Assign(other.BomSets);
            Filters.AsCopyable().Assign(other.Filters);

            ViewMode = other.ViewMode;

            // The backing field is set directly, not through the property, so ApplyBomSet does not
            // run again and overwrite the values just copied. The set is matched by name, ignoring
            // case, among this instance's own copied BomSets, and is null when no name matches.
            activeBomSet = other.ActiveBomSet != null
                             ? BomSets.Items.FirstOrDefault(bomSet =>
                                string.Equals(other.ActiveBomSet.Name, bomSet.Name, StringComparison.OrdinalIgnoreCase))
                             : null;
        }

        public void CopyFrom(IActiveBomManagerOptions source)
        {
            Assign(source);
        }

        public void CopyTo(IActiveBomManagerOptions destination)
        {
            destination.AsCopyable().Assign(this);
        }

        public override object GetState()
        {
            // The snapshot is a full copy made through Assign on a manager-less instance.
            var result = new ActiveBomManagerOptions();
            ((IActiveBomManagerOptions)result).AsCopyable().Assign(this);
            return result;
        }

        public override void RestoreState(object state)
        {
            ((IActiveBomManagerOptions)this).AsCopyable().Assign((IActiveBomManagerOptions)state);
        }

        private static IEnumerable<GridColumnInfo> ToColumnOptions(IEnumerable<KeyValuePair<string, int?>> value)
        {
            // Each name and optional integer pair becomes one grid column entry, in the same
            // order.
            return value.Select(pair => new GridColumnInfo(pair.Key, pair.Value));
        }

        private void ApplyBomSet(IBomSet bomSet)
        {
            if (bomSet == null)
                return;
            
            // Only view modes present in the set get new columns. The columns of other modes are
            // kept.
            foreach (var columns in bomSet.Columns)
            {
                var viewMode = columns.Key;
                VisibleColumns[viewMode] = ToColumnOptions(columns.Value).ToList();
            }
            SortOrder.Set(bomSet.SortOrder);
            // Automatic sorting is enabled only when the set defines no sort order.
            AutoSort = bomSet.SortOrder.Count == 0;
            GroupOrder.Set(string.Empty);

            // Filters are cleared first, so a view mode with no entry in the set ends with no
            // filter.
            Filters.Clear();
            bomSet.FilterStrings.ForEach(entry => Filters[entry.Key] = entry.Value);

            // Runs after columns and filters are replaced, so the ViewMode setter rebuilds the
            // visible order and base filter from the new data.
            ViewMode = bomSet.ViewMode;
        
            IncludeNotFitted = IncludeNotFittedHelper.FromBool(bomSet.ShowNotFitted);
        }
    }
}
