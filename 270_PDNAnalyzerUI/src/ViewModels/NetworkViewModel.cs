/*
 * Presents one power network (a power/ground net pair) as a node in a tree of networks, with its
 * sources, loads, DC drop limit and simulation result. The constructor builds the child networks
 * recursively, loads source and load component view models, reads the drop-limit settings from the
 * model and then subscribes to messenger broadcasts. Later changes arrive as messages (network
 * updated, extended, restructured, component changed). These reload components, rebuild children,
 * recompute validation flags or mark results outdated. Commands start simulations over the
 * network's related tree, open the source, load and extension dialogs, delete the network and
 * switch views. Disposal works down through children and components and clears stored reports.
 */
using PDNAnalyzer.UI.Extensions;
using PDNAnalyzer.UI.View;
using PDNAnalyzer.UI.Helpers;
using PDNAnalyzer.UI.Infrastructure;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Messages;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Data.Dimensional;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Repositories;
using Infrastructure.Messaging.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using MessageBox = Melnotro.Controls.Wpf.Dialogs.MessageBox;

namespace PDNAnalyzer.UI.ViewModels;

public sealed partial class NetworkViewModel : ViewModelBase, IDisposable
{
    /// <summary>
    /// Placed between extended net names, so each name after the first starts a new bullet line.
    /// </summary>
    private const string ExtendedNetsSeparator = "\n • ";

    private readonly IComponentColorGenerator colorGenerator;
    private readonly INetworkTreeManager treeManager;
    private readonly IMessenger messenger;
    private readonly IPDNADocument document;
    private readonly IPDNARepository repository;
    private readonly IMainViewModel mainViewModel;

    /// <summary>
    /// Maps each drop-limit kind to its display text. It is static, so all instances share it, and
    /// it is exposed through DcDropLimitsList for the limit selector.
    /// </summary>
    private static readonly Dictionary<DropLimits, string> dcdropLimits = new Dictionary<DropLimits, string>
    {
        { DropLimits.Custom, Properties.Resource.PDNAnalyzer_DcDrop_Custom },
        { DropLimits.ThreePercents, Properties.Resource.PDNAnalyzer_DcDrop_ThreePercent },
        { DropLimits.FivePercents, Properties.Resource.PDNAnalyzer_DcDrop_FivePercent },
        { DropLimits.TenPercents, Properties.Resource.PDNAnalyzer_DcDrop_TenPercent }
    };

    /// <summary>
    /// Set only as the last constructor step. While it is false, the DcDropLimitKind and
    /// DcDropLimitValue setters update local state but skip writing to the repository, so loading
    /// values from the model does not write them back or reset results.
    /// </summary>
    private readonly bool isInitialized;

    /// <summary>
    /// Filled by ValidateModels. The list and its tooltip text are refreshed only when nets are
    /// found missing.
    /// </summary>
    private bool hasMissingNets;
    private string missingNetsString;
    private IEnumerable<INetDataModel> missingNets;

    private bool simulationOutdated;
    private AnalyzeResultViewModel analyzeResult;
    private bool isExpanded = true;
    private DropLimits dcDropLimitKind;
    private ElectricVoltageMillivoltValue dcDropLimitValue;
    private ICommand deleteCommand;
    private SimpleCommand analyzeCommand;
    private SimpleCommand showOnPcbCommand;
    private RelayCommand<FrameworkElement> viewReportCommand;
    private SimpleCommand manageSourceCommand;
    private SimpleCommand manageLoadsCommand;
    private RelayCommand<FrameworkElement> switchToTreeViewCommand;
    private ICommand openExtensionsManagerCommand;

    /// <summary>
    /// The parentNetwork argument is null for a root node. Each child built by LoadChildren
    /// receives this instance, which links the tree upward for ParentNetwork and
    /// GetNetworkTreeToAnalyze.
    /// </summary>
    public NetworkViewModel(IPDNADocument document, INetworkDataModel model, IPDNARepository repository, IMainViewModel mainViewModel,
        IMessenger messenger, IComponentColorGenerator colorGenerator, NetworkViewModel parentNetwork)
        : base(messenger)
    {
        this.mainViewModel = mainViewModel;
        treeManager = mainViewModel.GetTreeManager();
        this.messenger = messenger;
        this.document = document;
        this.repository = repository;
        this.colorGenerator = colorGenerator;
        Model = model ?? throw new ArgumentNullException(nameof(model));
        ParentNetwork = parentNetwork;
        // Items must exist before LoadChildren fills it. HasErrors and GetVrmFromChildren also
        // read it.
        Items = new ObservableCollectionEx<NetworkViewModel>();
        LoadChildren();
        // Runs after the children are built. It loads sources before the analysis settings because
        // percentage limits are computed from the maximum source voltage.
        LoadDetails();
        // Subscribes only after loading, so broadcasts cannot reach a half-built instance.
        SubscribeMessages();
        isInitialized = true;
    }

    /// <summary>
    /// Disposes child networks first, so the whole subtree unsubscribes. Then this node detaches
    /// its own handlers and components and drops stored reports for its model.
    /// </summary>
    public void Dispose()
    {
        DisposeItems();
        UnregisterMessages();
        DisposeComponents();
        repository.ClearReportsByNetworks(new[] { Model });
    }
    
    /// <summary>
    /// Replaced with a new source on each AnalyzeAction run; the token of the current run goes to
    /// RunSimulationAsync. It stays null until the first analysis.
    /// </summary>
    public CancellationTokenSource AnalyzeCancellationTokenSource { get; private set; }

    /// <summary>
    /// A missing net in the parent network also counts as an error here, so a child cannot be
    /// analysed while its parent is incomplete.
    /// </summary>
    public bool HasValidationErrors =>
        HasLoadsWithMissingExtendConnection || HasMissingNets ||
        (ParentNetwork != null && ParentNetwork.HasMissingNets);

    public bool HasLoadsWithMissingExtendConnection =>
        LoadViewModels.Any(loadComponent => loadComponent.MissingExtendedConnection);

    public bool HasMissingNets
    {
        get => hasMissingNets;
        set => Set(ref hasMissingNets, value, nameof(HasMissingNets));
    }

    public string MissingNetsString
    {
        get => missingNetsString;
        set => Set(ref missingNetsString, value, nameof(MissingNetsString));
    }

    public IEnumerable<INetDataModel> MissingNets
    {
        get => missingNets;
        set => Set(ref missingNets, value, nameof(MissingNets));
    }

    /// <summary>
    /// A message goes out only when the value actually changes to true. Repeated true assignments
    /// and resets to false send nothing.
    /// </summary>
    public bool SimulationOutdated
    {
        get => simulationOutdated;
        set
        {
            if (Set(ref simulationOutdated, value, nameof(SimulationOutdated)) && value)
            {
                messenger.Send(new NetworkOutdatedMessage(this));
            }
        }
    }

    public string PowerNetName => Model.GetPowerNetName();

    public string GroundNetName => Model.GetGroundNetName();

    /// <summary>
    /// Queried from the repository on every read, so the array reflects the current extensions once
    /// OnNetworkExtendedMessage raises the change notification.
    /// </summary>
    public INetDataModel[] ExtendedPowerNets => repository.GetExtendedPowerNets(Model).ToArray();

    public string ExtendedPowerNetsDescription => GetExtendedNetsDescription(ExtendedPowerNets);

    public INetDataModel[] ExtendedGroundNets => repository.GetExtendedGroundNets(Model).ToArray();

    public string ExtendedGroundNetsDescription => GetExtendedNetsDescription(ExtendedGroundNets);

    internal INetworkDataModel Model { get; }

    internal NetworkViewModel ParentNetwork { get; }

    internal bool HasParentNetwork => ParentNetwork != null;

    public AnalyzeResultViewModel AnalyzeResult
    {
        get => analyzeResult;
        set => Set(ref analyzeResult, value, nameof(AnalyzeResult));
    }

    public bool IsAnalyzeResultAvailable => AnalyzeResult != null;

    public bool IsSimulationSuccess => AnalyzeResult is { Success: true };

    public Dictionary<DropLimits, string> DcDropLimitsList => dcdropLimits;

    /// <summary>
    /// Changing the kind persists it and recomputes the millivolt limit for the percentage kinds.
    /// Choosing Custom keeps the current value as the custom starting point.
    /// </summary>
    public DropLimits DcDropLimitKind
    {
        get => dcDropLimitKind;
        set
        {
            // Stops when the setter reports no change, so reselecting the same kind neither writes
            // to the repository nor recalculates anything.
            if (!SetAndNotifyChangedProperties(ref dcDropLimitKind, value, nameof(IsDcDropLimitCustom)))
            {
                return;
            }

            if (!isInitialized)
            {
                return;
            }

            repository.SetDropLimitKind(document, Model, value);
            // For percentage kinds this assigns DcDropLimitValue. Once initialized, that setter
            // persists the value and resets this network's simulation results.
            SetDCDropLimitForPercentageValues();
        }
    }

    /// <summary>
    /// Custom editing is blocked while nets are missing, even when the kind is Custom.
    /// </summary>
    public bool IsDcDropLimitCustom => DcDropLimitKind == DropLimits.Custom && !HasMissingNets;

    public ElectricVoltageMillivoltValue DcDropLimitValue
    {
        get => dcDropLimitValue;
        set
        {
            if (!Set(ref dcDropLimitValue, value, nameof(DcDropLimitValue)))
            {
                return;
            }

            if (!isInitialized)
            {
                return;
            }

            // The value is stored in volts: a 50 mV limit is saved as 0.05.
            repository.SetDcDropLimit(document, Model, value.ConvertTo(ElectricVoltageUnit.Volts).Value);
            // Any change of the limit invalidates earlier results for this network.
            // RefreshAnalysisResults then updates the bindings and clears reports.
            repository.ResetSimulationResults(document, mainViewModel?.GetSimulatorInfo(), new[] { Model });
            RefreshAnalysisResults();
        }
    }

    public ObservableCollectionEx<SourceComponentViewModel> SourceViewModels { get; set; } = new();

    public ObservableCollectionEx<LoadComponentViewModel> LoadViewModels { get; set; } = new();

    /// <summary>
    /// Raises the notification even when the value is unchanged. RestoreCurrentExpandState relies
    /// on this setter to reapply saved states after children are rebuilt.
    /// </summary>
    public bool IsExpanded
    {
        get => isExpanded;
        set
        {
            isExpanded = value;
            OnPropertyChanged(nameof(IsExpanded));
        }
    }

    /// <summary>
    /// Recurses through Items, so an error anywhere in the subtree disables this node's analyze,
    /// show and report commands.
    /// </summary>
    public override bool HasErrors => base.HasErrors
        || LoadViewModels.Any(loadComponentViewModel => loadComponentViewModel.HasErrors)
        || SourceViewModels.Any(sourceComponentViewModel => sourceComponentViewModel.HasErrors)
        || Items.Any(networkViewModel => networkViewModel.HasErrors)
        || HasValidationErrors;

    public ObservableCollection<NetworkViewModel> Items { get; set; }

    /// <summary>
    /// Each command is created lazily on first access and then reused. UpdateCommands refreshes the
    /// can-execute state of all of them except this one.
    /// </summary>
    public ICommand DeleteCommand => deleteCommand ??= new SimpleCommand(DeleteAction, CanEditDocument);

    public SimpleCommand AnalyzeCommand => analyzeCommand ??= new SimpleCommand(AnalyzeAction, CanAnalyzeAction);

    public SimpleCommand ShowOnPcbCommand => showOnPcbCommand ??= new SimpleCommand(ShowOnPcb, CanShowOnPcb);

    public RelayCommand<FrameworkElement> ViewReportCommand =>
        viewReportCommand ??= new RelayCommand<FrameworkElement>(ViewReportAction, CanViewReportAction);

    public SimpleCommand ManageSourcesCommand =>
        manageSourceCommand ??= new SimpleCommand(ManageSourceAction, CanAddComponents);

    public SimpleCommand ManageLoadsCommand => manageLoadsCommand ??= new SimpleCommand(ManageLoadsAction, CanAddComponents);

    /// <summary>
    /// Delegates to a command registered on the main view model's proxy by name, passing this
    /// network and the view that invoked it.
    /// </summary>
    public RelayCommand<FrameworkElement> SwitchToTreeViewCommand =>
        switchToTreeViewCommand ??= new RelayCommand<FrameworkElement>(view =>
        {
            mainViewModel.CommandProxy.ExecuteCommand("SwitchToTreeView",
                new TreeViewCommandData { NetworkViewModel = this, View = view});
        }, view =>
        {
            return mainViewModel.CommandProxy.CanExecuteCommand("SwitchToTreeView",
                new TreeViewCommandData { NetworkViewModel = this, View = view});
        });

    public ICommand OpenExtensionsManagerCommand => openExtensionsManagerCommand ??= new SimpleCommand
        (OpenExtensionsManager, CanOpenExtensionsManager);

    /// <summary>
    /// Returns one representative pin per distinct non-null component. For pins A1, A2 on component
    /// A and B1 on B it yields A1 and B1. Pins with no component are dropped.
    /// </summary>
    private static IEnumerable<IComponentPinDataModel> GetUniqueVoltageRegulators(IComponentPinDataModel[] vrmLoads)
    {
        return vrmLoads.Where(componentPin => componentPin.Component != null)
            .Select(componentPin => componentPin.Component).Distinct().Select(component =>
                vrmLoads.FirstOrDefault(componentPin => componentPin.Component?.Equals(component) == true))
            .Where(componentPin => componentPin != null);
    }

    /// <summary>
    /// Same grouping as GetUniqueVoltageRegulators: the first pin of each distinct component.
    /// Unlike that method, pins are not filtered for a null component.
    /// </summary>
    private static IEnumerable<IComponentPinDataModel> GetUniqueVoltageSource(IComponentPinDataModel[] components)
    {
        return components.Select(pinDataModel => pinDataModel.Component).Distinct()
            .Select(componentDataModel =>
                components.FirstOrDefault(componentPinDataModel => componentPinDataModel.Component.Equals(componentDataModel)))
            .Where(componentPin => componentPin != null);
    }

    private static string GetExtendedNetsDescription(IEnumerable<INetDataModel> nets)
    {
        // Nets VCC1 and VCC2 give the resource prefix, then " \n • VCC1\n • VCC2". An empty
        // sequence leaves the prefix with a trailing bullet and no name.
        return Properties.Resource.PDNAnalyzer_ExtendedWith + " \n • " + string.Join(ExtendedNetsSeparator, nets.Select(net => net.Name));
    }

    /// <summary>
    /// Called for child networks after a successful parent run. It does nothing when the document's
    /// results hold no entry for this network, so an old AnalyzeResult stays in place.
    /// </summary>
    public void UpdateAnalysisResults(bool status)
    {
        if (!document.SimulationResults.NetworksResult.Any(x => Equals(x.Network, Model)))
        {
            return;
        }

        AnalyzeResult = new AnalyzeResultViewModel { Success = status };
        RefreshAnalysisResults();
        OnPropertyChanged(nameof(IsAnalyzeResultAvailable));
        OnPropertyChanged(nameof(IsSimulationSuccess));
    }

    /// <summary>
    /// Copies the repository's figures into AnalyzeResult only after a successful run. It then
    /// pushes success down to every direct child, which in turn recurses into its own children.
    /// </summary>
    public void RefreshAnalysisResults()
    {
        if (AnalyzeResult is { Success: true })
        {
            var analyzeResults = repository.GetAnalyzeResults(document, Model);
            if (analyzeResults == null)
            {
                // An early return here also skips clearing reports and the change notifications
                // below.
                return;
            }

            AnalyzeResult.Success = true;
            AnalyzeResult.Passed = analyzeResults.Passed;
            AnalyzeResult.CurrentDensity = analyzeResults.CurrentDensity;
            // Formats the density in the main view model's current unit; the final argument is
            // passed to the helper as 3.
            AnalyzeResult.CurrentDensityStr = DensityValueHelper.ConvertDensityDoubleToEngineerString(
                analyzeResults.CurrentDensity, mainViewModel.CurrentDensityUnit, 3);
            AnalyzeResult.CurrentDensityPercent = analyzeResults.CurrentDensityPercent;
            AnalyzeResult.VoltageDrop = new ElectricVoltageValue(analyzeResults.VoltageDrop, ElectricVoltageUnit.Volts);
            AnalyzeResult.VoltageDropPercent = analyzeResults.VoltageDropPercent;
            AnalyzeResult.MaxViaCurrent = new ElectricCurrentValue(analyzeResults.MaxViaCurrent, ElectricCurrentUnit.Amperes);
            AnalyzeResult.MaxViaCurrentPercent = analyzeResults.MaxViaCurrentPercent;

            foreach (var networkViewModel in Items)
            {
                networkViewModel.UpdateAnalysisResults(true);
            }
        }

        // Runs on failure or no result too, so reports made from earlier results are discarded
        // whenever the result changes.
        repository.ClearReportsByNetworks(new[] { Model });

        OnPropertyChanged(nameof(AnalyzeResult));
        OnPropertyChanged(nameof(IsAnalyzeResultAvailable));
        OnPropertyChanged(nameof(IsSimulationSuccess));

        Messenger?.Send(new SimulationStateChangedMessage(this));
    }

    /// <summary>
    /// A null property name tells bindings that every property changed, by the
    /// INotifyPropertyChanged convention. The same refresh is applied to each load and source row.
    /// </summary>
    public void RaisePropertiesChanged()
    {
        RaisePropertyChanged(null);
        foreach (var loadViewModel in LoadViewModels)
        {
            loadViewModel.RaisePropertyChanged(null);
        }

        foreach (var sourceViewModel in SourceViewModels)
        {
            sourceViewModel.RaisePropertyChanged(null);
        }
    }
    
    /// <summary>
    /// Marks the network's results outdated when it has results and the change touches it: a change
    /// of the whole network (no pins given) or of one of its component pins. A network without
    /// results is never outdated.
    /// </summary>
    public void UpdateSimulationOutdatedStatus(IComponentPinDataModel[] changedComponentPins)
    {
        if (!IsAnalyzeResultAvailable)
        {
            SimulationOutdated = false;
            return;
        }

        if (changedComponentPins == null || changedComponentPins.Any(componentPin => Model.ComponentPins.Contains(componentPin)))
        {
            SimulationOutdated = true;
        }
    }

    /// <summary>
    /// Clears the flag on this node and on every descendant found by the recursive walk, matching
    /// the subtree that a new analysis recomputes.
    /// </summary>
    public void ResetSimulationOutdated()
    {
        SimulationOutdated = false;
        foreach (var network in Items.GetItemsRecursively())
        {
            network.SimulationOutdated = false;
        }
    }
    
    /// <summary>
    /// Each child's constructor calls LoadChildren again, so building the root creates the whole
    /// subtree. Null entries from the repository are skipped.
    /// </summary>
    private void LoadChildren()
    {
        Items.AddRange(repository.GetNetworkChildren(document, Model).Where(networkDataModel => networkDataModel != null)
            .Select(networkDataModel =>
                new NetworkViewModel(document, networkDataModel, repository, mainViewModel, Messenger, colorGenerator, this))
        );
    }

    /// <summary>
    /// The handlers are registered for every network of this type, so each handler first checks
    /// whether the message concerns its own model. UnregisterMessages must mirror this list
    /// exactly.
    /// </summary>
    private void SubscribeMessages()
    {
        Messenger?.Register<NetworkUpdatedMessage>(this, OnNetworkUpdatedMessage);
        Messenger?.Register<NetworkExtendedMessage>(this, OnNetworkExtendedMessage);
        Messenger?.Register<NetworksStructureChangedMessage>(this, UpdateNetworkChildren);
        Messenger?.Register<ComponentPropertyChangedMessage>(this, ComponentPropertyChanged);
    }

    private void UnregisterMessages()
    {
        Messenger?.Unregister<NetworkUpdatedMessage>(this, OnNetworkUpdatedMessage);
        Messenger?.Unregister<NetworkExtendedMessage>(this, OnNetworkExtendedMessage);
        Messenger?.Unregister<NetworksStructureChangedMessage>(this, UpdateNetworkChildren);
        Messenger?.Unregister<ComponentPropertyChangedMessage>(this, ComponentPropertyChanged);
    }

    private void LoadDetails()
    {
        LoadNetworkSources();
        LoadNetworkLoads();
        LoadNetworkAnalysisSettings();
    }

    /// <summary>
    /// Applies the model's stored kind, then derives the limit value. Both setters skip persistence
    /// here because isInitialized is still false.
    /// </summary>
    private void LoadNetworkAnalysisSettings()
    {
        DcDropLimitKind = Model.DcDropLimitKind;
        if (DcDropLimitKind == DropLimits.Custom)
        {
            // The model stores the custom limit in volts: 0.025 V becomes 25 mV for display.
            var dcDropLimitVoltageValue = new ElectricVoltageValue(Model.DcDropLimit, ElectricVoltageUnit.Volts);
            var millivoltValue = dcDropLimitVoltageValue.ConvertTo(ElectricVoltageUnit.MilliVolts);
            DcDropLimitValue = new ElectricVoltageMillivoltValue(millivoltValue.Value);
            return;
        }

        SetDCDropLimitForPercentageValues();
    }

    /// <summary>
    /// Percentage kinds derive the limit from the highest source voltage. For a 3.3 V maximum,
    /// ThreePercents gives 0.099 V, which the cast turns into the millivolt-typed value. Custom
    /// leaves the value untouched. An unknown kind throws.
    /// </summary>
    private void SetDCDropLimitForPercentageValues()
    {
        switch (DcDropLimitKind)
        {
            case DropLimits.ThreePercents:
                DcDropLimitValue = (ElectricVoltageMillivoltValue)(GetMaxSourcesVoltage() * 0.03);
                break;
            case DropLimits.FivePercents:
                DcDropLimitValue = (ElectricVoltageMillivoltValue)(GetMaxSourcesVoltage() * 0.05);
                break;
            case DropLimits.TenPercents:
                DcDropLimitValue = (ElectricVoltageMillivoltValue)(GetMaxSourcesVoltage() * 0.1);
                break;
            case DropLimits.Custom:
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Relies on SourceViewModels being non-empty; after LoadNetworkSources it holds either real
    /// sources or the single empty placeholder.
    /// </summary>
    private ElectricVoltageValue GetMaxSourcesVoltage() => SourceViewModels.Max(x => x.Voltage);

    /// <summary>
    /// Rebuilds the load rows with change events suppressed inside the block, so bindings are not
    /// notified for each intermediate add.
    /// </summary>
    private void LoadNetworkLoads()
    {
        using (LoadViewModels.DeclareSuppressChangeEventsBlock())
        {
            LoadViewModels.Clear();
            var loads = repository.GetLoadsForNetwork(document, Model);
            // The boolean selects the regulator pins that act as loads here; LoadNetworkSources
            // passes false to get regulators that act as sources.
            var vrmLoads = repository.GetVRMsForNetwork(document, Model, true).ToArray();
            var loadViewModels = loads.Select(componentPinDataModel =>
                new LoadComponentViewModel(repository, document, messenger, this, Model, colorGenerator,
                    componentPinDataModel)).ToArray();
            // All pins of the same regulator component are grouped into one row, with
            // GetUniqueVoltageRegulators choosing one pin per component.
            var vrmViewModels = GetUniqueVoltageRegulators(vrmLoads)
                .Select(componentPinDataModel =>
                    new LoadComponentViewModel(repository, document, messenger, this, Model, colorGenerator,
                        vrmLoads.Where(pinDataModel => pinDataModel.Component?.Equals(componentPinDataModel.Component) ==
                                                       true).ToArray())).ToArray();
            // With no loads at all, a placeholder row is shown whose button runs
            // ManageLoadsCommand.
            if (!loadViewModels.Any() && !vrmViewModels.Any())
            {
                LoadViewModels.Add(new EmptyLoadComponentViewModel(repository, document, messenger, ManageLoadsCommand));
            }
            else
            {
                LoadViewModels.AddRange(loadViewModels.Concat(vrmViewModels));
            }
        }
    }

    /// <summary>
    /// Rebuilds the source rows, recomputes a percentage-based drop limit from the new source
    /// voltages, and fills missing ground terminals of power/ground sources.
    /// </summary>
    private void LoadNetworkSources()
    {
        using (SourceViewModels.DeclareSuppressChangeEventsBlock())
        {
            SourceViewModels.Clear();
            var sources = repository.GetSourcesForNetwork(document, Model).ToArray();
            var vrms = repository.GetVRMsForNetwork(document, Model, false);
            // Plain sources are grouped per component, while each regulator pin gets its own row.
            var sourcesViewModel = GetUniqueVoltageSource(sources)
                .Select(componentPinDataModel =>
                    new SourceComponentViewModel(repository, document, messenger, this, Model, colorGenerator,
                        sources.Where(pinDataModel => pinDataModel.Component.Equals(componentPinDataModel.Component))
                            .ToArray())).ToArray();
            var vrmsViewModel = vrms.Select(componentPinDataModel =>
                new SourceComponentViewModel(repository, document, messenger, this, Model, colorGenerator,
                    componentPinDataModel)).ToArray();
            if (!sourcesViewModel.Any() && !vrmsViewModel.Any())
            {
                SourceViewModels.Add(new EmptySourceComponentViewModel(repository, document, messenger, ManageSourcesCommand));
            }
            else
            {
                SourceViewModels.AddRange(sourcesViewModel.Concat(vrmsViewModel));
            }

            // Source voltages may have changed. Once initialized, a changed percentage limit is
            // persisted and resets this network's results through the DcDropLimitValue setter.
            SetDCDropLimitForPercentageValues();
            foreach (var sourceViewModel in SourceViewModels)
            {
                foreach (var modelAsIPowerGroundComponentPinDataModel in sourceViewModel.ComponentPinDataModels
                             .Where(c => c is IPowerGroundComponentPinDataModel)
                             .Cast<IPowerGroundComponentPinDataModel>())
                {
                    var terminalDataModel = modelAsIPowerGroundComponentPinDataModel.GroundTerminal;
                    // A ground terminal that already has pins is left as chosen.
                    if (terminalDataModel.Pins.Any())
                    {
                        continue;
                    }

                    var groundNetComponents =
                        repository.GetAvailableComponentsForTerminalNet(document, terminalDataModel.Net).ToList();
                    // Nothing is changed when the ground net offers no components or the
                    // terminal's current component is already among them.
                    if (!groundNetComponents.Any() || groundNetComponents.Contains(terminalDataModel.Component))
                    {
                        continue;
                    }

                    // Otherwise the first available component becomes the ground terminal. For
                    // example, a terminal on GND whose component is not in the list [U5, U7] is
                    // set to U5.
                    var selectedItem = groundNetComponents.First();
                    repository.UpdateTerminalForModel(modelAsIPowerGroundComponentPinDataModel, TerminalKind.Ground,
                        terminalDataModel.Net, selectedItem);
                }
            }
        }
    }

    /// <summary>
    /// Networks with children get a dialog that can also ask for full deletion. Other networks get
    /// a plain confirmation, with an extra warning when regulators link them to other networks.
    /// </summary>
    private void DeleteAction()
    {
        bool hasVrmConnection = repository.GetVRMsForNetwork(document, Model).Any();
        var hasAnyNetworkChildren = repository.GetNetworkChildren(document, Model).Any();
        
        bool deleteConfirmResult;
        bool isDeleteFully = false;

        if (hasAnyNetworkChildren)
        {
            var deleteNetworkWindow = new DeleteNetworkWindow(Model.Name);
            // Closing the window without a result counts as cancel.
            deleteConfirmResult = deleteNetworkWindow.ShowDialog() ?? false;
            isDeleteFully = deleteNetworkWindow.IsDeleteFully;
        }
        else
        {
            string message = $"{Properties.Resource.PDNAnalyzer_DeleteNetworkMessage} {Model.Name}?";

            if (hasVrmConnection)
            {
                message += Environment.NewLine +
                           Properties.Resource.PDNAnalyzer_DeleteNetwork_BreakLinksBetweenNetworksMessage;
            }

            MessageBoxImage icon = MessageBoxImage.Question;
            deleteConfirmResult = MessageBox.Show(Properties.Resource.PDNAnalyzer_DeleteNetworkTitle, message,
                    DialogButtons.OKCancel, icon, DialogButtons.OKCancel, default(DialogButtons)) ==
                DialogResult.OK;
        }

        if (!deleteConfirmResult)
        {
            return;   
        }
       
        // The tree item is removed and the structure change broadcast only when the repository
        // reports a deletion. This instance is not disposed here.
        bool isDeleted = repository.RemoveNetworks(document, new [] { Model }, isDeleteFully);
        if (isDeleted)
        {
            treeManager.DeleteItem(this);

            // Networks listed in the message rebuild their children through UpdateNetworkChildren.
            Messenger.Send(new NetworksStructureChangedMessage(this));
        }
    }

    private bool CanEditDocument()
    {
        return !document.IsReadOnly;
    }

    private void ShowOnPcb()
    {
        Messenger?.Send(new OpenPdnaPanelMessage(Model));
    }

    /// <summary>
    /// Showing on the board requires a successful result, no errors in the subtree and current
    /// geometry. An outdated simulation is still allowed here, unlike for the report.
    /// </summary>
    private bool CanShowOnPcb()
    {
        return !document.IsReadOnly && AnalyzeResult is { Success: true } && !HasErrors
                                    && !mainViewModel.IsGeometryOutdated;
    }

    private void ViewReportAction(FrameworkElement view)
    {
        var netViewModel = new TreeViewCommandData { NetworkViewModel = this, View = view};
        mainViewModel.CommandProxy.ExecuteCommand("SwitchToReportView", Tuple.Create(netViewModel, false));
    }

    private bool CanViewReportAction(FrameworkElement view)
    {
        return !document.IsReadOnly && AnalyzeResult is { Success: true } && !HasErrors && !SimulationOutdated
                                    && !mainViewModel.IsGeometryOutdated;
    }

    private bool CanAnalyzeAction()
    {
        return !document.IsReadOnly && !HasErrors && !mainViewModel.IsGeometryOutdated;
    }

    /// <summary>
    /// Async void because it runs as a command handler; its exceptions are not observed by a
    /// caller. Progress goes to the main view model. Start and end of the run are reported around
    /// the work.
    /// </summary>
    private async void AnalyzeAction()
    {
        if (!repository.IsLicenseExist())
        {
            // Without a license the run stops before any state changes, and only a license request
            // is made.
            mainViewModel.RequestLicense();
            return;
        }
        
        AnalyzeCancellationTokenSource = new CancellationTokenSource();
        await mainViewModel.ReportSimulationStart();

        // Cleared before the run so the new results count as current for this node and all
        // descendants.
        ResetSimulationOutdated();

        var isSupported = repository.CheckIsSimulationSupported();
        if (!isSupported)
        {
            // An unsupported simulator records a failed result directly and sends no analyze start
            // or finish messages.
            AnalyzeResult = new AnalyzeResultViewModel { Success = false };
            await mainViewModel.ReportSimulationEnd();

            OnPropertyChanged(nameof(IsAnalyzeResultAvailable));
            OnPropertyChanged(nameof(IsSimulationSuccess));

            CommandManager.InvalidateRequerySuggested();
            return;
        }
        
        try
        {
            Messenger.Send(new AnalyzeStartMessage(this));

            var treeToAnalyze = GetNetworkTreeToAnalyze();
            // The tree passed holds this network, its direct children and its ancestors.
            // Cancelling through AnalyzeCancellationTokenSource ends the wait with
            // OperationCanceledException.
            var analyzeResult = await repository.RunSimulationAsync(document, mainViewModel.GetSimulatorInfo(), treeToAnalyze, info =>
            {
                mainViewModel.ReportSimulationProgress(info);
            }, AnalyzeCancellationTokenSource.Token);

            // Any status other than Success is shown as failure. On cancellation this line is
            // skipped, so AnalyzeResult keeps its value from before the run.
            AnalyzeResult = new AnalyzeResultViewModel { Success = analyzeResult == SimulationResultStatus.Success };

            RefreshAnalysisResults();
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            // Runs on success, failure and cancellation alike, so progress reporting always ends
            // and the commands re-evaluate.
            await mainViewModel.ReportSimulationEnd();

            OnPropertyChanged(nameof(IsAnalyzeResultAvailable));
            OnPropertyChanged(nameof(IsSimulationSuccess));

            CommandManager.InvalidateRequerySuggested();

            Messenger.Send(new AnalyzeFinishMessage(this));
        }
    }

    /// <summary>
    /// Collects this network, its direct children only and then every ancestor up to the root. For
    /// root R, this N, children C1 and C2, and grandchild G under C1, the result is N, C1, C2, R,
    /// without G.
    /// </summary>
    private INetworkDataModel[] GetNetworkTreeToAnalyze()
    {
        var networkTreesToAnalyze = new List<INetworkDataModel> { Model };
        networkTreesToAnalyze.AddRange(Items.Select(networkViewModel => networkViewModel.Model));

        var parentNetwork = ParentNetwork;
        while (parentNetwork != null)
        {
            networkTreesToAnalyze.Add(parentNetwork.Model);
            parentNetwork = parentNetwork.ParentNetwork;
        }

        return networkTreesToAnalyze.ToArray();
    }

    /// <summary>
    /// The dialog lists candidate source components, preselecting the current ones. On Save the
    /// selection is stored and the rows are rebuilt.
    /// </summary>
    private void ManageSourceAction()
    {
        List<IComponentDataModel> existingComponentSource;

        try
        {
            // Rows without a component, such as the empty placeholder, contribute nothing to the
            // preselection.
            existingComponentSource = SourceViewModels.Where(x => x.Component != null).Select(x => x.Component).ToList();
            var loadsComponent = LoadViewModels.Where(loadComponentViewModel => loadComponentViewModel.Component != null)
                .Select(loadComponentViewModel => loadComponentViewModel.Component);
            // Components already used as loads are excluded, so one component cannot be chosen as
            // both source and load of this network.
            var availableComponentSources = repository
                .GetAvailableComponentSourcesForNetwork(document, Model)
                .Except(loadsComponent)
                .Select(x => new SelectableSourceViewModel(repository, messenger, x) { IsSelected = existingComponentSource.Contains(x) })
                .ToArray();
            var viewModel = new ManageSourcesViewModel(messenger, PowerNetName, GroundNetName, availableComponentSources);
            var manageSourcesView = new ManageSourcesView { DataContext = viewModel };
            var windowTitle = string.Format(Properties.Resource.PDNAnalyzer_AddSourcesTitle, PowerNetName);
            var saveButton = Properties.Resource.PDNAnalyzer_SaveButton;
#pragma warning disable 618
            if (DialogContentPresenter.Show(manageSourcesView, windowTitle, null, 380, 440, false, null, null,
                    false, saveButton, null))
#pragma warning restore 618
            {
                repository.UpdateNetworkSources(document, Model, viewModel.GetSelectedSources());
                LoadNetworkSources();
            }
        }
        finally
        {
            // Runs whether the dialog was saved, cancelled or threw, so focus is restored and
            // listeners re-check simulation state every time.
            repository.RestoreFocusIfRequired(document);
            Messenger?.Send(new SimulationStateChangedMessage(this));
        }
    }

    private void ManageLoadsAction()
    {
        List<IComponentDataModel> existingComponentLoads;

        try
        {
            existingComponentLoads = LoadViewModels.Where(x => x.Component != null).Select(x => x.Component).ToList();
            var sourcesComponent = SourceViewModels.Where(loadComponentViewModel => loadComponentViewModel.Component != null)
                .Select(sourceComponentViewModel => sourceComponentViewModel.Component);
            // Mirrors the source dialog: current loads are preselected and components already used
            // as sources are left out.
            var availableComponentLoads = repository
                .GetAvailableComponentLoadsForNetwork(document, Model)
                .Except(sourcesComponent)
                .Select(x => new SelectableLoadViewModel(repository, messenger, x) { IsSelected = existingComponentLoads.Contains(x) })
                .ToArray();
            var viewModel = new ManageLoadsViewModel(messenger, PowerNetName, GroundNetName, availableComponentLoads);
            var manageSourcesView = new ManageLoadsView { DataContext = viewModel };
            var windowTitle = string.Format(Properties.Resource.PDNAnalyzer_ManageLoadsTitle, PowerNetName);
            var saveButton = Properties.Resource.PDNAnalyzer_SaveButton;
#pragma warning disable 618
            if (DialogContentPresenter.Show(manageSourcesView, windowTitle, null, 380, 440, false, null, null,
                    false, saveButton, null))
#pragma warning restore 618
            {
                repository.UpdateNetworkLoads(document, Model, viewModel.GetSelectedLoads());
                LoadNetworkLoads();
            }
        }
        finally
        {
            repository.RestoreFocusIfRequired(document);
            Messenger?.Send(new SimulationStateChangedMessage(this));
        }
    }

    /// <summary>
    /// Also blocked while nets are missing, matching IsDcDropLimitCustom.
    /// </summary>
    private bool CanAddComponents()
    {
        return !document.IsReadOnly && !HasMissingNets;
    }

    private void DisposeItems()
    {
        foreach (var networkViewModel in Items)
        {
            networkViewModel.Dispose();
        }
    }

    private void DisposeComponents()
    {
        foreach (var sourceComponentViewModel in SourceViewModels)
        {
            sourceComponentViewModel.Dispose();
        }

        foreach (var loadComponentViewModel in LoadViewModels)
        {
            loadComponentViewModel.Dispose();
        }
    }

    public void ValidateModels()
    {
        // Read-only documents never report missing nets, which keeps them free of this validation
        // error.
        HasMissingNets = Model.HasMissingNets() && !document.IsReadOnly;
        if (HasMissingNets)
        {
            MissingNets = Model.GetMissingNets();
            MissingNetsString = GetMissingNetsString();
        }
        // The order matters: extended-connection flags are set before component validation and
        // before command states are re-evaluated from HasErrors.
        UpdateExtendedConnectionState();
        ValidateComponentModels();
        UpdateCommands();
        OnPropertyChanged(nameof(HasValidationErrors));
    }

    /// <summary>
    /// Refreshes every lazily created command except DeleteCommand. Reading each property here also
    /// creates any command not yet built.
    /// </summary>
    private void UpdateCommands()
    {
        AnalyzeCommand.RaiseCanExecuteChanged();
        ShowOnPcbCommand.RaiseCanExecuteChanged();
        ViewReportCommand.RaiseCanExecuteChanged();
        SwitchToTreeViewCommand.RaiseCanExecuteChanged();
        ManageSourcesCommand.RaiseCanExecuteChanged();
        ManageLoadsCommand.RaiseCanExecuteChanged();
    }

    private void ValidateComponentModels()
    {
        foreach (var sourceComponentViewModel in SourceViewModels)
        {
            sourceComponentViewModel.ValidateModels();
        }

        foreach (var loadsComponentViewModel in LoadViewModels)
        {
            loadsComponentViewModel.ValidateModels();
        }
    }

    /// <summary>
    /// A load is flagged when its component is no longer offered for this network (ignored in
    /// read-only documents) or when any of its power/ground pins sits on a power net outside the
    /// network. The same flag is copied to matching regulator sources in child networks.
    /// </summary>
    private void UpdateExtendedConnectionState()
    {
        var availableComponentLoadsForNetwork = repository.GetAvailableComponentLoadsForNetwork(document, Model).ToArray();
        HashSet<INetDataModel> powerNets = new HashSet<INetDataModel>(Model.PowerNets);
        foreach (var loadsComponentViewModel in LoadViewModels)
        {
            // Example: load U3 not among the available loads gives true in an editable document
            // and false in a read-only one, before the power-net check.
            bool missingExtendedConnection = !availableComponentLoadsForNetwork.Contains(loadsComponentViewModel.Component)
                                                 && !document.IsReadOnly;

            foreach (var pinDataModel in loadsComponentViewModel.ComponentPinDataModels.OfType<IPowerGroundComponentPinDataModel>())
            {
                // This check applies even in read-only documents. A pin on VCC_B when the
                // network's power nets are {VCC_A} forces the flag true.
                if (!powerNets.Contains(pinDataModel.PowerNet))
                {
                    missingExtendedConnection = true;
                    break;
                }
            }

            loadsComponentViewModel.MissingExtendedConnection = missingExtendedConnection;

            // Keeps a regulator's source row in the child network consistent with its load row
            // here.
            foreach (var sourceComponentViewModel in GetVrmFromChildren(loadsComponentViewModel))
            {
                sourceComponentViewModel.MissingExtendedConnection = missingExtendedConnection;
            }
        }
    }

    /// <summary>
    /// Looks only at direct children. The same source row can be yielded more than once if several
    /// regulator pins of the load match it.
    /// </summary>
    private IEnumerable<ComponentViewModel> GetVrmFromChildren(ComponentViewModel loadsComponentViewModel)
    {
        SourceComponentViewModel[] sourceComponentViewModels = Items
            .SelectMany(network => network.SourceViewModels).ToArray();
        foreach (var pinDataModel in loadsComponentViewModel.ComponentPinDataModels)
        {
            if (pinDataModel is not IVoltageRegulatorDataModel voltageRegulator)
            {
                continue;
            }

            foreach (var sourceComponentViewModel in sourceComponentViewModels)
            {
                if (sourceComponentViewModel.ComponentPinDataModels.Contains(voltageRegulator))
                {
                    yield return sourceComponentViewModel;
                }
            }
        }
    }

#pragma warning disable 618
    private void OpenExtensionsManager()
    {
        var extensionManagerViewModel = new ExtensionsManagerViewModel(document, repository, Model, Messenger);
        var extensionsManagerView = new ExtensionsManagerView { DataContext = extensionManagerViewModel };
        var windowTitle = $"{PowerNetName}/{GroundNetName} {Properties.Resource.PDNAnalyzer_ExtensionsManager}";
        var saveButton = Properties.Resource.PDNAnalyzer_SaveButton;
        if (DialogContentPresenter.Show(extensionsManagerView, windowTitle, null, 380, 800, false, null, null,
                false, saveButton, null))
#pragma warning restore 618
        {
            // Changes are applied only on Save.
            extensionManagerViewModel.SaveChanges();
        }

        // Disposed on both paths, whether the dialog was saved or cancelled.
        extensionManagerViewModel.Dispose();
    }

    /// <summary>
    /// Unlike the other dialogs, this one stays available in read-only documents and with missing
    /// nets.
    /// </summary>
    private bool CanOpenExtensionsManager() => !mainViewModel.IsGeometryOutdated;

    /// <summary>
    /// Builds the header, a blank line, then one "・" bullet per net. Nets N1 and N2 give header,
    /// newline, newline, "・N1", newline, "・N2".
    /// </summary>
    private string GetMissingNetsString()
    {
        var missingNetsStringBuilder = new StringBuilder();
        missingNetsStringBuilder.Append(Properties.Resource.PDNAnalyzer_Network_MissingStateToolTip);
        missingNetsStringBuilder.Append(Environment.NewLine);
        foreach (var missingNet in MissingNets)
        {
            missingNetsStringBuilder.Append(Environment.NewLine);
            missingNetsStringBuilder.Append("・");
            missingNetsStringBuilder.Append(missingNet.Name);
        }

        return missingNetsStringBuilder.ToString();
    }

    /// <summary>
    /// Rebuilds the children only when this network's model is listed in the message. Other nodes
    /// ignore it.
    /// </summary>
    private void UpdateNetworkChildren(NetworksStructureChangedMessage message)
    {
        if (!message.Networks.Contains(Model))
        {
            return;
        }

        // Expand states are keyed by model because the child view models are replaced. New
        // children start expanded unless a saved state is found.
        var expandedState = new Dictionary<INetworkDataModel, bool>();
        SaveCurrentExpandState(expandedState);
        
        // Old children are disposed before being dropped, so their message handlers are detached
        // and cannot react after removal.
        DisposeItems();
        Items.Clear();
        
        var networkViewModels = repository.GetNetworkChildren(document, Model).Where(network => network != null)
            .Select(network =>
                new NetworkViewModel(document, network, repository, mainViewModel, Messenger, colorGenerator, this));
        Items.AddRange(networkViewModels);
        
        RestoreCurrentExpandState(expandedState);
        
        // Revalidates after the rebuild because HasErrors and GetVrmFromChildren depend on the new
        // children.
        ValidateModels();
    }
    
    private void RestoreCurrentExpandState(IReadOnlyDictionary<INetworkDataModel, bool> expandedState)
    {
        foreach (NetworkViewModel network in Items)
        {
            if (expandedState.ContainsKey(network.Model))
            {
                // Only children whose model existed before get their old state back; newly added
                // networks keep the default.
                network.IsExpanded = expandedState[network.Model];
            }
        }
    }
    
    private void SaveCurrentExpandState(IDictionary<INetworkDataModel, bool> expandedState)
    {
        foreach (var network in Items)
        {
            // Children with a null model are skipped. For duplicate models the first child's state
            // wins.
            if (network.Model != null && !expandedState.ContainsKey(network.Model))
            {
                expandedState.Add(network.Model, network.IsExpanded);
            }
        }
    }

    /// <summary>
    /// A change to the network itself marks the whole network outdated (no specific pins), then
    /// reloads both component lists and revalidates.
    /// </summary>
    private void OnNetworkUpdatedMessage(NetworkUpdatedMessage message)
    {
        if (!Equals(message.Network, Model))
        {
            return;
        }

        // Runs before the reload; it does nothing but clear the flag when no result exists yet.
        UpdateSimulationOutdatedStatus(null);

        LoadNetworkSources();
        LoadNetworkLoads();
        ValidateModels();
    }

    /// <summary>
    /// Extensions change the nets read from the repository, so the four extension properties are
    /// re-announced before validation reruns.
    /// </summary>
    private void OnNetworkExtendedMessage(NetworkExtendedMessage message)
    {
        if (!Equals(message.Network, Model))
        {
            return;
        }

        OnPropertyChanged(nameof(ExtendedPowerNets));
        OnPropertyChanged(nameof(ExtendedGroundNets));
        OnPropertyChanged(nameof(ExtendedPowerNetsDescription));
        OnPropertyChanged(nameof(ExtendedGroundNetsDescription));
        ValidateModels();
    }

    /// <summary>
    /// Every network receives this message. UpdateSimulationOutdatedStatus marks only those whose
    /// pins include a changed pin.
    /// </summary>
    private void ComponentPropertyChanged(ComponentPropertyChangedMessage message)
    {
        UpdateSimulationOutdatedStatus(message.ComponentPinDataModels.ToArray());
    }
}
