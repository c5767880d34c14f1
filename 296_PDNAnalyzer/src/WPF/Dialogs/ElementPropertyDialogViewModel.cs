/*
 * Backs a dialog that configures one circuit element. Choosing a device type rebuilds the terminal
 * list, switches which parameter and criteria controls are visible, swaps the schematic image and
 * may prefill the voltage from a terminal's net. Each terminal row is a TerminalDataItem that gets
 * this view model as owner, plus filtered views over the nets and components passed to the
 * constructor, and it reports back through PropertyChanged. Inputs are checked through
 * IDataErrorInfo, and the OK command is enabled only when every terminal is valid and the
 * parameters used by the current type pass. Two comparers order components and pins by designator.
 */
using Melnotro.Controls.Classes;
using Melnotro.Controls.Wpf;
using System.Windows.Media;
using PDNA.DataModel;
using Melnotro.Controls.Globals;
using PDNA.Common;
using PDNAnalyzer.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PDNAnalyzer.WPF.ViewModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace PDNAnalyzer.WPF.Dialogs
{ 
    public class ElementPropertyDialogViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Every member of DeviceType, exposed through DeviceTypes for selection.
        /// </summary>
        private IEnumerable<DeviceType> deviceTypes = Enum.GetValues(typeof(DeviceType)).Cast<DeviceType>();
        private bool allowToChangeDeviceType = false;
        private DeviceType selectedDeviceType;

        public DeviceType SelectedDeviceType
        {
            get { return selectedDeviceType; }
            // The order matters: visibility is set first, then terminals are rebuilt, then each
            // new terminal may prefill the voltage, because UpdateVoltageByTerminal reads both the
            // new type and the rebuilt list.
            set
            {
                SetProperty(ref selectedDeviceType, value);
                UpdateVisibility();
                ChangeTerminals();
                ChangeSchematicImage();
                foreach (var terminal in terminals)
                {
                    UpdateVoltageByTerminal(terminal);
                }
            }
        }
        /// <summary>
        /// Keyed by device type, then terminal kind; preset terminal items found here are reused
        /// instead of blank ones when the type is selected. Replaceable through DefaultTerminalMap.
        /// </summary>
        private Dictionary<DeviceType, Dictionary<TerminalKind, TerminalDataItem>> defaultTerminalMap = new Dictionary<DeviceType, Dictionary<TerminalKind, TerminalDataItem>>();

        /// <summary>
        /// Returns the preset item for the current type and kind if one exists, otherwise a new
        /// item with no net or component. Either way the item is rewired to this dialog's
        /// collections, gets fresh net and component views with filters applied, and is subscribed
        /// to Result_PropertyChanged. It needs nets and components to be assigned first.
        /// </summary>
        private TerminalDataItem GetOrCreateDefaultTerminalDataItem(TerminalKind kind)
        {
            TerminalDataItem defaultTerminalData = null;
            if (defaultTerminalMap.ContainsKey(SelectedDeviceType) && defaultTerminalMap[selectedDeviceType].ContainsKey(kind))
            {
                defaultTerminalData = defaultTerminalMap[selectedDeviceType][kind];
            }
            else
            {
                defaultTerminalData = new TerminalDataItem(kind, null, null);
            }

            defaultTerminalData.Owner = this;
            defaultTerminalData.Dcnets = dcnets;
            defaultTerminalData.PowerNets = powerNets;
            defaultTerminalData.GroundNets = groundNets;

            // A new CollectionViewSource per call gives each terminal its own independent filter
            // over the shared nets list.
            defaultTerminalData.Nets = new CollectionViewSource();
            defaultTerminalData.Nets.Source = nets;
            defaultTerminalData.UpdateNetFilter();

            defaultTerminalData.Components = new CollectionViewSource();
            defaultTerminalData.Components.Source = components;

            defaultTerminalData.UpdateComponentFilter();

            defaultTerminalData.PropertyChanged += Result_PropertyChanged;

            return defaultTerminalData;
        }

        /// <summary>
        /// Reacts to a terminal's changes: a new net may prefill the voltage, and a newly chosen
        /// component is copied to other terminals that already have a net but no component.
        /// </summary>
        private void Result_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var terminalData = sender as TerminalDataItem;
            if (terminalData != null)
            {
                if (e.PropertyName == "Net")
                {
                    UpdateVoltageByTerminal(terminalData);
                }
                else if (e.PropertyName == "Component" && terminalData.Component != null)
                {
                    // Candidates exclude the sender and any terminal already holding a component,
                    // so manual choices are never overwritten.
                    var unfilledTerminals = AllTerminals.Where(x => x != terminalData && x.Net != null && x.Component == null);
                    foreach (var item in unfilledTerminals)
                    {
                        // The component is copied only if it is listed in that terminal's filtered
                        // view and is connected to that terminal's net; e.g. picking U1 for In
                        // also fills Out when Out's net touches U1 and U1 appears in Out's list.
                        if (item.Components.View.Contains(terminalData.Component) && terminalData.Component.IsConnectedToNet(item.Net))
                        {
                            item.Component = terminalData.Component;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// The single list instance behind AllTerminals; its contents are replaced on every device
        /// type change so bound controls keep the same collection.
        /// </summary>
        private ObservableCollection<TerminalDataItem> terminals = new ObservableCollection<TerminalDataItem>();

        /// <summary>
        /// Fills the terminal list in a fixed order for each device type; a type with no case
        /// leaves the list empty, which keeps OK disabled.
        /// </summary>
        private void ChangeTerminals()
        {
            terminals.Clear();
            switch (SelectedDeviceType)
            {
                case DeviceType.VoltageSource:
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.Power));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.Ground));
                    break;
                case DeviceType.SeriesElement:
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.In));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.Out));
                    break;
                case DeviceType.LinearVRM:
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.In));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.Out));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.Ref));
                    break;
                case DeviceType.SMPSVRM:
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.InPlus));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.OutPlus));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.OutMinus));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.InMinus));
                    break;
                case DeviceType.SMPSVRMSense:
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.InPlus));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.OutPlus));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.OutMinus));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.InMinus));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.SensePlus));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.SenseMinus));
                    break;
                case DeviceType.ICCurrent:

                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.Power));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.Ground));
                    break;
                case DeviceType.Resistor:

                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.Power));
                    terminals.Add(GetOrCreateDefaultTerminalDataItem(TerminalKind.Ground));
                    break;
                default:
                    break;
            }
        }

        private bool listDCNetOnly = false;
        private bool groupPinsByName = false;

        /// <summary>
        /// After the flag changes, each terminal's net filter is applied again so its net list
        /// matches the new setting.
        /// </summary>
        public bool ListDCNetOnly
        {
            get { return listDCNetOnly; }
            set
            {
                SetProperty(ref listDCNetOnly, value);
                foreach (TerminalDataItem terminalItem in AllTerminals)
                {
                    terminalItem.UpdateNetFilter();
                }
            }
        }

        /// <summary>
        /// After the flag changes, each terminal's pin filter is applied again.
        /// </summary>
        public bool GroupPinsByName
        {
            get { return groupPinsByName; }
            set
            {
                SetProperty(ref groupPinsByName, value);
                foreach (var terminalItem in AllTerminals)
                {
                    terminalItem.UpdatePinsFilter();
                }
            }
        }
        private IEnumerable<NetObject> nets;
        public IEnumerable<NetObject> Nets
        {
            get { return nets; }
        }

        private IEnumerable<ComponentObject> components;
        public IEnumerable<ComponentObject> Components
        {
            get { return components; }
        }

        public ObservableCollection<TerminalDataItem> AllTerminals => terminals;

        private IEnumerable<DCNetData> dcnets;
        private IEnumerable<NetObject> powerNets;
        private IEnumerable<NetObject> groundNets;

        /// <summary>
        /// Calls the parameterless constructor first for the default flags and efficiency, then
        /// stores the collections, and only then selects VoltageSource, because building terminals
        /// reads these collections.
        /// </summary>
        public ElementPropertyDialogViewModel(
            IEnumerable<DCNetData> dcnets,
            IEnumerable<NetObject> nets,
            IEnumerable<NetObject> powerNets,
            IEnumerable<NetObject> groundNets,
            IEnumerable<ComponentObject> components)
            : this()
        {
            this.dcnets = dcnets;
            this.powerNets = powerNets;
            this.groundNets = groundNets;
            this.nets = nets;
            this.components = components;
            // Going through the property rather than the field runs the full type change, which
            // builds the initial Power and Ground terminals.
            SelectedDeviceType = DeviceType.VoltageSource;
        }

        private TerminalDataItem currentTerminalItem;
        public TerminalDataItem CurrentTerminalItem
        {
            get { return currentTerminalItem; }
            set
            {
                SetProperty(ref currentTerminalItem, value);
            }
        }

        private double voltageParameter = 0f;
        private double resistanceParameter = 0f;
        private double quiescentCurrentParameter = 0f;
        private double loadCurrentParameter = 0f;

        private bool enableEfficiency;
        public bool EnableEfficiency
        {
            get { return enableEfficiency; }
            set
            {
                SetProperty(ref enableEfficiency, value);
            }
        }
        private double efficiencyParameter;
        //For SmpsVRM and IntegratedSmpsVrm
        public double EfficiencyParameter
        {
            get { return efficiencyParameter; }
            set
            {
                SetProperty(ref efficiencyParameter, value);
            }
        }

        private double fixedCurrentParameter = 0f;
        private double maxCurrentCriteria = 0f;
        private double maxPowerDissipationCriteria = 0f;
        private double maxPinsCurrentCriteria = 0f;
        private double minVoltageCriteria = 0f;
        private double maxVoltageCriteria = 0f;

        public double VoltageParameter
        {
            get { return voltageParameter; }
            set
            {
                SetProperty(ref voltageParameter, value);
            }
        }

        public double ResistanceParameter
        {
            get { return resistanceParameter; }
            set
            {
                SetProperty(ref resistanceParameter, value);
            }
        }

        public double FixedCurrentParameter
        {
            get { return fixedCurrentParameter; }
            set
            {
                SetProperty(ref fixedCurrentParameter, value);
            }
        }

        public double QuiescentCurrentParameter
        {
            get { return quiescentCurrentParameter; }
            set
            {
                SetProperty(ref quiescentCurrentParameter, value);
            }
        }

        public double LoadCurrentParameter
        {
            get { return loadCurrentParameter; }
            set
            {
                SetProperty(ref loadCurrentParameter, value);
            }
        }

        public double MaxCurrentCriteria
        {
            get { return maxCurrentCriteria; }
            set
            {
                SetProperty(ref maxCurrentCriteria, value);
            }
        }

        public double MaxPowerDissipationCriteria
        {
            get { return maxPowerDissipationCriteria; }
            set
            {
                SetProperty(ref maxPowerDissipationCriteria, value);
            }
        }

        public double MaxPinsCurrentCriteria
        {
            get { return maxPinsCurrentCriteria; }
            set
            {
                SetProperty(ref maxPinsCurrentCriteria, value);
            }
        }

        public double MinVoltageCriteria
        {
            get { return minVoltageCriteria; }
            set
            {
                SetProperty(ref minVoltageCriteria, value);
            }
        }

        public double MaxVoltageCriteria
        {
            get { return maxVoltageCriteria; }
            set
            {
                SetProperty(ref maxVoltageCriteria, value);
            }
        }

        private bool voltageParamControlVisible = false;
        private bool linearVRMParamControlVisible = false;
        private bool smpsVRMParamControlVisible = false;
        private bool loadCurrentParamControlVisible = false;
        private bool resistorParamControlVisible = false;
        private bool seriesElementParamControlVisible = false;
        private bool voltageCriteriaControlVisible = false;
        private bool linearVRMCriterialControlVisible = false;
        private bool loadCriteriaControlVisible = false;
        private bool seriesElementCriteriaControlVisible = false;

        public bool VoltageParamControlVisible
        {
            get { return voltageParamControlVisible; }
            set
            {
                SetProperty(ref voltageParamControlVisible, value);
            }
        }

        public bool LinearVRMParamControlVisible
        {
            get { return linearVRMParamControlVisible; }
            set
            {
                SetProperty(ref linearVRMParamControlVisible, value);
            }
        }
        public bool LoadCurrentParamControlVisible
        {
            get { return loadCurrentParamControlVisible; }
            set
            {
                SetProperty(ref loadCurrentParamControlVisible, value);
            }
        }
        public bool ResistorParamControlVisible
        {
            get { return resistorParamControlVisible; }
            set
            {
                SetProperty(ref resistorParamControlVisible, value);
            }
        }
        public bool SeriesElementParamControlVisible
        {
            get { return seriesElementParamControlVisible; }
            set
            {
                SetProperty(ref seriesElementParamControlVisible, value);
            }
        }
        public bool VoltageCriteriaControlVisible
        {
            get { return voltageCriteriaControlVisible; }
            set
            {
                SetProperty(ref voltageCriteriaControlVisible, value);
            }
        }
        public bool LinearVRMCriterialControlVisible
        {
            get { return linearVRMCriterialControlVisible; }
            set
            {
                SetProperty(ref linearVRMCriterialControlVisible, value);
            }
        }

        public bool LoadCriteriaControlVisible
        {
            get { return loadCriteriaControlVisible; }
            set
            {
                SetProperty(ref loadCriteriaControlVisible, value);
            }
        }
        public bool SeriesElementCriteriaControlVisible
        {
            get { return seriesElementCriteriaControlVisible; }
            set
            {
                SetProperty(ref seriesElementCriteriaControlVisible, value);
            }
        }

        public bool SmpsVRMParamControlVisible
        {
            get { return smpsVRMParamControlVisible; }
            set
            {
                SetProperty(ref smpsVRMParamControlVisible, value);
            }
        }

        private ImageSource schematicImage;
        public ImageSource SchematicImage
        {
            get { return schematicImage; }
            set
            {
                SetProperty(ref schematicImage, value);
            }
        }

        /// <summary>
        /// To update control visibiltiy by device type.
        /// </summary>
        public void UpdateVisibility()
        {
            VoltageParamControlVisible = SelectedDeviceType == DeviceType.VoltageSource ||
                SelectedDeviceType == DeviceType.LinearVRM ||
                SelectedDeviceType == DeviceType.SMPSVRM ||
                SelectedDeviceType == DeviceType.SMPSVRMSense;
            LinearVRMParamControlVisible = SelectedDeviceType == DeviceType.LinearVRM;
            SmpsVRMParamControlVisible = SelectedDeviceType == DeviceType.SMPSVRM ||
                SelectedDeviceType == DeviceType.SMPSVRMSense;
            LoadCurrentParamControlVisible = SelectedDeviceType == DeviceType.ICCurrent;
            ResistorParamControlVisible = SelectedDeviceType == DeviceType.Resistor;
            SeriesElementParamControlVisible = SelectedDeviceType == DeviceType.SeriesElement;

            VoltageCriteriaControlVisible = SelectedDeviceType == DeviceType.VoltageSource ||
                SelectedDeviceType == DeviceType.LinearVRM ||
                SelectedDeviceType == DeviceType.SMPSVRM ||
                SelectedDeviceType == DeviceType.SMPSVRMSense;
            LinearVRMCriterialControlVisible = SelectedDeviceType == DeviceType.LinearVRM;
            LoadCriteriaControlVisible = SelectedDeviceType == DeviceType.ICCurrent || SelectedDeviceType == DeviceType.Resistor;
            SeriesElementCriteriaControlVisible = SelectedDeviceType == DeviceType.SeriesElement;
        }

        /// <summary>
        /// Freezing makes the DrawingImage read-only, so WPF can share it without change tracking.
        /// </summary>
        private void ChangeSchematicImage()
        {
            DrawingImage image = new DrawingImage(SchematicDrawingResourceHelper.GetSchematicDrawing(SelectedDeviceType));
            image.Freeze();
            SchematicImage = image;
        }
        /// <summary>
        /// Sets the defaults that hold before any type is chosen; at this point the terminal list
        /// is still empty, so the filter loops in the setters do nothing.
        /// </summary>
        public ElementPropertyDialogViewModel()
        {
            ListDCNetOnly = true;
            GroupPinsByName = false;
            EnableEfficiency = true;
            EfficiencyParameter = 85;
        }

        private ICommand okCommand;
        /// <summary>
        /// Created lazily on first read and cached, so every binding gets the same command
        /// instance.
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                if (okCommand == null)
                {
                    okCommand = new PDNA.Common.RelayCommand(ExecuteOK, CanExecuteOK);
                }
                return okCommand;
            }
        }
        private ICommand setLoadVoltageCriteriaCommand;
        public ICommand SetLoadVoltageCriteriaCommand
        {
            get
            {
                if (setLoadVoltageCriteriaCommand == null)
                {
                    setLoadVoltageCriteriaCommand = new PDNA.Common.RelayCommand<string>(SetLoadVoltageCriteria, CanSetLoadVoltageCriteria);
                }
                return setLoadVoltageCriteriaCommand;
            }
        }

        /// <summary>
        /// Sets the minimum and maximum voltage criteria to the nominal voltage of the power
        /// terminal's DC net, plus or minus the given percent. Zero clears both to 0. Example: arg
        /// "5" with a nominal of -3.3 V uses 3.3, so the offset is 0.165, giving a minimum of 3.135
        /// and a maximum of 3.465.
        /// </summary>
        private void SetLoadVoltageCriteria(string arg)
        {
            int percentValue = int.Parse(arg);
            if (percentValue == 0)
            {
                MinVoltageCriteria = 0;
                MaxVoltageCriteria = 0;
            }
            else
            {
                var powerTerminal = terminals.FirstOrDefault(x => x.TerminalKind == TerminalKind.Power);
                if (powerTerminal != null)
                {
                    // Math.Abs makes the band symmetric around the magnitude, so negative rails
                    // give positive criteria.
                    var nominalVoltage = Math.Abs(dcnets.FirstOrDefault(x => x.Name == powerTerminal.Net.Name).NominalVoltage);
                    double offset = percentValue * 0.01 * nominalVoltage;
                    MinVoltageCriteria = nominalVoltage - offset;
                    MaxVoltageCriteria = nominalVoltage + offset;
                }
            }
        }

        /// <summary>
        /// Allowed only while the load criteria controls are visible (ICCurrent or Resistor) and
        /// the argument is an integer. A nonzero percent also needs a power terminal whose net name
        /// matches a known DC net; zero is always allowed.
        /// </summary>
        private bool CanSetLoadVoltageCriteria(string arg)
        {
            if (!LoadCriteriaControlVisible)
            {
                return false;
            }
            int percentValue = 0;
            if (!int.TryParse(arg, out percentValue))
            {
                return false;
            }
            if (percentValue == 0)
            {
                return true;
            }
            else
            {
                var powerTerminal = terminals.FirstOrDefault(x => x.TerminalKind == TerminalKind.Power);
                return powerTerminal != null && powerTerminal.Net != null && dcnets.FirstOrDefault(x => x.Name == powerTerminal.Net.Name) != null;
            }
        }

        public bool AllowToChangeDeviceType
        {
            get
            {
                return allowToChangeDeviceType;
            }
            set
            {
                SetProperty(ref allowToChangeDeviceType, value);
            }
        }

        public Dictionary<DeviceType, Dictionary<TerminalKind, TerminalDataItem>> DefaultTerminalMap
        {
            get
            {
                return defaultTerminalMap;
            }
            set
            {
                SetProperty(ref defaultTerminalMap, value);
            }
        }


        public IEnumerable<DeviceType> DeviceTypes
        {
            get
            {
                return deviceTypes;
            }
            set
            {
                SetProperty(ref deviceTypes, value);
            }
        }

        /// <summary>
        /// for iDataErrorInfor no use.
        /// </summary>
        public string Error
        {
            // Always empty, so no whole-object error is reported; checks happen per property in
            // the indexer.
            get { return string.Empty; }
        }

        /// <summary>
        /// Validation for inputs.
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            // Returns an error text for one named property or an empty string when it passes. Only
            // VoltageParameter rejects zero; the other listed properties reject negatives and
            // accept zero. Any other name yields an empty string.
            get
            {
                if (columnName == "VoltageParameter")
                {
                    if (VoltageParameter == 0)
                    {
                        return SimulationConstants.ZeroValueError;
                    }
                }
                else if (columnName == "MinVoltageCriteria")
                {
                    if (MinVoltageCriteria < 0)
                    {
                        return SimulationConstants.NegativeValueError;
                    }
                }
                else if (columnName == "MaxVoltageCriteria")
                {
                    if (MaxVoltageCriteria < 0)
                    {
                        return SimulationConstants.NegativeValueError;
                    }
                }
                else if (columnName == "ResistanceParameter")
                {
                    if (ResistanceParameter < 0)
                    {
                        return SimulationConstants.NegativeValueError;
                    }
                }
                else if (columnName == "QuiescentCurrentParameter")
                {
                    if (QuiescentCurrentParameter < 0)
                    {
                        return SimulationConstants.NegativeValueError;
                    }
                }
                else if (columnName == "MaxCurrentCriteria")
                {
                    if (MaxCurrentCriteria < 0)
                    {
                        return SimulationConstants.NegativeValueError;
                    }
                }
                else if (columnName == "MaxPinsCurrentCriteria")
                {
                    if (MaxPinsCurrentCriteria < 0)
                    {
                        return SimulationConstants.NegativeValueError;
                    }
                }
                else if (columnName == "MaxPowerDissipationCriteria")
                {
                    if (MaxPowerDissipationCriteria < 0)
                    {
                        return SimulationConstants.NegativeValueError;
                    }
                }
                else if (columnName == "FixedCurrentParameter")
                {
                    if (FixedCurrentParameter < 0)
                    {
                        return SimulationConstants.NegativeValueError;
                    }
                }
                else if (columnName == "EfficiencyParameter")
                {
                    if (EfficiencyParameter < 0)
                    {
                        return SimulationConstants.NegativeValueError;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Checks only the properties the current device type uses, through the indexer, so an
        /// invalid value in a hidden field does not block OK. A type with no case is treated as
        /// valid.
        /// </summary>
        private bool IsParameterValid()
        {
            bool isParaValid = true;
            switch (SelectedDeviceType)
            {
                case DeviceType.VoltageSource:
                    isParaValid =
                        //---If nominal round value text box contain error message
                    string.IsNullOrEmpty(this["VoltageParameter"]) &&
                    //---If resistance text box contain error message
                    string.IsNullOrEmpty(this["ResistanceParameter"]) &&
                    //---If current criteria text box contain error message
                    string.IsNullOrEmpty(this["MaxCurrentCriteria"]) &&
                    //---If current criteria per pin text box contain error message
                    string.IsNullOrEmpty(this["MaxPinsCurrentCriteria"])
                        ;
                    break;
                case DeviceType.LinearVRM:
                    isParaValid =
                    string.IsNullOrEmpty(this["VoltageParameter"]) &&
                    string.IsNullOrEmpty(this["ResistanceParameter"]) &&
                    string.IsNullOrEmpty(this["QuiescentCurrentParameter"]) &&
                    string.IsNullOrEmpty(this["MaxCurrentCriteria"]) &&
                    string.IsNullOrEmpty(this["MaxPowerDissipationCriteria"]) &&
                    string.IsNullOrEmpty(this["MaxPinsCurrentCriteria"])
                        ;
                    break;
                case DeviceType.SMPSVRM:
                case DeviceType.SMPSVRMSense:
                    isParaValid =
                    string.IsNullOrEmpty(this["VoltageParameter"]) &&
                    string.IsNullOrEmpty(this["ResistanceParameter"]) &&
                    string.IsNullOrEmpty(this["EfficiencyParameter"]) &&
                    string.IsNullOrEmpty(this["FixedCurrentParameter"]) &&
                    string.IsNullOrEmpty(this["MaxCurrentCriteria"]) &&
                    string.IsNullOrEmpty(this["MaxPinsCurrentCriteria"])
                        ;
                    break;
                case DeviceType.ICCurrent:
                    isParaValid =
                    string.IsNullOrEmpty(this["LoadCurrentParameter"]) &&
                    string.IsNullOrEmpty(this["MinVoltageCriteria"]) &&
                    string.IsNullOrEmpty(this["MaxVoltageCriteria"])
                        ;
                    break;
                case DeviceType.Resistor:
                    isParaValid =
                    string.IsNullOrEmpty(this["ResistanceParameter"]) &&
                    string.IsNullOrEmpty(this["MinVoltageCriteria"]) &&
                    string.IsNullOrEmpty(this["MaxVoltageCriteria"])
                    ;
                    break;
                case DeviceType.SeriesElement:
                    isParaValid =
                    string.IsNullOrEmpty(this["ResistanceParameter"])
                        ;
                    break;
                default:
                    break;
            }

            return isParaValid;
        }

        /// <summary>
        /// Condition for OK button status.
        /// </summary>
        /// <returns></returns>
        private bool CanExecuteOK()
        {
            // An empty terminal list fails here, which covers device types with no terminal
            // layout.
            if (terminals.Count > 0 && terminals.All(x => x.IsValid()))
            {

                return IsParameterValid();
            }
            return false;
        }

        /// <summary>
        /// If OK button is clicked.
        /// </summary>
        private void ExecuteOK()
        {

        }

        /// <summary>
        /// Update voltage value by selected pins
        /// </summary>
        /// <param name="terminalDataItem"></param>
        private void UpdateVoltageByTerminal(TerminalDataItem terminalDataItem)
        {
            if (terminalDataItem != null && terminalDataItem.Net != null)
            {
                //if it is a power net or an output net, it will update the voltage parameter by it.
                if ((terminalDataItem.TerminalKind == TerminalKind.Power &&
                    SelectedDeviceType == DeviceType.VoltageSource) ||
                (terminalDataItem.TerminalKind == TerminalKind.Out &&
                    SelectedDeviceType == DeviceType.LinearVRM)
                    )
                {
                    if (VoltageParameter == 0)
                    {
                        DCNetData dCNetData = dcnets.FirstOrDefault(x => x.Name == terminalDataItem.Net.Name);
                        if (dCNetData != null)
                        {
                            // A net with a zero nominal voltage is skipped, so the parameter stays
                            // 0 and the zero-value error remains.
                            if (dCNetData.NominalVoltage != 0)
                            {
                                VoltageParameter = dCNetData.NominalVoltage;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Orders components by designator prefix: with resistorFirst, R designators come first; then U
    /// before all others; then any non-C before C; ties go to DesignatorComparer. Only the first
    /// letter is checked, in either case. Example: U1, R5, C3 keeps that order without
    /// resistorFirst and becomes R5, U1, C3 with it.
    /// </summary>
    public class RefDesComparer : IComparer<ComponentObject>, System.Collections.IComparer
    {
        private bool resistorFirst;
        public RefDesComparer(bool resistorFirst)
        {
            this.resistorFirst = resistorFirst;
        }

        protected bool StartWithU(string name)
        {
            return name.StartsWith("U") || name.StartsWith("u");
        }

        protected bool StartWithC(string name)
        {
            return name.StartsWith("C") || name.StartsWith("c");
        }

        protected bool StartWithR(string name)
        {
            return name.StartsWith("R") || name.StartsWith("r");
        }

        public int Compare(ComponentObject x, ComponentObject y)
        {
            if (resistorFirst)
            {
                if (StartWithR(x.Designator) && !StartWithR(y.Designator))
                {
                    return -1;
                }
                else if (!StartWithR(x.Designator) && StartWithR(y.Designator))
                {
                    return 1;
                }
            }

            if (StartWithU(x.Designator) && !StartWithU(y.Designator))
            {
                return -1;
            }
            else if (!StartWithU(x.Designator) && StartWithU(y.Designator))
            {
                return 1;
            }
            else if (!StartWithC(x.Designator) && StartWithC(y.Designator))
            {
                return -1;
            }
            else if (StartWithC(x.Designator) && !StartWithC(y.Designator))
            {
                return 1;
            }

            DesignatorComparer designatorComparer = new DesignatorComparer();

            return designatorComparer.Compare(x.Designator, y.Designator);
        }
        /// <summary>
        /// The non-generic overload casts and forwards, so it accepts only ComponentObject
        /// arguments.
        /// </summary>
        public int Compare(object x, object y)
        {
            return Compare((ComponentObject)x, (ComponentObject)y);
        }
    }

    /// <summary>
    /// Orders pins by designator alone, through DesignatorComparer; the non-generic overload casts
    /// and forwards.
    /// </summary>
    public class PinItemComparer : IComparer<PinItem>, System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            return Compare((PinItem)x, (PinItem)y);
        }

        public int Compare(PinItem x, PinItem y)
        {
            DesignatorComparer designatorComparer = new DesignatorComparer();
            return designatorComparer.Compare(x.Designator, y.Designator);
        }
    }
}
