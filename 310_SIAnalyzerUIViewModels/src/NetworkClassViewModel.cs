/*
 * View model for one network class in a tree: it wraps the class's data model, builds a child
 * NetworkViewModel for each net wrapper, and exposes a sorted, filtered view of them. Commands
 * send analyze and PCB-panel messages through the messenger or open the report on the main view
 * model. Assigning specifications goes through the repository and then rebuilds the
 * assigned-specification button items and resets each net's custom constraints. Result and
 * visibility flags are computed on demand from the child nets, so callers must raise or refresh
 * them after nets change.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using SIAnalyzer.UI.Messages;
using SIAnalyzer.UI.Properties;

namespace SIAnalyzer.UI.ViewModels;

public sealed class NetworkClassViewModel : ViewModelBase, IItemTree
{
    private readonly IItemTreeManager<IItemTree> treeManager;
    private readonly IMessenger messenger;
    private readonly ISIARepository repository;
    private readonly IMainViewModel mainViewModel;
    private ObservableCollectionEx<IItemTree>? items;
    /// <summary>
    /// Created eagerly because the Items setter, run from the constructor, clears and refills this
    /// collection before any other setup.
    /// </summary>
    private ObservableCollectionEx<AssignedSpecificationViewModel> assignItems = new ObservableCollectionEx<AssignedSpecificationViewModel>();
    private ICommand? analyzeCommand;
    private ICommand? showResultViewCommand;
    private ICommand? showNetworkClassOnPcbCommand;

    public ICommand ShowResultViewCommand => this.showResultViewCommand ??= new SimpleCommand(this.ShowResultViewAction);

    /// <summary>
    /// Can run only while the document is writable and the main view model's status is not
    /// NotSynchronized, the same rule that gates AnalyzeCommand.
    /// </summary>
    public ICommand ShowNetworkClassOnPcbCommand => this.showNetworkClassOnPcbCommand ??= new SimpleCommand(this.ShowNetworkClassOnPCBAction, this.ShowNetworkClassOnPCB);

    public ICommand RemoveClassCommand { get; }

    public SpecificationsPopupViewModel SpecificationsPopupViewModel { get; }

    private bool ShowNetworkClassOnPCB() =>
        !this.repository.Document.IsReadOnly &&
        this.mainViewModel.Status != SiAnalyzerStatus.NotSynchronized;

    private void ShowResultViewAction()
    {
        // The report is opened only when the main view model is an SIAnalyzerViewModel; the report
        // view model is set before the report command executes so that it shows this class.
        if (this.mainViewModel is SIAnalyzerViewModel svm)
        {
            svm.FullReport.SetReportViewModel(this);
            svm.ReportCommand.Execute(this);
        }
    }

    public void ShowNetworkClassOnPCBAction() => this.Messenger?.Send(new OpenSiaPanelMessage(this.Model));

    public ICommand AnalyzeCommand => this.analyzeCommand ??= new SimpleCommand(this.AnalyzeAction, this.CanAnalyze);

    private bool CanAnalyze() =>
        !this.repository.Document.IsReadOnly &&
        this.mainViewModel.Status != SiAnalyzerStatus.NotSynchronized;

    private void AnalyzeAction() => this.messenger.Send(new DoNetworkClassAnalyzeMessage(this, this.Model));

    public ObservableCollectionEx<IItemTree>? Items
    {
        get => this.items;
        // Replacing the collection also rebuilds the specification button items and raises the
        // dependent text and sync flags, because they are bound alongside the list.
        set
        {
            this.Set(ref this.items, value);
            this.RaisePropertyChanged(nameof(AssignedSpecifications));
            SetAssignButtonItems();
            this.RaisePropertyChanged(nameof(HasAnyNotSyncedSpecification));
        }
    }

    public ICollectionView? ItemsCollectionView { get; }

    public void UpdateVisibleItems() => this.ItemsCollectionView!.Refresh();

    /// <summary>
    /// For a super class only the selected nets count, while any other class considers all of its
    /// nets.
    /// </summary>
    public bool HasResults => this.IsSuperClass ?
        this.Items!.Cast<NetworkViewModel>().Where(n => n.IsSelected).Any(x => x.HasResult) :
        this.Items!.Cast<NetworkViewModel>().Any(n => n.HasResult);

    public ObservableCollection<AssignedSpecificationViewModel> AssignedButtonItemViewModels => this.assignItems;

    public bool HasAnyNotSyncedSpecification =>
        this.Model.AssignedSpecifications.Any(s => this.repository.GetIsSynchronizationRequired(s));

    public string AssignedSpecifications =>
        this.Model.AssignedSpecifications.Any()
            ? string.Join(",", this.Model.AssignedSpecifications.Select(item => item.Name))
            : Resource.SIAnalyzer_AssignSpecification;

    public void AssignSpecifications(IReadOnlyList<ISimSpecificationDataModel> assignedSpecifications)
    {
        // The repository call is skipped when the new list has the same count and every entry is
        // already assigned, so [B, A] against [A, B] changes nothing; [A, A] against [A, B] also
        // passes this test.
        if (assignedSpecifications.Count == this.Model.AssignedSpecifications.Count &&
            assignedSpecifications.All(s => this.Model.AssignedSpecifications.Contains(s)))
            return;
        
        this.repository.AssignSpecificationsToClass(
            this.Model, assignedSpecifications);

        this.RaisePropertyChanged(nameof(AssignedSpecifications));
        SetAssignButtonItems();

        // Custom constraints on each child net are reset after the repository update, since they
        // were set up under the previous specifications.
        foreach (var net in this.Items!.Where(i => i is NetworkViewModel).Cast<NetworkViewModel>())
            net.ResetCustomConstraints();
    }

    private void SetAssignButtonItems()
    {
        this.assignItems.Clear();
        // OrderBy on the bool puts specifications with IsSyncRequired false before those with
        // true, keeping their original order within each group.
        var newItems = this.Model.AssignedSpecifications.Select(s => new AssignedSpecificationViewModel(this.messenger, this.repository, s))
            .OrderBy(a => a.IsSyncRequired);
        this.assignItems.AddRange(newItems);
        this.RaisePropertyChanged(nameof(AssignedButtonItemViewModels));
        this.RaisePropertyChanged(nameof(HasAnyNotSyncedSpecification));
    }

    public NetworkClassViewModel(
        INetworkClassDataModel model,
        ISIARepository repository,
        IMainViewModel mainViewModel,
        IMessenger messenger,
        NetworkViewModel? parentNetwork,
        ICommand removeClassCommand,
        ICommand removeNetCommand)
        : base(messenger)
    {
        this.mainViewModel = mainViewModel;
        this.repository = repository;
        this.treeManager = mainViewModel.GetTreeManager();
        this.ParentNetwork = parentNetwork;
        this.RemoveClassCommand = removeClassCommand;
        this.messenger = messenger;
        this.Model = model ?? throw new ArgumentNullException(nameof(model));
        // Model is assigned on the previous line because the Items setter reads
        // Model.AssignedSpecifications.
        this.Items = new ObservableCollectionEx<IItemTree>(
            model.NetConstraintsWrappers.Select(
                net => new NetworkViewModel(net, repository, this.mainViewModel, this.messenger, this, removeNetCommand)));

        this.ItemsCollectionView = new ListCollectionView(this.Items!);
        // Sorts by each item's Name property path, in ascending order.
        this.ItemsCollectionView.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

        // Only NetworkViewModel items whose IsVisible is true pass; the view does not re-filter on
        // its own when a net's visibility changes, so UpdateVisibleItems must call Refresh.
        this.ItemsCollectionView.Filter = new Predicate<object>(o =>
        {
            var net = o as NetworkViewModel;
            return net != null && net.IsVisible;
        });

        this.SpecificationsPopupViewModel = new SpecificationsPopupViewModel(this.repository, this.Model);
        // The popup reports the chosen list, and AssignSpecifications applies it.
        this.SpecificationsPopupViewModel.SpecificationsAssigned += (_, list) =>
        {
            AssignSpecifications(list);
        };
    }

    /// <summary>
    /// A normal class shows when it is selected and has nets; a super class shows when
    /// HasSelectedItems is true.
    /// </summary>
    public bool IsVisible => (!this.IsSuperClass && this.IsSelected && HasItems) || (this.IsSuperClass && !HasSelectedItems);

    public bool IsSelected => this.Model.IsSelected;

    /// <summary>
    /// True when no child net is selected, despite the name.
    /// </summary>
    public bool HasSelectedItems => !this.Items!.Cast<NetworkViewModel>().Any(x => x.IsSelected);

    /// <summary>
    /// Follows the same scope as HasResults: selected nets only for a super class, all nets
    /// otherwise.
    /// </summary>
    public bool HasNegativeResult => this.IsSuperClass
        ? this.Items!.Cast<NetworkViewModel>().Where(x => x.IsSelected).Any(y => y.Constraints.HasNegativeResult)
        : this.Items!.Cast<NetworkViewModel>().Any(x => x.Constraints.HasNegativeResult);

    internal NetworkViewModel? ParentNetwork { get; }

    internal bool HasParentNetwork => this.ParentNetwork != null;

    internal INetworkClassDataModel Model { get; }

    public string Name => this.Model.Name;

    public bool IsSuperClass => this.Model.IsPredefined;

    public bool HasItems => this.Items is not null && this.Items.Count > 0;

    private bool isExpanded = false;

    public bool IsExpanded
    {
        get => this.isExpanded;
        set
        {
            this.Set(ref this.isExpanded, value);
        }
    }

    public void UpdateAssignedSpecifications()
    {
        SetAssignButtonItems();
        // Each child net also shows the class's specifications, so its text and button items are
        // refreshed along with the class's own.
        foreach (var net in this.Items!.Where(i => i is NetworkViewModel).Cast<NetworkViewModel>())
        {
            net.RaisePropertyChanged(nameof(net.AssignedSpecifications));
            net.SetAssignButtonItems();
        }

        this.RaisePropertyChanged(nameof(AssignedSpecifications));
    }

    public void UpdateVisibility()
    {
        this.RaisePropertyChanged(nameof(IsVisible));
    }

    public void InitNetItems()
    {
        foreach (var net in this.Items!.Cast<NetworkViewModel>())
        {
            net.InitItems();
            net.CalculateItemsValues();
        }
    }

    public void UpdateNetResults()
    {
        foreach (var net in this.Items!.Cast<NetworkViewModel>())
        {
            net.Constraints.UpdateResults();
        }
    }

    /// <summary>
    /// Set while a notification pass is queued on the dispatcher, so repeated calls collapse into
    /// one.
    /// </summary>
    private bool onCustomConstraintsChangedExecutionRequested;

    public void OnCustomConstraintsChanged()
    {
        if (!this.onCustomConstraintsChangedExecutionRequested)
        {
            this.onCustomConstraintsChangedExecutionRequested = true;

            // If a net's constraints change three times in one dispatcher cycle, only the first
            // call queues work and HasResults and HasNegativeResult are raised once; the flag is
            // cleared inside the callback, so later changes queue a new pass.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeAsync(() =>
            {
                this.RaisePropertyChanged(nameof(this.HasResults));
                this.RaisePropertyChanged(nameof(this.HasNegativeResult));

                this.onCustomConstraintsChangedExecutionRequested = false;
            });
        }
    }
}
