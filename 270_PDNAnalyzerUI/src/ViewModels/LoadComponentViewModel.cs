/*
 * Binds one load component on a power network to the UI and keeps a single electrical parameter
 * for it. The load is an IC current sink, a resistor, or otherwise a VRM with an output voltage.
 * The constructor reads that parameter for the first pin from the repository and registers a
 * positive-value rule. Edits arrive through Parameter or the properties dialog, run validation,
 * write the value back to the repository in base units and broadcast messages. Any
 * ComponentPropertyChangedMessage makes InputVoltage re-read. Dispose removes that subscription,
 * and Delete disposes the instance after the base delete.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.Data.Dimensional;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.UI.Properties;
using PDNAnalyzer.UI.View;
using PDNAnalyzer.UI.Infrastructure.Services;
using PDNAnalyzer.UI.Infrastructure.Validation;

namespace PDNAnalyzer.UI.ViewModels
{
    public class LoadComponentViewModel : ComponentViewModel
    {
        private readonly INetworkDataModel network;
        private readonly IComponentColorGenerator colorGenerator;
        private readonly IMessenger messenger;
        private readonly IPDNADocument document;
        private readonly IPDNARepository repository;

        private ICommand deleteItemCommand;
        private ICommand crossProbeToComponentCommand;
        private ICommand showLoadPropertiesCommand;
        private ElectricCurrentValue current;
        private ElectricResistanceValue resistance;
        private ElectricVoltageValue outputVoltage;
        private Brush borderBrush;

        public LoadComponentViewModel(IPDNARepository repository, IPDNADocument document, IMessenger messenger, NetworkViewModel parentViewModel, INetworkDataModel network, IComponentColorGenerator colorGenerator, params IComponentPinDataModel[] componentPinDataModels)
            : base(document, repository, messenger, parentViewModel, network, componentPinDataModels)
        {
            this.network = network;
            this.colorGenerator = colorGenerator;
            this.document = document;
            this.messenger = messenger;
            this.repository = repository;

            // Border colour depends only on the pin array and device type set up by the base
            // constructor, so it can be worked out before the parameter is loaded.
            RefreshBorderColor();

            // With no pin array, none of the three values is loaded. Parameter,
            // CheckParameterValue and ApplyRules all return early or skip in that case.
            if (FirstComponentPinDataModel != null)
            {
                // Only the value that matches the device type is read. Each rule flags ZeroValue
                // unless the value is strictly positive: for example, 0 A or -1 Ω fails and 0.5 A
                // passes.
                switch (DeviceType)
                {
                    case DeviceType.ICCurrent:
                        this.current = new ElectricCurrentValue(this.repository.GetCurrentForLoadCurrent(this.FirstComponentPinDataModel), ElectricCurrentUnit.Amp);
                        this.Rules.Add(new DelegateRule<NotifyPropertyChangedBase>("Current", Resource.PDNAnalyzer_Validation_ZeroValue, (o, p) => this.Current.Value > 0));
                        break;
                    case DeviceType.Resistor:
                        this.resistance = new ElectricResistanceValue(this.repository.GetResistanceForLoadResistor(this.FirstComponentPinDataModel), ElectricResistanceUnit.Ohm);
                        this.Rules.Add(new DelegateRule<NotifyPropertyChangedBase>("Resistance", Resource.PDNAnalyzer_Validation_ZeroValue, (o, p) => this.Resistance.Value > 0));
                        break;
                    default:
                        this.outputVoltage = new ElectricVoltageValue(this.repository.GetVoltageForLoadVRM(this.FirstComponentPinDataModel), ElectricVoltageUnit.Volt);
                        this.Rules.Add(new DelegateRule<NotifyPropertyChangedBase>("OutputVoltage", Resource.PDNAnalyzer_Validation_ZeroValue, (o, p) => this.OutputVoltage.Value > 0));
                        break;
                }
            }

            // The same positive check is repeated under "Parameter", so the error also shows on
            // the single property the view binds to.
            this.Rules.Add(new DelegateRule<NotifyPropertyChangedBase>("Parameter", Resource.PDNAnalyzer_Validation_ZeroValue, CheckParameterValue));

            // Validating here also sends the first SimulationStateChangedMessage, before this
            // instance subscribes to component changes.
            this.ApplyRules();

            this.Messenger.Register<ComponentPropertyChangedMessage>(this, this.OnComponentPropertiesChanged);
        }

        public override void Dispose()
        {
            base.Dispose();

            // The handler is unregistered so the messenger stops calling a disposed view model.
            this.Messenger.Unregister<ComponentPropertyChangedMessage>(this, this.OnComponentPropertiesChanged);
        }

        public string Name => Component?.Designator ?? string.Empty;

        public bool CanEditLoad => !this.document.IsReadOnly;

        public string DesignItemId => this.Component?.DesignItemId ?? string.Empty;

        public Brush BorderBrush
        {
            get { return this.borderBrush; }
            private set { this.Set(ref this.borderBrush, value, "BorderBrush"); }
        }

        /// <summary>
        /// Typed as object so that one editor can show and accept a current, resistance or voltage,
        /// whichever the device type selects.
        /// </summary>
        public object Parameter
        {
            get
            {
                if (this.ComponentPinDataModels == null)
                {
                    return null;
                }

                switch (this.DeviceType)
                {
                    case DeviceType.ICCurrent:
                        return this.Current;
                    case DeviceType.Resistor:
                        return this.Resistance;
                    default:
                        return this.OutputVoltage;
                }
            }

            set
            {
                // A null value is ignored, and anything else is parsed from its ToString text. If
                // parsing fails, the stored value stays the same, but the notification and message
                // below still go out, so the view re-reads the old value.
                if (this.ComponentPinDataModels == null || value == null)
                {
                    return;
                }

                switch (this.DeviceType)
                {
                    case DeviceType.ICCurrent:
                        ElectricCurrentValue current;
                        if (ElectricCurrentValue.TryParse(value.ToString(), out current))
                        {
                            this.Current = current;
                        }
                        break;
                    case DeviceType.Resistor:
                        ElectricResistanceValue resistance;
                        if (ElectricResistanceValue.TryParse(value.ToString(), out resistance))
                        {
                            this.Resistance = resistance;
                        }
                        break;
                    default:
                        ElectricVoltageValue outputVoltage;
                        if (ElectricVoltageValue.TryParse(value.ToString(), out outputVoltage))
                        {
                            this.OutputVoltage = outputVoltage;
                        }
                        break;
                }

                OnPropertyChanged("Parameter");
                // Other views listen for this message. This instance receives it too and refreshes
                // InputVoltage.
                this.Messenger.Send(new ComponentPropertyChangedMessage(this, this.ComponentPinDataModels));
            }
        }

        /// <summary>
        /// Worked out on every read as the highest voltage source in the network. It is not cached,
        /// so raising a property change is enough to refresh it.
        /// </summary>
        public ElectricVoltageValue InputVoltage => new ElectricVoltageValue(this.GetNominalVoltage(), ElectricVoltageUnit.Volt);

        public ElectricVoltageValue OutputVoltage
        {
            get { return this.outputVoltage; }
            set
            {
                // When SetAndRun reports a change, the value is converted to volts before it is
                // stored. For example, 1500 mV is written as 1.5.
                if (this.SetAndRun(ref this.outputVoltage, value, ApplyRules))
                {
                    this.repository.SetVoltageForLoadVRM(this.Document, this.FirstComponentPinDataModel, this.outputVoltage.ConvertTo(ElectricVoltageUnit.Volt).Value);
                }
            }
        }

        private ElectricCurrentValue Current
        {
            get { return this.current; }
            set
            {
                // A properties view model is built before the change check, and it saves the IC
                // current parameters first. After that, the current is written in amps for the
                // first pin.
                var loadPropertiesViewModel = new LoadPropertiesViewModel(BorderBrush, Repository, this.messenger, ComponentPinDataModels, this.network, this.document);
                if (this.SetAndRun(ref this.current, value, ApplyRules))
                {
                    loadPropertiesViewModel.Current = value;
                    loadPropertiesViewModel.SaveICCurrentParameters();
                    this.repository.SetCurrentForPinModel(this.Document, this.FirstComponentPinDataModel, this.current.ConvertTo(ElectricCurrentUnit.Amp).Value);
                }
            }
        }

        private ElectricResistanceValue Resistance
        {
            get { return this.resistance; }
            set
            {
                if (this.SetAndRun(ref this.resistance, value, ApplyRules))
                {
                    // Stored in ohms whatever unit the user typed, so 2 kΩ is written as 2000.
                    this.repository.SetResistanceForLoadResistor(this.Document, this.FirstComponentPinDataModel, this.resistance.ConvertTo(ElectricResistanceUnit.Ohm).Value);
                }
            }
        }

        /// <summary>
        /// Null when the pin array is null or empty. Every read and write of the parameter uses
        /// only this pin.
        /// </summary>
        private IComponentPinDataModel FirstComponentPinDataModel => ComponentPinDataModels?.FirstOrDefault();

        /// <summary>
        /// When there are several pins, a count is shown instead of a value. For example, three
        /// pins show "3 Voltages".
        /// </summary>
        public string OutputVoltagesString => ComponentPinDataModels.Length > 1 ? $"{ComponentPinDataModels.Length} Voltages" : this.OutputVoltage.ToString();

        /// <summary>
        /// Each command is created on first access and then cached for later reads.
        /// </summary>
        public ICommand CrossProbeToComponentCommand => this.crossProbeToComponentCommand ?? (this.crossProbeToComponentCommand = new SimpleCommand(this.CrossProbeToComponentAction, this.CanCrossProbeToComponentAction));

        public ICommand ShowPropertiesCommand => this.showLoadPropertiesCommand ?? (this.showLoadPropertiesCommand = new SimpleCommand(this.ShowLoadPropertiesAction, this.CanEditItemAction));

        public ICommand DeleteItemCommand => this.deleteItemCommand ?? (this.deleteItemCommand = new SimpleCommand(this.Delete, this.CanDeleteItem));

        /// <summary>
        /// A null array is ignored. Otherwise the pins are replaced and the parameter is re-read
        /// for the new first pin. The value goes through the typed setter, so a changed value is
        /// validated again and written back.
        /// </summary>
        public void UpdateModel(IComponentPinDataModel[] newComponentPins)
        {
            if (newComponentPins == null)
            {
                return;
            }

            this.ComponentPinDataModels = newComponentPins;
            if (this.DeviceType == DeviceType.ICCurrent)
            {
                this.Current = new ElectricCurrentValue(this.repository.GetCurrentForLoadCurrent(this.FirstComponentPinDataModel), ElectricCurrentUnit.Amp);
            }
            else if (this.DeviceType == DeviceType.Resistor)
            {
                this.Resistance = new ElectricResistanceValue(this.repository.GetResistanceForLoadResistor(this.FirstComponentPinDataModel), ElectricResistanceUnit.Ohm);
            }
            else
            {
                this.OutputVoltage = new ElectricVoltageValue(this.repository.GetVoltageForLoadVRM(this.FirstComponentPinDataModel), ElectricVoltageUnit.Volt);
            }
        }
        /// <summary>
        /// Every single-property check also announces a simulation state change. A full ApplyRules
        /// with pins therefore sends three messages: one for the typed property, one for Parameter
        /// and one at the end.
        /// </summary>
        protected override void ApplyRules(string propertyName)
        {
            base.ApplyRules(propertyName);
            this.Messenger?.Send(new SimulationStateChangedMessage(this));
        }

        protected override void ApplyRules()
        {
            // Errors are cleared first so that failures from earlier values do not linger once a
            // value becomes valid.
            this.ClearErrors();

            if (this.ComponentPinDataModels != null)
            {
                if (DeviceType == DeviceType.ICCurrent)
                {
                    this.ApplyRules("Current");
                }
                else if (DeviceType == DeviceType.Resistor)
                {
                    this.ApplyRules("Resistance");
                }
                else
                {
                    this.ApplyRules("OutputVoltage");
                }
            }
            // This runs even without pins, and CheckParameterValue then passes.
            this.ApplyRules("Parameter");
            this.Messenger?.Send(new SimulationStateChangedMessage(this));
        }

        protected override void Delete()
        {
            base.Delete();
            // The instance disposes itself after deletion, which also unsubscribes it from the
            // messenger.
            this.Dispose();
        }

        /// <summary>
        /// Returns true when there are no pins. Otherwise it applies the same strictly-positive
        /// test to whichever value the device type selects.
        /// </summary>
        private bool CheckParameterValue(NotifyPropertyChangedBase viewModel, string propertyName)
        {
            if (this.ComponentPinDataModels == null)
            {
                return true;
            }

            if (DeviceType == DeviceType.ICCurrent)
            {
                return this.Current.Value > 0;
            }
            if (DeviceType == DeviceType.Resistor)
            {
                return this.Resistance.Value > 0;
            }
            return this.OutputVoltage.Value > 0; 
        }

        private void CrossProbeToComponentAction()
        {
            this.repository.CrossProbe(this.Component);
        }

        private void RefreshBorderColor()
        {
            // Only device types listed in ColoredDeviceTypes get a colour, chosen from the
            // component name. All others get a null brush.
            if (ComponentPinDataModels != null && ComponentColorGenerator.ColoredDeviceTypes.Contains(this.DeviceType))
            {
                BorderBrush = this.colorGenerator.GetColor(Name);
            }
            else
            {
                BorderBrush = null;
            }
        }

        private double GetNominalVoltage()
        {
            return this.repository.GetMaxVoltageSourceFromNetwork(this.document, this.network);
        }

        private bool CanDeleteItem()
        {
            return !this.document.IsReadOnly;
        }

        private bool CanCrossProbeToComponentAction()
        {
            return !this.document.IsReadOnly;
        }

        private bool CanEditItemAction()
        {
            // Editing is blocked in a read-only document, while validation errors exist, or while
            // MissingExtendedConnection is set.
            return !this.document.IsReadOnly && !this.HasValidationErrors && !this.MissingExtendedConnection;
        }

        private void ShowLoadPropertiesAction()
        {
            // The dialog edits a separate view model built from the current pins, so cancelling
            // leaves this instance unchanged.
            var loadPropertiesViewModel = new LoadPropertiesViewModel(BorderBrush, this.repository, this.messenger, ComponentPinDataModels, this.network, this.document);
            var loadPropertiesView = new LoadPropertiesView { DataContext = loadPropertiesViewModel };

            var title = $"{this.network?.Name} / {this.Name} {Resource.PDNAnalyzer_LoadProperties}";
            // The save button is enabled only while the dialog's view model has no errors.
            var window = loadPropertiesView.GetDialog(title, null, null, null, true, null, () => !loadPropertiesViewModel.HasErrors, false, Resource.PDNAnalyzer_SaveButton);
            // Caps the dialog height so that a load with many pins does not grow past 800.
            window.MaxHeight = 800;
            if (window.ShowDialog() == true)
            {
                // SaveChanges returns the resulting pins and reports through changed whether
                // anything was actually modified.
                var componentPinDataModels = loadPropertiesViewModel.SaveChanges(out var changed).ToArray();

                this.UpdateModel(componentPinDataModels);
                this.RefreshBorderColor();
                OnPropertyChanged("Parameter");
                if (changed)
                {
                    // Listeners are told only when something changed, but the local refresh above
                    // runs on every accept.
                    this.Messenger.Send(new ComponentPropertyChangedMessage(this, componentPinDataModels));
                }
            }
            // The dialog's view model is disposed whether the dialog was accepted or cancelled.
            loadPropertiesViewModel.Dispose();
        }

        private void OnComponentPropertiesChanged(ComponentPropertyChangedMessage message)
        {
            // The message content is ignored, because any component change can alter the network's
            // maximum source voltage.
            OnPropertyChanged("InputVoltage");
        }
    }
}
