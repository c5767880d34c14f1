/*
 * Keeps the analyzer's main window in step with an ISIARepository. It mirrors the repository into
 * a list of network-class view models plus one specification-sync entry, and switches the shown
 * view between plane, report, full report and loading. Most refreshes come from repository events
 * (loading indication, document load end, analysis end, synchronization changes), which are
 * subscribed in the constructor and removed in UnloadData. After selection or result changes,
 * handlers refresh the collection view, recompute IsNoNets in OnItemsUpdated, then run
 * UpdateStatus and UpdateReport, which read the visibility the earlier steps settle. Analysis
 * requests from commands and messenger messages all pass through Analyze, which checks the license
 * first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Data.Dimensional;
using Infrastructure.Messaging.Interfaces;
using SIAnalyzer.Contracts.Constants;
using SIAnalyzer.Contracts.DataModel.Interfaces.Common;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Specification;
using SIAnalyzer.Contracts.EventArgs;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.Contracts.Services;
using SIAnalyzer.UI.Enums;
using SIAnalyzer.UI.Helpers;
using SIAnalyzer.UI.Infrastructure;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using SIAnalyzer.UI.Messages;
using SIAnalyzer.UI.Properties;
using SIAnalyzer.UI.View;

namespace SIAnalyzer.UI.ViewModels;

/// <summary>
/// Serves as its own tree manager: GetTreeManager returns this instance, and LoadClasses passes it
/// to every NetworkClassViewModel it builds.
/// </summary>
public sealed class SIAnalyzerViewModel : BaseItemsViewModel<ViewModelBase>, IMainViewModel, IItemTreeManager<IItemTree>
{
    /// <summary>
    /// Holds document data, selection and analysis state; status and command checks here read its
    /// Document flags afresh on each call.
    /// </summary>
    private readonly ISIARepository repository;
    /// <summary>
    /// Starts true, so before any class is shown IsFullReport reads false and AnalyzeAll cannot
    /// execute.
    /// </summary>
    private bool isNoNets = true;
    /// <summary>
    /// Created once in the constructor and re-added as the first item on every LoadClasses, so it
    /// survives Items being cleared; the view filter always lets it through.
    /// </summary>
    private readonly SyncSpecificationsViewModel syncSpecificationsViewModel;
    /// <summary>
    /// Raw flag written by UpdateReport; consumers read it through IsFullReport, which also
    /// requires visible nets.
    /// </summary>
    private bool isFullReport;
    /// <summary>
    /// Latches to true once ChangeUnitSystem receives an explicit designator; from then on calls
    /// without one leave the preferences alone.
    /// </summary>
    private bool isUnitSystemManuallyChanged;
    
    private FullReportViewModel fullReport;

    /// <summary>
    /// Assigned in LoadClasses and null until then; OnItemsUpdated guards its Update call for that
    /// case.
    /// </summary>
    public FullReportViewModel FullReport
    {
        get => fullReport;
        set => Set(ref fullReport, value);
    }

    public bool IsGeometryOutdated { get; set; }

    public string CurrentUiTheme { get; set; }

    public ICommandProxyManager CommandProxy { get; }

    private ICommand refreshSyncSpecificationsVisibilityCommand;

    /// <summary>
    /// Re-reads the specification sync flag and hides the sync entry when specifications are
    /// already synchronized.
    /// </summary>
    public ICommand RefreshSyncSpecificationsVisibilityCommand => refreshSyncSpecificationsVisibilityCommand ??=
        new SimpleCommand(RefreshSpecificationsRelatedUiAction);

    private void RefreshSpecificationsRelatedUiAction() => syncSpecificationsViewModel.IsHiddenInMain = repository.Document.IsSpecificationsSynchronized;
    /// <summary>
    /// Built at the end of the constructor over Items, sorted by Name and filtered to visible
    /// classes plus the sync entry; changing IsVisible does not re-run the filter, so every handler
    /// that changes visibility calls Refresh.
    /// </summary>
    public ICollectionView ItemsCollectionView { get; }

    private DimPreferences dimPreferences;

    /// <summary>
    /// ChangeUnitSystem replaces this with a new instance instead of mutating it, so bindings
    /// receive a change notification.
    /// </summary>
    public DimPreferences DimPreferences
    {
        get => dimPreferences;
        set => Set(ref dimPreferences, value);
    }

    private SiAnalyzerStatus status;

    /// <summary>
    /// Written only by UpdateStatus; NotSynchronized enables Refresh and disables AnalyzeAll.
    /// </summary>
    public SiAnalyzerStatus Status
    {
        get => status;
        set => Set(ref status, value);
    }

    /// <summary>
    /// Example: UpdateReport sets the flag true, then every class becomes hidden; IsNoNets turns
    /// true and this reads false without the flag changing, which is why IsNoNets raises the
    /// notification for this property.
    /// </summary>
    public bool IsFullReport
    {
        get => isFullReport && !IsNoNets;
        set => Set(ref isFullReport, value);
    }

    private NetViewType selectedView;

    /// <summary>
    /// Changed only by the view commands below and by UpdateIsLoading.
    /// </summary>
    public NetViewType SelectedView
    {
        get => selectedView;
        private set => Set(ref selectedView, value);
    }
    /// <summary>
    /// View shown before loading began, restored when loading ends; null while not loading.
    /// </summary>
    private NetViewType? tempView;
    
    /// <summary>
    /// Repeated true calls while already in Loading do nothing, so the first saved view is kept;
    /// e.g. Report, then true, true, false restores Report.
    /// </summary>
    private void UpdateIsLoading(bool isLoading)
    {
        if (isLoading && SelectedView != NetViewType.Loading)
        {
            tempView = SelectedView;
            Set(ref selectedView, NetViewType.Loading);
        }
        else if (!isLoading && SelectedView == NetViewType.Loading)
        {
            Set(ref selectedView, tempView.Value);
            tempView = null;
        }
    }
    
    /// <summary>
    /// Has no change notification of its own; OnLoadingIndicationChanged raises it whenever the
    /// loading state changes.
    /// </summary>
    public string LoadingMessage => repository.LoadingMessage;

    /// <summary>
    /// True when no class view model is visible; recomputed in OnItemsUpdated.
    /// </summary>
    public bool IsNoNets
    {
        get => isNoNets;
        set
        {
            Set(ref isNoNets, value);
            // IsFullReport's getter depends on this value, so its bindings must be told too.
            RaisePropertyChanged(nameof(IsFullReport));
        }
    }

    private SimpleCommand manageNetsCommand;
    private ICommand manageSpecsCommand;
    private ICommand fullReportCommand;
    private ICommand reportCommand;
    private ICommand mainCommand;
    private ICommand removeClassCommand;
    private ICommand removeNetCommand;

    /// <summary>
    /// Typed as SimpleCommand so UpdateStatus can raise CanExecuteChanged on it; it is also exposed
    /// through the command proxy.
    /// </summary>
    public SimpleCommand ManageNetsCommand => manageNetsCommand ??=
        new SimpleCommand(ManageNetsAction, CanManageNetsAction);

    public ICommand ManageSpecsCommand => manageSpecsCommand ??=
        new SimpleCommand(ManageSpecsAction, CanManageSpecsAction);


    public ICommand FullReportCommand => fullReportCommand ??= new SimpleCommand(FullReportAction);

    public ICommand ReportCommand => reportCommand ??= new SimpleCommand(ReportAction);

    public ICommand MainCommand => mainCommand ??= new SimpleCommand(MainAction);

    /// <summary>
    /// Passed into each NetworkClassViewModel so remove buttons in class rows call back into this
    /// view model.
    /// </summary>
    public ICommand RemoveClassCommand => removeClassCommand ??= new RelayCommand<NetworkClassViewModel>(RemoveClass);

    public ICommand RemoveNetCommand => removeNetCommand ??= new RelayCommand<NetworkViewModel>(RemoveNet);

    /// <summary>
    /// Starts from the dimension's existing preference in newDimPreferences, or a fresh one, and
    /// pins it to unitid with automatic unit selection off and exponential threshold 9; the result
    /// is not stored here, the caller swaps it into the collection.
    /// </summary>
    private DimUnitPreferences UpdateUnitPreferences(DimPreferences newDimPreferences, Dimension dimension, DimUnitId unitid)
    {
        var dimUnitPreferences = newDimPreferences.UnitPreferences.Dictionary.GetOrDefault(dimension) is { } item
            ? new(item)
            : new DimUnitPreferences(dimension);
        
        dimUnitPreferences.DimUnitId = unitid;
        dimUnitPreferences.AutoUnitSelection = false;
        dimUnitPreferences.ExponentialThreshold = 9;
        
        return dimUnitPreferences;
    }

    private void MainAction()
    {
        SelectedView = NetViewType.PlaneView;
    }

    private void ReportAction()
    {
        SelectedView = NetViewType.Report;
    }

    private void FullReportAction()
    {
        // The report content is updated before the view switches, so the full report opens with
        // current data.
        FullReport.Update();

        SelectedView = NetViewType.FullReport;
    }

    private void ManageSpecsAction()
    {
        // Opens the specifications manager in a dialog without its standard buttons; the dialog
        // result is not read afterwards.
        var manageNetsViewModel = new ManageSpecificationsViewModel(repository);
        var contentPresenter = new ManageSpecifcationsView() { DataContext = manageNetsViewModel };

        var dialogModel = new SimpleDialogModel(Resource.SIAnalyzer_ManageSpecifications, null, 600, 800)
        {
            IsButtonsVisible = false
        };

        DialogContentPresenter.Show(contentPresenter, dialogModel);
    }

    private bool CanManageSpecsAction() => repository.Document.IsSynchronized;

    /// <summary>
    /// Equivalent to IsSynchronized || IsNoNets: on an unsynchronized document nets can be managed
    /// only while none are shown.
    /// </summary>
    private bool CanManageNetsAction() => repository.Document.IsSynchronized || (!repository.Document.IsSynchronized && IsNoNets);

    private void ManageNetsAction()
    {
        var manageNetsViewModel = new ManageNetsViewModel2(repository);
        var contentPresenter = new ManageNetsView() { DataContext = manageNetsViewModel };

        var isSuccess = DialogContentPresenter.Show(contentPresenter, Resource.SIAnalyzer_ManageNets, null, 490, 440,
            false, null, null, true, null, null, true);

        // Only a true result applies the selection; false or null leaves the view models
        // unchanged.
        if (isSuccess == true)
        {
            OnManageNetsAppliedChanged(manageNetsViewModel);
        }
    }
    
    private void RemoveClass(NetworkClassViewModel obj)
    {
        // The class is deselected in the repository before the view model recomputes its
        // visibility; the steps after it make the hidden class drop out of the view, IsNoNets,
        // status and report.
        repository.SetSelectedToClass(obj.Model, false);
        obj.UpdateVisibility();

        ItemsCollectionView.Refresh();
        OnItemsUpdated();
        UpdateStatus();
        UpdateReport();
    }

    private void RemoveNet(NetworkViewModel obj)
    {
        repository.SetSelectedToNet(obj.Model, false);
        obj.UpdateVisibility();
        // The super class's visible list is refreshed as well, since individually selected nets
        // are listed under it.
        GetNetworkClassViewModels().FirstOrDefault(c => c.IsSuperClass)?.UpdateVisibleItems();

        ItemsCollectionView.Refresh();
        OnItemsUpdated();
        UpdateStatus();
        UpdateReport();
    }

    private SimpleCommand analyzeAllCommand;
    private SimpleCommand cancelAnalyzeCommand;
    private ICommand refreshCommand;
    
    public SimpleCommand AnalyzeAllCommand => analyzeAllCommand ??=
        new SimpleCommand(AnalyzeAll, CanAnalyzeAll);

    public ICommand CancelAnalyzeCommand => cancelAnalyzeCommand ??= new SimpleCommand(CancelAnalyze, CanCancelAnalyze);

    public ICommand RefreshCommand => refreshCommand ??=
        new SimpleCommand(Refresh, CanRefresh);
    
    /// <summary>
    /// Per UpdateStatus this means the document is not read-only, has visible nets and is not
    /// synchronized.
    /// </summary>
    private bool CanRefresh() => Status == SiAnalyzerStatus.NotSynchronized;

    /// <summary>
    /// Async void command handler; once loading completes the repository is asked to mark the
    /// document modified if its rules require it.
    /// </summary>
    private async void Refresh()
    {
        await ProcessingHelper.LoadDocumentDataAndProcessErrors(repository);
        repository.MarkDocumentAsModifiedIfRequired();
    }
    
    /// <summary>
    /// Needs visible nets, a writable document and a status other than NotSynchronized.
    /// </summary>
    private bool CanAnalyzeAll() => !IsNoNets && !repository.Document.IsReadOnly && Status != SiAnalyzerStatus.NotSynchronized;

    private async void AnalyzeAll()
    {
        // Nets of visible classes are collected; in the super class only selected nets count, in
        // other classes all of them. Example: a normal class with 3 nets and a super class with 5
        // nets, 2 selected, sends 5 models.
        await Analyze(GetNetworkClassViewModels().Where(c => c.IsVisible).SelectMany(c => c.Items).Cast<NetworkViewModel>()
            .Where(n => !n.IsParentSuperClass || n.IsSelected).Select(n => n.Model).ToArray());
    }

    private void OnAnalyzeEnded(object sender, AnalyzeEndedEventArgs e)
    {
        // Turns the calculated nets into an id set for dependency lookups; duplicate ids collapse
        // into one entry.
        var hashSet = new HashSet<string>(e.CalculatedNets.Select(n => n.Id));
        UpdateResults(hashSet);

        UpdateStatus();
        UpdateReport();
    }

    private async Task Analyze(params INetConstraintsWrapperDataModel[] networkViewModelList)
    {
        // Without a license the license dialog is shown and the method returns without analyzing,
        // whatever the dialog result.
        if (!repository.IsLicenseExist())
        {
            RequestLicense();

            return;
        }
        
        // Raised before and after so the cancel button follows repository.CanCancelAnalyze; the
        // finally block re-queries it even if the helper throws.
        cancelAnalyzeCommand.RaiseCanExecuteChanged();

        try
        {
            await ProcessingHelper.AnalyzeAndProcessErrors(repository, networkViewModelList);
        }
        finally
        {
            cancelAnalyzeCommand.RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    /// Re-filtered on every call; it skips the sync entry that Items also holds.
    /// </summary>
    private IEnumerable<NetworkClassViewModel> GetNetworkClassViewModels() => Items.Where(i => i is NetworkClassViewModel).Cast<NetworkClassViewModel>();

    /// <summary>
    /// Only visible nets depending on a calculated id rebuild constraint results and items; every
    /// visible net recalculates item values and its outdated flag, and each visible class re-raises
    /// its result flags.
    /// </summary>
    private void UpdateResults(HashSet<string> calculatedNets)
    {
        foreach (var netClass in GetNetworkClassViewModels().Where(c => c.IsVisible))
        {
            foreach (var network in netClass.Items.Cast<NetworkViewModel>().Where(c => c.IsVisible))
            {
                if (network.Model.GetIsDependentOnNetIds(calculatedNets))
                {
                    network.Constraints.UpdateResults();
                    network.InitItems();
                }

                network.CalculateItemsValues();
                
                network.RaisePropertyChanged(nameof(NetworkViewModel.IsOutdated));
            }

            netClass.RaisePropertyChanged(nameof(NetworkClassViewModel.HasResults));
            netClass.RaisePropertyChanged(nameof(NetworkClassViewModel.HasNegativeResult));
        }
    }

    /// <summary>
    /// Precedence: read-only or no nets gives None, an unsynchronized document gives
    /// NotSynchronized, otherwise the results decide.
    /// </summary>
    private void UpdateStatus()
    {
        if (repository.Document.IsReadOnly || IsNoNets)
        {
            Status = SiAnalyzerStatus.None;
        }
        else if (!repository.Document.IsSynchronized && !IsNoNets)
        {
            Status = SiAnalyzerStatus.NotSynchronized;
        }
        else
        {
            var status = SiAnalyzerStatus.None;
            var classes = GetNetworkClassViewModels();

            var nets = classes.SelectMany(c => c.Items.Cast<NetworkViewModel>()).Where(n => n.IsVisible);
            // Example: visible nets [no result, analyzed, outdated] give OutdatedResults, stopping
            // at the first outdated one; [no result, analyzed] give Analyzed; nets without results
            // leave None.
            foreach (var networkViewModel in nets)
            {
                if (networkViewModel.HasResult)
                {
                    if (networkViewModel.Model.ProcessedResult!.IsOutdated)
                    {
                        status = SiAnalyzerStatus.OutdatedResults;

                        break;
                    }
                    else
                    {
                        status = SiAnalyzerStatus.Analyzed;
                    }
                }
            }

            Status = status;
            
            // ManageNets availability depends on synchronization and IsNoNets, so it is re-queried
            // once a new status is known.
            ManageNetsCommand.RaiseCanExecuteChanged();
        }
    }

    private void UpdateReport()
    {
        FullReport.Update();

        // Reset first so a stale true clears when no class qualifies any more.
        IsFullReport = false;

        foreach (var netClass in GetNetworkClassViewModels())
        {
            // A selected ordinary class with results, or a visible super class with at least one
            // selected net that has a result, enables the full report.
            if (netClass.IsSelected && !netClass.IsSuperClass && netClass.HasResults)
            {
                IsFullReport = true;
            } else if (netClass is { IsSuperClass: true, IsVisible: true })
            {
                if (netClass.Items.Cast<NetworkViewModel>().Where(x => x.IsSelected)
                    .Any(y => y.HasResult))
                {
                    IsFullReport = true;
                }
            }
        }
    }

    private void AssignResult(IEnumerable<ISimulationResult> results)
    {
        foreach (var simulationResult in results)
        {
        }
    }

    private bool CanCancelAnalyze()
    {
        return repository.CanCancelAnalyze;
    }

    private void CancelAnalyze()
    {
        // Re-queried at once so the cancel button disables without waiting for the analysis to
        // end.
        repository.CancelAnalyze();
        cancelAnalyzeCommand.RaiseCanExecuteChanged();
    }
    
    public SIAnalyzerViewModel(ISIARepository repository, ICommandProxyManager commandProxy, IMessenger messenger) : base(messenger)
    {
        this.repository = repository;
        this.CommandProxy = commandProxy;
        // Initial preferences are created and pushed to the repository before ChangeUnitSystem
        // adjusts a copy of them to the board's units.
        DimPreferences = DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();
        
        this.repository.SetPrecisions(DimPreferences);

        ChangeUnitSystem();
        syncSpecificationsViewModel = new SyncSpecificationsViewModel(repository);
        
        // Repository events are subscribed before any classes load, so a load that finishes later
        // still reaches OnLoadDocumentDataEnded.
        RegisterExternalCommands();
        RegisterMessages();

        // Read-only documents build their classes immediately; others get them through LoadData.
        if (repository.Document.IsReadOnly)
        {
            LoadClasses();
        }

        // Created after LoadClasses has run, so the first view already holds any read-only
        // classes.
        ItemsCollectionView = new ListCollectionView(Items);
        ItemsCollectionView.SortDescriptions.Add(new SortDescription(nameof(NetworkClassViewModel.Name), ListSortDirection.Ascending));
        ItemsCollectionView.Filter = o => (o is NetworkClassViewModel vm && vm.IsVisible) || o is SyncSpecificationsViewModel;
    }

    private void OnLoadingIndicationChanged(object sender, EventArgs e)
    {
        // The view is switched before LoadingMessage is re-raised, keeping the message and the
        // Loading view in step.
        UpdateIsLoading(repository.IsLoading);
        OnPropertyChanged(nameof(LoadingMessage));
    }

    /// <summary>
    /// Does not touch Items itself; the class list is rebuilt by OnLoadDocumentDataEnded when the
    /// repository raises LoadDocumentDataEnded.
    /// </summary>
    public async Task LoadData()
    {
        await ProcessingHelper.LoadDocumentDataAndProcessErrors(repository);
    }

    private void OnLoadDocumentDataEnded(object sender, EventArgs e)
    {
        LoadClasses();
        UpdateStatus();
        UpdateReport();
    }

    private void LoadClasses()
    {
        // The sync entry is re-added first after clearing, so it stays in Items whatever classes
        // follow.
        Items.Clear();
        Items.Add(syncSpecificationsViewModel);
        
        var classViewModelList = repository.GetNetworkClasses()
            .Select(netClass => new NetworkClassViewModel(netClass,
                repository,
                this,
                Messenger,
                null,
                RemoveClassCommand,
                RemoveNetCommand)).ToArray();
        
        // Added without per-item change events; OnItemsUpdated at the end recomputes the dependent
        // state once.
        Items.AddRangeSuppressChangeEvents(classViewModelList);

        var nets = GetNetworkClassViewModels().SelectMany(c => c.Items.Cast<NetworkViewModel>()).Where(n => n.IsVisible).ToList();
        // Items of all visible nets are loaded in one repository call before any net initializes
        // and calculates its items.
        repository.LoadNetsItems(nets.Select(n => n.Model));
        foreach (var net in nets)
        {
            net.InitItems();
            net.CalculateItemsValues();
        }

        // Rebuilt over the new class view models, since a report built over the old ones would
        // point at discarded objects.
        FullReport = new FullReportViewModel(Messenger, repository, this, GetNetworkClassViewModels());
        
        OnItemsUpdated();
    }

    /// <summary>
    /// Mirrors RegisterMessages one for one; without it the repository keeps calling this view
    /// model's handlers.
    /// </summary>
    public void UnloadData()
    {
        Messenger?.Unregister<DoNetworkAnalyzeMessage>(this, DoNetworkAnalyzeAction);
        Messenger?.Unregister<DoNetworkClassAnalyzeMessage>(this, DoNetworkClassAnalyzeAction);
        Messenger?.Unregister<ShowResolveAndReviewBarMessage>(this, ShowResolveAndReviewBarAction);

        repository.LoadingIndicationChanged -= OnLoadingIndicationChanged;
        repository.AnalyzeEnded -= OnAnalyzeEnded;
        repository.LoadDocumentDataEnded -= OnLoadDocumentDataEnded;
        repository.IsSynchronizedChanged -= OnRepositoryIsSynchronizedChanged;
        repository.IsSpecificationsSynchronizedChanged -= OnRepositoryIsSpecificationSynchronizedChanged;
    }

    public IItemTreeManager<IItemTree> GetTreeManager()
    {
        return this;
    }

    public bool RequestLicense()
    {
        if (repository.IsLicenseExist())
        {
            return true;
        }
        
        var requestLicenseWindow = new RequestLicenseWindow(repository);

        // A dialog closed without a result (null) counts as no license.
        return requestLicenseWindow.ShowDialog() ?? false;
    }

    /// <summary>
    /// True while an UpdateReport is queued on the dispatcher.
    /// </summary>
    private bool onCustomConstraintsChangedExecutionRequested;

    /// <summary>
    /// Coalesces bursts: many calls in one dispatcher turn queue a single UpdateReport, and the
    /// flag clears after it runs so the next change queues again.
    /// </summary>
    public void OnCustomConstraintsChanged()
    {
        if (!onCustomConstraintsChangedExecutionRequested)
        {
            onCustomConstraintsChangedExecutionRequested = true;

            Dispatcher.CurrentDispatcher.InvokeAsync(() =>
            {
                UpdateReport();
                onCustomConstraintsChangedExecutionRequested = false;
            });
        }
    }

    private void RegisterMessages()
    {
        Messenger?.Register<DoNetworkAnalyzeMessage>(this, DoNetworkAnalyzeAction);
        Messenger?.Register<DoNetworkClassAnalyzeMessage>(this, DoNetworkClassAnalyzeAction);
        Messenger?.Register<ShowResolveAndReviewBarMessage>(this, ShowResolveAndReviewBarAction);

        repository.LoadingIndicationChanged += OnLoadingIndicationChanged;
        repository.AnalyzeEnded += OnAnalyzeEnded;
        repository.LoadDocumentDataEnded += OnLoadDocumentDataEnded;
        repository.IsSynchronizedChanged += OnRepositoryIsSynchronizedChanged;
        repository.IsSpecificationsSynchronizedChanged += OnRepositoryIsSpecificationSynchronizedChanged;
    }

    private void ShowResolveAndReviewBarAction(ShowResolveAndReviewBarMessage obj)
    {
        // Only shows the sync bar; hiding it happens when the specifications become synchronized.
        if (!repository.Document.IsSpecificationsSynchronized)
        {
            syncSpecificationsViewModel.IsHiddenInMain = false;
        }
    }

    private void OnRepositoryIsSpecificationSynchronizedChanged(object sender, EventArgs e)
    {
        syncSpecificationsViewModel.IsHiddenInMain = repository.Document.IsSpecificationsSynchronized;
        
        // Only selected classes refresh their specifications, results and visible nets; the shared
        // refresh sequence follows.
        foreach (var netClass in GetNetworkClassViewModels().Where(n => n.IsSelected))
        {
            netClass.UpdateAssignedSpecifications();
            netClass.UpdateNetResults();
            
            netClass.UpdateVisibleItems();
        }
        
        ItemsCollectionView.Refresh();
        OnItemsUpdated();
        UpdateStatus();
    }

    private void OnRepositoryIsSynchronizedChanged(object sender, EventArgs e)
    {
        UpdateStatus();
    }

    private async void DoNetworkClassAnalyzeAction(DoNetworkClassAnalyzeMessage message)
    {
        // For a predefined class only its selected nets are analyzed; for other classes all nets.
        var networkList = message.NetworkClass.IsPredefined
            ? message.NetworkClass.NetConstraintsWrappers.Where(n => n.IsSelected)
            : message.NetworkClass.NetConstraintsWrappers;

        await Analyze(networkList.ToArray());
    }

    private async void DoNetworkAnalyzeAction(DoNetworkAnalyzeMessage message)
    {
        await Analyze(message.Network);
    }

    /// <summary>
    /// The selection is stored in the repository and the net items are loaded before any view model
    /// is refreshed. Classes are matched by id without regard to case. If there is no super class,
    /// the super-class net updates are skipped, so individually
    /// selected nets are applied only through the super class.
    /// </summary>
    private void OnManageNetsAppliedChanged(ManageNetsViewModel2 manageNetsViewModel)
    {
        // Both lists are materialized once, since the dialog's selection is read several times
        // below.
        var classes = manageNetsViewModel.GetSelectedClasses().ToList();
        var nets = manageNetsViewModel.GetSelectedNets().ToList();

        repository.SetSelectedItems(classes.Select(vm => vm.Model).Cast<INetworkClassDataModel>(), nets.Select(vm => vm.Model).Cast<INetConstraintsWrapperDataModel>());
        
        repository.LoadNetsItems(classes.SelectMany(c => ((INetworkClassDataModel)c.Model).NetConstraintsWrappers)
            .Concat(nets.Select(n => (INetConstraintsWrapperDataModel)n.Model)));

        foreach (var selectedClass in classes)
        {
            // The class view model is matched by id ignoring case; classes with no match are
            // skipped.
            var networkClass = GetNetworkClassViewModels().FirstOrDefault(x => x.Model.Id.Equals(((INetworkClassDataModel)selectedClass.Model).Id, StringComparison.InvariantCultureIgnoreCase));
            if (networkClass != null)
            {
                networkClass.InitNetItems();
                // Specifications come from the dialog's entry for the class, not from the
                // repository.
                networkClass.AssignSpecifications(selectedClass.AssignedSpecifications);
                networkClass.UpdateNetResults();
                
                networkClass.UpdateVisibleItems();
            }
        }

        var superClass = GetNetworkClassViewModels().FirstOrDefault(x => x.IsSuperClass);
        if (superClass != null)
        {
            foreach (var selectableNet in nets)
            {
                // Individually selected nets are matched inside the super class by id ignoring
                // case; items are built before values are calculated and specifications assigned.
                var network = superClass.Items.Cast<NetworkViewModel>().FirstOrDefault(x => x.Model.Id.Equals(((ITreeElementCore)selectableNet.Model).Id, StringComparison.InvariantCultureIgnoreCase));
                if (network != null)
                {
                    network.InitItems();
                    network.CalculateItemsValues();
                    network.AssignSpecifications(selectableNet.AssignedSpecifications);
                    network.Constraints.UpdateResults();
                }
            }
        }

        // Visibility is recomputed for every class, not only the selected ones, so classes
        // deselected in the dialog drop out.
        foreach (var netClass in GetNetworkClassViewModels())
        {
            netClass.UpdateVisibility();
        }

        // With no super class this loops over an empty sequence.
        foreach (var network in superClass?.Items.Cast<NetworkViewModel>() ?? Enumerable.Empty<NetworkViewModel>())
        {
            network.UpdateVisibility();
        }

        superClass?.UpdateVisibleItems();

        ItemsCollectionView.Refresh();
        OnItemsUpdated();
        UpdateStatus();
        UpdateReport();
    }

    private void RegisterExternalCommands()
    {
        // Exposes the manage-nets command to external hosts under the key "ManageNets".
        CommandProxy.RegisterCommand("ManageNets", ManageNetsCommand);
    }

    private void OnItemsUpdated()
    {
        // Any single visible class is enough to clear the flag.
        bool isNoNets = true;
        foreach (var netClass in GetNetworkClassViewModels())
        {
            if (netClass.IsVisible)
            {
                isNoNets = false;
                break;
            }
        }

        IsNoNets = isNoNets;
        FullReport?.Update();

        // AnalyzeAll depends on IsNoNets, so its availability is re-queried after the recompute.
        AnalyzeAllCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Null means follow the board: it uses the repository's designator or "mil" unless a manual
    /// choice was made. Example: the constructor's call picks the board unit; a later "mm" call
    /// latches manual; later null calls return early.
    /// </summary>
    private void ChangeUnitSystem(string? unitDesignator = null)
    {
        if (unitDesignator == null && isUnitSystemManuallyChanged)
        {
            return;
        }

        // The latch is set even if the designator matches no distance unit, in which case the
        // preferences stay unchanged.
        if (unitDesignator != null)
        {
            isUnitSystemManuallyChanged = true;
        }

        unitDesignator ??= repository.GetBoardUnitSystemDesignator() ?? "mil";
        var unit = DimUnitRepository.UnitsByDimension[Dimension.Distance]
            .FirstOrDefault(dimUnit => dimUnit.Designator == unitDesignator);

        var newDimPreferences = DimPreferences != null
            ? new DimPreferences(DimPreferences)
            : DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();
        
        if (unit != null)
        {
            DimPreferences.Current = DimPreferences;
            newDimPreferences.System = unit.System;
            var distancePref = UpdateUnitPreferences(newDimPreferences, Dimension.Distance, unit.Id);
            distancePref.System = unit.System;
            

            // The temperature unit follows the distance unit's system: metric takes one id, every
            // other system the other.
            var temperatureUnitId = (TemperatureUnit)(unit.System == UnitSystem.Metric ? 100 : 101);
            var temperatureUnitIdStruct = new DimUnitId { Dimension = Dimension.Temperature, UnitId = (int)temperatureUnitId };
            var temperaturePref = UpdateUnitPreferences(newDimPreferences, Dimension.Temperature, temperatureUnitIdStruct);
            temperaturePref.System = unit.System;

            // Bit error probability and the two dimensionless dimensions keep their other settings
            // but switch to automatic unit selection.
            var berUnitPref = newDimPreferences.UnitPreferences.Dictionary.GetOrDefault(Dimension.BitErrorProbability) is { } item
                ? new(item)
                : new DimUnitPreferences(Dimension.BitErrorProbability);

            berUnitPref.AutoUnitSelection = true;

            var dimensionlessUnitPref = newDimPreferences.UnitPreferences.Dictionary.GetOrDefault(Dimension.Levelneper) is { } dimensionlessItem
                ? new(dimensionlessItem)
                : new DimUnitPreferences(Dimension.Levelneper);

            dimensionlessUnitPref.AutoUnitSelection = true;

            var dimensionlessWithoutUnitPref = newDimPreferences.UnitPreferences.Dictionary.GetOrDefault(Dimension.DimensionlessPureValue) is { } dimensionlessWithoutItem
                ? new(dimensionlessWithoutItem)
                : new DimUnitPreferences(Dimension.DimensionlessPureValue);

            dimensionlessWithoutUnitPref.AutoUnitSelection = true;

            // Each dimension is removed before its new preference is added, leaving one entry per
            // dimension.
            newDimPreferences.UnitPreferences.RemoveByKey(Dimension.Distance);
            newDimPreferences.UnitPreferences.Add(distancePref);

            newDimPreferences.UnitPreferences.RemoveByKey(Dimension.Temperature);
            newDimPreferences.UnitPreferences.Add(temperaturePref);

            newDimPreferences.UnitPreferences.RemoveByKey(Dimension.BitErrorProbability);
            newDimPreferences.UnitPreferences.Add(berUnitPref);

            newDimPreferences.UnitPreferences.RemoveByKey(Dimension.Levelneper);
            newDimPreferences.UnitPreferences.Add(dimensionlessUnitPref);

            newDimPreferences.UnitPreferences.RemoveByKey(Dimension.DimensionlessPureValue);
            newDimPreferences.UnitPreferences.Add(dimensionlessWithoutUnitPref);

            // The static current preferences and this instance's property both point to the new
            // object, and the property assignment notifies bindings.
            DimPreferences.Current = newDimPreferences;
            DimPreferences = newDimPreferences;
        }
    }
}
