/*
 * View model for one terminal of an element: the chosen net, the chosen component and the pins of
 * that component on that net. Setting Net refilters the component list and rebuilds the pins, and
 * setting Component rebuilds the pins. Checking pins keeps a comma-joined designator string
 * current. The net and component lists are filtered by rules that depend on the owner's device
 * type and on this terminal's kind. Owner, Nets, Components, Dcnets, PowerNets and GroundNets must
 * be assigned before the net or component filters run, because the filter code dereferences them.
 */
using Melnotro.Controls.Wpf;
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.WPF.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;

namespace PDNAnalyzer.WPF.Dialogs;

public class TerminalDataItem : ViewModelBase
{
    private TerminalKind terminalKind;
    private NetObject net;
    private ComponentObject component;
    private ObservableCollection<PinItem> pins;
    private string selectedPinsString;
    private string pinFilterString;

    public NetObject Net
    {
        get
        {
            return net;
        }
        set
        {
            // Components are filtered by their connection to the net, so a new net refilters them
            // before the pins are rebuilt.
            if (SetProperty(ref net, value))
            {
                UpdateComponentFilter();
                ResetPinItems();
            }
        }
    }
    public ComponentObject Component
    {
        get
        {
            return component;
        }
        set
        {
            if (SetProperty(ref component, value))
            {
                ResetPinItems();
            }
        }
    }
    public CollectionViewSource Nets { get; set; }
    public CollectionViewSource Components { get; set; }
    public ObservableCollection<PinItem> Pins
    {
        get
        {
            return pins;
        }
    }
    public TerminalKind TerminalKind
    {
        get
        {
            return terminalKind;
        }
        set
        {
            SetProperty(ref terminalKind, value);
        }
    }

    /// <summary>
    /// Derived from the checked pins in UpdatePinString and never set from outside.
    /// </summary>
    public string SelectedPinsString
    {
        get
        {
            return selectedPinsString;
        }
        private set
        {
            SetProperty(ref selectedPinsString, value);
        }
    }
    public string PinFilterString
    {
        get
        {
            return pinFilterString;
        }
        set
        {
            if (SetProperty(ref pinFilterString, value))
            {
                UpdatePinsFilter();
            }
        }
    }
    /// <summary>
    /// Reads the underlying collection, not the filtered view, so checked pins hidden by the pin
    /// filter are still returned.
    /// </summary>
    public IEnumerable<PinObject> CheckedPinObjects()
    {
        return Pins.Where((x) => x.IsChecked).Select((x) => x.Model);
    }
    /// <summary>
    /// Rebuilds the whole pin list. Each new pin starts checked and is subscribed so that later
    /// toggles update the string. With no net or no component, the list is left empty.
    /// </summary>
    private void ResetPinItems()
    {
        Pins.Clear();
        if (Net != null && Component != null)
        {
            IEnumerable<PinObject> pins = component.GetPins(net);
            foreach (PinObject pin in pins)
            {
                PinItem item = new(pin);
                item.IsChecked = true;
                item.PropertyChanged += PinItem_PropertyChanged;
                Pins.Add(item);
            }
        }
        // The filter and grouping are reapplied after the collection is refilled, and the string
        // is then rebuilt from the refreshed view.
        UpdatePinsFilter();
        UpdatePinString();
    }
    /// <summary>
    /// Walks the default view, so only pins that pass the filter are listed. For example, with
    /// checked pins 1, 2 and 3 and pin 3 filtered out, the result is "1,2".
    /// </summary>
    private void UpdatePinString()
    {
        List<string> pinList = [];
        foreach (PinItem pin in CollectionViewSource.GetDefaultView(Pins))
        {
            if (pin.IsChecked)
            {
                pinList.Add(pin.Designator);
            }
        }
        SelectedPinsString = string.Join(",", pinList);
    }
    private void PinItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        UpdatePinString();

        // With grouping by name, toggling one pin copies its state to every visible pin that
        // shares its name, so same-named pins act as one.
        if (e.PropertyName == nameof(PinItem.IsChecked) && Owner != null && Owner.GroupPinsByName)
        {
            PinItem selectedItem = (PinItem)sender;
            foreach (PinItem pin in CollectionViewSource.GetDefaultView(Pins))
            {
                if (pin.Name == selectedItem.Name)
                {
                    pin.IsChecked = selectedItem.IsChecked;
                }
            }
        }
    }
    public IEnumerable<DCNetData> Dcnets
    {
        get; set;
    }
    public IEnumerable<NetObject> PowerNets
    {
        get; set;
    }
    public IEnumerable<NetObject> GroundNets
    {
        get; set;
    }
    /// <summary>
    /// Assigns the fields directly rather than through the setters, so no component filter runs
    /// here. The pin list is built before Owner is set, which means grouping by name is not applied
    /// yet.
    /// </summary>
    public TerminalDataItem(
        TerminalKind terminalKind,
        NetObject net,
        ComponentObject component
        )
    {
        this.terminalKind = terminalKind;
        this.net = net;
        this.component = component;


        AllowToChangeComponent = true;
        AllowToChangeNet = true;

        pins = new ObservableCollection<PinItem>();
        ResetPinItems();
    }

    /// <summary>
    /// Builds every pin as checked through the base constructor, then keeps only the pins stored in
    /// the model checked. A null model leaves the net and component null and the pin list empty.
    /// </summary>
    public TerminalDataItem(
        TerminalKind terminalKind,
        TerminalModel model
        ) : this(terminalKind, model?.Net, model?.Component)
    {
        if (model != null && model.Pins != null)
        {
            // Update checked pin items
            foreach (PinItem pinItem in Pins)
            {
                pinItem.IsChecked = model.Pins.Contains(pinItem.Model);
            }
        }
    }
    public ElementPropertyDialogViewModel Owner
    {
        get; set;
    }
    /// <summary>
    /// The filter is a case-sensitive substring match on Descriptor, and blank text shows all pins.
    /// Groups are cleared on every call and re-added by Name only when the owner groups pins by
    /// name. Every call also assigns a fresh PinItemComparer.
    /// </summary>
    public void UpdatePinsFilter()
    {
        ListCollectionView view = (ListCollectionView)CollectionViewSource.GetDefaultView(Pins);
        if (!String.IsNullOrWhiteSpace(PinFilterString))
        {
            view.Filter = x => ((PinItem)x).Descriptor.Contains(PinFilterString);
        }
        else
        {
            view.Filter = null;
        }
        if (Owner != null && Owner.GroupPinsByName)
        {
            view.GroupDescriptions.Clear();
            view.GroupDescriptions.Add(new PropertyGroupDescription(nameof(PinItem.Name)));
        }
        else
        {
            view.GroupDescriptions.Clear();
        }
        view.CustomSort = new PinItemComparer();
    }

    /// <summary>
    /// Does nothing until Nets is assigned. Otherwise it applies PassNetFilterFilter and sorts the
    /// nets by name in ascending order.
    /// </summary>
    public void UpdateNetFilter()
    {
        if (Nets != null)
        {
            ICollectionView view = Nets.View;
            view.Filter = (x) => PassNetFilterFilter((NetObject)x);
            view.SortDescriptions.Clear();
            view.SortDescriptions.Add(new(nameof(NetObject.Name), ListSortDirection.Ascending));
        }
    }
    /// <summary>
    /// When the net cannot be changed, every entry passes; otherwise the current net always passes.
    /// All other nets must pass the DC-net restriction and then the rule for the owner's device
    /// type and this terminal's kind. Any combination not handled below returns false.
    /// </summary>
    private bool PassNetFilterFilter(NetObject net)
    {
        if (!AllowToChangeNet || this.net == net)
        {
            return true;
        }
        // An empty DC-net list disables this restriction even when ListDCNetOnly is set.
        if (Owner.ListDCNetOnly && Dcnets.Count() > 0)
        {
            if (!Dcnets.Any(x => x.Name == net.Name))
            {
                return false;
            }
        }

        // Nets are matched by name, not by reference. Power must be a power net and Ground
        // a ground net; any other kind is rejected.
        if (Owner.SelectedDeviceType == DeviceType.ICCurrent
            || Owner.SelectedDeviceType == DeviceType.Resistor
            || Owner.SelectedDeviceType == DeviceType.VoltageSource)
        {
            // Simple two terminals element. 1,2
            if (TerminalKind == TerminalKind.Power && PowerNets.Any(x => x.Name == net.Name))
            {
                return true;
            }
            else if (TerminalKind == TerminalKind.Ground && GroundNets.Any(x => x.Name == net.Name))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (Owner.SelectedDeviceType == DeviceType.LinearVRM)
        {
            // VRM: Vin,Vout,Gnd,CNTL
            if (TerminalKind == TerminalKind.Ref)
            {
                // A Ref terminal of a linear VRM must be a ground net whatever the other device
                // types are.
                return GroundNets.Any(x => x.Name == net.Name);
            }
            // Whether ICCurrent is among the owner's device types swaps the rules for In and Out.
            // With ICCurrent, Out must be a power net and In a DC net of non-zero nominal voltage;
            // without it, the two are reversed.
            if (Enumerable.Contains(Owner.DeviceTypes, DeviceType.ICCurrent))
            {
                if (TerminalKind == TerminalKind.Out)
                {
                    return PowerNets.Any(x => x.Name == net.Name);
                }
                else if (TerminalKind == TerminalKind.In)
                {
                    // Passes when the DC-only option is off or the DC list is empty. Otherwise the
                    // net must appear in Dcnets by name with a non-zero nominal voltage.
                    return !Owner.ListDCNetOnly || Dcnets.Count() <= 0 || Dcnets.FirstOrDefault(x => x.Name == net.Name && x.NominalVoltage != 0) != null;
                }
            }
            else
            {
                if (TerminalKind == TerminalKind.In)
                {
                    return PowerNets.Any(x => x.Name == net.Name);
                }
                else if (TerminalKind == TerminalKind.Out)
                {
                    return !Owner.ListDCNetOnly || Dcnets.Count() <= 0 || Dcnets.FirstOrDefault(x => x.Name == net.Name && x.NominalVoltage != 0) != null;
                }
            }
        }
        else if (Owner.SelectedDeviceType == DeviceType.SeriesElement || Owner.SelectedDeviceType == DeviceType.SeriesElement)
        {
            // With ICCurrent, In and Out take power and ground nets, and the sense terminals take
            // DC nets of non-zero and zero nominal voltage. Without ICCurrent, SensePlus and
            // SenseMinus take power and ground, and In and Out take the non-zero and zero DC nets.
            if (Enumerable.Contains(Owner.DeviceTypes, DeviceType.ICCurrent))
            {
                if (TerminalKind == TerminalKind.In || TerminalKind == TerminalKind.In)
                {
                    return PowerNets.Any(x => x.Name == net.Name);
                }
                else if (TerminalKind == TerminalKind.Out || TerminalKind == TerminalKind.Out)
                {
                    return GroundNets.Any(x => x.Name == net.Name);
                }
                else if (TerminalKind == TerminalKind.SensePlus)
                {
                    return !Owner.ListDCNetOnly || Dcnets.Count() <= 0 || Dcnets.FirstOrDefault(x => x.Name == net.Name && x.NominalVoltage != 0) != null;
                }
                else if (TerminalKind == TerminalKind.SenseMinus)
                {
                    // Unlike the plus side, the minus side requires a DC net whose nominal voltage
                    // is exactly zero.
                    return !Owner.ListDCNetOnly || Dcnets.Count() <= 0 || Dcnets.FirstOrDefault(x => x.Name == net.Name && x.NominalVoltage == 0) != null;
                }
            }
            else
            {
                if (TerminalKind == TerminalKind.SensePlus)
                {
                    return PowerNets.Any(x => x.Name == net.Name);
                }
                else if (TerminalKind == TerminalKind.SenseMinus)
                {
                    return GroundNets.Any(x => x.Name == net.Name);
                }
                else if (TerminalKind == TerminalKind.In || TerminalKind == TerminalKind.In)
                {
                    return !Owner.ListDCNetOnly || Dcnets.Count() <= 0 || Dcnets.FirstOrDefault(x => x.Name == net.Name && x.NominalVoltage != 0) != null;
                }
                else if (TerminalKind == TerminalKind.Out || TerminalKind == TerminalKind.Out)
                {
                    return !Owner.ListDCNetOnly || Dcnets.Count() <= 0 || Dcnets.FirstOrDefault(x => x.Name == net.Name && x.NominalVoltage == 0) != null;
                }
            }
        }


        return false;
    }
    /// <summary>
    /// Does nothing until Components is assigned. The sort comparer receives whether the owner's
    /// device type is Resistor.
    /// </summary>
    public void UpdateComponentFilter()
    {
        if (Components != null)
        {
            ListCollectionView view = (ListCollectionView)Components.View;

            view.Filter = (x) => PassComponentFilter((ComponentObject)x);
            view.CustomSort = new RefDesComparer(Owner.SelectedDeviceType == DeviceType.Resistor);
        }
    }
    /// <summary>
    /// With no net chosen, every component is hidden.
    /// </summary>
    private bool PassComponentFilter(ComponentObject component)
    {
        if (Net == null)
        {
            return false;
        }
        if (!component.IsConnectedToNet(Net))
        {
            return false;
        }
        return true;
    }
    private ICommand selectAllPinsCommand;

    /// <summary>
    /// Created on first access and cached, so every binding shares one command instance.
    /// </summary>
    public ICommand SelectAllPinsCommand
    {
        get
        {
            if (selectAllPinsCommand == null)
            {
                selectAllPinsCommand = new PDNA.Common.RelayCommand<bool>(
                    SelectAllPins,
                    CanSelectAllPins
                    );
            }
            return selectAllPinsCommand;
        }
    }
    public bool AllowToChangeNet
    {
        get
        {
            return allowToChangeNet;
        }
        set
        {
            SetProperty(ref allowToChangeNet, value);
        }
    }
    public bool AllowToChangeComponent
    {
        get
        {
            return allowToChangeComponent;
        }
        set
        {
            SetProperty(ref allowToChangeComponent, value);
        }
    }
    private bool allowToChangeNet;
    private bool allowToChangeComponent;
    /// <summary>
    /// Enabled only while the filtered view shows at least one pin.
    /// </summary>
    private bool CanSelectAllPins(bool arg)
    {
        return ((ListCollectionView)CollectionViewSource.GetDefaultView(this.Pins)).Count > 0;
    }
    /// <summary>
    /// Sets only the visible pins to the argument, so pins hidden by the filter keep their state.
    /// </summary>
    private void SelectAllPins(bool arg)
    {
        foreach (PinItem pin in CollectionViewSource.GetDefaultView(this.Pins))
        {
            pin.IsChecked = arg;
        }
    }
    /// <summary>
    /// Valid only when a net and a component are both set and at least one pin in the full list,
    /// whether visible or not, is checked.
    /// </summary>
    public bool IsValid()
    {
        if (net != null && component != null)
        {
            return pins.Any(x => x.IsChecked);
        }
        return false;
    }
}
