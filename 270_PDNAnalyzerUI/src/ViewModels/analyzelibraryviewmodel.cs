/*
 * Selectable view model wrapping one ISimulatorInfo, exposing its name and icon key for display
 * plus a selection flag.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.UI.Infrastructure.ViewModels;

namespace PDNAnalyzer.UI.ViewModels
{
    public class AnalyzeLibraryViewModel : ViewModelBase
    {
        private readonly ISimulatorInfo model;
        private bool isSelected;

        public AnalyzeLibraryViewModel(ISimulatorInfo model)
        {
            this.model = model;
        }

        /// <summary>
        /// Null-conditional access makes Name and IconKey return null when the wrapped model is
        /// null.
        /// </summary>
        public string Name { get => model?.Name; }

        public string IconKey { get => model?.IconKey; }

        public bool IsSelected
        {
            get => isSelected;
            set => Set(ref isSelected, value);
        }

        public ISimulatorInfo Model { get => model; }
    }
}
