/*
 * Builds one row of the network report by wrapping a NetworkViewModel and exposing its pass/fail
 * flags and a snapshot of its measured values. Child net item view models are created once, in the
 * constructor, from the processed result available at that time. Update refreshes the snapshot:
 * CalculateMinMax writes the backing fields directly, then a single notification with an empty
 * name tells bindings to re-read every property. Violation and result flags are read live from the
 * network's constraints and fall back to false when there are none.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.SDK;
using Infrastructure.Messaging.Interfaces;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Infrastructure;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using ISIARepository = SIAnalyzer.Contracts.Repositories.ISIARepository;

namespace SIAnalyzer.UI.ViewModels
{
  internal class ReportItemViewModel : ViewModelBase, IItemTree
  {
    readonly ISIARepository repository;
    readonly IMainViewModel mainViewModel;
    NetworkViewModel networkViewModel;
    ReportViewModel parent;
    ICommand showReportCommand;
    /// <summary>
    /// Creates the child rows from the processed result's transmission-line items.
    /// </summary>
    readonly NetItemViewModelFactory netItemViewModelFactory = new NetItemViewModelFactory();
    /// <summary>
    /// Snapshot values filled by CalculateMinMax; for one network each min and max pair ends up
    /// holding the same number.
    /// </summary>
    double localMinImpedance;
    double localMaxImpedance;
    double localMinDelay;
    double localMaxDelay;
    double localMinCrosstalk;
    double localMaxCrosstalk;
    double localMinReturnLossesLoss;
    double localMaxReturnLossesLoss;
    double localMinReturnLossesFrequency;
    double localMaxReturnLossesFrequency;
    double localMinInsertionLossesLoss;
    double localMaxInsertionLossesLoss;
    double localMinInsertionLossesFrequency;
    double localMaxInsertionLossesFrequency;
    /// <summary>
    /// Per-side values of a differential pair; all stay 0 for a single-ended net.
    /// </summary>
    double positiveDifferentialImpedance;
    double negativeDifferentialImpedance;
    double positiveDifferentialDelay;
    double negativeDifferentialDelay;
    
    public ICommand ShowReportCommand
    {
      get
      {
        return showReportCommand ?? (showReportCommand =
          new SimpleCommand(ShowReportAction));
      }
    }

    void ShowReportAction()
    {
      if (mainViewModel is SIAnalyzerViewModel siaViewModel)
      {
        // Points the full report at the report's model and this row's network before running the
        // report command; any other main view model type makes the command do nothing.
        siaViewModel.FullReport.SetReportViewModel(parent.Model, networkViewModel);
        siaViewModel.ReportCommand.Execute(this);
      }
    }

    private readonly ObservableCollectionEx<IItemTree> items = new ObservableCollectionEx<IItemTree>();

    public ReportItemViewModel(IMessenger messenger, ISIARepository repository, IMainViewModel mainViewModel, ReportViewModel parent, NetworkViewModel networkViewModel) : base(messenger)
    {
      this.repository = repository;
      this.mainViewModel = mainViewModel;
      this.parent = parent;
      this.networkViewModel = networkViewModel;

      // Without a processed result the row has no children, and Update does not rebuild them
      // later.
      if (networkViewModel.Model.ProcessedResult != null)
      {
        // Each calculated transmission-line item becomes a child, with the network's model passed
        // along.
        items.AddRange(networkViewModel.Model.ProcessedResult.NetItemsTransmissionLineWithCalculatedResult.Select(itemModel => netItemViewModelFactory.Create(itemModel, Messenger, networkViewModel.Model)));
      }      
    }

    public void Update()
    {
      CalculateMinMax();
      // An empty property name is the INotifyPropertyChanged convention for "all properties
      // changed", needed because CalculateMinMax bypasses the setters.
      RaisePropertyChanged(string.Empty);
    }

    public NetworkViewModel NetworkViewModel => networkViewModel;
    public bool ImpedanceViolation => networkViewModel.Constraints?.HasNegativeImpedance ?? false;

    public bool DelayViolation => networkViewModel.Constraints?.HasNegativeDelay ?? false;

    public bool CrosstalkViolation => networkViewModel.Constraints?.HasNegativeCrosstalk ?? false;

    public bool InsertionLossesViolation => networkViewModel.Constraints?.HasNegativeInsertionLosses ?? false;

    public bool ReturnLossesViolation => networkViewModel.Constraints?.HasNegativeReturnLosses ?? false;

    public bool HasNegativeResult => networkViewModel.Constraints?.HasNegativeResult ?? false;

    public bool HasResult => networkViewModel.Constraints?.HasResult ?? false;

    public bool IsSelected => networkViewModel.IsSelected;

    public ObservableCollectionEx<IItemTree> Items => items;
    /// <summary>
    /// Any negative result on the network's constraints shows "Failed"; no constraints counts as
    /// "Passed".
    /// </summary>
    public string NetworkStatus => HasNegativeResult ? "Failed" : "Passed";
    public string NetworkName => networkViewModel.Name;
    /// <summary>
    /// Set raises the change notification only when these setters are used; CalculateMinMax writes
    /// the fields directly.
    /// </summary>
    public double LocalMinImpedance { get => localMinImpedance; set => Set(ref localMinImpedance, value); }
    public double LocalMaxImpedance { get => localMaxImpedance; set => Set(ref localMaxImpedance, value); }
    public double LocalMinDelay { get => localMinDelay; set => Set(ref localMinDelay, value); }
    public double LocalMaxDelay { get => localMaxDelay; set => Set(ref localMaxDelay, value); }
    public double LocalMinCrosstalk { get => localMinCrosstalk; set => Set(ref localMinCrosstalk, value); }
    public double LocalMaxCrosstalk { get => localMaxCrosstalk; set => Set(ref localMaxCrosstalk, value); }
    public double LocalMinInsertionLossesLoss { get => localMinInsertionLossesLoss; set => Set(ref localMinInsertionLossesLoss, value); }
    public double LocalMaxInsertionLossesLoss { get => localMaxInsertionLossesLoss; set => Set(ref localMaxInsertionLossesLoss, value); }
    public double LocalMinInsertionLossesFrequency { get => localMinInsertionLossesFrequency; set => Set(ref localMinInsertionLossesFrequency, value); }
    public double LocalMaxInsertionLossesFrequency { get => localMaxInsertionLossesFrequency; set => Set(ref localMaxInsertionLossesFrequency, value); }
    public double LocalMinReturnLossesLoss { get => localMinReturnLossesLoss; set => Set(ref localMinReturnLossesLoss, value); }
    public double LocalMaxReturnLossesLoss { get => localMaxReturnLossesLoss; set => Set(ref localMaxReturnLossesLoss, value); }
    public double LocalMinReturnLossesFrequency { get => localMinReturnLossesFrequency; set => Set(ref localMinReturnLossesFrequency, value); }
    public double LocalMaxReturnLossesFrequency { get => localMaxReturnLossesFrequency; set => Set(ref localMaxReturnLossesFrequency, value); }

    public double PositiveDifferentialImpedance { get => positiveDifferentialImpedance; set => Set(ref positiveDifferentialImpedance, value); }
    public double NegativeDifferentialImpedance { get => negativeDifferentialImpedance; set => Set(ref negativeDifferentialImpedance, value); }
    public double PositiveDifferentialDelay { get => positiveDifferentialDelay; set => Set(ref positiveDifferentialDelay, value); }
    public double NegativeDifferentialDelay { get => negativeDifferentialDelay; set => Set(ref negativeDifferentialDelay, value); }

    /// <summary>
    /// Read from the network model on every access, so these never go stale between updates.
    /// </summary>
    public bool IsCustomImpedanceConstraint => NetworkViewModel.Model.GetHasCustomImpedanceConstraint();
    public bool IsCustomDelayConstraint => NetworkViewModel.Model.GetHasCustomDelayConstraint();
    public bool IsCustomInsertionLossesConstraint => NetworkViewModel.Model.GetHasCustomInsertionLossesConstraint();
    public bool IsCustomReturnLossesConstraint => NetworkViewModel.Model.GetHasCustomReturnLossesConstraint();

    private void CalculateMinMax()
    {
      localMinDelay = -1;
      localMinImpedance = double.MaxValue;
      // Each child must be a NetItemViewModel for the cast, and each is recalculated with true
      // before the network-level values are taken.
      foreach (NetItemViewModel item in Items.Cast<NetItemViewModel>())
      {
        item.CalculateValues(true);
      }

      // Min and max get the same value: a calculated impedance of 50 gives 50 for both, and
      // missing constraints or values give 0.
      localMaxImpedance = localMinImpedance = networkViewModel.Constraints?.CalculatedImpedance ?? 0;
      localMaxDelay = localMinDelay = networkViewModel.Constraints?.CalculatedDelay ?? 0;

      ///InsertionLosses
      localMaxInsertionLossesLoss = localMinInsertionLossesLoss = Math.Abs(networkViewModel.Model.GetMainInsertionLossesCheckedResult()?.Magnitude ?? 0);
      // Like the magnitude line above it, the frequency of the main insertion-loss checked result
      // is stored as an absolute value, so a magnitude of -3.5 becomes 3.5; with no checked result
      // both become 0.
      localMaxInsertionLossesFrequency = localMinInsertionLossesFrequency = Math.Abs(networkViewModel.Model.GetMainInsertionLossesCheckedResult()?.Frequency ?? 0);

      // Return losses follow the same rule: -12 becomes 12, and with no checked result the value
      // is 0.
      localMaxReturnLossesLoss = localMinReturnLossesLoss = Math.Abs(networkViewModel.Model.GetMainReturnLossesCheckedResult()?.Magnitude ?? 0);
      localMaxReturnLossesFrequency = localMinReturnLossesFrequency = Math.Abs(networkViewModel.Model.GetMainReturnLossesCheckedResult()?.Frequency ?? 0);

      // The as-cast gives null for a result that is not a differential-pair result, so all four
      // differential values below fall back to 0.
      IDiffPairProcessedResult diffPairProcessedResult = networkViewModel.Model.ProcessedResult as IDiffPairProcessedResult;

      positiveDifferentialImpedance = diffPairProcessedResult?.ImpedanceOfLongestSectionPositive?.Impedance ?? 0;
      negativeDifferentialImpedance = diffPairProcessedResult?.ImpedanceOfLongestSectionNegative?.Impedance ?? 0;
      // Delays are multiplied by 1e12, so 1.5e-10 becomes 150.
      positiveDifferentialDelay = diffPairProcessedResult != null ? diffPairProcessedResult.MaxDelaySecPositive * 1e12 : 0;
      negativeDifferentialDelay = diffPairProcessedResult != null ? diffPairProcessedResult.MaxDelaySecNegative * 1e12 : 0;
    }
  }
}
