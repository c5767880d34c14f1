using System.ComponentModel;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Enums;

namespace SIAnalyzer.UI.ViewModels;

/// <summary>
/// A violation the scan panel lists: the net and the kind of its constraint it breaks.
/// </summary>
public class EpScanPanelViolation
{
    public EpScanPanelViolation(INetConstraintsWrapperDataModel net, ViolationType violationType)
    {
        Net = net;
        ViolationType = violationType;
    }

    public INetConstraintsWrapperDataModel Net { get; }

    public ViolationType ViolationType { get; }

    public string NetName => Net.Name;

    /// <summary>
    /// The violations of a net's result, one for each kind of constraint it breaks.
    /// </summary>
    public static IEnumerable<EpScanPanelViolation> Of(INetConstraintsWrapperDataModel net)
    {
        if (net.HasImpedanceViolation) yield return new EpScanPanelViolation(net, ViolationType.Impedance);
        if (net.HasDelayViolation) yield return new EpScanPanelViolation(net, ViolationType.Delay);
        if (net.HasInsertionLossesViolation) yield return new EpScanPanelViolation(net, ViolationType.IL);
        if (net.HasReturnLossesViolation) yield return new EpScanPanelViolation(net, ViolationType.RL);
    }
}

/// <summary>
/// A probe placed on a net's heat map, with the net it belongs to.
/// </summary>
public class EpScanPanelProbeViewModel : NotifyPropertyChangedBase
{
    public EpScanPanelProbeViewModel(IProbe model, INetConstraintsWrapperDataModel parentModel)
    {
        Model = model;
        ParentModel = parentModel;
    }

    public IProbe Model { get; }

    public INetConstraintsWrapperDataModel ParentModel { get; }

    public string NetName => ParentModel.Name;

    public double Value => Model.Value;
}

/// <summary>
/// A net of the scan panel's tree (a leaf).
/// </summary>
public class EpScanPanelNetItemViewModel : IEpScanPanelItemViewModel
{
    public EpScanPanelNetItemViewModel(INetConstraintsWrapperDataModel model)
    {
        Net = model;
        ChildrenView = new ListCollectionView(new List<IEpScanPanelItemViewModel>());
    }

    public INetConstraintsWrapperDataModel Net { get; }

    public ITreeElement Model => Net;

    public IEnumerable<INetConstraintsWrapperDataModel> GetAllContainedNets() => new[] { Net };

    public bool HasViolations => GetViolations().Any();

    public IEnumerable<EpScanPanelViolation> GetViolations() => EpScanPanelViolation.Of(Net);

    public ICollectionView ChildrenView { get; }

    public string Header => Net.Name;

    public bool HasChildren => false;
}

/// <summary>
/// A net class of the scan panel's tree: its selected nets below it.
/// </summary>
public class EpScanPanelClassItemViewModel : IEpScanPanelItemViewModel
{
    private readonly List<IEpScanPanelItemViewModel> children;

    public EpScanPanelClassItemViewModel(INetworkClassDataModel model)
    {
        NetClass = model;
        children = model.NetConstraintsWrappers.Where(n => !model.IsPredefined || n.IsSelected)
                        .Select(n => (IEpScanPanelItemViewModel)new EpScanPanelNetItemViewModel(n)).ToList();
        ChildrenView = new ListCollectionView(children);
    }

    public INetworkClassDataModel NetClass { get; }

    public ITreeElement Model => NetClass;

    public IEnumerable<INetConstraintsWrapperDataModel> GetAllContainedNets() => children.SelectMany(c => c.GetAllContainedNets());

    public bool HasViolations => children.Any(c => c.HasViolations);

    public IEnumerable<EpScanPanelViolation> GetViolations() => children.SelectMany(c => c.GetViolations());

    public ICollectionView ChildrenView { get; }

    public string Header => NetClass.Name;

    public bool HasChildren => children.Count > 0;
}

/// <summary>
/// The scan panel on the board: the class or net it was opened for (its tree), the selected item,
/// the general settings (violations, probes, screenshots) and the heat map's settings; a change of
/// the heat map's range shows the heat map of the selected item on the board.
/// </summary>
public class NormalEpScanPanelViewModel : NotifyPropertyChangedBase, IDisposable
{
    private readonly ISIARepository repository;
    private IEpScanPanelItemViewModel selectedItem;

    public NormalEpScanPanelViewModel(ISIARepository repository)
    {
        this.repository = repository;
        GeneralSettings = new EpScanPanelGeneralSettingsViewModel(repository, new SimpleCommand(Analyze, () => !repository.Document.IsReadOnly));
        HeatmapSettings = new EpScanHeatmapSettingsViewModel(this);
        HeatmapSettings.OnUpdateHeatmapSettings += OnUpdateHeatmapSettings;
    }

    public ObservableCollectionEx<IEpScanPanelItemViewModel> Items { get; } = new ObservableCollectionEx<IEpScanPanelItemViewModel>();

    public EpScanPanelGeneralSettingsViewModel GeneralSettings { get; }

    public EpScanHeatmapSettingsViewModel HeatmapSettings { get; }

    public IEpScanPanelItemViewModel SelectedItem
    {
        get => selectedItem;
        set
        {
            if (Set(ref selectedItem, value) && value != null)
            {
                GeneralSettings.Update(value);
                if (value.GetAllContainedNets().Any(n => n.ProcessedResult != null))
                {
                    HeatmapSettings.Update(value);
                    ShowHeatmap(true);
                }
            }
        }
    }

    /// <summary>
    /// Opens the panel on a net class or a net (the sender of the open message); anything else is
    /// not shown.
    /// </summary>
    public void SetData(object model)
    {
        IEpScanPanelItemViewModel item = model switch
        {
            INetworkClassDataModel netClass => new EpScanPanelClassItemViewModel(netClass),
            INetConstraintsWrapperDataModel net => new EpScanPanelNetItemViewModel(net),
            _ => null
        };

        Items.ReplaceAll(item == null ? Enumerable.Empty<IEpScanPanelItemViewModel>() : new[] { item });
        SelectedItem = item;
    }

    /// <summary>
    /// Closes the panel's data: the heat map is cleared from the board and the tree emptied.
    /// </summary>
    public void Dispose()
    {
        HeatmapSettings.OnUpdateHeatmapSettings -= OnUpdateHeatmapSettings;
        Items.Clear();
        selectedItem = null;
        repository.ClearHeatMap();
    }

    private void OnUpdateHeatmapSettings(object sender, EventArgs e) => ShowHeatmap(false);

    private void ShowHeatmap(bool zoom)
    {
        switch (selectedItem)
        {
            case EpScanPanelClassItemViewModel classItem:
                repository.ShowHeatmap(classItem.NetClass, HeatmapSettings.SelectedHeatmapType, HeatmapSettings.StartValue, HeatmapSettings.EndValue, HeatmapSettings.IsColorFocusOnResults, zoom);
                break;
            case EpScanPanelNetItemViewModel netItem:
                repository.ShowHeatmap(netItem.Net, HeatmapSettings.SelectedHeatmapType, HeatmapSettings.StartValue, HeatmapSettings.EndValue, HeatmapSettings.IsColorFocusOnResults, zoom);
                break;
        }
    }

    private async void Analyze()
    {
        var nets = selectedItem?.GetAllContainedNets().ToArray() ?? new INetConstraintsWrapperDataModel[0];
        await Helpers.ProcessingHelper.AnalyzeAndProcessErrors(repository, nets);
    }
}
