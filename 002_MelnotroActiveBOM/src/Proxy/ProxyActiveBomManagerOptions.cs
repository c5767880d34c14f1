/*
 * Adapts the active BOM manager options to the RT_BOM2 options interface by converting between the
 * two sides' types: view modes through the converter extensions, designator grouping by enum cast,
 * and columns, aliases, check options and BOM sets by string parameter lists. Setters write
 * straight into the wrapped options, so their own side effects still apply. For example,
 * SetViewMode goes through the ViewMode setter and also resets grouping, column order and filter.
 * GetViewModeFilter and SetViewModeFilter always act on the current view mode.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Options;
using Melnotro.BOM.Options;
using Melnotro.BOM.Proxy;

namespace Melnotro.ActiveBOM.Proxy
{
    internal sealed class ProxyActiveBomManagerOptions : ProxyBomManagerOptions, RT_BOM2.IActiveBomManagerOptions
    {
        private readonly Options.IActiveBomManagerOptions options;

        public ProxyActiveBomManagerOptions(Options.IActiveBomManagerOptions options)
            : base(options)
        {
            this.options = options;
        }

        public string GetVisibleColumns(RT_BOM2.TActiveBomViewMode viewMode)
        {
            // Returns the columns of the requested view mode, not only those of the current one.
            return options.VisibleColumns[viewMode.ToBOMViewMode()].ToParameters().AsString(false, false);
        }

        public string GetColumnsAliases()
        {
            return options.ColumnsAliases.AsString(false);
        }

        public void SetColumnsAliases(string value)
        {
            options.ColumnsAliases.Set(value);
        }

        public string GetCustomColumns()
        {
            return options.CustomColumns.AsString(false);
        }

        public void SetCustomColumns(string value)
        {
            options.CustomColumns.Set(value);
        }

        public int GetSolutionsPerItem()
        {
            return options.SolutionsPerItem;
        }

        public void SetSolutionsPerItem(int value)
        {
            options.SolutionsPerItem = value;
        }

        public int GetSuppliersPerSolution()
        {
            return options.SuppliersPerSolution;
        }

        public void SetSuppliersPerSolution(int value)
        {
            options.SuppliersPerSolution = value;
        }

        public bool GetFilterOutRiskySolutions()
        {
            return options.FilterOutRiskySolutions;
        }

        public void SetFilterOutRiskySolutions(bool value)
        {
            options.FilterOutRiskySolutions = value;
        }

        public bool GetCheckOutdatedSolutionData()
        {
            return options.CheckOutdatedSolutionData;
        }

        public void SetCheckOutdatedSolutionData(bool value)
        {
            options.CheckOutdatedSolutionData = value;
        }

        public RT_BOM2.TDesignatorGroupingType GetDesignatorGrouping()
        {
            // Casts between the two enums by their numeric values, so the members on both sides
            // must share values.
            return (RT_BOM2.TDesignatorGroupingType)options.DesignatorGrouping;
        }

        public void SetDesignatorGrouping(RT_BOM2.TDesignatorGroupingType value)
        {
            options.DesignatorGrouping = (DesignatorGroupingType)value;
        }

        public RT_BOM2.IActiveBomFavoriteSuppliersOption GetFavoriteSuppliers()
        {
            // Returns a new wrapper over the live option, so its setters change these options.
            return new ProxyActiveBomFavoriteSuppliersOption(options.FavoriteSuppliers);
        }

        public string GetCheckOptions()
        {
            return options.CheckOptions.AsString(false);
        }

        public void SetCheckOptions(string value)
        {
            options.CheckOptions.Set(value);
        }

        public string GetBomSets()
        {
            // Only BOM-set names are exported, each with an empty value.
            return BOM.ParameterList.FromEnumerable(options.BomSets.Items.Select(info => new KeyValuePair<string, string>(info.Name, string.Empty))).AsString(false, true);
        }

        /// <summary>
        /// Hides the base accessor so it returns the RT_BOM2 active view mode.
        /// </summary>
        public new RT_BOM2.TActiveBomViewMode GetViewMode()
        {
            return options.ViewMode.ToEDPViewMode();
        }

        public new void SetViewMode(RT_BOM2.TActiveBomViewMode value)
        {
            options.ViewMode = value.ToBOMViewMode();
        }

        public string GetViewModeFilter()
        {
            // Returns the filter string of the current view mode. SetViewModeFilter below stores
            // into the same slot.
            return options.Filters[options.ViewMode];
        }

        public void SetViewModeFilter(string value)
        {
            options.Filters[options.ViewMode] = value;
        }
    }
}
