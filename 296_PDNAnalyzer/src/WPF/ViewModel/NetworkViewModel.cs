/*
 * Presents one power network on the canvas. It owns the net and device view models that the layout
 * produces, the connection lines for the ground mark, and a status summary saying whether ground,
 * power, sources and loads are ready to simulate. FullyUpdateLayout rebuilds everything in a fixed
 * order: layout, ground mark, indicators, source voltage text, device IDs, result status, then
 * tooltip. Later steps read what the earlier ones left behind. Add, edit and delete commands open
 * the element or net dialogs and write accepted values back into the network model or the
 * simulator's regulator list. They then raise the stale flags, which in turn mark the parent
 * simulator view model stale.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using PDNAnalyzer.WPF.Methods;
using PDNAnalyzer.WPF.Tools.Layout;
using PDNAnalyzer.WPF.Dialogs;
using PDNAnalyzer.Source_Code;
using System.Drawing.Printing;
using PDNAnalyzer.Common;
using System.Windows.Media.Media3D;
using PDNAnalyzer.WPF.Tools.Layout.NetSpecs;
using System.Windows.Documents;
using System.ComponentModel;
using PDNA.Common;
using PDNA.DataModel;

namespace PDNAnalyzer.WPF.ViewModel
{
    /// <summary>
    /// Wraps a NetworkModel as a canvas item. The Width, Height and Position set in the constructor
    /// describe the item's own box, while TotalWidth and TotalHeight describe the drawn network.
    /// </summary>
    public class NetworkViewModel : CanvasItemViewModelBase<NetworkModel>
    {
        /// <summary>
        /// Parent simulator view model. It supplies the Simulator model, the DC net manager and the
        /// sibling network list used for the duplicate name check.
        /// </summary>
        private SimulatorViewModel simulatorViewModel;

        public double GndMarkX
        {
            get { return gndMarkX; }
            set { SetProperty(ref gndMarkX, value); }
        }

        public double GndMarkY
        {
            get { return gndMarkY; }
            set { SetProperty(ref gndMarkY, value); }
        }

        /// <summary>
        /// Starts as left margin plus net width plus right margin, all from the layout constants,
        /// set in the constructor.
        /// </summary>
        public double TotalWidth
        {
            get { return totalWidth; }
            set { SetProperty(ref totalWidth, value); }
        }

        /// <summary>
        /// Starts as top margin plus ground net offset plus net height, all from the layout
        /// constants.
        /// </summary>
        public double TotalHeight
        {
            get { return totalHeight; }
            set { SetProperty(ref totalHeight, value); }
        }

        /// <summary>
        /// Only a true value is pushed to the simulator view model. Setting false clears this
        /// network's flag alone and leaves the simulator's flag as it is.
        /// </summary>
        public bool ConfigInStale
        {
            get { return configInStale; }
            set
            {
                SetProperty(ref configInStale, value);

                if((configInStale) && (SimulatorViewModel != null))
                {
                    SimulatorViewModel.ConfigInStale = true;
                }
            }
        }

        /// <summary>
        /// Propagates like ConfigInStale: true reaches the simulator view model, false stays local
        /// to this network.
        /// </summary>
        public bool ResultInStale
        {
            get { return resultInStale; }
            set
            {
                SetProperty(ref resultInStale, value);

                if((resultInStale) && (SimulatorViewModel != null))
                {
                    SimulatorViewModel.ResultInStale = true;
                }
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                // A name already used by another network of the simulator is rejected silently and
                // the old name stays. The comparison is case-insensitive under the current
                // culture, so "vcc" is refused when a sibling is named "VCC".
                if( Enumerable.Any(SimulatorViewModel.Networks, x => (x != this) && string.Equals( x.name, value, StringComparison.CurrentCultureIgnoreCase) ))
                {
                    return;
                }

                // Only an actual change is written through to the model and marks the
                // configuration stale; assigning the same name does neither.
                if (SetProperty(ref name, value))
                {
                    base.Model.Name = this.name;
                    ConfigInStale = true;
                }
            }
        }

        public bool InEditMode
        {
            get { return inEditMode; }
            set { SetProperty(ref inEditMode, value); }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { SetProperty(ref isSelected, value); }
        }

        public string SourceVoltage
        {
            get { return sourceVoltage; }
            set { SetProperty(ref sourceVoltage, value, "Name"); }
        }

        public ObservableCollection<ViewModelBase> Elements { get { return elements; } }

        public ObservableCollection<ConnectionLine> PdnaConnections { get { return pdnaConnections; } }

        public NetViewModel SelectedNetViewModel
        {
            get
            {
                // Returns a net only when exactly one net view model is selected; no selected net,
                // or several, gives null.
                var data = Elements.Where(x => (x is NetViewModel) && ((NetViewModel)x).Selected);
                if(data.Count() == 1)
                {
                    return (data.First() as NetViewModel);
                }
                else
                {
                    return null;
                }
            }
        }

        public StatusViewModel StatusViewModel { get { return statusViewModel; } }

        /// <summary>
        /// Nets and devices created by the layout. The collection is cleared and refilled on every
        /// FullyUpdateLayout, so references to its items held elsewhere stop matching after a
        /// rebuild.
        /// </summary>
        private ObservableCollection<ViewModelBase> elements;
        /// <summary>
        /// Extra lines drawn outside the layout's elements. In this class only BuildGndMark adds to
        /// it, and FullyUpdateLayout clears it first so the mark's connector is not drawn twice.
        /// </summary>
        private ObservableCollection<ConnectionLine> pdnaConnections;
        /// <summary>
        /// Element in focus. When a device is added, this element's nets seed the default terminals
        /// through the GetDefaultTerminalNet overloads.
        /// </summary>
        private ViewModelBase currentElement;

        private StatusViewModel statusViewModel;

        private bool showGNDMark;
        private double gndMarkX;
        private double gndMarkY;
        /// <summary>
        /// Kept after Run so that the delete and net edit commands can ask the same layout instance
        /// to remove, update or extend net view models.
        /// </summary>
        private NetworkLayout networkLayout;
        private double totalWidth;
        private double totalHeight;
        private bool configInStale;
        private bool resultInStale;
        private string name;
        private bool inEditMode;
        private bool isSelected;
        private string sourceVoltage;

        public NetworkViewModel(SimulatorViewModel simulatorViewModel, NetworkModel model)
        {
            // The parent and the Model must be assigned before FullyUpdateLayout, because the
            // layout and every step after it read Simulator and Model.
            this.simulatorViewModel = simulatorViewModel;

            // The ground mark starts at the constant position; BuildGndMark moves it only when it
            // finds a source to attach it to.
            gndMarkX = NetworkVMConsts.GNDMarkPosX;
            gndMarkY = NetworkVMConsts.GNDMarkPosY;

            totalWidth = NetworkVMConsts.NetMarginLeft + NetworkVMConsts.NetWidth + NetworkVMConsts.NetMarginRight;
            totalHeight = NetworkVMConsts.NetMarginTop + NetworkVMConsts.GNDNetY + NetworkVMConsts.NetHeight;

            this.Model = model;
            this.name = model.Name;

            elements = new ObservableCollection<ViewModelBase>();
            pdnaConnections = new ObservableCollection<ConnectionLine> ();
            statusViewModel = new StatusViewModel();

            FullyUpdateLayout();

            // The item's own box (80 by 60 at the origin) is set after the layout and is
            // independent of TotalWidth and TotalHeight.
            this.Width = 80;
            this.Height = 60;
            this.PositionX = 0;
            this.PositionY = 0;
        }

        /// <summary>
        /// Shortcut to the simulator model held by the parent view model; many of the null checks
        /// below test this value.
        /// </summary>
        private SimulatorManager Simulator { get { return simulatorViewModel.Model; } }

        public ViewModelBase CurrentElement
        {
            get { return currentElement; }
            set { SetProperty(ref currentElement, value, "CurrentElement"); }
        }

        public SimulatorViewModel SimulatorViewModel
        {
            get { return simulatorViewModel; }
            set { SetProperty(ref simulatorViewModel, value); }
        }

        public bool ShowGNDMark
        {
            get { return showGNDMark; }
            set { SetProperty(ref showGNDMark, value, "ShowGNDMark"); }
        }

        private IEnumerable<NetViewModel> GetNetViewModels()
        {
            return Elements.OfType<NetViewModel>();
        }

        internal IEnumerable<ElementViewModel> GetElementViewModels()
        {
            return Elements.OfType<ElementViewModel>();
        }

        private ElementViewModel GetElementViewModel(CompPinModel model)
        {
            // Matches the device view model by reference to its model. It returns null when the
            // device has no view model in the current layout, for example when it was added after
            // the last rebuild.
            return elements.FirstOrDefault(x => (x is ElementViewModel) && ((x as ElementViewModel)).Model == model) as ElementViewModel;
        }

        public void FullyUpdateLayout()
        {
            // Both collections are emptied before the new layout runs. The layout receives this
            // view model, and the Elements present afterwards are what every later step inspects.
            pdnaConnections.Clear();
            Elements.Clear();

            networkLayout = new NetworkLayout(this);
            networkLayout.Run();

            // The ground mark reads element positions that the layout set, so it must follow Run.
            this.BuildGndMark();

            this.UpdateIndicator();
            this.CalculateVoltageSourceValue();
            // IDs must exist before UpdateToolTip, which keys failing devices by ElementID.
            this.BuildDevicesIDs();

            this.UpdateResultStatus();
            this.UpdateToolTip();

            // Every element of the fresh layout gets the handler, so any property change on a net
            // or device re-evaluates this network's result status and tooltip.
            foreach (var x in Elements)
            {
                x.PropertyChanged += ViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Ignores which property changed; any change triggers both refreshes.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.UpdateResultStatus();
            this.UpdateToolTip();
        }

        private void BuildDevicesIDs()
        {
            if(Model == null)
            {
                return;
            }

            // Each category gets its own counter, each constructed with 1, so sources, loads and
            // series elements are numbered independently. The numbering is shared with the model
            // through PinModelIDs.
            var pinModelIDMap = new Dictionary<CompPinModel, string>();
            var sourceIdGenerator = new IdGenereator(1);
            var loadIdGenerator = new IdGenereator(1);
            var seriesIdGenerator = new IdGenereator(1);

            // Devices are visited by X, then Y. For example, of two sources at X 40 and X 10, the
            // one at X 10 takes the first source number.
            var elements = this.GetElementViewModels().ToList().OrderBy(x => x.PositionX).ThenBy(x => x.PositionY);

            foreach (var el in elements)
            {
                if (el.Model != null)
                {
                    if (Model.IsSource(el.Model))
                    {
                        pinModelIDMap[el.Model] = string.Format("Source {0}", sourceIdGenerator.NextId());
                    }
                    else if (Model.IsLoad(el.Model))
                    {
                        pinModelIDMap[el.Model] = string.Format("Load {0}", loadIdGenerator.NextId());
                    }
                    else if (Model.IsSeries(el.Model))
                    {
                        pinModelIDMap[el.Model] = string.Format("Series {0}", seriesIdGenerator.NextId());
                    }
                    else
                    {
                        // A device that is neither source, load nor series aborts the whole ID
                        // pass with an exception, and PinModelIDs keeps its previous map.
                        throw new Exception("Can not create id for the model");
                    }

                    el.ElementID = (pinModelIDMap[el.Model]);
                }
            }

            // The whole map replaces the model's previous one, so the IDs always follow the
            // current layout positions.
            this.Model.PinModelIDs = pinModelIDMap;
        }

        public void CalculateVoltageSourceValue()
        {
            // Cleared first, so a network without a simulator, a model or any source shows an
            // empty string.
            SourceVoltage = "";
            if ((this.Simulator != null) && (this.Model!=null))
            {
                // Sources are the batteries in this network plus the regulators whose output
                // network is this one.
                var batteryVoltages = this.Model.PinModels.Where(x => x is BatterySourceModel).Cast<BatterySourceModel>().Select(x => x.VoltageParameter);
                var regulatorVoltages = this.Simulator.VoltageRegulators.Where(x => ((x.OutNetwork == this.Model))).Select(x => x.VoltageParameter);

                if ((batteryVoltages.Count() > 0) || (regulatorVoltages.Count() > 0))
                {
                    // Shows the plain mean of all source voltages. For example, one battery at 5
                    // and one regulator at 3 give (5 + 3) / 2 = 4, displayed as "4V".
                    var averageVoltage = batteryVoltages.Sum() + regulatorVoltages.Sum();
                    averageVoltage = averageVoltage / (batteryVoltages.Count() + regulatorVoltages.Count());
                    SourceVoltage = string.Format("{0}V", averageVoltage);
                }

            }
        }

        private string InvalidElementMessage(CompPinModel pinModel)
        {
            // The message names the device by its ElementID. It is an empty string when the device
            // has no view model in the current layout.
            var elVM = GetElementViewModel(pinModel);
            if(elVM != null)
            {
                return string.Format("{0} is invalid", elVM.ElementID);
            }

            return "";
        }

        public void UpdateIndicator()
        {
            // Each call starts from a reset status, and this method only ever sets IsOK to true,
            // in the ready branches.
            this.StatusViewModel.Reset();

            if ((this.Simulator == null) || (this.Model == null))
            {
                return;
            }

            var pinModels = this.Model.PinModels;

            // Only the first invalid series element is reported. Whether the net after it is a
            // power net decides if it appears under the power indicator or the ground indicator.
            var invalidSeriModel = pinModels.Where(x => x is SeriesElementModel).FirstOrDefault(x => !x.IsValid());
            var invalidSeriElVM = (invalidSeriModel != null) ? GetElementViewModel(invalidSeriModel) : null;

            // For ground, a missing ground net outranks an invalid series element, which outranks
            // the ready state; the power check below uses the same precedence.
            if (this.Model.GroundNets.Count() == 0)
            {
                this.StatusViewModel.GroundIndicator.ExtraMessage = SimulationConstants.SimulateGroundMissingMessage;
            }
            else if((invalidSeriElVM != null) && !invalidSeriElVM.NextLinkNet.IsPowerNet)
            {
                this.StatusViewModel.GroundIndicator.ExtraMessage = InvalidElementMessage(invalidSeriElVM.Model);
            }
            else
            {
                this.StatusViewModel.GroundIndicator.ExtraMessage = SimulationConstants.GroundReadySimulateMessage;
                this.StatusViewModel.GroundIndicator.IsOK = true;
            }

            // Power check
            if (this.Model.PowerNets.Count() == 0)
            {
                this.StatusViewModel.PowerIndicator.ExtraMessage = SimulationConstants.SimulatePowerMissingMessage;
            }
            else if((invalidSeriElVM != null) && invalidSeriElVM.NextLinkNet.IsPowerNet)
            {
                this.StatusViewModel.PowerIndicator.ExtraMessage = InvalidElementMessage(invalidSeriElVM.Model);
            }
            else
            {
                this.StatusViewModel.PowerIndicator.ExtraMessage = SimulationConstants.PowerReadySimulateMessage;
                this.StatusViewModel.PowerIndicator.IsOK = true;
            }

            // Sources are counted as in CalculateVoltageSourceValue: batteries here plus
            // regulators that output into this network. Only the first invalid source is named.
            var batterySources = pinModels.Where(x => x is BatterySourceModel);
            var regulatorSources = Simulator.VoltageRegulators.Where(x => ((x.OutNetwork == this.Model)));
            var allSource = new List<CompPinModel>();
            allSource.AddRange(batterySources);
            allSource.AddRange(regulatorSources);
            var invalidSource = allSource.FirstOrDefault(x => !x.IsValid());
            if (allSource.Count() == 0)
            {
                this.StatusViewModel.SourceIndicator.ExtraMessage = SimulationConstants.SimulateSourceMissingMessage;
            }
            else if (invalidSource != null)
            {
                this.StatusViewModel.SourceIndicator.ExtraMessage = InvalidElementMessage(invalidSource);
            }
            else
            {
                this.StatusViewModel.SourceIndicator.ExtraMessage = SimulationConstants.SourcesReadySimulateMessage;
                this.StatusViewModel.SourceIndicator.IsOK = true;
            }


            // Loads are current and resistor loads plus regulators that draw from this network, so
            // one regulator can be a source in one network and a load in another.
            var currentLoads = pinModels.Where(x => (x is CurrentLoadModel));
            var resistorLoads = pinModels.Where(x => (x is ResisterLoadModel));
            var regulatorLoads = Simulator.VoltageRegulators.Where(x => ((x.InNetwork == this.Model)));
            var allLoad = new List<CompPinModel>();
            allLoad.AddRange(currentLoads);
            allLoad.AddRange(resistorLoads);
            allLoad.AddRange(regulatorLoads);
            // A missing load outranks an invalid one; only the first invalid load in the combined
            // list is named.
            var invalidLoad = allLoad.FirstOrDefault(x => !x.IsValid());
            if (allLoad.Count() == 0)
            {
                this.StatusViewModel.LoadIndicator.ExtraMessage = SimulationConstants.SimulateLoadMissingMessage;
            }
            else if (invalidLoad != null)
            {
                this.StatusViewModel.LoadIndicator.ExtraMessage = InvalidElementMessage(invalidLoad);
            }
            else
            {
                this.StatusViewModel.LoadIndicator.ExtraMessage = SimulationConstants.LoadsReadySimulateMessage;
                this.StatusViewModel.LoadIndicator.IsOK = true;
            }

            // The general message is cleared once all four indicators are set.
            this.StatusViewModel.Message = "";

        }

        private void BuildGndMark()
        {
            // Hidden by default; every early return below leaves the mark off.
            this.ShowGNDMark = false;
            var sources = Model.PinModels.Where(x => x is BatterySourceModel).Cast<BatterySourceModel>();

            if ((sources == null) || (sources.Count() == 0))
            {
                return;
            }
            else
            {
                // Acts only when a simulation result exists and reports itself ready to analyze.
                if ((this.Simulator != null) && (this.Simulator.SimulateResult != null) && (Model != null) && this.Simulator.SimulateResult.ReadyToAnalyze())
                {
                    // Ground net names are de-duplicated. After that, only voltage-source virtual
                    // pins that sit on one of those nets are considered.
                    var nets = this.Simulator.GetGroundNets().Select(x => x.Name).Distinct();
                    var virtualPinsResult = this.Simulator.SimulateResult.VirtualPinsResult.Where(x => (x.Pin != null) && nets.Contains(x.Pin.Net)
                                                                        && (x.PinModel != null) && (x.PinModel.DeviceType == DeviceType.VoltageSource));
                    if ((virtualPinsResult == null) || (virtualPinsResult.Count() == 0))
                    {
                        return;
                    }
                    // Picks the pin whose voltage is closest to zero by absolute value, and the
                    // later pin wins a tie. For example, voltages 0.02, -0.001 and 0.005 select
                    // -0.001.
                    VirtualPinResult gndPinResultClosestToZero = virtualPinsResult.Aggregate((VirtualPinResult pin1, VirtualPinResult pin2)
                        => Math.Abs(pin1.Voltage) < Math.Abs(pin2.Voltage) ? pin1 : pin2);
                    if (gndPinResultClosestToZero != null)
                    {
                        // Every pin with exactly that voltage is kept, so several pins at the same
                        // reference level all count.
                        var gndPinResults = virtualPinsResult.Where(x => x.Voltage == gndPinResultClosestToZero.Voltage);
                        if ((gndPinResults != null) && (gndPinResults.Count() > 0))
                        {
                            var gndPins = gndPinResults.Select(z => z.Pin);
                            // The mark goes on the first battery source that owns one of those
                            // ground pins.
                            var gndValidSrc = sources.FirstOrDefault(x => (x.GroundPins.Any(y => gndPins.Contains(y))));
                            var sourceElementViewModel = GetElementViewModel(gndValidSrc);

                            if(sourceElementViewModel != null)
                            {
                                this.ShowGNDMark = true;
                                // markWidth is an int, so markWidth / 2 is the integer 10. For a
                                // source at X 100, Y 200 whose next net is at Y 100: GndMarkX = 90
                                // and GndMarkY = (200 + 100) / 2 + 30 = 180.
                                var markWidth = 20;
                                this.GndMarkX = sourceElementViewModel.PositionX - markWidth / 2;
                                this.GndMarkY = (sourceElementViewModel.PositionY + sourceElementViewModel.NextLinkNet.PositionY) / 2 + markWidth * 1.5;

                                // Continuing the example with a source width of 40, the connector
                                // runs across from (120, 170) to (100, 170), then down to the top
                                // of the mark at (100, 180).
                                var startPoint = new Point(sourceElementViewModel.PositionX + sourceElementViewModel.Width / 2, GndMarkY - markWidth * 0.5);
                                var midPoint = new Point(GndMarkX + markWidth / 2, GndMarkY - markWidth * 0.5);
                                var endPoint = new Point(GndMarkX + markWidth / 2, GndMarkY);

                                this.pdnaConnections.Add(new ConnectionLine() { StartX = startPoint.X, StartY = startPoint.Y, EndX = midPoint.X, EndY = midPoint.Y });
                                this.pdnaConnections.Add(new ConnectionLine() { StartX = midPoint.X, StartY = midPoint.Y, EndX = endPoint.X, EndY = endPoint.Y });
                            }

                        }
                    }
                }
            }
        }

        public void ClearSelections()
        {
            // The selected items are copied to a list first, so clearing Selected does not change
            // the sequence being iterated.
            foreach(var x in Elements.Where(x => (x is ISelectable) && ((x as ISelectable).Selected)).ToList())
            {
                (x as ISelectable).Selected = false;
            }
        }

        /// <summary>
        /// Copies a stored terminal into every dialog terminal of the given kind. The net stays
        /// editable only when the stored terminal has no net, and each pin is checked exactly when
        /// the stored terminal lists its model.
        /// </summary>
        private void SetTerminalProperty(IEnumerable<TerminalDataItem> terminals, TerminalKind kind, TerminalModel terminalModel)
        {
            foreach (var x in terminals)
            {
                if (x.TerminalKind == kind)
                {
                    x.Net = terminalModel.Net;
                    x.AllowToChangeNet = (x.Net == null);
                    x.UpdateNetFilter();

                    x.Component = terminalModel.Component;

                    foreach (var pin in x.Pins)
                    {
                        if (terminalModel.Pins.Contains(pin.Model))
                        {
                            pin.IsChecked = true;
                        }
                        else
                        {
                            pin.IsChecked = false;
                        }
                    }
                }
            }
        }

        private TerminalDataItem GetTerminalDataItem(IEnumerable<TerminalDataItem> terminals, TerminalKind kind)
        {
            // Returns the first dialog terminal of that kind, or null when the dialog has none of
            // it.
            return (terminals.FirstOrDefault(x => x.TerminalKind == kind));
        }

        private TerminalModel CreateTerminalModel(TerminalDataItem terminalDataItem)
        {
            // A null dialog terminal yields a null terminal model, so a kind absent from the
            // dialog clears that terminal on the device.
            if (terminalDataItem != null)
            {
                return new TerminalModel(terminalDataItem.Net, terminalDataItem.Component, terminalDataItem.CheckedPinObjects());
            }
            else
            {
                return null;
            }
        }

        internal bool EditVoltageSourceProperties(BatterySourceModel sourceModel)
        {
            var window = new Dialogs.ElementPropertyDialog();

            // The dialog gets the identified DC nets, all simulator nets, this network's power and
            // ground nets, and the components to choose from.
            var viewModel = new ElementPropertyDialogViewModel(simulatorViewModel.DCNetManager.IdentifiedNets, Simulator.Nets, Model.PowerNets, Model.GroundNets, Simulator.Components);
            viewModel.SelectedDeviceType = DeviceType.VoltageSource;

            var powerNet = sourceModel.PowerNet != null ? sourceModel.PowerNet : Model.PowerNets.First();
            var gndNets = sourceModel.GroundNet != null ? sourceModel.GroundNet : Model.GroundNets.First();

            // Current terminals and parameters are loaded into the dialog before it opens, so it
            // starts from the device's present state.
            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.Power, (sourceModel).PowerTerminal);
            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.Ground, (sourceModel).GroundTerminal);

            viewModel.VoltageParameter = sourceModel.VoltageParameter;
            viewModel.ResistanceParameter = sourceModel.ResistanceParameter;
            viewModel.MaxCurrentCriteria = sourceModel.MaxCurrentCriteria;

            // Only the power-pin current criterion is shown. On save, the single dialog value is
            // written to both the power and the ground pin criteria.
            viewModel.MaxPinsCurrentCriteria = sourceModel.MaxPowerPinsCurrentCriteria;
            viewModel.GroupPinsByName = true;

            window.DataContext = viewModel;


            // On OK the edits go back into the same model object and true is returned; cancel
            // leaves the model untouched. No stale flag is raised in this method.
            if (window.ShowDialog() == true)
            {
                UpdateVoltageSourceProperty(sourceModel, viewModel);
                return true;
            }
            else
            {
                return false;
            }
        }

        internal bool CanAddDevice(string param)
        {
            // Adding needs a simulator, a model, at least one ground net and at least one power
            // net. Only "Source" and "Load" pass, so any other kind, series elements included,
            // gets false.
            var result = ((this.Simulator != null) && (this.Model != null)
                                && (this.Model.GroundNets.Count() > 0) && (this.Model.PowerNets.Count() > 0)
                                && ((param == "Source") || (param == "Load")));

            return (result);
        }

        internal bool AddDevice(string param)
        {
            var model = this.CreateDevice(param);
            if (model != null)
            {
                // Regulators join the simulator-wide list because they carry both an input and an
                // output network. Every other device belongs to this network's PinModels.
                if (model is VoltageRegulatorModel)
                {
                    Simulator.VoltageRegulators.Add((VoltageRegulatorModel)model);
                }
                else
                {
                    Model.PinModels.Add(model);
                }

                // Both flags are raised; the layout is not rebuilt in this method.
                ConfigInStale = true;
                ResultInStale = true;

                return true;
            }

            // A cancelled dialog returns false and changes nothing.
            return false;
        }

        internal void DeleteSelectedElement()
        {
            // The selection is copied before any removal starts.
            var elements = Elements.Where(x => (x is ISelectable) && ((x as ISelectable).Selected)).ToList();

            foreach (var x in elements )
            {
                if (x is ElementViewModel)
                {
                    var elementVM = (ElementViewModel)x;
                    // A regulator is only unhooked from this network's side. For example, one with
                    // In = A and Out = B deleted from B keeps In = A and stays in the simulator;
                    // it leaves the list only once it is also deleted from A.
                    if (elementVM.Model is VoltageRegulatorModel)
                    {
                        var vrmModel = elementVM.Model as VoltageRegulatorModel;
                        if (vrmModel.InNetwork == this.Model)
                        {
                            vrmModel.InNetwork = null;
                        }
                        else if (vrmModel.OutNetwork == this.Model)
                        {
                            vrmModel.OutNetwork = null;
                        }

                        if ((vrmModel.InNetwork == null) && (vrmModel.OutNetwork == null))
                        {
                            Simulator.VoltageRegulators.Remove(vrmModel);
                        }
                    }
                    else
                    {
                        Model.PinModels.Remove(elementVM.Model);
                    }
                }
                else if (x is NetViewModel)
                {
                    // Nets are removed through the layout rather than through the model.
                    networkLayout.DeleteNetViewModel((NetViewModel)x);
                }
            }

            // The view is not rebuilt here; the raised flags record that configuration and results
            // no longer match.
            ConfigInStale = true;
            ResultInStale = true;
        }

        internal bool CanDeleteSelectedElement()
        {
            // True when at least one selected item is not a series element, so a selection made
            // only of series elements cannot be deleted.
            return Elements.Any(x => (x is ISelectable) && ((x as ISelectable).Selected) && (!(x is SeriesElementViewModel)));
        }

        public IEnumerable<NetObject> FilterNetByDCNetManager(IEnumerable<NetObject> nets, bool isPowerNet)
        {
            var dcNetManager = this.simulatorViewModel.DCNetManager;

            // With identified nets, matching is by name: power nets need a nonzero nominal
            // voltage, ground nets exactly zero, and unidentified names drop out. With no manager
            // or no identified nets, the input comes back unfiltered.
            if ((dcNetManager != null) && (dcNetManager.IdentifiedNets.Count() > 0))
            {
                if (isPowerNet)
                {
                    return nets.Where(x => dcNetManager.IdentifiedNets.Any(y => (y.Name == x.Name) && (y.NominalVoltage != 0)));
                }
                else
                {
                    return nets.Where(x => dcNetManager.IdentifiedNets.Any(y => (y.Name == x.Name) && (y.NominalVoltage == 0)));
                }
            }

            return nets;
        }

        public IEnumerable<NetObject> GetExtentableNetList(IEnumerable<NetObject> nets, NetObject net, bool isPowerNet)
        {
            // A power net may extend into any net that is not already a ground net of this
            // network. A ground net may extend only into nets that are neither ground nor power
            // here. In both cases the net itself is excluded by name.
            if (isPowerNet)
            {
                return nets.Where(x => !Model.GroundNets.Contains(x) && x.Name != net.Name);
            }
            else
            {
                return nets.Where(x => !Model.GroundNets.Contains(x) && !Model.PowerNets.Contains(x) && x.Name != net.Name );
            }
        }

        internal void EditOrExtendNet(NetViewModel netViewModel, bool extend)
        {
            var net = netViewModel.Model;
            var isPowerNet = netViewModel.IsPowerNet;
            var originalNetName = net.Name;

            // Editing offers every simulator net; extending narrows the choice through
            // GetExtentableNetList.
            IEnumerable<NetObject> simnets = Simulator.Nets;
            if (extend)
            {
                simnets = GetExtentableNetList(simnets, net, isPowerNet);
            }

            // Without a DC net manager the dialog gets an empty list of identified nets.
            var vm = new ChooseNetDialogViewModel(simnets, simulatorViewModel.DCNetManager?.IdentifiedNets ?? new List<DCNetData>(), originalNetName)
            {
                IsChoosePower = isPowerNet
            };

            var window = new Dialogs.ChooseNetDialog();
            window.DataContext = vm;

            if (window.ShowDialog() == true)
            {
                // No selection becomes an empty name, which the change check below rejects.
                var newNetName = (vm.SelectedNet != null) ? vm.SelectedNet.Name : "";

                var newNetObj = Simulator.GetNetObject(newNetName);

                // A net already used on the opposite side of this network is refused without any
                // change.
                if ((isPowerNet && Model.GroundNets.Contains(newNetObj))
                    || ((!isPowerNet) && Model.PowerNets.Contains(newNetObj)))
                {
                    return;
                }

                // Acts only when a different, non-empty name resolves to a simulator net.
                if ((newNetName != originalNetName) && (newNetName != "") && (newNetObj!=null))
                {
                    Simulator.TemplateModified = true;

                    if (extend)
                    {
                        this.networkLayout.ExtendNetViewModel(netViewModel, newNetObj, true);
                    }
                    else
                    {
                        this.networkLayout.UpdateNetViewModel(netViewModel, newNetObj);
                    }
                    // The layout edits the net view model first, then the whole view is rebuilt so
                    // that IDs, indicators and the ground mark reflect the new net.
                    this.FullyUpdateLayout();

                    ConfigInStale = true;
                    ResultInStale = true;
                }
            }
        }

        private void UpdateVoltageSourceProperty(BatterySourceModel model, ElementPropertyDialogViewModel vm)
        {
            // Both terminals are rebuilt from the dialog, replacing the model's previous terminal
            // objects. The one pin current limit goes to both the power and the ground pins.
            var powerTerminal = GetTerminalDataItem(vm.AllTerminals, TerminalKind.Power);
            var groundTerminal = GetTerminalDataItem(vm.AllTerminals, TerminalKind.Ground);
            model.VoltageParameter = vm.VoltageParameter;
            model.ResistanceParameter = vm.ResistanceParameter;
            model.MaxCurrentCriteria = vm.MaxCurrentCriteria;

            model.MaxPowerPinsCurrentCriteria = vm.MaxPinsCurrentCriteria;
            model.MaxGndPinsCurrentCriteria = vm.MaxPinsCurrentCriteria;

            model.PowerTerminal = CreateTerminalModel(powerTerminal);
            model.GroundTerminal = CreateTerminalModel(groundTerminal);
        }

        private void UpdateCurrentLoadProperty(CurrentLoadModel model, ElementPropertyDialogViewModel vm)
        {
            // Same pattern for a current load: load current, the voltage window and both
            // terminals.
            var powerTerminal = GetTerminalDataItem(vm.AllTerminals, TerminalKind.Power);
            var groundTerminal = GetTerminalDataItem(vm.AllTerminals, TerminalKind.Ground);

            model.LoadCurrentParameter = vm.LoadCurrentParameter;
            model.MaxVoltageCriteria = vm.MaxVoltageCriteria;
            model.MinVoltageCriteria = vm.MinVoltageCriteria;

            model.PowerTerminal = CreateTerminalModel(powerTerminal);
            model.GroundTerminal = CreateTerminalModel(groundTerminal);
        }

        private void UpdateResistorLoadProperty(ResisterLoadModel model, ElementPropertyDialogViewModel vm)
        {
            // Same pattern for a resistor load, with resistance in place of load current.
            var powerTerminal = GetTerminalDataItem(vm.AllTerminals, TerminalKind.Power);
            var groundTerminal = GetTerminalDataItem(vm.AllTerminals, TerminalKind.Ground);

            model.ResistanceParameter = vm.ResistanceParameter;
            model.MaxVoltageCriteria = vm.MaxVoltageCriteria;
            model.MinVoltageCriteria = vm.MinVoltageCriteria;

            model.PowerTerminal = CreateTerminalModel(powerTerminal);
            model.GroundTerminal = CreateTerminalModel(groundTerminal);
        }

        private void UpdateSeriesElementProperty(SeriesElementModel model, ElementPropertyDialogViewModel vm)
        {
            // Series elements use In and Out terminals instead of Power and Ground.
            var inTerminal = GetTerminalDataItem(vm.AllTerminals, TerminalKind.In);
            var outTerminal = GetTerminalDataItem(vm.AllTerminals, TerminalKind.Out);

            model.MaxCurrentCriteria = vm.MaxCurrentCriteria;
            model.VoltageParameter = vm.VoltageParameter;
            model.ResistanceParameter = vm.ResistanceParameter;

            model.InTerminal = CreateTerminalModel(inTerminal);
            model.OutTerminal = CreateTerminalModel(outTerminal);
        }

        private void UpdateVRMModelProperty(VoltageRegulatorModel model, ElementPropertyDialogViewModel vm)
        {
            // Values shared by every regulator kind. Terminals are set by the type-specific
            // methods that call this one.
            model.VoltageParameter = vm.VoltageParameter;
            model.ResistanceParameter = vm.ResistanceParameter;
            model.MaxCurrentCriteria = vm.MaxCurrentCriteria;

            model.MaxPowerPinsCurrentCriteria = vm.MaxPinsCurrentCriteria;
            model.MaxGndPinsCurrentCriteria = vm.MaxPinsCurrentCriteria;
        }

        private void UpdateLinearVRMModelProperty(LinearVRMModel model, ElementPropertyDialogViewModel vm)
        {
            // Linear regulators add quiescent current, a dissipation limit and their In, Out and
            // Ref terminals on top of the shared values.
            UpdateVRMModelProperty(model, vm);

            model.QuiescentCurrentParameter = vm.QuiescentCurrentParameter;
            model.MaxPowerDissipationCriteria = vm.MaxPowerDissipationCriteria;

            model.InTerminal = CreateTerminalModel(GetTerminalDataItem(vm.AllTerminals, TerminalKind.In));
            model.OutTerminal = CreateTerminalModel(GetTerminalDataItem(vm.AllTerminals, TerminalKind.Out));
            model.RefTerminal = CreateTerminalModel(GetTerminalDataItem(vm.AllTerminals, TerminalKind.Ref));
        }

        private void UpdateSwitchedModeVRMModelProperty(SwitchedModeVRMModelBase model, ElementPropertyDialogViewModel vm)
        {
            UpdateVRMModelProperty(model, vm);

            model.EnableEfficiency = vm.EnableEfficiency;
            // The dialog works in percent and the model in fractions, so 85 in the dialog is
            // stored as 0.85. InitSmpsVRMElementPropertiesViewModel multiplies by 100 on the way
            // in.
            model.EfficiencyParameter = vm.EfficiencyParameter / 100;
            model.FixedCurrentParameter = vm.FixedCurrentParameter;
            model.InPlusTerminal = CreateTerminalModel(GetTerminalDataItem(vm.AllTerminals, TerminalKind.InPlus));
            model.InMinusTerminal = CreateTerminalModel(GetTerminalDataItem(vm.AllTerminals, TerminalKind.InMinus));
            model.OutPlusTerminal = CreateTerminalModel(GetTerminalDataItem(vm.AllTerminals, TerminalKind.OutPlus));
            model.OutMinusTerminal = CreateTerminalModel(GetTerminalDataItem(vm.AllTerminals, TerminalKind.OutMinus));
        }

        private void UpdateSwitchedModeSenseVRMModelProperty(SwitchedModeSenseVRMModel model, ElementPropertyDialogViewModel vm)
        {
            // Sense regulators extend the switched-mode update with the two sense terminals.
            UpdateSwitchedModeVRMModelProperty(model, vm);

            model.SensePlusTerminal = CreateTerminalModel(GetTerminalDataItem(vm.AllTerminals, TerminalKind.SensePlus));
            model.SenseMinusTerminal = CreateTerminalModel(GetTerminalDataItem(vm.AllTerminals, TerminalKind.SenseMinus));
        }

        private NetObject GetDefaultTerminalNet(PowerGroundCompPinModel pinModel, TerminalKind kind, bool isSource)
        {
            // Maps a terminal kind onto a net of the current device. Power, Ground and Ref use the
            // device's own nets whatever isSource is. For In and Out, isSource picks the side: a
            // new source's Out takes the power net and its In gets null. The plus and minus kinds
            // yield a net only when a load is being added, and any other kind gives null.
            var defaultNet = (kind == TerminalKind.Power) ? pinModel.PowerNet
                                    : (kind == TerminalKind.Ground) ? pinModel.GroundNet
                                    : (kind == TerminalKind.In) ? (isSource ? null : pinModel.PowerNet)
                                    : (kind == TerminalKind.Out) ? (isSource ? pinModel.PowerNet : null)
                                    : (kind == TerminalKind.Ref) ? pinModel.GroundNet
                                    : (kind == TerminalKind.InPlus) ? (isSource ? null : pinModel.PowerNet)
                                    : (kind == TerminalKind.InMinus) ? (isSource ? null : pinModel.GroundNet)
                                    : (kind == TerminalKind.OutPlus) ? (isSource ? null : pinModel.PowerNet)
                                    : (kind == TerminalKind.OutMinus) ? (isSource ? null : pinModel.GroundNet)
                                    : null;

            return defaultNet;
        }


        private NetObject GetDefaultTerminalNet(NetViewModel netVM, TerminalKind kind, bool isSource)
        {
            NetObject defaultNet = null;
            
            // The selected net is offered only to terminals whose polarity matches it. When adding
            // a load, Power, In and InPlus take a power net, while Ground, Ref and InMinus take a
            // ground net. For example, a selected ground net gives Ground that net and Power null,
            // which the caller then fills from its fallback.
            if (isSource == false)
            {
                switch (kind)
                {
                    case TerminalKind.Power:
                    case TerminalKind.In:
                    case TerminalKind.InPlus:
                        if (netVM.IsPowerNet)
                        {
                            defaultNet = netVM.Model;
                        }
                        break;
                    case TerminalKind.Ground:
                    case TerminalKind.Ref:
                    case TerminalKind.InMinus:
                        if (netVM.IsPowerNet == false)
                        {
                            defaultNet = netVM.Model;
                        }
                        break;
                }
            }
            else
            {
                // When adding a source, the output-side kinds take the selected net instead of the
                // input-side ones.
                switch (kind)
                {
                    case TerminalKind.Power:
                    case TerminalKind.Out:
                    case TerminalKind.OutPlus:
                        if (netVM.IsPowerNet)
                        {
                            defaultNet = netVM.Model;
                        }
                        break;
                    case TerminalKind.Ground:
                    case TerminalKind.Ref:
                    case TerminalKind.OutMinus:
                        if (netVM.IsPowerNet == false)
                        {
                            defaultNet = netVM.Model;
                        }
                        break;
                }
            }

            return defaultNet;
        }

        private NetObject GetDefaultTerminalNet(TerminalKind kind, bool isSource)
        {
            NetObject defaultNet = null;
            // Dispatches on CurrentElement. A net, or a device whose model has power and ground
            // nets, supplies defaults; anything else, or no current element, gives null.
            if (CurrentElement != null)
            {
                if (CurrentElement is NetViewModel)
                {
                    var item = (NetViewModel)CurrentElement;
                    defaultNet = GetDefaultTerminalNet(item, kind, isSource);
                }
                else if (CurrentElement is ElementViewModelBase<CompPinModel>)
                {
                    var item = (ElementViewModelBase<CompPinModel>)CurrentElement;
                    if (item.Model is PowerGroundCompPinModel)
                    {
                        defaultNet = GetDefaultTerminalNet((PowerGroundCompPinModel)item.Model, kind, isSource);
                    }
                }
            }

            return defaultNet;
        }

        private Dictionary<TerminalKind, TerminalDataItem> CreateDefaultTerminalMap(DeviceType deviceType, bool isSource)
        {
            var map = new Dictionary<TerminalKind, TerminalDataItem>();

            switch (deviceType)
            {
                case DeviceType.VoltageSource:
                case DeviceType.ICCurrent:
                case DeviceType.Resistor:
                    {
                        var powerNet = GetDefaultTerminalNet(TerminalKind.Power, isSource);
                        var groundNet = GetDefaultTerminalNet(TerminalKind.Ground, isSource);

                        // The fallbacks differ by role: a voltage source takes the first power and
                        // ground nets, current and resistor loads take the last. For example, with
                        // PowerNets [P1, P2] and nothing in focus, a new battery defaults to P1
                        // and a new current load to P2.
                        if (powerNet == null)
                        {
                            powerNet = (deviceType == DeviceType.VoltageSource) ? Model.PowerNets.FirstOrDefault() : Model.PowerNets.LastOrDefault();
                        }

                        if (groundNet == null)
                        {
                            groundNet = (deviceType == DeviceType.VoltageSource) ? Model.GroundNets.FirstOrDefault() : Model.GroundNets.LastOrDefault();
                        }

                        map[TerminalKind.Power] = new TerminalDataItem(TerminalKind.Power, powerNet, null);
                        map[TerminalKind.Ground] = new TerminalDataItem(TerminalKind.Ground, groundNet, null);
                    }

                    break;
                case DeviceType.LinearVRM:
                    {
                        var inNet = GetDefaultTerminalNet(TerminalKind.In, isSource);
                        var outNet = GetDefaultTerminalNet(TerminalKind.Out, isSource);
                        var refNet = GetDefaultTerminalNet(TerminalKind.Ref, isSource);

                        // As a source, a linear regulator has its Out and Ref filled in; as a
                        // load, its In and Ref. The remaining terminal keeps whatever
                        // GetDefaultTerminalNet returned, which may be null.
                        if (isSource)
                        {
                            if (outNet == null)
                            {
                                outNet = Model.PowerNets.FirstOrDefault();
                            }
                            if (refNet == null)
                            {
                                refNet = Model.GroundNets.FirstOrDefault();
                            }
                        }
                        else
                        {
                            if (inNet == null)
                            {
                                inNet = Model.PowerNets.LastOrDefault();
                            }
                            if (refNet == null)
                            {
                                refNet = Model.GroundNets.LastOrDefault();
                            }
                        }

                        map[TerminalKind.In] = new TerminalDataItem(TerminalKind.In, inNet, null);
                        map[TerminalKind.Out] = new TerminalDataItem(TerminalKind.Out, outNet, null);
                        map[TerminalKind.Ref] = new TerminalDataItem(TerminalKind.Ref, refNet, null);
                    }
                    break;
                case DeviceType.SMPSVRM:
                case DeviceType.SMPSVRMSense:
                    {
                        NetObject inPlusNet = null;
                        NetObject inMinusNet = null;
                        NetObject outPlusNet = null;
                        NetObject outMinusNet = null;
                        // As a source only the Out pair gets nets, and as a load only the In pair;
                        // the other pair stays null.
                        if (isSource)
                        {
                            outPlusNet = GetDefaultTerminalNet(TerminalKind.OutPlus, isSource);
                            if(outPlusNet == null)
                            {
                                outPlusNet = Model.PowerNets.FirstOrDefault();

                            }
                            outMinusNet = GetDefaultTerminalNet(TerminalKind.OutMinus, isSource);
                            if (outMinusNet == null)
                            {
                                outMinusNet = Model.GroundNets.FirstOrDefault();
                            }
                        }
                        else
                        {
                            inPlusNet = GetDefaultTerminalNet(TerminalKind.InPlus, isSource);
                            if (inPlusNet == null)
                            {
                                inPlusNet = Model.PowerNets.LastOrDefault();
                            }

                            inMinusNet = GetDefaultTerminalNet(TerminalKind.InMinus, isSource);
                            if (inMinusNet == null)
                            {
                                inMinusNet = Model.GroundNets.LastOrDefault();
                            }
                        }

                        map[TerminalKind.InPlus] = new TerminalDataItem(TerminalKind.InPlus, inPlusNet, null);
                        map[TerminalKind.InMinus] = new TerminalDataItem(TerminalKind.InMinus, inMinusNet, null);
                        map[TerminalKind.OutPlus] = new TerminalDataItem(TerminalKind.OutPlus, outPlusNet, null);
                        map[TerminalKind.OutMinus] = new TerminalDataItem(TerminalKind.OutMinus, outMinusNet, null);

                        // The sense terminals default to the same nets as the output pair.
                        if (deviceType == DeviceType.SMPSVRMSense)
                        {
                            map[TerminalKind.SensePlus] = new TerminalDataItem(TerminalKind.SensePlus, outPlusNet, null);
                            map[TerminalKind.SenseMinus] = new TerminalDataItem(TerminalKind.SenseMinus, outMinusNet, null);
                        }
                    }
                    break;
                case DeviceType.SeriesElement:
                    {
                        // Series elements get no fallback, so both terminals stay null unless the
                        // current element supplies nets.
                        var inNet = GetDefaultTerminalNet(TerminalKind.In, isSource);
                        var outNet = GetDefaultTerminalNet(TerminalKind.Out, isSource);

                        map[TerminalKind.In] = new TerminalDataItem(TerminalKind.In, inNet, null);
                        map[TerminalKind.Out] = new TerminalDataItem(TerminalKind.Out, outNet, null);
                    }
                    break;
            }

            return map;
        }

        private Dictionary<DeviceType, Dictionary<TerminalKind, TerminalDataItem>> CreateDefaultTerminalMap(bool isSource)
        {
            var map = new Dictionary<DeviceType, Dictionary<TerminalKind, TerminalDataItem>>();

            // Builds defaults for every DeviceType value, so the dialog has a terminal map ready
            // whichever type the user switches to.
            foreach (var x in Enum.GetValues(typeof(DeviceType)))
            {
                map[(DeviceType)x] = CreateDefaultTerminalMap((DeviceType)x, isSource);
            }

            return map;
        }

        internal CompPinModel CreateDevice(string param)
        {
            var viewModel = new ElementPropertyDialogViewModel(simulatorViewModel.DCNetManager.IdentifiedNets, Simulator.Nets, Model.PowerNets, Model.GroundNets, Simulator.Components);

            var deviceType = new List<DeviceType>();

            bool isSource = false;

            // "Source" offers a battery and three regulator kinds. "Load" offers current and
            // resistor loads plus the same regulators. Any other parameter offers only a series
            // element.
            if (param == "Source")
            {
                isSource = true;
                deviceType.Add(DeviceType.VoltageSource);
                deviceType.Add(DeviceType.LinearVRM);
                deviceType.Add(DeviceType.SMPSVRM);
                deviceType.Add(DeviceType.SMPSVRMSense);
            }
            else if (param == "Load")
            {
                deviceType.Add(DeviceType.ICCurrent);
                deviceType.Add(DeviceType.Resistor);
                deviceType.Add(DeviceType.LinearVRM);
                deviceType.Add(DeviceType.SMPSVRM);
                deviceType.Add(DeviceType.SMPSVRMSense);
            }
            else
            {
                deviceType.Add(DeviceType.SeriesElement);
            }

            viewModel.DeviceTypes = deviceType;
            viewModel.AllowToChangeDeviceType = true;
            viewModel.DefaultTerminalMap = CreateDefaultTerminalMap(isSource);

            // The first offered type is preselected in the dialog.
            viewModel.SelectedDeviceType = deviceType.First();
            viewModel.GroupPinsByName = true;

            var window = new Dialogs.ElementPropertyDialog();
            window.DataContext = viewModel;

            if (window.ShowDialog() == true)
            {
                switch (viewModel.SelectedDeviceType)
                {
                    case DeviceType.VoltageSource:
                        {
                            var source = new BatterySourceModel();
                            UpdateVoltageSourceProperty(source, viewModel);
                            return source;
                        }
                    case DeviceType.LinearVRM:
                        {
                            var linearVRMModel = new LinearVRMModel();
                            UpdateLinearVRMModelProperty(linearVRMModel, viewModel);
                            // A regulator added as a load draws from this network, so this network
                            // becomes its InNetwork; added as a source, it becomes OutNetwork. The
                            // other side stays unset until another network claims it.
                            if (!isSource)
                            {
                                linearVRMModel.InNetwork = Model;
                            }
                            else
                            {
                                linearVRMModel.OutNetwork = Model;
                            }

                            return linearVRMModel;
                        }
                    case DeviceType.SMPSVRM:
                        {
                            var smModel = new SwitchedModeVRMModel();
                            UpdateSwitchedModeVRMModelProperty(smModel, viewModel);

                            if (!isSource)
                            {
                                smModel.InNetwork = Model;
                            }
                            else
                            {
                                smModel.OutNetwork = Model;
                            }

                            return smModel;
                        }
                    case DeviceType.SMPSVRMSense:
                        {
                            var smsModel = new SwitchedModeSenseVRMModel();
                            UpdateSwitchedModeSenseVRMModelProperty(smsModel, viewModel);
                            if (!isSource)
                            {
                                smsModel.InNetwork = Model;
                            }
                            else
                            {
                                smsModel.OutNetwork = Model;
                            }

                            return smsModel;
                        }
                    case DeviceType.ICCurrent:
                        {
                            var clModel = new CurrentLoadModel();
                            UpdateCurrentLoadProperty(clModel, viewModel);

                            return clModel;
                        }
                    case DeviceType.Resistor:
                        {
                            var rlModel = new ResisterLoadModel();
                            UpdateResistorLoadProperty(rlModel, viewModel);

                            return rlModel;
                        }
                }
            }

            // A cancelled dialog returns null, which AddDevice treats as nothing added; the device
            // is not stored anywhere by this method.
            return null;
        }

        internal bool EditCurrentLoadProperties(SimulatorManager simulator, CurrentLoadModel loadModel)
        {
            var window = new Dialogs.ElementPropertyDialog();

            var viewModel = new ElementPropertyDialogViewModel(simulatorViewModel.DCNetManager.IdentifiedNets, Simulator.Nets, Model.PowerNets, Model.GroundNets, Simulator.Components);

            // Loads the current-load values into the dialog, shows it, and on OK writes them back
            // through UpdateCurrentLoadProperty.
            viewModel.SelectedDeviceType = DeviceType.ICCurrent;

            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.Power, (loadModel).PowerTerminal);
            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.Ground, (loadModel).GroundTerminal);

            viewModel.LoadCurrentParameter = loadModel.LoadCurrentParameter;
            viewModel.MinVoltageCriteria = loadModel.MinVoltageCriteria;
            viewModel.MaxVoltageCriteria = loadModel.MaxVoltageCriteria;

            viewModel.GroupPinsByName = true;


            window.DataContext = viewModel;


            if (window.ShowDialog() == true)
            {
                UpdateCurrentLoadProperty(loadModel, viewModel);
                return true;
            }
            else
            {
                return false;
            }
        }

        internal bool EditResistorLoadProperties(SimulatorManager simulator, ResisterLoadModel resistorModel)
        {
            var window = new Dialogs.ElementPropertyDialog();

            var viewModel = new ElementPropertyDialogViewModel(simulatorViewModel.DCNetManager.IdentifiedNets, Simulator.Nets, Model.PowerNets, Model.GroundNets, Simulator.Components);

            // Same load, show and write-back cycle for a resistor load.
            viewModel.SelectedDeviceType = DeviceType.Resistor;

            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.Power, (resistorModel).PowerTerminal);
            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.Ground, (resistorModel).GroundTerminal);

            viewModel.ResistanceParameter = resistorModel.ResistanceParameter;
            viewModel.MinVoltageCriteria = resistorModel.MinVoltageCriteria;
            viewModel.MaxVoltageCriteria = resistorModel.MaxVoltageCriteria;

            viewModel.GroupPinsByName = true;


            window.DataContext = viewModel;


            if (window.ShowDialog() == true)
            {
                UpdateResistorLoadProperty(resistorModel, viewModel);
                return true;
            }
            else
            {
                return false;
            }
        }

        internal bool EditSeriesElementProperties(SimulatorManager simulator, SeriesElementModel seriesElementModel)
        {
            var window = new Dialogs.ElementPropertyDialog();

            var viewModel = new ElementPropertyDialogViewModel(simulatorViewModel.DCNetManager.IdentifiedNets, Simulator.Nets, Model.PowerNets, Model.GroundNets, Simulator.Components);
            // Same cycle for a series element, with In and Out terminals.
            viewModel.SelectedDeviceType = DeviceType.SeriesElement;

            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.In, seriesElementModel.InTerminal);
            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.Out, seriesElementModel.OutTerminal);

            viewModel.VoltageParameter = seriesElementModel.VoltageParameter;
            viewModel.ResistanceParameter = seriesElementModel.ResistanceParameter;
            viewModel.MaxCurrentCriteria = seriesElementModel.MaxCurrentCriteria;

            viewModel.GroupPinsByName = true;

            window.DataContext = viewModel;


            if (window.ShowDialog() == true)
            {
                UpdateSeriesElementProperty(seriesElementModel, viewModel);
                return true;
            }
            else
            {
                return false;
            }
        }

        private void InitVRMElementPropertiesViewModel(VoltageRegulatorModel model, ElementPropertyDialogViewModel vm)
        {
            // Only the power-pin criterion is shown, matching UpdateVRMModelProperty, which writes
            // the one value to both pin criteria.
            vm.VoltageParameter = model.VoltageParameter;
            vm.ResistanceParameter = model.ResistanceParameter;
            vm.MaxCurrentCriteria = model.MaxCurrentCriteria;
            vm.MaxPinsCurrentCriteria = model.MaxPowerPinsCurrentCriteria;
        }

        internal bool EditLinearVRMModelProperties(LinearVRMModel linearVRMModel)
        {
            var window = new Dialogs.ElementPropertyDialog();

            var viewModel = new ElementPropertyDialogViewModel(simulatorViewModel.DCNetManager.IdentifiedNets, Simulator.Nets, Model.PowerNets, Model.GroundNets, Simulator.Components);
            // Linear regulators load their three terminals, the shared regulator values, quiescent
            // current and dissipation limit before the dialog opens.
            viewModel.SelectedDeviceType = DeviceType.LinearVRM;

            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.In, linearVRMModel.InTerminal);
            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.Out, linearVRMModel.OutTerminal);
            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.Ref, linearVRMModel.RefTerminal);

            InitVRMElementPropertiesViewModel(linearVRMModel, viewModel);

            viewModel.QuiescentCurrentParameter = linearVRMModel.QuiescentCurrentParameter;
            viewModel.MaxPowerDissipationCriteria = linearVRMModel.MaxPowerDissipationCriteria;
            viewModel.GroupPinsByName = true;

            window.DataContext = viewModel;


            if (window.ShowDialog() == true)
            {
                UpdateLinearVRMModelProperty(linearVRMModel, viewModel);
                return true;
            }
            else
            {
                return false;
            }
        }


        private void InitSmpsVRMElementPropertiesViewModel(SwitchedModeVRMModelBase model, ElementPropertyDialogViewModel vm)
        {
            InitVRMElementPropertiesViewModel(model, vm);

            vm.EnableEfficiency = model.EnableEfficiency;
            // Efficiency is scaled from a fraction to percent for display, so 0.9 shows as 90;
            // UpdateSwitchedModeVRMModelProperty divides by 100 again on save.
            vm.EfficiencyParameter = model.EfficiencyParameter * 100;
            vm.FixedCurrentParameter = model.FixedCurrentParameter;

            SetTerminalProperty(vm.AllTerminals, TerminalKind.InPlus, model.InPlusTerminal);
            SetTerminalProperty(vm.AllTerminals, TerminalKind.InMinus, model.InMinusTerminal);
            SetTerminalProperty(vm.AllTerminals, TerminalKind.OutPlus, model.OutPlusTerminal);
            SetTerminalProperty(vm.AllTerminals, TerminalKind.OutMinus, model.OutMinusTerminal);
        }

        internal bool EditSwitchedModeVRMProperties(SwitchedModeVRMModel switchedModeVRM)
        {
            var window = new Dialogs.ElementPropertyDialog();

            var viewModel = new ElementPropertyDialogViewModel(simulatorViewModel.DCNetManager.IdentifiedNets, Simulator.Nets, Model.PowerNets, Model.GroundNets, Simulator.Components);
            viewModel.SelectedDeviceType = DeviceType.SMPSVRM;

            InitSmpsVRMElementPropertiesViewModel(switchedModeVRM, viewModel);


            viewModel.GroupPinsByName = true;

            window.DataContext = viewModel;

            if (window.ShowDialog() == true)
            {
                UpdateSwitchedModeVRMModelProperty(switchedModeVRM, viewModel);
                return true;
            }
            else
            {
                return false;
            }
        }

        internal bool EditSwitchedModeSenseVRMProperties(SwitchedModeSenseVRMModel switchedModeSenseVRM)
        {
            var window = new Dialogs.ElementPropertyDialog();

            var viewModel = new ElementPropertyDialogViewModel(simulatorViewModel.DCNetManager.IdentifiedNets, Simulator.Nets, Model.PowerNets, Model.GroundNets, Simulator.Components);
            viewModel.SelectedDeviceType = DeviceType.SMPSVRMSense;

            // The shared switched-mode setup runs first, then the two sense terminals are loaded
            // on top.
            InitSmpsVRMElementPropertiesViewModel(switchedModeSenseVRM, viewModel);

            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.SensePlus, switchedModeSenseVRM.SensePlusTerminal);
            SetTerminalProperty(viewModel.AllTerminals, TerminalKind.SenseMinus, switchedModeSenseVRM.SenseMinusTerminal);

            viewModel.GroupPinsByName = true;

            window.DataContext = viewModel;

            if (window.ShowDialog() == true)
            {
                UpdateSwitchedModeSenseVRMModelProperty(switchedModeSenseVRM, viewModel);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Meaningful only while ResultExisted is true; UpdateToolTip reads both.
        /// </summary>
        public bool PassedCriteria
        {
            get { return passCriteria; }
            set { base.SetProperty(ref passCriteria, value, "PassedCriteria"); }
        }

        public bool ResultExisted
        {
            get { return resultExisted; }
            set { base.SetProperty(ref resultExisted, value, "ResultExisted"); }
        }

        private bool resultExisted;
        private bool passCriteria;

        private void UpdateResultStatus()
        {
            // When simulation results exist, both flags follow this network's result. If no result
            // belongs to this network, both keep their previous values. Without any results, only
            // ResultExisted is cleared and PassedCriteria keeps its old value.
            if ((Simulator != null) && (Simulator.SimulateResult != null) && (Simulator.SimulateResult.GetNetworkResults() != null))
            {
                var res = Simulator.SimulateResult.GetNetworkResult(this.Model);
                if (res != null)
                {
                    ResultExisted = true;
                    PassedCriteria = res.IsPassCritieria();
                } 
            }
            else
            {
                ResultExisted = false;
            }
        }

        protected override void UpdateToolTip()
        {
            // Cleared first, so a network that passes or has no result shows no tooltip.
            TooltipViewModel = null;

            var vm = new NetworkTooltipViewModel();

            // Lists each failing net by name and each failing device by ElementID, all with the
            // value "Fail". A device ID equal to a net name would share one entry.
            if (ResultExisted && (PassedCriteria == false))
            {
                vm.ResultData = new Dictionary<string, Object>();
                foreach (var x in GetNetViewModels().Where(x => x.ResultExisted && !x.PassedCriteria))
                {
                    vm.ResultData[x.Name] = "Fail";
                }

                foreach (var x in GetElementViewModels().Where(x => x.ResultExisted && !x.PassedCriteria))
                {
                    vm.ResultData[x.ElementID] = "Fail";
                }

                TooltipViewModel = vm;
            }
        }
    }
}
