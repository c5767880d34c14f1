/*
 * These view models form the tree of extended nets. ExtendNetViewModel is the base: it holds the
 * shared services, the end net and the panel for adding an extension, and each node builds its own
 * ExtendNetsListViewModel. RootExtendNetViewModel is a top node. ChildExtendNetViewModel links
 * StartNet to EndNet through a list of SeriesComponentViewModel items. AddExtendNet creates a
 * child whose start is the current node's EndNet and sends it out in an AddExtendNetMessage. Each
 * child subscribes to add/delete series-component messages until Dispose unsubscribes it, and
 * children compare equal by their start and end nets.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.Wpf.Abstracts;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Enums;
using PDNAnalyzer.UI.Helpers;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.UI.ViewModels.ViewModelItems;
using PDNAnalyzer.UI.ViewModels.ViewModelItems.ExtendedNets;
using PDNAnalyzer.UI.ViewModels.VoltageDependentComponentsViewModels;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace PDNAnalyzer.UI.ViewModels;

public class ChildExtendNetViewModel : ExtendNetViewModel, IDisposable
{
    private ICommand deleteCommand;

    public ChildExtendNetViewModel(
        ExtensionsManagerViewModel extensionsManagerViewModel,
        IComponentDataModel[] seriesComponents,
        INetDataModel startNet,
        INetDataModel endNet,
        INetworkDataModel network,
        ExtendNetType type,
        IPDNADocument document,
        IPDNARepository repository,
        IMessenger messenger)
        : base(
            extensionsManagerViewModel,
            document,
            repository,
            messenger,
            network,
            endNet,
            type)
    {
        StartNet = startNet;

        // With no components given, it takes at most one available component from the repository.
        // If none are available, SeriesComponents starts empty.
        if (seriesComponents is null || seriesComponents.Length == 0)
            seriesComponents = repository.GetAvailableComponentsForSeriesElement(document, startNet, endNet).Take(1).ToArray();

        // Items are sorted by component name using StringHelper.Comparator, so their order can
        // differ from the input array.
        SeriesComponents = new ObservableCollectionEx<SeriesComponentViewModel>(
            seriesComponents.Select(componentDataModel =>
                new SeriesComponentViewModel(this, componentDataModel, startNet, endNet, network, type, document,
                    repository,
                    messenger)).OrderBy(componentViewModel => componentViewModel.ComponentName, StringHelper.Comparator));

        // Only the first item is protected. For three items, CanDelete is false, true, true, so at
        // least one component stays.
        for (var index = 0; index < SeriesComponents.Count; index++)
            SeriesComponents[index].CanDelete = index > 0;

        // These handlers receive messages sent by any series component, so each handler decides
        // for itself whether the message concerns this node.
        Messenger.Register<AddSeriesComponentMessage>(this, AddSeriesComponentMessageHandler);
        Messenger.Register<DeleteSeriesComponentMessage>(this, DeleteSeriesComponentMessageHandler);
    }

    public ObservableCollectionEx<SeriesComponentViewModel> SeriesComponents { get; }

    public override bool IsRoot => false;

    public string StartNetName => StartNet?.Name;

    public INetDataModel StartNet { get; protected set; }

    public override bool HasMissingNets => EndNet.IsMissing || StartNet.IsMissing;

    /// <summary>
    /// True only with two or more components. Add and delete raise it again because the count can
    /// cross this threshold.
    /// </summary>
    public bool IsGroup => SeriesComponents is not null && SeriesComponents.Count > 1;

    public ICommand DeleteExtendNetCommand =>
        deleteCommand ??= new RelayCommand<DependencyObject>(DeleteExtendNet);

    private void DeleteExtendNet(DependencyObject dependencyObject)
    {
        // The enclosing window is passed in the message, and this node is both sender and target.
        var windowOwner = dependencyObject.FindVisualParent<Melnotro.Controls.Wpf.Window>();
        Messenger.Send(new DeleteExtendNetMessage(this, this, windowOwner));
    }

    private void AddSeriesComponentMessageHandler(AddSeriesComponentMessage message)
    {
        // Only the child whose start net, end net and type match the message reacts. The nets are
        // compared by reference.
        if (message.StartNet != StartNet
            || message.EndNet != EndNet
            || message.NetType != Type)
            return;

        var componentToAdd = message.ComponentToAdd;

        if (componentToAdd is null)
        {
            // Prefers an available component not yet used here; when all are used, it reuses the
            // first available one. Nothing is chosen when none are available.
            var availableComponents = Repository.GetAvailableComponentsForSeriesElement(Document, StartNet, EndNet).ToList();
            // Except uses the components' default equality, so any component already selected in a
            // row is excluded.
            var availableUnusedComponents = availableComponents.Except(GetUsedComponents()).ToList();
            componentToAdd = availableUnusedComponents.Any() ? availableUnusedComponents.First() : availableComponents.FirstOrDefault();
        }

        if (componentToAdd is null)
            return;

        // Added rows are always deletable, unlike the first row built in the constructor.
        var newItem = new SeriesComponentViewModel(
            this,
            componentToAdd,
            StartNet,
            EndNet,
            Network,
            Type,
            Document,
            Repository,
            Messenger)
        { CanDelete = true };

        SeriesComponents.Add(newItem);

        // The graph is rebuilt for the message's type and the manager is flagged as changed before
        // IsGroup is refreshed.
        ExtensionsManagerViewModel.UpdateExtendNetsGraph(message.NetType);
        ExtensionsManagerViewModel.WasChanged();
        RaisePropertyChanged(nameof(IsGroup));
    }

    private void DeleteSeriesComponentMessageHandler(DeleteSeriesComponentMessage message)
    {
        // This handler does not check nets or type, so every child with two or more components
        // runs it. Remove does nothing where the sender is not in this collection.
        if (SeriesComponents.Count <= 1)
            return;

        // A sender that is not a SeriesComponentViewModel becomes null here, and nothing is
        // removed.
        SeriesComponents.Remove(message.Sender as SeriesComponentViewModel);

        ExtensionsManagerViewModel.UpdateExtendNetsGraph(message.NetType);
        ExtensionsManagerViewModel.WasChanged();
        RaisePropertyChanged(nameof(IsGroup));
    }

    public void Dispose()
    {
        // Unregistering stops this node from reacting to add/delete messages after it leaves the
        // tree.
        Messenger.Unregister<AddSeriesComponentMessage>(this, AddSeriesComponentMessageHandler);
        Messenger.Unregister<DeleteSeriesComponentMessage>(this, DeleteSeriesComponentMessageHandler);
    }

    /// <summary>
    /// Rows with no current component, or whose component has a null Model, are skipped.
    /// </summary>
    private IEnumerable<IComponentDataModel> GetUsedComponents() =>
        SeriesComponents.Select(v => v.CurrentComponent?.Model).Where(c => c is not null);

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        // The exact runtime type must match, so a derived instance is never equal to a base one.
        if (GetType() != obj.GetType())
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        return Equals((ChildExtendNetViewModel)obj);
    }

    /// <inheritdoc />
    protected bool Equals(ChildExtendNetViewModel other)
    {
        // Only StartNet and EndNet count. Type and the series components are ignored, and the
        // static object.Equals treats two nulls as equal.
        return Equals(StartNet, other.StartNet) && Equals(EndNet, other.EndNet);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        unchecked
        {
            // The leading 0 * 397 is 0, so the hash is (StartNet hash * 397) ^ EndNet hash. For
            // hashes 1 and 2 that is 397 ^ 2 = 399, and unchecked lets the multiplication wrap on
            // overflow.
            return (0 * 397) ^ (StartNet != null ? StartNet.GetHashCode() : 0) * 397 ^ (EndNet != null ? EndNet.GetHashCode() : 0);
        }
    }
}

/// <summary>
/// Root node, with no start net or series components.
/// </summary>
public class RootExtendNetViewModel(
    ExtensionsManagerViewModel extensionsManagerViewModel,
    IPDNADocument document,
    IPDNARepository repository,
    IMessenger messenger,
    INetworkDataModel network,
    INetDataModel endNet,
    ExtendNetType type)
    : ExtendNetViewModel(extensionsManagerViewModel, document, repository, messenger, network, endNet,
        type)
{
    /// <summary>
    /// Reads the captured constructor parameter, which is the same net stored in EndNet.
    /// </summary>
    public string Name => endNet.Name;

    public override bool IsRoot => true;
}

public class ExtendNetViewModel : ViewModelBase
{
    protected readonly ExtensionsManagerViewModel ExtensionsManagerViewModel;
    protected readonly IPDNARepository Repository;
    protected readonly IPDNADocument Document;
    protected readonly INetworkDataModel Network;
    private bool isVisibleAddExtendNet;

    public ExtendNetViewModel(
        ExtensionsManagerViewModel extensionsManagerViewModel,
        IPDNADocument document,
        IPDNARepository repository,
        IMessenger messenger,
        INetworkDataModel network,
        INetDataModel endNet,
        ExtendNetType type)
        : base(messenger)
    {
        ExtensionsManagerViewModel = extensionsManagerViewModel;
        Repository = repository;
        Network = network;
        Type = type;
        Document = document;
        EndNet = endNet;
        // The list view model receives this node, so the nets it offers depend on the node that
        // opened it.
        ExtendNetsListViewModel = new(extensionsManagerViewModel, Document, Repository, Messenger, this);
    }

    public virtual bool IsRoot { get; }

    public ExtendNetType Type { get; set; }

    public ExtendNetsListViewModel ExtendNetsListViewModel { get; set; }

    public INetDataModel EndNet { get; }

    public string EndNetName => EndNet?.Name;

    public bool IsVisibleAddExtendNet
    {
        get => isVisibleAddExtendNet;
        set => Set(ref isVisibleAddExtendNet, value);
    }

    public virtual bool HasMissingNets => EndNet.IsMissing;

    private ICommand openAddExtendNetCommand;

    public ICommand OpenAddExtendNetCommand =>
        openAddExtendNetCommand ??= new SimpleCommand(OpenAddExtendNet);

    private ICommand closeAddExtendNetCommand;

    public ICommand CloseAddExtendNetCommand =>
        closeAddExtendNetCommand ??= new SimpleCommand(CloseAddExtendNet);

    private void OpenAddExtendNet()
    {
        // The available nets are refreshed each time before the panel is shown.
        ExtendNetsListViewModel.UpdateAvailableNetsList();
        IsVisibleAddExtendNet = true;
    }

    private void CloseAddExtendNet()
    {
        IsVisibleAddExtendNet = false;
    }

    private ICommand addExtendNetCommand;

    public ICommand AddExtendNetCommand =>
        addExtendNetCommand ??= new SimpleCommand(AddExtendNet);

    private void AddExtendNet()
    {
        // Only the first selected net is used. The selected components come from the list of
        // components for that net.
        var selectedNet = ExtendNetsListViewModel.GetSelectedNets().FirstOrDefault();
        if (selectedNet is not null)
        {
            var selectedComponents = ExtendNetsListViewModel.ComponentsForCurrentNet
                .Where(component => component.IsSelected).Select(component => component.Model).ToArray();

            // The child starts at this node's EndNet. If no components were ticked, its
            // constructor picks one from the repository.
            var netVoltageDependentElementViewModel = new ChildExtendNetViewModel(ExtensionsManagerViewModel, selectedComponents, EndNet, selectedNet.Model, Network, Type, Document, Repository, Messenger);
            // The child is not attached here. Whatever handles AddExtendNetMessage has to insert
            // it.
            Messenger.Send(new AddExtendNetMessage(this, netVoltageDependentElementViewModel));
        }

        // The panel closes whether or not a net was selected.
        CloseAddExtendNet();
    }
}
