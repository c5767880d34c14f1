/*
 * Builds a net class's report from its NetworkClassViewModel. Initialize must run before Update,
 * since Items and the charts stay empty or null until it does: it wraps each net in a
 * ReportItemViewModel, builds the losses and TDR charts and the pass/fail rows per constraint, and
 * computes the class extremes. Update refreshes every row, recomputes the extremes, rebuilds the
 * tree groups and announces every property as changed. All figures are taken over
 * OneItemCollection, a fresh filtered copy of Items on each read, so nets without a result never
 * count.
 */
using System.Collections.ObjectModel;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using SIAnalyzer.UI.Properties;
using SIAnalyzer.UI.ViewModels.TreeView;

namespace SIAnalyzer.UI.ViewModels;

/// <summary>
/// The report of a net class: a row per net (its segments below it), the class's losses and TDR
/// charts over the nets with a result, its constraints with how many nets pass and fail each, and the
/// class's extremes (the worst impedance, delay and losses among its nets).
/// </summary>
public class ReportViewModel : ViewModelBase, IItemTree
{
    private string specificationNames;
    /// <summary>
    /// Starts empty, and Initialize does not fill it, so the tree shows nothing until
    /// AssignTreeItems runs.
    /// </summary>
    private ObservableCollection<ITreeItem> treeItems = new ObservableCollection<ITreeItem>();

    /// <summary>
    /// The repository and main view model are handed on to each ReportItemViewModel that Initialize
    /// creates.
    /// </summary>
    public ReportViewModel(ISIARepository repository, IMessenger messenger, IMainViewModel mainViewModel, NetworkClassViewModel model) : base(messenger)
    {
        Repository = repository;
        MainViewModel = mainViewModel;
        Model = model;
    }

    protected ISIARepository Repository { get; }

    protected IMainViewModel MainViewModel { get; }

    public NetworkClassViewModel Model { get; }

    public string Name => Model.Name;

    /// <summary>
    /// One ReportItemViewModel per net of the class, with or without a result; filled by
    /// Initialize.
    /// </summary>
    public ObservableCollectionEx<IItemTree> Items { get; } = new ObservableCollectionEx<IItemTree>();

    /// <summary>
    /// The rows the report shows: the nets with a result.
    /// </summary>
    public ObservableCollection<IItemTree> OneItemCollection => new ObservableCollection<IItemTree>(Items.Cast<ReportItemViewModel>().Where(x => x.HasResult));

    public ObservableCollection<ITreeItem> TreeItems
    {
        get => treeItems;
        set => Set(ref treeItems, value);
    }

    public ObservableCollection<SpecificationTypeViewModel> SpecificationTypes { get; } = new ObservableCollection<SpecificationTypeViewModel>();

    public LossesChartViewModel InsertionLossesChartViewModel { get; protected set; }

    public LossesChartViewModel ReturnLossesChartViewModel { get; protected set; }

    public TdrChartViewModel TdrChartViewModel { get; protected set; }

    public bool HasResults => Model.HasResults;

    /// <summary>
    /// Rebuilds OneItemCollection on every read and counts the rows with a negative result.
    /// </summary>
    public int FailedNumber => OneItemCollection.Cast<ReportItemViewModel>().Count(x => x.HasNegativeResult);

    /// <summary>
    /// E.g. 5 nets with a result, 2 of them failing, give 3 passed; nets without a result are in
    /// neither count.
    /// </summary>
    public int PassedNumber => OneItemCollection.Count - FailedNumber;

    public virtual string SpecificationNames
    {
        get => Model.AssignedSpecifications;
        set => Set(ref specificationNames, value);
    }

    /// <summary>
    /// This and the other extremes are set by CalculateAllMinMax and read 0 when no net has a
    /// result.
    /// </summary>
    public double MinImpedance { get; private set; }

    public double MaxImpedance { get; private set; }

    public double MinDelay { get; private set; }

    public double MaxDelay { get; private set; }

    public double MinInsertionLossesLoss { get; private set; }

    public double MaxInsertionLossesLoss { get; private set; }

    public double MinReturnLossesLoss { get; private set; }

    public double MaxReturnLossesLoss { get; private set; }

    public virtual void Initialize()
    {
        // Cleared so that a repeated Initialize does not duplicate rows.
        Items.Clear();
        foreach (var net in Model.Items.Cast<NetworkViewModel>())
        {
            Items.Add(new ReportItemViewModel(Messenger, Repository, MainViewModel, this, net));
        }

        // Read only after Items is filled, because OneItemCollection filters Items; the charts get
        // only nets with a result.
        var netsWithResult = OneItemCollection.Cast<ReportItemViewModel>().Select(r => r.NetworkViewModel.Model).ToList();
        // ToDictionary throws if two nets share the same WrappedObject.
        InsertionLossesChartViewModel = new LossesChartViewModel(netsWithResult.ToDictionary(n => n.WrappedObject, n => (IEnumerable<ILossesCheckedResult>)n.GetAllInsertionLossesResults()),
            Resource.SIAnalyzer_LossesChartArgumentLabel, Resource.SIAnalyzer_LossesChartArgumentUnit, Resource.SIAnalyzer_LossesChartValueLabel, Resource.SIAnalyzer_LossesChartValueUnit);
        ReturnLossesChartViewModel = new LossesChartViewModel(netsWithResult.ToDictionary(n => n.WrappedObject, n => (IEnumerable<ILossesCheckedResult>)n.GetAllReturnLossesResults()),
            Resource.SIAnalyzer_LossesChartArgumentLabel, Resource.SIAnalyzer_LossesChartArgumentUnit, Resource.SIAnalyzer_LossesChartValueLabel, Resource.SIAnalyzer_LossesChartValueUnit);
        TdrChartViewModel = new TdrChartViewModel(netsWithResult, Resource.SIAnalyzer_TdrChartArgumentLabel,
            Resource.SIAnalyzer_TdrChartArgumentUnit, Resource.SIAnalyzer_TdrChartValueLabel, Resource.SIAnalyzer_TdrChartValueUnit);

        // The pass and fail counts below run over nets with a result only.
        var nets = OneItemCollection.Cast<ReportItemViewModel>().Select(r => r.NetworkViewModel).ToList();
        SpecificationTypes.Clear();
        // The constraint values shown come from the class's first net, with or without a result; a
        // class with no nets gets no constraint rows.
        var first = Model.Items.Cast<NetworkViewModel>().FirstOrDefault();
        if (first != null)
        {
            // E.g. 4 nets with a result, 1 of them with negative impedance, give PositiveNum 3 and
            // NegativeNum 1.
            SpecificationTypes.Add(new ImpedanceSpecificationTypeViewModel(first.Constraints.ImpedanceConstraint) { PositiveNum = nets.Count(n => !n.Constraints.HasNegativeImpedance), NegativeNum = nets.Count(n => n.Constraints.HasNegativeImpedance) });
            SpecificationTypes.Add(new DelaySpecificationTypeViewModel(first.Constraints.MaxDelayConstraint) { PositiveNum = nets.Count(n => !n.Constraints.HasNegativeDelay), NegativeNum = nets.Count(n => n.Constraints.HasNegativeDelay) });
            SpecificationTypes.Add(new InsertionLossesSpecificationTypeViewModel(first.Constraints.InsertionLossesConstraint) { PositiveNum = nets.Count(n => !n.Constraints.HasNegativeInsertionLosses), NegativeNum = nets.Count(n => n.Constraints.HasNegativeInsertionLosses) });
            SpecificationTypes.Add(new ReturnLossesSpecificationTypeViewModel(first.Constraints.ReturnLossesConstraint) { PositiveNum = nets.Count(n => !n.Constraints.HasNegativeReturnLosses), NegativeNum = nets.Count(n => n.Constraints.HasNegativeReturnLosses) });
            // Flags the two ends of the four-row list so the view can draw its borders.
            SpecificationTypes[0].IsFirst = true;
            SpecificationTypes[SpecificationTypes.Count - 1].IsLast = true;
        }

        CalculateAllMinMax();
    }

    /// <summary>
    /// Rows are refreshed first so that CalculateAllMinMax and the tree read their new values.
    /// </summary>
    public virtual void Update()
    {
        foreach (var item in Items.Cast<ReportItemViewModel>())
        {
            item.Update();
        }

        CalculateAllMinMax();
        AssignTreeItems();
        // An empty property name tells WPF bindings that every property changed, so computed ones
        // such as PassedNumber and FailedNumber are read again.
        RaisePropertyChanged(string.Empty);
    }

    public virtual void AssignTreeItems()
    {
        TreeItems = GenerateTreeItems(OneItemCollection);
    }

    /// <summary>
    /// A group per net with its segments; a pair's segments in a group for each of its two nets.
    /// </summary>
    protected ObservableCollection<ITreeItem> GenerateTreeItems(IEnumerable<IItemTree> reportItems)
    {
        var result = new ObservableCollection<ITreeItem>();
        foreach (var item in reportItems.Cast<ReportItemViewModel>())
        {
            var segments = item.Items.Cast<NetItemViewModel>().ToList();
            if (item.NetworkViewModel.IsDiffPair)
            {
                // The pair's own Model.Id picks the first net: segments with that NetworkId go to
                // the group flagged true, all others to the group flagged false.
                var positiveId = item.NetworkViewModel.Model.Id;
                result.Add(new NetworkGroup(new ITreeItem[]
                {
                    new DifferentialGroup(segments.Where(s => s.NetworkId == positiveId).Select(s => new NetItem(s)), item, true),
                    new DifferentialGroup(segments.Where(s => s.NetworkId != positiveId).Select(s => new NetItem(s)), item, false)
                }, item));
            }
            else
            {
                result.Add(new NetworkGroup(segments.Select(s => new NetItem(s)), item));
            }
        }

        return result;
    }

    /// <summary>
    /// The class's extremes over its nets with a result.
    /// </summary>
    protected void CalculateAllMinMax()
    {
        // Takes one snapshot of the rows, so each of the four extremes below reads the same list.
        var rows = OneItemCollection.Cast<ReportItemViewModel>().ToList();
        (MinImpedance, MaxImpedance) = MinMax(rows.Select(r => r.LocalMinImpedance), rows.Select(r => r.LocalMaxImpedance));
        (MinDelay, MaxDelay) = MinMax(rows.Select(r => r.LocalMinDelay), rows.Select(r => r.LocalMaxDelay));
        (MinInsertionLossesLoss, MaxInsertionLossesLoss) = MinMax(rows.Select(r => r.LocalMinInsertionLossesLoss), rows.Select(r => r.LocalMaxInsertionLossesLoss));
        (MinReturnLossesLoss, MaxReturnLossesLoss) = MinMax(rows.Select(r => r.LocalMinReturnLossesLoss), rows.Select(r => r.LocalMaxReturnLossesLoss));
    }

    /// <summary>
    /// The class's summary texts for the report's export, over the selected nets: impedance, delay,
    /// insertion and return losses ranges, and the class's status.
    /// </summary>
    public string[] CalculateNetClassMinMaxForExport(IReadOnlyList<INetConstraintsWrapperDataModel> nets)
    {
        var ids = new HashSet<string>(nets.Select(n => n.Id));
        // Only rows for the given nets that have a result enter the export; Items is filtered
        // directly because OneItemCollection has no id filter.
        var rows = Items.Cast<ReportItemViewModel>().Where(r => r.HasResult && ids.Contains(r.NetworkViewModel.Model.Id)).ToList();
        foreach (var row in rows)
        {
            // Refreshes each row before its local extremes are read, so the export does not depend
            // on an earlier Update.
            row.Update();
        }

        var impedance = MinMax(rows.Select(r => r.LocalMinImpedance), rows.Select(r => r.LocalMaxImpedance));
        var delay = MinMax(rows.Select(r => r.LocalMinDelay), rows.Select(r => r.LocalMaxDelay));
        var insertion = MinMax(rows.Select(r => r.LocalMinInsertionLossesLoss), rows.Select(r => r.LocalMaxInsertionLossesLoss));
        var ret = MinMax(rows.Select(r => r.LocalMinReturnLossesLoss), rows.Select(r => r.LocalMaxReturnLossesLoss));
        // The texts come in this order: impedance, delay, insertion losses, return losses, then
        // Failed if any row has a negative result, else Passed. An empty selection gives 0.00Ohm,
        // 0ps, 0.00dB, 0.00dB and Passed.
        return new[]
        {
            Range(impedance, "0.00", "Ohm"),
            Range(delay, "0", "ps"),
            Range(insertion, "0.00", "dB"),
            Range(ret, "0.00", "dB"),
            rows.Any(r => r.HasNegativeResult) ? "Failed" : "Passed"
        };
    }

    /// <summary>
    /// Shows a range only when its ends differ by more than 0.01, e.g. 49.5 and 50.25 with "0.00"
    /// give 49.50-50.25Ohm, while 50.001 and 50.004 give 50.00Ohm; numbers follow the current
    /// culture's format.
    /// </summary>
    private static string Range((double min, double max) value, string format, string unit) =>
        Math.Abs(value.max - value.min) > 0.01
            ? $"{value.min.ToString(format)}-{value.max.ToString(format)}{unit}"
            : $"{value.max.ToString(format)}{unit}";

    /// <summary>
    /// Takes the smallest minimum and the largest maximum. Both sequences come from the same rows,
    /// so checking one count guards both; no rows give (0, 0).
    /// </summary>
    private static (double min, double max) MinMax(IEnumerable<double> mins, IEnumerable<double> maxs)
    {
        var minList = mins.ToList();
        var maxList = maxs.ToList();
        return minList.Count == 0 ? (0, 0) : (minList.Min(), maxList.Max());
    }
}

/// <summary>
/// A constraint of a report's specification with how many of its nets pass (PositiveNum) and fail
/// (NegativeNum); the first and last of the list are marked for the view's borders.
/// </summary>
public abstract class SpecificationTypeViewModel : NotifyPropertyChangedBase
{
    /// <summary>
    /// Name is the localized label of the constraint kind, fixed by each subclass.
    /// </summary>
    protected SpecificationTypeViewModel(string name)
    {
        Name = name;
    }

    public string Name { get; }

    /// <summary>
    /// Plain auto-properties with no change notice, so Initialize sets the counts in the
    /// initializer, before the row is added.
    /// </summary>
    public int PositiveNum { get; set; }

    public int NegativeNum { get; set; }

    public bool IsFirst { get; set; }

    public bool IsLast { get; set; }
}

/// <summary>
/// Each subclass fixes its label and keeps its kind's constraint for the view: a specification
/// model for impedance and losses, a plain maximum for delay.
/// </summary>
public class ImpedanceSpecificationTypeViewModel : SpecificationTypeViewModel
{
    public ImpedanceSpecificationTypeViewModel(IImpedanceSpecificationDataModel constraint) : base(Resource.SIAnalyzer_Impedance)
    {
        Constraint = constraint;
    }

    public IImpedanceSpecificationDataModel Constraint { get; }
}

public class DelaySpecificationTypeViewModel : SpecificationTypeViewModel
{
    public DelaySpecificationTypeViewModel(double maxDelay) : base(Resource.SIAnalyzer_Delay)
    {
        MaxDelay = maxDelay;
    }

    public double MaxDelay { get; }
}

public class InsertionLossesSpecificationTypeViewModel : SpecificationTypeViewModel
{
    public InsertionLossesSpecificationTypeViewModel(ILossesSpecificationDataModel constraint) : base(Resource.SIAnalyzer_InsertionLosses)
    {
        Constraint = constraint;
    }

    public ILossesSpecificationDataModel Constraint { get; }
}

public class ReturnLossesSpecificationTypeViewModel : SpecificationTypeViewModel
{
    public ReturnLossesSpecificationTypeViewModel(ILossesSpecificationDataModel constraint) : base(Resource.SIAnalyzer_ReturnLosses)
    {
        Constraint = constraint;
    }

    public ILossesSpecificationDataModel Constraint { get; }
}
