using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// The details panel's mode chosen by the user: one component's details or the selected
    /// components compared side by side. The aspects of a search context share it.
    /// </summary>
    public class ModeSelectionViewModel : NotifyPropertyChangedBase
    {
        private bool isCompareMode;

        public bool IsCompareMode
        {
            get => isCompareMode;
            set => Set(ref isCompareMode, value);
        }
    }
}
