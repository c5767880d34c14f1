/*
 * Presents one constrained net, or a differential pair, as a node in the analyzer tree. The
 * wrapped net model is the shared state: names, visibility, outdated and result flags are read
 * from it on each access. Specification changes are written through the repository, after which
 * the button items are rebuilt and custom constraints are reset. NetItems stays empty until
 * InitItems fills it from the model's transmission lines, so CalculateItemsValues has nothing to
 * work on before then. Commands either post messages through the messenger or point the main view
 * model's full report at this node.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.SDK;
using Infrastructure.Messaging.Interfaces;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Controls;
using SIAnalyzer.UI.Infrastructure;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using SIAnalyzer.UI.Messages;
using SIAnalyzer.UI.ViewModels.Controls.SpecificationPopup;
using ISIARepository = SIAnalyzer.Contracts.Repositories.ISIARepository;

namespace SIAnalyzer.UI.ViewModels
{
  public sealed class NetworkViewModel : ViewModelBase, IItemTree
  {
    #region Data
    readonly IMessenger messenger;
    readonly ISIARepository repository;
    readonly IMainViewModel mainViewModel;
    ICommand analyzeCommand;
    ICommand showNetworkOnPcbCommand;
    ICommand showReportCommand;
    /// <summary>
    /// One factory builds the items for both the main and the differential transmission-line
    /// collections in InitItems.
    /// </summary>
    private readonly TransmissionLineItemFactory transmissionLineItemFactory = new TransmissionLineItemFactory();
    #endregion
    
    #region Properties
    public ObservableCollectionEx<TransmissionLineItemViewModel> NetItems { get; } = new ObservableCollectionEx<TransmissionLineItemViewModel>();
    public ObservableCollectionEx<TransmissionLineItemViewModel> DifferentialsNetItems { get; } = new ObservableCollectionEx<TransmissionLineItemViewModel>();
    public SpecificationsPopupViewModel SpecificationsPopupViewModel { get; }
    public ICommand ShowReportCommand
    {
      get
      {
        // Created on first access and cached, so bindings keep getting the same command instance.
        return showReportCommand ?? (showReportCommand =
          new SimpleCommand(ShowReportAction));
      }
    }
    public ICommand RemoveNetCommand { get; }

    void ShowReportAction()
    {
      // Only the concrete main view model has a full report; for any other IMainViewModel the
      // command does nothing.
      if (mainViewModel is SIAnalyzerViewModel siaViewModel)
      {
        // The report is pointed at this net and its class before the report command runs, so it
        // opens on this network.
        siaViewModel.FullReport.SetReportViewModel(ParentNetworkClass, this);
        siaViewModel.ReportCommand.Execute(this);
      }
    }

    public ICommand ShowNetworkOnPcbCommand
    {
      get
      {
        return showNetworkOnPcbCommand ?? (showNetworkOnPcbCommand =
          new SimpleCommand(ShowNetworkOnPcbAction, CanShowNetworkOnPcb));
      }
    }

    private bool CanShowNetworkOnPcb()
    {
      // Enabled only while the document is editable and the main status is not NotSynchronized;
      // this is the same rule as CanAnalyze.
      return !repository.Document.IsReadOnly && mainViewModel.Status != SiAnalyzerStatus.NotSynchronized;
    }

    void ShowNetworkOnPcbAction()
    {
      // Sends the net model to whichever handler opens the panel, using the base class messenger
      // only if it is set.
      Messenger?.Send(new OpenSiaPanelMessage(Model));
    }

    public ICommand AnalyzeCommand
    {
      get
      {
        return analyzeCommand ?? (analyzeCommand =
          new SimpleCommand(AnalyzeAction, CanAnalyze));
      }
    }
    bool CanAnalyze()
    {
      return !repository.Document.IsReadOnly && mainViewModel.Status != SiAnalyzerStatus.NotSynchronized;
    }
    void AnalyzeAction()
    {
      // The analysis itself is done by whoever handles the message, which carries both this node
      // and its model.
      messenger.Send(new DoNetworkAnalyzeMessage(this, Model));
    }
    
    public void AssignSpecifications(IReadOnlyList<ISimSpecificationDataModel> assignedSpecifications)
    {
      // Counts that match, with every incoming entry already assigned, are treated as no change:
      // {A,B} against {B,A} returns before the repository or UI is touched.
      if (
        assignedSpecifications.Count == Model.AssignedSpecifications.Count && 
        assignedSpecifications.All(s => Model.AssignedSpecifications.Contains(s))) return;

      // The repository is updated first because the summary text and the button items both read
      // Model.AssignedSpecifications afterwards.
      repository.AssignSpecificationsToNet(Model, assignedSpecifications);
      RaisePropertyChanged(nameof(AssignedSpecifications));
      SetAssignButtonItems();
      ResetCustomConstraints();
    }

    internal void SetAssignButtonItems()
    {
      assignItems.Clear();
      // Ordering by IsSyncRequired puts specifications needing no sync (false) first and keeps the
      // original order within each group.
      var items = Model.AssignedSpecifications.Select(s => new AssignedSpecificationViewModel(messenger, repository, s))
                       .OrderBy(a => a.IsSyncRequired);
      assignItems.AddRange(items);
      // The collection instance never changes, so this notification only prompts bindings to read
      // it again.
      RaisePropertyChanged(nameof(AssignedButtonItemViewModels));
    }

    public void ResetCustomConstraints()
    {
      Constraints.ResetCustomConstraints();
    }

    #endregion

    #region Ctor
    public NetworkViewModel(
      INetConstraintsWrapperDataModel model,
      ISIARepository repository, 
      IMainViewModel mainViewModel, 
      IMessenger messenger,
      NetworkClassViewModel parentNetworkClass,
      ICommand removeNetCommand) : base(messenger)
    {
      this.mainViewModel = mainViewModel;
      this.repository = repository;
      ParentNetworkClass = parentNetworkClass;
      RemoveNetCommand = removeNetCommand;
      this.messenger = messenger;
      // A null model is rejected before ConstraintsViewModel and the popup receive it.
      Model = model ?? throw new ArgumentNullException(nameof(model));
      Constraints = new ConstraintsViewModel(mainViewModel, this, messenger, repository);
      
      SpecificationsPopupViewModel = new SpecificationsPopupViewModel(this.repository, Model);
      // Choices made in the popup go through AssignSpecifications, so its no-change check and
      // refresh steps apply to them too.
      SpecificationsPopupViewModel.SpecificationsAssigned += (sender, list) => { AssignSpecifications(list); };
      SetAssignButtonItems();
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Null marks this node as having no child tree items.
    /// </summary>
    public ObservableCollectionEx<IItemTree> Items => null;
    public void InitItems()
    {
      // Replaces rather than appends, so calling InitItems again discards the previous items.
      NetItems.ReplaceAllSuppressChangeEvents(
        Model.TransmissionLine.Select(lineItem => transmissionLineItemFactory.Create(lineItem, Model, repository))
        );
      // The second collection is only filled for differential pairs and is otherwise left as it
      // was; its items get this net's Model even though the lines come from the partner net.
      if (Model.IsDifferentialPair)
      {
        DifferentialsNetItems.ReplaceAllSuppressChangeEvents(
          Model.DiffPairNet.TransmissionLine.Select(lineItem => transmissionLineItemFactory.Create(lineItem, Model, repository))
        );
      }
      RaisePropertyChanged(nameof(IsOutdated));
    }

    public void CalculateItemsValues()
    {
      foreach (var item in NetItems)
      {
        item.CalculateValues();
      }
    }
    #endregion

    #region Properties

    /// <summary>
    /// &amp;&amp; binds tighter than ||. Under a super class a net is visible only when selected;
    /// otherwise it follows its parent class, e.g. a super-class parent with IsSelected false hides
    /// the net.
    /// </summary>
    public bool IsVisible => IsParentSuperClass && IsSelected || !IsParentSuperClass && ParentNetworkClass.IsVisible;

    internal NetworkClassViewModel ParentNetworkClass { get; }

    internal bool HasParentNetworkClass => ParentNetworkClass != null;

    internal INetConstraintsWrapperDataModel Model { get; }

    /// <summary>
    /// A differential pair shows both names joined by a slash, as in "P1/N1"; a single net shows
    /// just its own name.
    /// </summary>
    public string Name => IsDiffPair ? FullDiffName : 
      Model.Name;

    public string PositiveDifferentialName => Model.Name;
    public string NegativeDifferentialName => Model.DiffPairNet?.Name;

    public bool IsParentSuperClass => ParentNetworkClass.IsSuperClass;

    /// <summary>
    /// Without a processed result the net counts as not outdated.
    /// </summary>
    public bool IsOutdated => Model.ProcessedResult?.IsOutdated ?? false;

    public bool IsSelected => Model.IsSelected;

    public ObservableCollection<AssignedSpecificationViewModel> AssignedButtonItemViewModels => assignItems;

    /// <summary>
    /// Asks the repository about each assigned specification and stops at the first one that needs
    /// synchronization.
    /// </summary>
    public bool HasAnyNotSyncedSpecification => Model.AssignedSpecifications.Any(s => repository.GetIsSynchronizationRequired(s));
    

    public string AssignedSpecifications
    {
      get
      {
        // With nothing assigned the resource placeholder is shown; otherwise names are joined by a
        // comma without a space, e.g. "S1,S2".
        return !Model.AssignedSpecifications.Any() ?
          Properties.Resource.SIAnalyzer_AssignSpecification : 
          string.Join(",", Model.AssignedSpecifications.Select(item => item.Name));
      }
    }

    /// <summary>
    /// Same instance for the object's lifetime; SetAssignButtonItems only clears and refills it.
    /// </summary>
    private ObservableCollection<AssignedSpecificationViewModel> assignItems = new ObservableCollection<AssignedSpecificationViewModel>();
    public void UpdateVisibility()
    {
      RaisePropertyChanged(nameof(IsVisible));
      // The parent class re-evaluates its own visibility after this net's visibility changes.
      ParentNetworkClass.UpdateVisibility();
    }
    #endregion

    #region Diff Pair
    public bool IsDiffPair => Model.IsDifferentialPair;
    public string FullDiffName
    {
      get
      {
        return IsDiffPair ? 
          $"{Model.Name}/{Model.DiffPairNet.Name}" : string.Empty;
      }
    }
    #endregion
    private bool isExpanded;
    public bool IsExpanded
    {
      get => isExpanded;
      set => Set(ref isExpanded, value);
    }
    public ConstraintsViewModel Constraints { get; }
    /// <summary>
    /// True when any of the five constraint kinds has a custom value.
    /// </summary>
    public bool HasCustomConstraints => Constraints.IsCustomCrosstalk || Constraints.IsCustomDelay || Constraints.IsCustomImpedance || Constraints.IsCustomInsertionLosses || Constraints.IsCustomReturnLosses;
    public void OnCustomConstraintsChanged()
    {
      OnPropertyChanged(nameof(HasCustomConstraints));
      // Item values depend on the constraints, so they are recalculated right after the flag
      // notification.
      CalculateItemsValues();
    }

    public bool HasResult => Model.ProcessedResult != null;
  }
}
