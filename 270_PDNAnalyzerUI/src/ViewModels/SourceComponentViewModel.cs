/*
 * Represents one source component of a power network for display and editing: its voltage, a
 * border colour, up to four series elements found on its network, and commands to cross-probe,
 * edit or delete it. The voltage is read from the first pin model. When the user changes it, it is
 * written to every pin through the repository and announced with a
 * ComponentPropertyChangedMessage, and other instances that receive that message reload their
 * voltage. The properties dialog builds new pin models, after which voltage, colour and series
 * elements are refreshed and the network is notified.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Enums;
using PDNAnalyzer.UI.Extensions;
using PDNAnalyzer.UI.Helpers;
using PDNAnalyzer.UI.Infrastructure.Validation;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.UI.Properties;
using PDNAnalyzer.UI.View;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Dialogs;

namespace PDNAnalyzer.UI.ViewModels
{
    public class SourceComponentViewModel : ComponentViewModel
    {
        private readonly INetworkDataModel network;
        private readonly IComponentColorGenerator colorGenerator;
        private readonly IMessenger messenger;
        private readonly IPDNADocument document;
        private readonly IPDNARepository repository;
        private ICommand crossProbeToComponentCommand;
        private ICommand showPropertiesCommand;
        private ICommand deleteItemCommand;
        private ElectricVoltageValue voltage;
        private Brush borderBrush;
        /// <summary>
        /// Set while the voltage is loaded from the repository, so the Voltage setter skips writing
        /// it back and rebroadcasting. Without it, each reload would echo a message to every other
        /// source view model.
        /// </summary>
        private bool isInternalUpdate;

        public ObservableCollectionEx<KeyValuePair<IComponentDataModel, SeriesElementType>> SeriesElements { get; } =
            new ObservableCollectionEx<KeyValuePair<IComponentDataModel, SeriesElementType>>();

        public SourceComponentViewModel(
            IPDNARepository repository,
            IPDNADocument document,
            IMessenger messenger, 
            NetworkViewModel parentViewModel, 
            INetworkDataModel network,
            IComponentColorGenerator colorGenerator, 
            params IComponentPinDataModel[] componentPinDataModels) 
            : base(document, repository, messenger, parentViewModel, network, componentPinDataModels)
        {
            this.network = network;
            this.colorGenerator = colorGenerator;
            this.document = document;
            this.messenger = messenger;
            this.repository = repository;

            ParentNetworkViewModel = parentViewModel;

            // The voltage is loaded before the rule is added and ApplyRules runs, so validation
            // checks the stored value.
            UpdateVoltage(FirstComponentPinDataModel);

            // This rule rejects zero and negative voltages, so a source at 0 V shows the
            // zero-value error.
            Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(Voltage),
                Resource.PDNAnalyzer_Validation_ZeroValue, (_, _) => { return Voltage.Value > 0; }));

            RefreshBorderColor();
            UpdateSeriesElements();
            ApplyRules();

            Messenger.Register<ComponentPropertyChangedMessage>(this, ComponentPropertyChangedHandler);
        }

        public string Name => Component?.Designator ?? string.Empty;

        public bool CanEditSource => !document.IsReadOnly;
        public string DesignItemId => Component?.DesignItemId ?? string.Empty;
        public Brush BorderBrush
        {
            get => borderBrush;
            private set => Set(ref borderBrush, value);
        }
        public ElectricVoltageValue Voltage
        {
            get => voltage;
            set
            {
                if (Set(ref voltage, value))
                {
                    // User-driven changes reach the repository here; loads done by UpdateVoltage
                    // stop at this check.
                    if (!isInternalUpdate)
                    {
                        foreach (var pinModel in ComponentPinDataModels)
                        {
                            // The value is converted to volts first, so a value entered as 500 mV
                            // is stored as 0.5 on each pin.
                            repository.SetVoltageForSourcePinModel(document, pinModel, voltage.ConvertTo(ElectricVoltageUnit.V).Value);
                        }
                        Messenger.Send(
                            new ComponentPropertyChangedMessage(this, ComponentPinDataModels));
                    }
                }
            }
        }

        /// <summary>
        /// This is null when there are no pins, and UpdateVoltage then leaves Voltage as it was.
        /// </summary>
        private IComponentPinDataModel FirstComponentPinDataModel => ComponentPinDataModels?.FirstOrDefault();

        public ICommand CrossProbeToComponentCommand
        {
            get
            {
                return crossProbeToComponentCommand ??= new SimpleCommand(
                    CrossProbeToComponentAction,
                    CanCrossProbeToComponentAction);
            }
        }

        public ICommand ShowPropertiesCommand
        {
            get
            {
                return showPropertiesCommand ??= new SimpleCommand(ShowPropertiesAction, CanEditItemAction);
            }
        }

        public ICommand DeleteItemCommand
        {
            get
            {
                return deleteItemCommand ??= new SimpleCommand(Delete, CanDeleteItem);
            }
        }

        protected override void ApplyRules()
        {
            // Old errors are cleared before the base re-evaluates the rules, so a corrected value
            // stops showing its earlier error.
            ClearErrors();
            base.ApplyRules();
        }

        private void CrossProbeToComponentAction()
        {
            repository.CrossProbe(Component);
        }

        private bool CanDeleteItem()
        {
            return !document.IsReadOnly;
        }

        private bool CanCrossProbeToComponentAction()
        {
            return !document.IsReadOnly;
        }

        private bool CanEditItemAction()
        {
            // Editing also needs a valid state, so a zero voltage disables the properties command.
            return !document.IsReadOnly && !HasValidationErrors;
        }

        private void RefreshBorderColor()
        {
            // Only device types listed in ColoredDeviceTypes get a colour generated from the
            // designator. Every other type, and a view model without pins, gets a transparent
            // border.
            if (ComponentPinDataModels != null && ComponentColorGenerator.ColoredDeviceTypes.Contains(DeviceType))
            {
                BorderBrush = colorGenerator.GetColor(Name);
            }
            else
            {
                BorderBrush = new SolidColorBrush(Colors.Transparent);
            }
        }

        /// <summary>
        /// Fill in the collection of connected series elements (at most four) with their series element type.
        /// </summary>
        private void UpdateSeriesElements()
        {
            // Without a network there is nothing to query, and the existing list is kept as it is.
            if (network == null)
            {
                return;
            }

            SeriesElements.Clear();
            IEnumerable<ISeriesElementDataModel> seriesElementsFound =
                repository.GetSeriesElementModels(network);

            // The counter caps the list at four. For example, with six series elements found, the
            // first four are added and the loop returns on the fifth.
            var i = 1;
            foreach (ISeriesElementDataModel serie in seriesElementsFound)
            {
                if (i > 4)
                {
                    return;
                }
                SeriesElements.Add(new KeyValuePair<IComponentDataModel, SeriesElementType>(
                    serie.Component,
                    ElementTypeHelper.GetElementTypeByDesignator(serie.Component?.Designator)
                ));
                i++;
            }
        }

        private void ShowPropertiesAction()
        {
            var viewModel =
                new SourcePropertiesViewModel(
                    BorderBrush,
                    repository,
                    messenger,
                    ComponentPinDataModels,
                    network,
                    document);
            var view = new SourcePropertiesView { DataContext = viewModel };

            var networkIdentifier = $"{network?.Name} / {Name} {Resource.PDNAnalyzer_SourceProperties}";
            // The dialog refuses to close while the properties view model has validation errors.
            var window = DialogContentPresenter.GetDialog(view, networkIdentifier, isCloseButtonEnabled: true,
                canClose: () => !viewModel.HasErrors, helpSection: null,
                okButtonContent: Resource.PDNAnalyzer_SaveButton);

            if (window.ShowDialog() == true)
            {
                // SaveChanges reports through pinsUpdated whether the pins changed, and the pins
                // it returns replace this view model's own.
                IComponentPinDataModel[] newComponentPins = viewModel.SaveChanges(out bool pinsUpdated).ToArray();

                UpdateModel(newComponentPins);

                RefreshBorderColor();
                UpdateSeriesElements();
                // Raised explicitly so bindings re-read Voltage even when the reload left the
                // value unchanged.
                OnPropertyChanged(nameof(Voltage));

                // The network message goes out after every confirmed edit, while the component
                // message goes out only when pins were updated.
                Messenger.Send(new NetworkExtendedMessage(this, network));

                if (pinsUpdated)
                {
                    Messenger.Send(new ComponentPropertyChangedMessage(this, newComponentPins));
                }
            }
            // The dialog view model is disposed whether the dialog was confirmed or cancelled.
            viewModel.Dispose();
        }

        private void UpdateModel(IComponentPinDataModel[] newComponentPins)
        {
            ComponentPinDataModels = newComponentPins;

            UpdateVoltage(FirstComponentPinDataModel);
        }

        private void UpdateVoltage(IComponentPinDataModel componentPinDataModel)
        {
            if (componentPinDataModel != null)
            {
                isInternalUpdate = true;
                Voltage = new ElectricVoltageValue(repository.GetVoltageFromPinModel(componentPinDataModel), ElectricVoltageUnit.V);
                isInternalUpdate = false;
            }
        }

        private void ComponentPropertyChangedHandler(ComponentPropertyChangedMessage message)
        {
            // It ignores its own broadcasts, since this instance already holds the value it sent.
            if (message.Sender.Equals(this))
            {
                return;
            }

            UpdateVoltage(FirstComponentPinDataModel);
        }
    }
}
