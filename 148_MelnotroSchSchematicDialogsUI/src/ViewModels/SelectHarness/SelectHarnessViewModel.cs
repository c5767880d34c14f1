using Melnotro.Controls.Wpf;
using System;

namespace Melnotro.Sch.SchematicDialogs.UI.ViewModels.SelectHarness
{
    /// <summary>
    /// One radio button entry that reports back to its parent whenever it becomes selected.
    /// </summary>
    public sealed class HarnessViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Text displayed in radio button.</param>
        public HarnessViewModel(string name, bool isSelected, Action<string> selectionUpdate)
        {
            HarnessName = name;
            // Writes the field directly so that building the initial selection does not call back
            // into the parent.
            this.isSelected = isSelected;
            this.SelectionChange = selectionUpdate;
        }

        /// <summary>
        /// Radio button's text.
        /// </summary>
        public string HarnessName { get; }

        /// <summary>
        /// Interface for populating SelectedHarness in parent class.
        /// </summary>
        private Action<string> SelectionChange { get; }

        /// <summary>
        /// Indicates whether this radio button is selected.
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// Indicates whether this radio button is selected.
        /// </summary>
        public bool IsSelected 
        { 
            get { return isSelected; }
            set
            {
                isSelected = value;
                // Only the selected button reports; the deselect that WPF sends to the other
                // buttons in the group leaves SelectedHarness as it is.
                if (isSelected)
                {
                    SelectionChange(HarnessName);
                }
                OnPropertyChanged(nameof(IsSelected));
            }
        }
    }

    /// <summary>
    /// Model for select harness dialog.
    /// </summary>
    public sealed class SelectHarnessViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Radio buttons for the dialog.
        /// </summary>
        public ObservableCollectionEx<HarnessViewModel> HarnessCollection { get; } = new ObservableCollectionEx<HarnessViewModel>();

        /// <summary>
        /// String answer for the dialog, corresponds to the selected radio button.
        /// </summary>
        public string SelectedHarness { get; private set; }

        /// <summary>
        /// Creates radio buttons for each unique HarnessEntranceType and populates SelectedHarness with the first value.
        /// </summary>
        /// <param name="harnessArray">Extracted list of HarnessEntranceTypes from the harness connector.</param>
        public void Init(string[] harnessArray)
        {
            // With an empty array no buttons are created and SelectedHarness keeps whatever value
            // it had before.
            HarnessCollection.Clear();
            for (int i = 0; i < harnessArray.Length; i++)
            {
                //creating radio buttons; populating SelectedHarness with the first value
                bool isSelected = i == 0;
                // The first entry starts out selected, so the dialog has an answer even if the
                // user never clicks.
                if (isSelected) { SelectedHarness = harnessArray[i]; }
                HarnessCollection.Add(new HarnessViewModel(harnessArray[i], isSelected, ChangeSelectedHarness));
            }
        }

        private void ChangeSelectedHarness(string value)
        {
            SelectedHarness = value;
        }
    }
}
