/*
 * Represents one series component of a child extended net. It offers the components available
 * between the start and end nets and holds a voltage drop, resistance and maximum current, each
 * with an editable copy. EditExtendNet copies the values into the Edit properties. SaveChanges
 * writes them back and announces the change, while FinishEditExtendNet leaves edit mode without
 * writing. The add and delete commands only send messages, and the parent ChildExtendNetViewModel
 * handles them.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Enums;
using PDNAnalyzer.UI.Helpers;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Messages;
using System.Globalization;
using System.Linq;
using System.Windows.Input;

namespace PDNAnalyzer.UI.ViewModels;

public class SeriesComponentViewModel : ViewModelBase
{
    private ICommand addCompCommand;
    private ICommand deleteCompCommand;
    private ICommand editExtendNetCommand;
    private ICommand finishEditExtendNetCommand;
    private ICommand saveChangesCommand;

    private IPDNARepository repository;
    private IPDNADocument document;
    private INetworkDataModel network;
    private ChildExtendNetViewModel parentViewModel;
    private INetDataModel startNet;
    private INetDataModel endNet;
    private ExtendNetType type;
    private SelectableComponentViewModel currentComponent;
    private ElectricVoltageValue voltageDrop;
    private ElectricResistanceValue resistance;
    private ElectricCurrentValue maxCurrentCriteria;
    private bool isInEditMode;
    private bool canDelete;
    private ElectricVoltageValue editVoltageDrop;
    private ElectricResistanceValue editResistance;
    private ElectricCurrentValue editMaxCurrentCriteria;

    public SeriesComponentViewModel(
        ChildExtendNetViewModel parentViewModel,
        IComponentDataModel component,
        INetDataModel startNet,
        INetDataModel endNet,
        INetworkDataModel network,
        ExtendNetType type,
        IPDNADocument document,
        IPDNARepository repository,
        IMessenger messenger)
        : base(messenger)
    {
        this.document = document;
        this.startNet = startNet;
        this.endNet = endNet;
        this.network = network;
        this.type = type;
        this.parentViewModel = parentViewModel;
        this.repository = repository;
        // Zero means "not defined" for all three values, because each Is...Defined check requires
        // a value greater than 0.
        VoltageDrop = new ElectricVoltageValue(0);
        Resistance = new ElectricResistanceValue(0);
        MaxCurrentCriteria = new ElectricCurrentValue(0);
        var availableComponents =
            repository.GetAvailableComponentsForSeriesElement(document, startNet, endNet);
        AvailableComponents = new ObservableCollectionEx<SelectableComponentViewModel>(
            availableComponents.Select(componentDataModel =>
                    new SelectableComponentViewModel(messenger, componentDataModel))
                .OrderBy(componentViewModel => componentViewModel.Name, StringHelper.Comparator));
        // A given component is matched by reference among the available ones. If it is not found
        // there, CurrentComponent becomes null. Without a component, the first name-sorted entry
        // is taken.
        CurrentComponent = component is not null ? 
            AvailableComponents.FirstOrDefault(componentViewModel => componentViewModel.Model == component) : 
            AvailableComponents.FirstOrDefault();
    }

    /// <summary>
    /// The maximum current is appended only when it is above 0. Nothing raises a change for this
    /// property except SaveChanges.
    /// </summary>
    public string ParametersDescription => $"{VoltageDrop}, {Resistance.ToString(CultureInfo.InvariantCulture, null)} {(IsMaxCurrentCriteriaDefined ? $", {MaxCurrentCriteria}" : string.Empty)}";

    public ObservableCollectionEx<SelectableComponentViewModel> AvailableComponents { get; }

    public string ComponentName => CurrentComponent?.Name;
    public bool IsInEditMode
    {
        get => isInEditMode;
        set => Set(ref isInEditMode, value);
    }

    public SelectableComponentViewModel CurrentComponent
    {
        get => currentComponent;
        set
        {
            // The change message is sent on every set, even when the value is unchanged, and this
            // includes the set made in the constructor.
            Set(ref currentComponent, value);
            OnPropertyChanged(nameof(CurrentComponentType));
            Messenger.Send(new NetExtensionComponentChangedMessage(this, endNet, currentComponent?.Name));
        }
    }

    public bool CanDelete
    {
        get => canDelete;
        set => Set(ref canDelete, value);
    }

    public bool HasMissingNets => parentViewModel?.HasMissingNets ?? false;

    /// <summary>
    /// Negative values count as undefined, the same as zero.
    /// </summary>
    public bool IsVoltageDropDefined => VoltageDrop.Value > 0;

    public ElectricVoltageValue VoltageDrop
    {
        get => voltageDrop;
        set
        {
            // Each value setter also raises its Is...Defined flag, because that flag is derived
            // from the value.
            SetAndNotifyChangedProperties(ref voltageDrop, value, nameof(VoltageDrop), nameof(IsVoltageDropDefined));
        }
    }

    public ElectricVoltageValue EditVoltageDrop
    {
        get => editVoltageDrop;
        set => Set(ref editVoltageDrop, value);
    }

    public bool IsResistanceDefined => Resistance.Value > 0;

    public ElectricResistanceValue Resistance
    {
        get => resistance;
        set
        {
            SetAndNotifyChangedProperties(ref resistance, value, nameof(Resistance), nameof(IsResistanceDefined));
        }
    }

    public ElectricResistanceValue EditResistance
    {
        get => editResistance;
        set => Set(ref editResistance, value);
    }

    public bool IsMaxCurrentCriteriaDefined => MaxCurrentCriteria.Value > 0;

    public ElectricCurrentValue MaxCurrentCriteria
    {
        get => maxCurrentCriteria;
        set
        {
            SetAndNotifyChangedProperties(ref maxCurrentCriteria, value, nameof(MaxCurrentCriteria), nameof(IsMaxCurrentCriteriaDefined));
        }
    }

    public ElectricCurrentValue EditMaxCurrentCriteria
    {
        get => editMaxCurrentCriteria;
        set => Set(ref editMaxCurrentCriteria, value);
    }

    /// <summary>
    /// The type is derived from the component's designator name, and a null name is passed when
    /// there is no component.
    /// </summary>
    public SeriesElementType CurrentComponentType => ElementTypeHelper.GetElementTypeByDesignator(CurrentComponent?.Name);

    public ICommand AddSeriesComponentCommand =>
        addCompCommand ??= new SimpleCommand(AddSeriesComponent);

    public ICommand DeleteSeriesComponentCommand =>
        deleteCompCommand ??= new SimpleCommand(DeleteSeriesComponent);

    public ICommand EditExtendNetCommand =>
        editExtendNetCommand ??= new SimpleCommand(EditExtendNet);

    public ICommand FinishEditExtendNetCommand =>
        finishEditExtendNetCommand ??= new SimpleCommand(FinishEditExtendNet);

    public ICommand SaveChangesCommand =>
        saveChangesCommand ??= new SimpleCommand(SaveChanges);

    private void AddSeriesComponent()
    {
        // The parent reacts only when these start net, end net and type match its own.
        Messenger.Send(new AddSeriesComponentMessage(this, startNet, endNet, type));
    }
    private void DeleteSeriesComponent()
    {
        // This row is the sender, so the parent can remove exactly this row.
        Messenger.Send(new DeleteSeriesComponentMessage(this, type));
    }

    private void EditExtendNet()
    {
        EditVoltageDrop = VoltageDrop;
        EditResistance = Resistance;
        EditMaxCurrentCriteria = MaxCurrentCriteria;
        IsInEditMode = true;
    }

    private void SaveChanges()
    {
        // Edit mode is left first. The committed values are then replaced and the description is
        // refreshed explicitly, because it is not tied to the value setters.
        IsInEditMode = false;
        VoltageDrop = EditVoltageDrop;
        Resistance = EditResistance;
        MaxCurrentCriteria = EditMaxCurrentCriteria;
        OnPropertyChanged(nameof(ParametersDescription));
        Messenger.Send(new NetExtensionComponentChangedMessage(this, endNet, currentComponent?.Name));
    }
    /// <summary>
    /// Cancel path: the Edit values are left as they are, and the committed values stay unchanged.
    /// </summary>
    private void FinishEditExtendNet()
    {
        IsInEditMode = false;
    }

    /// <summary>
    /// The parameter order (resistance, voltage, current) differs from the order of the
    /// assignments. This method neither refreshes ParametersDescription nor sends a change message.
    /// </summary>
    public void InitializeValues(double resistance, double voltage, double maxCurrentCriteria)
    {
        VoltageDrop = new ElectricVoltageValue(voltage);
        Resistance = new ElectricResistanceValue(resistance);
        MaxCurrentCriteria = new ElectricCurrentValue(maxCurrentCriteria);
    }
}
