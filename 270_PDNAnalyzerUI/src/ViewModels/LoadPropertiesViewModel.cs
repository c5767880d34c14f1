/*
 * Backs the property editor for a load component: its total current, optional minimum and maximum
 * voltage criteria and, for IC current devices, a per-pin list of load currents. The constructor
 * reads the stored values from the repository, and each one is recorded in
 * InitialPropertiesDictionary so that IsPropertiesChanged can compare against it;
 * SaveCommonParameters writes the values back. Current and the pin loads are kept in step in both
 * directions. Setting Current spreads the change over the enabled pins, and a pin Load or Enabled
 * change re-sums Current. The pinsEditMode flag stops each direction from triggering the other.
 */
using Melnotro.Data.Dimensional;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Infrastructure.Validation;
using PDNAnalyzer.UI.Properties;
using System.ComponentModel;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using System.Windows.Media;
using Melnotro.Data.Dimensional.Wpf;

namespace PDNAnalyzer.UI.ViewModels
{
    public class LoadPropertiesViewModel : BaseComponentPropertiesViewModel
    {
        private ElectricCurrentValue current;
        private ElectricVoltageValue minVoltageCriteria;
        private ElectricVoltageValue maxVoltageCriteria;
        private bool useMinVoltageCriteria;
        private bool useMaxVoltageCriteria;

        /// <summary>
        /// True while Current and pin loads are being synchronised, so that the Current setter and
        /// OnPinPropertyChanged skip their own synchronisation and do not recurse into each other.
        /// </summary>
        private bool pinsEditMode = false;

        /// <summary>
        /// Maps each device type to its display text from Resource, and is exposed unchanged
        /// through LoadDevices.
        /// </summary>
        private readonly Dictionary<DeviceType, String> loadDevices = new Dictionary<DeviceType, string>
        {
            {DeviceType.ICCurrent, Resource.PDNAnalyzer_ICCurrent},
            {DeviceType.Resistor, Resource.PDNAnalyzer_Resistor},
            {DeviceType.LinearVoltageRegulator, Resource.PDNAnalyzer_VRMLinear},
            {DeviceType.SMPSVoltageRegulator, Resource.PDNAnalyzer_VRMSMPS},
            {DeviceType.SMPSSenseVoltageRegulator, Resource.PDNAnalyzer_VRMSMPSSense}
        };

        /// <summary>
        /// One entry per power pin, filled only for IC current devices by LoadICCurrentParameters;
        /// each entry's PropertyChanged is wired to OnPinPropertyChanged.
        /// </summary>
        public ObservableCollectionEx<LoadPinViewModel> Pins { get; set; } = new ObservableCollectionEx<LoadPinViewModel>();
        private ICommand setCurrentCommand;

        public LoadPropertiesViewModel(
            Brush borderBrush,
            IPDNARepository repository,
            IMessenger messenger,
            IComponentPinDataModel[] componentPinDataModels,
            INetworkDataModel network,
            IPDNADocument document) : base(borderBrush, repository, messenger, componentPinDataModels, network, document)
        {
            // IsLoading is reset in the finally block, so it returns to false even if reading from
            // the repository throws.
            IsLoading = true;
            try
            {
                LoadCommonParameters();
                // The rule is added after the values are loaded, and ApplyRules runs it at once so
                // the initial Current is validated straight away.
                Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(Current), Resource.PDNAnalyzer_Validation_ZeroValue, CheckRequiredValue));
                ApplyRules(nameof(Current));
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Missing network or component falls back to an empty string rather than failing the
        /// format.
        /// </summary>
        public string ExtendNetDescription => string.Format(Resource.PDNAnalyzer_ExtendSourceNetDescription, Network?.Name ?? string.Empty, Component?.Designator ?? string.Empty);

        public Dictionary<DeviceType, string> LoadDevices => loadDevices;

        public ElectricCurrentValue Current
        {
            get => current;
            set
            {
                // The value is stored before the pins are updated, so UpdatePinLoads receives the
                // new total while Current already holds it.
                Set(ref current, value);
                // When the change came from a pin edit, the pins already sum to this value, so
                // they are not redistributed.
                if (pinsEditMode)
                {
                    return;
                }

                pinsEditMode = true;
                try
                {
                    UpdatePinLoads(value);
                }
                finally
                {
                    pinsEditMode = false;
                }
            }
        }

        public bool UseMinVoltageCriteria
        {
            get => useMinVoltageCriteria;
            set => Set(ref useMinVoltageCriteria, value);
        }

        public ElectricVoltageValue MinVoltageCriteria
        {
            get => minVoltageCriteria;
            set => Set(ref minVoltageCriteria, value);
        }

        public bool UseMaxVoltageCriteria
        {
            get => useMaxVoltageCriteria;
            set => Set(ref useMaxVoltageCriteria, value);
        }

        public ElectricVoltageValue MaxVoltageCriteria
        {
            get => maxVoltageCriteria;
            set => Set(ref maxVoltageCriteria, value);
        }

        /// <summary>
        /// Created lazily on first access; the action only re-raises PropertyChanged for Current
        /// without changing its value.
        /// </summary>
        public ICommand SetCurrentCommand => setCurrentCommand ?? (setCurrentCommand = new SimpleCommand(SetCurrentAction));

        protected override bool CheckRequiredValue(NotifyPropertyChangedBase source, string propertyName)
        {
            // Only IC current loads require a strictly positive current, so 0 A fails validation
            // for them; every other property and device type is left to the base check.
            if (propertyName == nameof(Current) && DeviceType == DeviceType.ICCurrent)
            {
                return Current.Value > 0;
            }
            return base.CheckRequiredValue(source, propertyName);
        }

        protected override void SaveCommonParameters(IReadOnlyList<IComponentPinDataModel> componentPinDataModels)
        {
            base.SaveCommonParameters(componentPinDataModels);

            foreach (IComponentPinDataModel componentPinDataModel in componentPinDataModels)
            {
                // The repository stores current in amps and voltage criteria in volts; a disabled
                // criterion is saved as 0, which LoadCommonParameters reads back as "not used"
                // because it tests the value for > 0.
                Repository.SetCurrentForPinModel(Document, componentPinDataModel, Current.ConvertTo(ElectricCurrentUnit.Amp).Value);
                Repository.SaveMinVoltageCriteriaToPinModel(componentPinDataModel, UseMinVoltageCriteria ? MinVoltageCriteria.ConvertTo(ElectricVoltageUnit.Volt).Value : 0);
                Repository.SaveMaxVoltageCriteriaToPinModel(componentPinDataModel, UseMaxVoltageCriteria ? MaxVoltageCriteria.ConvertTo(ElectricVoltageUnit.Volt).Value : 0);
                SaveICCurrentParameters();
            }
        }

        /// <summary>
        /// Builds a comparable snapshot of all pins by joining each pin's ToString text, so a
        /// change to anything that text includes counts as a change.
        /// </summary>
        private string GetPinsHash()
        {
            List<string> pinsHashes = new List<string>();
            foreach (LoadPinViewModel pin in Pins)
            {
                pinsHashes.Add(pin.ToString());
            }
            return string.Join(", ", pinsHashes);
        }

        protected override bool IsPropertiesChanged()
        {
            // Each property counts as changed only if an initial value was recorded for it; the
            // pins are compared through the "PinsHash" string taken after they were built.
            return base.IsPropertiesChanged() ||
                InitialPropertiesDictionary.TryGetValue(nameof(Current), out var initialCurrent) && !initialCurrent.Equals(Current) ||
                InitialPropertiesDictionary.TryGetValue(nameof(UseMinVoltageCriteria), out var initialUseMinVoltageCriteria) &&  !initialUseMinVoltageCriteria.Equals(UseMinVoltageCriteria) ||
                InitialPropertiesDictionary.TryGetValue(nameof(MinVoltageCriteria), out var initialMinVoltageCriteria) && !initialMinVoltageCriteria.Equals(MinVoltageCriteria) ||
                InitialPropertiesDictionary.TryGetValue(nameof(UseMaxVoltageCriteria), out var initialUseMaxVoltageCriteria) && !initialUseMaxVoltageCriteria.Equals(UseMaxVoltageCriteria) ||
                InitialPropertiesDictionary.TryGetValue(nameof(MaxVoltageCriteria), out var initialMaxVoltageCriteria) && !initialMaxVoltageCriteria.Equals(MaxVoltageCriteria) ||
                InitialPropertiesDictionary.TryGetValue("PinsHash", out var pinsHash) && !string.Equals(GetPinsHash(), pinsHash);
        }

        /// <summary>
        /// Returns the Out terminal of the first component pin model, or null when it has none.
        /// </summary>
        private ITerminalDataModel GetPowerTerminal()
        {
            var terminals = Repository.GetAvailableTerminals(FirstComponentPinDataModel);
            if (!terminals.ContainsKey(TerminalKind.Out))
            {
                return null;
            }

            return terminals[TerminalKind.Out];
        }

        private void OnPinPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (pinsEditMode)
            {
                return;
            }

            if (e.PropertyName != nameof(LoadPinViewModel.Load) && e.PropertyName != nameof(LoadPinViewModel.Enabled))
            {
                return;
            }

            pinsEditMode = true;
            try
            {
                // The new total is the sum of enabled pins only; for example, enabled pins at 1 A
                // and 2 A plus a disabled pin give 3 A.
                Current = Pins.Where(p => p.Enabled).Sum(p => p.Load);
            }
            finally
            {
                pinsEditMode = false;
            }
        }

        internal void SaveICCurrentParameters()
        {
            foreach (var componentPinDataModel in ComponentPinDataModels)
            {
                // Processing ends at the first model that is not an IC current load, or for any
                // other device type.
                if (DeviceType != DeviceType.ICCurrent || componentPinDataModel is not ICurrentLoadDataModel currentLoad)
                {
                    return;
                }

                var powerTerminal = GetPowerTerminal();
                if (powerTerminal == null)
                {
                    return;
                }

                var componentPowerPins = powerTerminal.Pins.ToArray();

                var loadingPins = Pins.Where(p => p.Load.Value > 0).ToArray();
                var loadingPinModels = loadingPins.Select(vm => vm.Model).ToArray();

                // The two-way Except tests whether the set of pins with a positive load differs
                // from the Out terminal's pins. The terminal is rewritten only in that case.
                if (componentPowerPins.Except(loadingPinModels).Any() ||
                    loadingPinModels.Except(componentPowerPins).Any())
                {
                    Repository.SetTerminalPins(componentPinDataModel, TerminalKind.Out, loadingPinModels);
                }

                currentLoad.PinsLoadCurrent.Clear();
                foreach (LoadPinViewModel pin in Pins)
                {
                    // Pin designators are the map keys, so a repeated designator aborts the save
                    // with an exception.
                    if (currentLoad.PinsLoadCurrent.ContainsKey(pin.Designator))
                    {
                        throw new Exception($"Duplicate pin designator \"{pin.Designator}\" in \"{componentPinDataModel.Component.Designator}\"");
                    }
                    // Disabled pins are stored as -1. LoadICCurrentParameters treats a negative
                    // value as disabled and shows it as 0.
                    double value = pin.Enabled ? pin.Load.ToStandardUnit().Value : -1;
                    currentLoad.PinsLoadCurrent.Add(pin.Designator, value);
                }
            }
        }

        private void SetCurrentAction()
        {
            // Raising the notification re-runs any bound validation and refresh for Current
            // without going through its setter.
            RaisePropertyChanged(nameof(Current));
        }
        /// <summary>
        /// Distributes the difference between the new total and the current sum of active pins.
        /// Active means enabled with a positive load. Disabled pins are never touched.
        /// </summary>
        private void UpdatePinLoads(ElectricCurrentValue newTotalCurrent)
        {
            var allPins = Pins.Where(p => p.Enabled).ToArray();
            var activePins = allPins.Where(p => p.Load.Value > 0).ToArray();

            int activeCount = activePins.Count();

            ElectricCurrentValue totalCurrent = activePins.Sum(p => p.Load);

            ElectricCurrentValue delta = newTotalCurrent - totalCurrent;

            // With no active pins, every enabled pin gets an equal share; for example, three
            // enabled pins at 0 A and a new total of 3 A give 1 A each. With no enabled pins,
            // nothing is assigned.
            if (activeCount == 0)
            {
                int count = allPins.Length;
                foreach (var pin in allPins)
                {
                    pin.Load = delta / count;
                }

                return;
            }

            if (delta.Value > 0)
            {
                // An increase is split evenly over active pins only; pins at 2 A and 1 A raised to
                // 5 A become 3 A and 2 A, while enabled pins at zero stay zero.
                foreach (var pin in activePins)
                {
                    pin.Load += delta / activeCount;
                }
            }
            else
            {
                // A decrease is removed in rounds until the remaining correction is negligible or
                // every active pin is at zero. For example, pins at 2 A and 1 A lowered to 0.5 A
                // give a first correction of -1.25 A. The first pin drops to 0.75 A. The second
                // pin holds less than 1.25 A, so it goes to 0 A and only its 1 A is taken. The
                // remaining -0.25 A is then removed over later rounds.
                for (; ; )
                {
                    ElectricCurrentValue correction = delta / activeCount;
                    if (Math.Abs(correction.Value) <= Double.Epsilon || activePins.All(p => p.Load.Value <= 0))
                    {
                        break;
                    }

                    foreach (var pin in activePins)
                    {
                        if (pin.Load >= -correction)
                        {
                            delta -= correction;
                            pin.Load += correction;
                        }
                        else
                        {
                            // A pin holding less than its share contributes all it has; its load
                            // is added back to delta so the shortfall carries into the next round.
                            delta += pin.Load;
                            pin.Load = new ElectricCurrentValue(0, ElectricCurrentUnit.Amp);
                        }
                    }
                }
            }
        }

        private void LoadCommonParameters()
        {
            double minVoltageCriteria = Repository.GetMinVoltageCriteriaFromPinModel(FirstComponentPinDataModel);
            UseMinVoltageCriteria = minVoltageCriteria > 0;
            InitialPropertiesDictionary.Add(nameof(UseMinVoltageCriteria), UseMinVoltageCriteria);
            MinVoltageCriteria = new ElectricVoltageValue(minVoltageCriteria, ElectricVoltageUnit.Volt);
            InitialPropertiesDictionary.Add(nameof(MinVoltageCriteria), MinVoltageCriteria);

            double maxVoltageCriteria = Repository.GetMaxVoltageCriteriaFromPinModel(FirstComponentPinDataModel);
            UseMaxVoltageCriteria = maxVoltageCriteria > 0;
            InitialPropertiesDictionary.Add(nameof(UseMaxVoltageCriteria), UseMaxVoltageCriteria);
            MaxVoltageCriteria = new ElectricVoltageValue(maxVoltageCriteria, ElectricVoltageUnit.Volt);
            InitialPropertiesDictionary.Add(nameof(MaxVoltageCriteria), MaxVoltageCriteria);
            
            // Pins must be built before Current is set below. Otherwise the Current setter would
            // have no pins to distribute to. The hash is then taken from the pins as loaded.
            LoadICCurrentParameters();
            InitialPropertiesDictionary.Add("PinsHash", GetPinsHash());

            // Setting Current runs UpdatePinLoads. If the pins already sum to the stored current,
            // delta is zero and they are left as loaded.
            Current = new ElectricCurrentValue(Repository.GetCurrentFromPinModel(FirstComponentPinDataModel), ElectricCurrentUnit.Amp);
            InitialPropertiesDictionary.Add(nameof(Current), Current);
        }

        private void LoadICCurrentParameters()
        {
            foreach (var componentPinDataModel in ComponentPinDataModels)
            {
                if (DeviceType != DeviceType.ICCurrent || componentPinDataModel is not ICurrentLoadDataModel currentLoad)
                {
                    return;
                }

                // The candidate nets are those available on Out terminals; without any there are
                // no power pins to show.
                var powerNets = OutTerminals
                    .Where(t => t.TerminalKind == TerminalKind.Out)
                    .SelectMany(t => t.AvailableNets)
                    .Select(n => n.Model).ToArray();

                if (powerNets.IsNullOrEmpty())
                {
                    return;
                }

                var powerTerminal = GetPowerTerminal();
                if (powerTerminal?.Net == null)
                {
                    return;
                }

                // Every pin of the component on one of those nets becomes a row, sorted by
                // designator with StringHelper.Comparator; a pin with no stored current starts at
                // 0 A and enabled.
                foreach (var pin in Component.Pins.Where(p => powerNets.Any(n => n.Equals(p.Net))).ToList().OrderBy(x => x.Designator, StringHelper.Comparator))
                {
                    if (!currentLoad.PinsLoadCurrent.TryGetValue(pin.Designator, out double loadCurrent))
                    {
                        loadCurrent = 0;
                    }
                    var loadPin = new LoadPinViewModel(pin, Math.Max(0, loadCurrent), loadCurrent >= 0, Messenger);
                    loadPin.PropertyChanged += OnPinPropertyChanged;
                    Pins.Add(loadPin);
                }

                // Rows come only from the first model that reaches this point, so Pins is filled
                // once even when several component pin models are edited together.
                break;
            }
        }      
    }
}
