/*
 * Backs a settings tab that edits three values in a shared settings copy: the current-density
 * unit, the voltage offset and the noise-filtering flag. The constructor fills two lists that pair
 * each enum value with its display text. Init then stores the settings copy, and Refresh copies
 * its values into the selected items. After Init, a user change to a bound property is written
 * back into the copy, and the parent window view model then refreshes every tab. A counter turns
 * off this write-back during Refresh, so loading values neither echoes them back nor recurses.
 */
using PDNAnalyzer.Data.Settings;
using PDNAnalyzer.WPF.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using static PDNAnalyzer.Data.Settings.VisualisationSettings;

namespace PDNAnalyzer.WPF.SimulationSettings {
    public class MiscTabViewModel : ViewModelBase {
        #region Fields
        /// <summary>
        /// Index of the fallback entry in each list. That entry is the first value Enum.GetValues
        /// returns, which is ordered by the enum's underlying value.
        /// </summary>
        private static readonly int defaultSelectedItemFlag = 0;

        private KeyValuePair<CurrentDensityUnit, string> selectedCurrentDensityUnitType;
        private KeyValuePair<VoltageSettings.VoltageOffset, string> selectedOption;

        private bool enableCurrentDensityNoiseFiltering;

        #endregion Fields

        #region Constructors

        public MiscTabViewModel(SimulationSettingsWindowViewModel parentWindowViewModel) {
            this.parentWindowViewModel = parentWindowViewModel;

            CurrentDensityUnitTypes = new ObservableCollection<KeyValuePair<CurrentDensityUnit, string>>();
            foreach (CurrentDensityUnit currentDensityUnit in Enum.GetValues(typeof(CurrentDensityUnit))) {
                KeyValuePair<CurrentDensityUnit, string> currentDensityUnitType = new KeyValuePair<CurrentDensityUnit, string>(currentDensityUnit, VisualisationSettings.GetCurrentDensityUnitString(currentDensityUnit));
                CurrentDensityUnitTypes.Add(currentDensityUnitType);
            }
            SelectedCurrentDensityUnitType = CurrentDensityUnitTypes[defaultSelectedItemFlag];

            VoltageOffsetOptionTypes = new ObservableCollection<KeyValuePair<VoltageSettings.VoltageOffset, string>>();
            foreach (VoltageSettings.VoltageOffset voltageOffset in Enum.GetValues(typeof(VoltageSettings.VoltageOffset))) {
                KeyValuePair<VoltageSettings.VoltageOffset, string> voltageOffsetType = new KeyValuePair<VoltageSettings.VoltageOffset, string>(voltageOffset, VoltageSettings.GetVoltageOffsetDescription(voltageOffset));
                VoltageOffsetOptionTypes.Add(voltageOffsetType);
            }
            SelectedVoltageOffsetOption = VoltageOffsetOptionTypes[defaultSelectedItemFlag];

            // Subscribed only after the defaults above are selected, so those assignments reach no
            // handler while SettingsClone is still null.
            this.PropertyChanged += (_, eventArgs) => AfterPropertyChanges(eventArgs);
        }

        #endregion Constructors

        #region Properties

        public bool AvailableToApply => true;
        public KeyValuePair<CurrentDensityUnit, string> SelectedCurrentDensityUnitType { get => selectedCurrentDensityUnitType; set => SetProperty(ref selectedCurrentDensityUnitType, value); }
        public ObservableCollection<KeyValuePair<CurrentDensityUnit, string>> CurrentDensityUnitTypes { get; }
        public KeyValuePair<VoltageSettings.VoltageOffset, string> SelectedVoltageOffsetOption { get => selectedOption; set => SetProperty(ref selectedOption, value); }
        public ObservableCollection<KeyValuePair<VoltageSettings.VoltageOffset, string>> VoltageOffsetOptionTypes { get; }
        public bool EnableCurrentDensityNoiseFiltering { get => enableCurrentDensityNoiseFiltering; set => SetProperty(ref enableCurrentDensityNoiseFiltering, value); }

        // this is Data.Settings.SimulatorSettings.cs copy
        public Data.Settings.SimulationSettings SettingsClone { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns the list entry whose key equals unit, or the first entry when none matches, for
        /// example when unit is not a defined member of the enum.
        /// </summary>
        private KeyValuePair<CurrentDensityUnit, string> FindDensityTypeItem(CurrentDensityUnit unit) {
            foreach (var item in CurrentDensityUnitTypes) {
                if (item.Key == unit) {
                    return item;
                }
            }
            return CurrentDensityUnitTypes[defaultSelectedItemFlag];
        }

        private KeyValuePair<VoltageSettings.VoltageOffset, string> FindVoltageOffsetTypeItem(VoltageSettings.VoltageOffset unit) {
            foreach (var item in VoltageOffsetOptionTypes) {
                if (item.Key == unit) {
                    return item;
                }
            }
            return VoltageOffsetOptionTypes[defaultSelectedItemFlag];
        }

        /// <summary>
        /// Must run before Refresh or before any property change that reaches AfterPropertyChanges,
        /// because both read SettingsClone. The window view model passes the same instance to the
        /// other tabs, so edits made here are visible to all of them.
        /// </summary>
        public void Init(Data.Settings.SimulationSettings settingsClone) {
            this.SettingsClone = settingsClone;
            Refresh();
        }

        public void Refresh() {
            // Keeps AfterPropertyChanges from acting on the assignments below. Without it, each
            // assignment would write back and call the parent Refresh, which calls this method
            // again.
            ++suppressChanges;

            SelectedCurrentDensityUnitType = FindDensityTypeItem(SettingsClone.Visualisation.CurrentDensityUnits);
            SelectedVoltageOffsetOption = FindVoltageOffsetTypeItem(SettingsClone.Voltage.CurrentVoltageOffset);

            EnableCurrentDensityNoiseFiltering = SettingsClone.Visualisation.EnableCurrentDensityNoiseFiltering;

            --suppressChanges;
        }

        private void AfterPropertyChanges(System.ComponentModel.PropertyChangedEventArgs eventArgs) {
            // Each branch copies one property into SettingsClone, then asks the parent to refresh
            // every tab so that all of them show the changed copy.
            if (suppressChanges > 0) { return; }
            else if (eventArgs.PropertyName == nameof(SelectedCurrentDensityUnitType)) {
                SettingsClone.Visualisation.CurrentDensityUnits = SelectedCurrentDensityUnitType.Key;
                parentWindowViewModel.Refresh();
            }
            else if (eventArgs.PropertyName == nameof(SelectedVoltageOffsetOption)) {
                SettingsClone.Voltage.CurrentVoltageOffset = SelectedVoltageOffsetOption.Key;
                parentWindowViewModel.Refresh();
            }
            else if (eventArgs.PropertyName == nameof(EnableCurrentDensityNoiseFiltering)) {
                SettingsClone.Visualisation.EnableCurrentDensityNoiseFiltering = EnableCurrentDensityNoiseFiltering;
                parentWindowViewModel.Refresh();
            }
        }

        SimulationSettingsWindowViewModel parentWindowViewModel;

        /// <summary>
        /// Nesting depth of Refresh calls; while it is above zero, property changes are not written
        /// to SettingsClone.
        /// </summary>
        int suppressChanges = 0;

        #endregion Methods
    }
}
