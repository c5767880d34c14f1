using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Extensions;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Infrastructure.Validation;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.UI.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.UI.ViewModels
{
    /// <summary>
    /// Terminal view model
    /// </summary>
    public class TerminalModelViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// PDNA repository interface
        /// </summary>
        private readonly IPDNARepository repository;

        /// <summary>
        /// Terminal kind
        /// </summary>
        private readonly TerminalKind terminalKind;

        /// <summary>
        /// Terminal data model (could be null for brand new terminal)
        /// </summary>
        private readonly ITerminalDataModel terminal;

        /// <summary>
        /// Network data model
        /// </summary>
        private readonly INetworkDataModel network;

        /// <summary>
        /// PDNA document data model
        /// </summary>
        private readonly IPDNADocument document;

        /// <summary>
        /// Component/pin data model (could be null for brand new terminal)
        /// </summary>
        private readonly IComponentPinDataModel componentPinDataModel;

        /// <summary>
        /// Indicates if the terminal has been initialized or not
        /// </summary>
        private readonly bool isInitialized;

        /// <summary>
        /// Original net view model (it is used to detect net changes)
        /// </summary>
        private SelectableSimpleNetViewModel originalNet;

        /// <summary>
        /// Current net view model
        /// </summary>
        private SelectableSimpleNetViewModel currentNet;

        /// <summary>
        /// Current component view model (it is only used and visible for out terminals)
        /// </summary>
        private SelectableComponentViewModel currentComponent;

        /// <summary>
        /// Indicates if CurrentNet can be extended further or not
        /// It is True for out terminals only
        /// </summary>
        private bool canBeExtended;

        /// <summary>
        /// Order
        /// </summary>
        private string order;

        /// <summary>
        /// Series element name
        /// </summary>
        private string seriesElementName;

        /// <summary>
        /// Indicates if net extended or not
        /// </summary>
        private bool extended;

        /// <summary>
        /// Indicates if terminal has been modified (net or component has been changed) or not
        /// </summary>
        private bool isChanged;

        /// <summary>
        /// Indicates has the new terminal been added or not
        /// </summary>
        private bool isNewTerminal;

        /// <summary>
        /// Current sense component (it is only visible for Sense terminal)
        /// </summary>
        private SelectableComponentViewModel currentSense;

        /// <summary>
        /// Terminal voltage
        /// </summary>
        private ElectricVoltageValue voltage;

        /// <summary>
        /// Available nets observable collection
        /// </summary>
        public ObservableCollectionEx<SelectableSimpleNetViewModel> AvailableNets { get; } =
            new ObservableCollectionEx<SelectableSimpleNetViewModel>();

        /// <summary>
        /// Nets connected to current component observable collection
        /// </summary>
        public ObservableCollectionEx<SelectableSimpleNetViewModel> CurrentComponentConnectedNets { get; } =
            new ObservableCollectionEx<SelectableSimpleNetViewModel>();

        /// <summary>
        /// Available components observable collection
        /// </summary>
        public ObservableCollectionEx<SelectableComponentViewModel> AvailableComponents { get; } =
            new ObservableCollectionEx<SelectableComponentViewModel>();

        /// <summary>
        /// Available components for sense terminal observable collection
        /// </summary>
        public ObservableCollectionEx<SelectableComponentViewModel> AvailableSenseComponents { get; } =
            new ObservableCollectionEx<SelectableComponentViewModel>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentViewModel">Component or pin base parent view model</param>
        /// <param name="terminalKind">Terminal kind</param>
        /// <param name="terminal">Terminal data model (could be null for brand new terminal)</param>
        /// <param name="network">Network data model</param>
        /// <param name="componentPinDataModel">Component/pin data model (could be null for brand new terminal)</param>
        /// <param name="document">PDNA document data model</param>
        /// <param name="repository">PDNA repository interface</param>
        /// <param name="messenger">Messenger</param>
        public TerminalModelViewModel(
            BaseComponentPropertiesViewModel parentViewModel,
            TerminalKind terminalKind,
            ITerminalDataModel terminal,
            INetworkDataModel network,
            IComponentPinDataModel componentPinDataModel,
            IPDNADocument document,
            IPDNARepository repository,
            IMessenger messenger)
            : base(messenger)
        {
            ParentViewModel = parentViewModel;
            this.network = network;
            this.repository = repository;
            this.terminal = terminal;
            this.componentPinDataModel = componentPinDataModel;
            this.terminalKind = terminalKind;
            this.document = document;

            try
            {
                LoadTerminalData();
                SubscribeMessages();
                AddValidationRules();
            }
            finally
            {
                isInitialized = true;
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            UnsubscribeMessages();
            Rules.Clear();
        }

        /// <summary>
        /// Component or pin base parent view model
        /// </summary>
        public BaseComponentPropertiesViewModel ParentViewModel { get; }

        /// <summary>
        /// Component pin data model
        /// </summary>
        public IComponentPinDataModel ComponentPinDataModel => componentPinDataModel;

        /// <summary>
        /// Terminal kind
        /// </summary>
        public TerminalKind TerminalKind => terminalKind;

        /// <summary>
        /// Terminal data model
        /// </summary>
        public ITerminalDataModel Model => terminal;

        /// <summary>
        /// Current sense component (it is only visible for Sense terminal)
        /// </summary>
        public SelectableComponentViewModel CurrentSense
        {
            get => currentSense;
            set => Set(ref currentSense, value);
        }

        /// <summary>
        /// Current component
        /// </summary>
        public SelectableComponentViewModel CurrentComponent
        {
            get => currentComponent;
            set => Set(ref currentComponent, value);
        }

        /// <summary>
        /// Indicates if CurrentNet can be extended further or not
        /// It is True for out terminals only and can be false if CurrentNet is already maximum extended
        /// </summary>
        public bool CanBeExtended
        {
            get => canBeExtended;
            set => Set(ref canBeExtended, value);
        }
        
        /// <summary>
        /// Indicates if net extended or not
        /// </summary>
        public bool Extended
        {
            get => extended;
            set => Set(ref extended, value);
        }

        /// <summary>
        /// Output order
        /// </summary>
        public string Order
        {
            get => order;
            set => Set(ref order, value);
        }
        
        /// <summary>
        /// Series element name
        /// </summary>
        public string SeriesElementName
        {
            get => seriesElementName;
            set => Set(ref seriesElementName, value);
        }

        /// <summary>
        /// Indicates if terminal has been modified (net or component has been changed) or not
        /// </summary>
        public bool IsChanged
        {
            get => isChanged;
            set => Set(ref isChanged, value);
        }

        /// <summary>
        /// Indicates has the new terminal been added or not
        /// </summary>
        public bool IsNewTerminal
        {
            get => isNewTerminal;
            set => Set(ref isNewTerminal, value);
        }

        /// <summary>
        /// Original net view model (it is uses to detect net changes)
        /// </summary>
        public SelectableSimpleNetViewModel OriginalNet
        {
            get => originalNet;
            set => Set(ref originalNet, value);
        }

        /// <summary>
        /// Concatenated names of connected to current component nets
        /// </summary>
        public string CurrentComponentConnectedNetDescr => 
            string.Join(", ", CurrentComponentConnectedNets.Select(n => n.Name));

        /// <summary>
        /// Current net view model
        /// </summary>
        public SelectableSimpleNetViewModel CurrentNet
        {
            get => currentNet;
            set
            {
                // Keeps the net being replaced so that, for out terminals, its model and its index
                // in AvailableNets can be sent to the other out terminals, which insert it back at
                // that position.
                SelectableSimpleNetViewModel prevNet = currentNet;
                if (Set(ref currentNet, value))
                {
                    // A change is flagged only after construction, only for a terminal that is not
                    // new, and only when the net name differs by ordinal comparison from
                    // OriginalNet. Setting the net to null never sets the flag, and the net that
                    // LoadTerminalData picks never counts as a change.
                    IsChanged = isInitialized && !IsNewTerminal && currentNet != null && OriginalNet != null &&
                                !OriginalNet.Name.Equals(currentNet.Name, StringComparison.Ordinal);
                    // Any net change clears the series element name, even when the new net is
                    // null.
                    SeriesElementName = string.Empty;

                    var components = repository.GetAvailableComponentsForTerminalNet(document, currentNet?.Model)
                        .ToArray();
                    // When the new net has no available components, AvailableComponents and
                    // CurrentComponent keep their old values, so they can refer to the previous
                    // net.
                    if (components.Any())
                    {

                        // Change events are suppressed while the list is cleared and refilled, so
                        // bound controls see a single update instead of one per item.
                        using (AvailableComponents.DeclareSuppressChangeEventsBlock())
                        {
                            AvailableComponents.Clear();
                            AvailableComponents.AddRange(
                                components.Select(x => new SelectableComponentViewModel(Messenger, x))
                                    .OrderBy(x => x.Name, StringHelper.Comparator!));
                        }

                        // For a terminal with no stored component, the component of the pin model
                        // is preferred when the new net offers it. Otherwise the stored component
                        // is used when present, and the first component by name is the fallback.
                        if (terminal?.Component == null)
                        {
                            if (components.Contains(componentPinDataModel?.Component))
                            {
                                CurrentComponent = AvailableComponents.FirstOrDefault(x =>
                                    Equals(x.Model, componentPinDataModel?.Component));
                            }
                            else
                            {
                                CurrentComponent = AvailableComponents.FirstOrDefault(x =>
                                                       Equals(x.Model, terminal?.Component)) ??
                                                   AvailableComponents.FirstOrDefault();
                            }
                        }
                        else
                        {
                            CurrentComponent = AvailableComponents.FirstOrDefault(x =>
                                                   Equals(x.Model, terminal?.Component)) ??
                                               AvailableComponents.FirstOrDefault();
                        }
                    }

                    if (terminalKind.IsOutTerminal())
                    {
                        if (CurrentNet?.Model != null)
                        {
                            var powerNet = network.PowerNets.FirstOrDefault();
                            // An out terminal counts as extended whenever its net is not the first
                            // power net of the network. With no power nets, every non-null net
                            // counts as extended.
                            Extended = !Equals(CurrentNet.Model, powerNet);
                        }

                        // Sent on every change of an out terminal net, including the first
                        // assignment during construction. When prevNet is null or not in the list,
                        // the index is -1, and InsertBackAvailableNet then ignores the insert.
                        Messenger.Send(
                            new TerminalOutNetChangedMessage(
                                this, this, prevNet?.Model, AvailableNets.IndexOf(prevNet)));
                    }
                }
            }
        }

        /// <summary>
        /// Terminal voltage
        /// </summary>
        public ElectricVoltageValue Voltage
        {
            get => voltage;
            set => Set(ref voltage, value);
        }

        /// <summary>
        /// Out terminal index.
        /// Index is used to display proper power group names in the UI
        /// Index can be changed non sequentially after terminal deleting
        /// In this case must to manage power group name by your own
        /// </summary>
        public int Index => ParentViewModel.OutTerminals.IndexOf(this) + 1;

        /// <summary>
        /// Removes nets that are already in use by other out terminals
        /// </summary>
        public void ExcludeAnotherOutNets()
        {
            if (!TerminalKind.IsOutTerminal())
            {
                return;
            }

            // The query is deferred, so it reads the current nets of all out terminals when it is
            // enumerated. This terminal's own net is kept by the check below.
            var currentNets = ParentViewModel.OutTerminals
                .Where(outTerminal => outTerminal?.CurrentNet != null)
                .Select(outTerminal => outTerminal.CurrentNet.Model);

            // The matches are copied with ToArray before anything is removed, because
            // AvailableNets cannot be changed while it is being enumerated.
            foreach (var net in AvailableNets
                         .Where(net => currentNets.Contains(net.Model))
                         .ToArray())
            {
                if (!Equals(net?.Model, CurrentNet?.Model))
                {
                    AvailableNets.Remove(net);
                }
            }
        }

        /// <summary>
        /// Adds net to available nets collection
        /// </summary>
        /// <param name="net">Net to add</param>
        public void AddAvailableNet(INetDataModel net)
        {
            // Duplicates are compared by model equality, so adding a net that is already listed
            // does nothing, including any change to the selection.
            if (AvailableNets.Any(netViewModel => Equals(netViewModel.Model, net)))
            {
                return;
            }

            AvailableNets.Add(new SelectableSimpleNetViewModel(Messenger, net));

            if (CurrentNet == null)
            {
                // The first net added to an empty selection prefers the net stored on the
                // terminal. If that net is not listed yet, any available net is taken as the
                // fallback.
                CurrentNet = AvailableNets.FirstOrDefault(simpleNetViewModel =>
                                 terminal != null && Equals(simpleNetViewModel.Model, terminal.Net)) ??
                             AvailableNets.FirstOrDefault();
            }

            SortAvailableNets();
        }

        /// <summary>
        /// Removes net from available nets collection
        /// </summary>
        /// <param name="net">Net to remove</param>
        public void RemoveAvailableNet(INetDataModel net)
        {
            var netViewModel = AvailableNets.FirstOrDefault(netViewModel => Equals(netViewModel.Model, net));
            if (netViewModel != null)
            {
                AvailableNets.Remove(netViewModel);
            }

            // Removing the selected net does not clear CurrentNet. A new selection is picked only
            // when nothing was selected.
            if (CurrentNet == null)
            {
                CurrentNet = AvailableNets.FirstOrDefault();
            }

            SortAvailableNets();
        }

        /// <summary>
        /// Update AvailableSense components
        /// </summary>
        public void UpdateAvailableSenseComponents()
        {
            // Sense components depend on both the selected net and the selected component, so the
            // list is left unchanged until both are set.
            if (terminalKind != TerminalKind.SensePlus ||
                CurrentNet == null ||
                CurrentComponent == null)
            {
                return;
            }

            var availableComponents = repository.GetAvailableSenseComponents(document, CurrentComponent.Model, CurrentNet.Model);

            AvailableSenseComponents.Clear();
            AvailableSenseComponents.AddRange(
                availableComponents
                    .Select(component => new SelectableComponentViewModel(Messenger, component))
                    .OrderBy(x => x.Name, StringHelper.Comparator!));

            // Each refresh resets the sense selection to the first component by name, or to null
            // when none are available.
            CurrentSense = AvailableSenseComponents.FirstOrDefault();
        }

        /// <summary>
        /// Update current net
        /// </summary>
        /// <param name="selectableSimpleNetViewModel">Net view model</param>
        public void UpdateNet(SelectableSimpleNetViewModel selectableSimpleNetViewModel)
        {
            // The backing fields are written directly, so no change notification is raised,
            // IsChanged is not recomputed, and the components are not reloaded. The net also
            // becomes the new baseline for change detection.
            currentNet = selectableSimpleNetViewModel;
            originalNet = selectableSimpleNetViewModel;
        }

        /// <summary>
        /// Loads terminal data
        /// </summary>
        private void LoadTerminalData()
        {
            List<INetDataModel> nets = repository
                .GetAvailableNetsForTerminalKind(document, terminalKind, network, componentPinDataModel)
                .ToList();
            // Manual extend nets must be in the list before the view models are built, so In
            // terminals can select the output net of a series element.
            AddExtendNetsForInTerminal(nets);

            using (AvailableNets.DeclareSuppressChangeEventsBlock())
            {
                AvailableNets.Clear();
                AvailableNets.AddRange(
                    nets
                        .Select(netDataModel => new SelectableSimpleNetViewModel(Messenger, netDataModel))
                        .OrderBy(netViewModel => netViewModel.Name, StringHelper.Comparator!));
            }

            // Runs before the default net is picked, so an out terminal does not default to a net
            // that another out terminal already holds.
            ExcludeAnotherOutNets();

            if (terminal?.Net == null)
            {
                // These kinds default to the first ground net of the network that is in the
                // available list. All other kinds default to the first power net. Either way, the
                // first net by name is the fallback.
                if (terminalKind == TerminalKind.Load ||
                    terminalKind == TerminalKind.In ||
                    terminalKind == TerminalKind.Out ||
                    terminalKind == TerminalKind.SenseMinus)
                {
                    INetDataModel groundNet = network.GroundNets
                        .FirstOrDefault(netDataModel => nets.Contains(netDataModel));
                    CurrentNet = AvailableNets.FirstOrDefault(simpleNetViewModel =>
                    Equals(simpleNetViewModel.Model, groundNet)) ?? AvailableNets.FirstOrDefault();
                }
                else
                {
                    INetDataModel groundNet = network.PowerNets
                        .FirstOrDefault(netDataModel => nets.Contains(netDataModel));
                    CurrentNet = AvailableNets.FirstOrDefault(simpleNetViewModel =>
                        Equals(simpleNetViewModel.Model, groundNet)) ?? AvailableNets.FirstOrDefault();
                }
            }
            else
            {
                // A source component keeps its stored net selectable even if the repository did
                // not list it. Here terminal is non-null, so the null branch below never runs.
                AddHimselfAvailableNet();
                CurrentNet = terminal == null
                    ? AvailableNets.FirstOrDefault()
                    : AvailableNets.FirstOrDefault(simpleNetViewModel =>
                          Equals(simpleNetViewModel.Model, terminal.Net)) ?? AvailableNets.FirstOrDefault();
            }

            SortAvailableNets();

            // The baseline for IsChanged is captured only after the initial selection. Before
            // isInitialized is set, setting CurrentNet never flags a change.
            OriginalNet = CurrentNet;
            // Voltage comes from the parent view model for this pin or component, in volts. For
            // example, a device voltage of 1.2 gives 1.2 V, and a value of 0 fails the Voltage
            // rule on out terminals.
            Voltage = new ElectricVoltageValue(
                ParentViewModel.GetDeviceVoltage(componentPinDataModel), ElectricVoltageUnit.Volt);
            OnPropertyChanged(nameof(AvailableNets));

            using (CurrentComponentConnectedNets.DeclareSuppressChangeEventsBlock())
            {
                CurrentComponentConnectedNets.Clear();
                // Only nets that are both available and connected to the current component,
                // matched by name, are shown. With no current component, the list stays empty.
                List<string> componentNets = currentComponent?.Model?.ConnectedNets.ToList();
                if (componentNets != null)
                {
                    CurrentComponentConnectedNets.AddRange(
                        nets
                        .Where(netDataModel => componentNets.Contains(netDataModel.Name))
                        .Select(netDataModel => new SelectableSimpleNetViewModel(Messenger, netDataModel))
                        .OrderBy(netViewModel => netViewModel.Name, StringHelper.Comparator!));
                }
            }

            OnPropertyChanged(nameof(CurrentComponentConnectedNets));
        }

        /// <summary>
        /// Add "Extended" nets for In terminals
        /// </summary>
        /// <param name="nets">Collection of nets to add "Extended" nets if any</param>
        private void AddExtendNetsForInTerminal(ICollection<INetDataModel> nets)
        {
            if (!TerminalKind.IsInTerminal())
            {
                return;
            }

            foreach (var net in repository.GetSeriesElementModels(network)
                         .Where(seriesElement => seriesElement.ExtendNetType == ExtendNetType.Manual)
                         .Select(seriesElement => seriesElement.OutTerminal.Net))
            {
                if (!nets.Contains(net))
                {
                    nets.Add(net);
                }
            }
        }

        /// <summary>
        /// Add terminal net to available nets collection if not already added and if the component is a network source
        /// </summary>
        private void AddHimselfAvailableNet()
        {
            // A precondition is that componentPinDataModel and terminal are non-null, because both
            // are dereferenced here. The method is only reached when terminal.Net is set.
            if (componentPinDataModel.IsSource(network) &&
                AvailableNets.Any(simpleNetViewModel =>
                    Equals(simpleNetViewModel.Model, terminal.Net)) == false)
            {
                var selectableSimpleNetViewModel = new SelectableSimpleNetViewModel(Messenger, terminal.Net);
                if (!AvailableNets.Contains(selectableSimpleNetViewModel))
                {
                    AvailableNets.Add(selectableSimpleNetViewModel);
                }
            }

            SortAvailableNets();
        }

        /// <summary>
        /// Sorts available nets by net name
        /// </summary>
        private void SortAvailableNets()
        {
            // Sorting can reset the selection in the bound combo box, so the selected net is put
            // back afterwards. Because it is the same object, the setter raises no change.
            var oldNet = CurrentNet;
            AvailableNets.Sort(model => model.Name, StringHelper.Comparator!);
            CurrentNet = oldNet;
        }

        /// <summary>
        /// Subscribes to UI messages
        /// </summary>
        private void SubscribeMessages()
        {
            Messenger.Register<TerminalOutNetChangedMessage>(this, TerminalOutNetChangedMessageHandler);
            Messenger.Register<TerminalOutNetDeletedMessage>(this, TerminalOutNetDeletedMessageHandler);
        }

        /// <summary>
        /// Unsubscribes from UI messages
        /// </summary>
        private void UnsubscribeMessages()
        {
            Messenger.Unregister<TerminalOutNetChangedMessage>(this, TerminalOutNetChangedMessageHandler);
            Messenger.Unregister<TerminalOutNetDeletedMessage>(this, TerminalOutNetDeletedMessageHandler);
        }

        /// <summary>
        /// Adds terminal UI validation rules
        /// </summary>
        private void AddValidationRules()
        {
            if (!TerminalKind.IsOutTerminal())
            {
                return;
            }

            // Validation applies only to out terminals. The voltage must be strictly positive, and
            // at least one net must be available.
            Rules.Add(new DelegateRule<NotifyPropertyChangedBase?>(
                "Voltage", Resource.PDNAnalyzer_Validation_ZeroValue, CheckRequiredValue));
            Rules.Add(new DelegateRule<NotifyPropertyChangedBase?>(
                "AvailableNets", Resource.PDNAnalyzer_Validation_NoAvailableValues, CheckAvailableNets));

            ApplyRules();
        }

        /// <summary>
        /// Handles out terminal net changes
        /// </summary>
        /// <param name="args">Message args</param>
        private void TerminalOutNetChangedMessageHandler(TerminalOutNetChangedMessage args)
        {
            if (!terminalKind.IsOutTerminal())
            {
                return;
            }

            // Another out terminal has taken a net, so that net is removed here unless it is this
            // terminal's own selection. When no net matches the name, null is passed to Remove,
            // which then removes nothing.
            if (CurrentNet != null && args.Terminal.CurrentNet != null &&
                !Equals(args.Terminal.CurrentNet.Model, CurrentNet.Model))
            {
                var netViewModel = AvailableNets.FirstOrDefault(netViewModel =>
                    netViewModel.Model.Name.Equals(args.Terminal.CurrentNet.Model.Name, StringComparison.Ordinal));
                AvailableNets.Remove(netViewModel);
            }

            // The net the sender gave up becomes free again, so it is put back at its old index.
            // If the index is past the current end, the net is not put back.
            InsertBackAvailableNet(args.PreviousNetViewModel, args.PreviousNetIndex);
            UpdateAvailableSenseComponents();
        }

        /// <summary>
        /// Handles out terminal net deletion (for current out terminal the deleting net is removed from collection)
        /// </summary>
        /// <param name="args">Message args</param>
        private void TerminalOutNetDeletedMessageHandler(TerminalOutNetDeletedMessage args)
        {
            if (!TerminalKind.IsOutTerminal())
            {
                return;
            }

            InsertBackAvailableNet(args.DeletedNet, args.NetIndex);
            SortAvailableNets();
        }

        /// <summary>
        /// Returns net back to collection using pre-saved index
        /// It is usefull when SelectedNet is changed and old net could be returned back
        /// in the same place where it was taken (after combobox items resort)
        /// </summary>
        /// <param name="net">Net to insert back</param>
        /// <param name="index">Index</param>
        private void InsertBackAvailableNet(INetDataModel? net, int index)
        {
            // The index must fall within the existing items or equal Count, which appends the net.
            // A net that is already listed is never inserted twice.
            if (net != null &&
                !AvailableNets.Any(netViewModel => netViewModel.Model.Equals(net)) &&
                index >= 0 && index <= AvailableNets.Count)
            {
                AvailableNets.Insert(index, new SelectableSimpleNetViewModel(Messenger, net));
            }
        }

        /// <summary>
        /// Validation rule to check if value isn't entered (zero voltage value)
        /// </summary>
        protected virtual bool CheckRequiredValue(NotifyPropertyChangedBase? source, string propertyName)
        {
            if (propertyName == nameof(Voltage))
            {
                return Voltage.Value > 0.0d;
            }

            return true;
        }

        /// <summary>
        /// Validation rule to check that there are any available nets in the list
        /// </summary>
        private bool CheckAvailableNets(NotifyPropertyChangedBase? source, string propertyName)
        {
            // The rule passes for every other property. For AvailableNets, it fails only when the
            // list is empty.
            return propertyName != nameof(AvailableNets) || AvailableNets.Any();
        }

        /// <inheritdoc/>
        public override string ToString() =>
            $"{terminalKind} Net:\"{currentNet?.Model}\" Component:\"{currentComponent?.Model}\"";
    }
}
