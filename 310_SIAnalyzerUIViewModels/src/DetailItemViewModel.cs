using Melnotro.Controls.Wpf;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using System;

namespace SIAnalyzer.UI.ViewModels
{
    /// <summary>
    /// One read-only row of a constraint diff: current value from the local store, new value from
    /// the document.
    /// </summary>
    public class DetailItemViewModel : ViewModelBase, IItemTree
    {
        public DetailItemViewModel(string name, SpecificationStatus specificationStatus, string currentValue, string newValue)
        {
            this.Name = name;
            this.Status = specificationStatus;
            this.CurrentValue = currentValue;
            this.NewValue = newValue;
        }

        public string Name { get; }

        public string CurrentValue { get; }

        /// <summary>
        /// Null when the row only shows a single value (added or removed).
        /// </summary>
        public string NewValue { get; set; }

        /// <summary>
        /// True when NewValue is neither null nor empty, that is, when there is a second value to show.
        /// </summary>
        public bool HasNewValue => !string.IsNullOrEmpty(NewValue);

        public SpecificationStatus Status { get; }

        // Required for tree populating in grid
        [field: NonSerialized]
        public ObservableCollectionEx<IItemTree> Items { get; }
    }
}
