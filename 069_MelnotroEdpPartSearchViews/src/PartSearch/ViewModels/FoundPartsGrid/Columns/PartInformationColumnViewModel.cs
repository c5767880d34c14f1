using System;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf.Settings;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.SupplyChain.Contracts;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.Columns
{
    /// <summary>
    /// A column of the compare grid that shows the index-th compared part (numbered from 1) with
    /// its parameters in the given grouping; its search command starts a search from the column.
    /// </summary>
    public class PartInformationColumnViewModel : ColumnViewModel
    {
        public PartInformationColumnViewModel(int index, ISettingsManager settingsManager, IHighlightService highlightService,
            IPartExtraDataManager partExtraDataManager, Func<object, Task> searchCommand, bool ismps, ParameterGrouping parameterGrouping)
            : base($"Part{index}", $"Part {index}", ColumnType.Parameter, true, index, double.NaN, null)
        {
            Index = index;
            SettingsManager = settingsManager;
            HighlightService = highlightService;
            PartExtraDataManager = partExtraDataManager;
            SearchCommand = searchCommand;
            IsMps = ismps;
            ParameterGrouping = parameterGrouping;
        }

        public int Index { get; }

        public ISettingsManager SettingsManager { get; }

        public IHighlightService HighlightService { get; }

        public IPartExtraDataManager PartExtraDataManager { get; }

        public Func<object, Task> SearchCommand { get; }

        /// <summary>Whether the column belongs to the manufacturer part search (not the compare view).</summary>
        public bool IsMps { get; }

        public ParameterGrouping ParameterGrouping { get; }
    }
}
