/*
 * Presents one SimulatorManager to the WPF views. It keeps a NetworkViewModel for each
 * NetworkModel the manager holds, rolls their status indicators up into one StatusViewModel, and
 * exposes lazily built relay commands for editing networks, regulators, loads and settings and for
 * running, reverting and clearing simulations. Most edits change the model first. They then either
 * rebuild every network view model through SetStateFromModel or only re-lay the existing ones, and
 * finally recompute the indicators. Two flags, ConfigInStale and ResultInStale, track whether the
 * configuration or the loaded results lag behind the edits. Simulation results arrive through the
 * model's ResultLoaded event and are applied on the dispatcher captured at construction.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

// PDNAnalyzer Reference
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.Serialization;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.WPF.Tools.Layout;
using System.Windows;
using Melnotro.Controls.Wpf;
using PDNAnalyzer.Common;
using PDNAnalyzer.WPF.Helper;
using PDNAnalyzer.WPF.Implementation.Tools;
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Settings;

namespace PDNAnalyzer.WPF.ViewModel
{
    /// <summary>
    /// Model and SetProperty come from ViewModelBase. Code in this class treats SetProperty's
    /// return value as true only when the stored value actually changed.
    /// </summary>
    public class SimulatorViewModel : ViewModelBase<SimulatorManager>
    {
        /// <summary>
        /// Captured from the thread that constructs this object. Model_ResultLoaded posts its
        /// collection and layout updates back to this dispatcher.
        /// </summary>
        private Dispatcher dispather = Dispatcher.CurrentDispatcher;
        private System.Windows.Media.ImageSource processingImage;
        private bool isEnabled = false;
        private bool isRunning = false;
        private StatusViewModel statusViewModel = null;
        /// <summary>
        /// These three collections stay null until the constructor assigns them. ConfigInStale's
        /// setter and SetStateFromModel iterate networkViewModels, so they must not run before that
        /// assignment.
        /// </summary>
        private ObservableCollection<NetworkViewModel> networkViewModels = null;
        private ObservableCollection<PinResultViewModel> pinResultViewModels = null;
        private ObservableCollection<ViaResultViewModel> viaResultViewModels = null;

        private MainViewModel mainViewModel = null;

        // NOTE: Added for making test more easy
        private ObservableCollection<NetworkViewModel> testNetworkViewModels = new ObservableCollection<NetworkViewModel>();
        private ObservableCollection<ConnectionLine> pdnaConnections = new ObservableCollection<ConnectionLine>();

        public ObservableCollection<NetworkViewModel> TestNetworkViewModels => testNetworkViewModels;

        public ObservableCollection<ConnectionLine> PdnaConnections => pdnaConnections;
        /// <summary>
        /// Flag to indicate if config with modification of stackup has been changed 
        /// </summary>
        private bool configInStale = false;
        /// <summary>
        /// Only clearing the flag is pushed down: every network view model gets ConfigInStale =
        /// false. Setting it to true leaves the networks' own flags untouched.
        /// </summary>
        public bool ConfigInStale
        {
            get => configInStale;
            set
            {
                // Because SetProperty reports no change when the value is already false, clearing
                // twice does not walk the networks a second time.
                if (SetProperty(ref configInStale, value))
                {
                    if (!configInStale)
                    {
                        foreach (var net in networkViewModels)
                            net.ConfigInStale = false;
                    }
                }

            }
        }

        /// <summary>
        /// Flag to indicate if result is staled/old
        /// </summary>
        private bool resultInStale = false;
        /// <summary>
        /// While this is true, ReanalyzeResult does nothing. It is cleared when results finish
        /// loading and after a revert.
        /// </summary>
        public bool ResultInStale
        {
            get => resultInStale;
            set => SetProperty(ref resultInStale, value);
        }

        private double totalWidth;
        /// <summary>
        /// The constructor and SetStateFromModel write the totalWidth and totalHeight backing
        /// fields directly, so those writes raise no change notification. Only assignments through
        /// these setters notify.
        /// </summary>
        public double TotalWidth
        {
            get => totalWidth;
            set => SetProperty(ref totalWidth, value);
        }

        private double totalHeight;
        public double TotalHeight
        {
            get => totalHeight;
            set => SetProperty(ref totalHeight, value);
        }

        /// <summary>
        /// Reads through mainViewModel, so it needs the constructor to have received a non-null
        /// MainViewModel.
        /// </summary>
        internal DCNetManager DCNetManager { get => mainViewModel.DcnetManager; }

        /// <summary>
        /// ProcessingImage for simulating
        /// </summary>
        public System.Windows.Media.ImageSource ProcessingImage
        {
            get => processingImage;
            set => SetProperty(ref processingImage, value);
        }


        public StatusViewModel StatusViewModel => statusViewModel;


        private bool passCriteria = false;
        public bool PassedCriteria
        {
            get => passCriteria;
            set => SetProperty(ref passCriteria, value);
        }

        private bool resultExisted = false;
        public bool ResultExisted
        {
            get => resultExisted;
            set => SetProperty(ref resultExisted, value);
        }

        /// <summary>
        /// A plain auto-property: changing it raises no PropertyChanged event.
        /// </summary>
        public bool SimulationLimitChanged { get; set; }

        /// <summary>
        /// The order matters. The collections are created and CollectionChanged is hooked before
        /// ConfigInStale and SetStateFromModel run, so the setter finds a collection and every
        /// network added during the first rebuild updates the indicators.
        /// </summary>
        public SimulatorViewModel(MainViewModel mainViewModel, SimulatorManager simulator)
        {
            this.mainViewModel = mainViewModel;
            Model = simulator;

            networkViewModels = new ObservableCollection<NetworkViewModel>();
            networkViewModels.CollectionChanged += NetworkViewModels_CollectionChanged;

            pinResultViewModels = new ObservableCollection<PinResultViewModel>();
            viaResultViewModels = new ObservableCollection<ViaResultViewModel>();

            // Converts the bitmap resource into an ImageSource for the busy display.
            ProcessingImage = ElementImageResources.GetImageSourceFromBitmap(Properties.Resources.busy);

            // NOTE: Make the calculation this setting, later may depends on Model
            statusViewModel = new StatusViewModel();

            // Base extents are the left margin, net width and right margin, and the top margin,
            // ground-net offset and net height. SetStateFromModel resets them to the same sums
            // before each top-level layout.
            totalWidth = NetworkVMConsts.NetMarginLeft + NetworkVMConsts.NetWidth + NetworkVMConsts.NetMarginRight;
            totalHeight = NetworkVMConsts.NetMarginTop + NetworkVMConsts.GNDNetY + NetworkVMConsts.NetHeight;

            // A new view model starts with both configuration and results marked stale.
            ConfigInStale = true;
            ResultInStale = true;
            SetStateFromModel();
        }

        /// <summary>
        /// Each Clear or Add on the network collection recomputes all indicators. Rebuilding three
        /// networks in SetStateFromModel therefore runs UpdateIndicator four times: once for the
        /// Clear and once for each Add.
        /// </summary>
        private void NetworkViewModels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateIndicator();
        }



        /// <summary>
        /// With rebuildNetworks true, every NetworkViewModel is discarded and recreated from
        /// Model.Networks in order, so existing instances and their selections are lost. With
        /// false, the existing instances are kept and only their layouts are refreshed. Both paths
        /// then recompute the result flags and re-attach the PropertyChanged handler.
        /// </summary>
        public void SetStateFromModel(bool rebuildNetworks = true)
        {
            if (rebuildNetworks)
            {
                networkViewModels.Clear();
                if (Model == null)
                {
                    // With no model, a single placeholder network is shown over a NetworkModel
                    // that is not added anywhere.
                    networkViewModels.Add(new NetworkViewModel(this, new NetworkModel()));
                }
                else
                {
                    // An empty model gets one new NetworkModel added to it, so after a rebuild
                    // there is always at least one network to edit.
                    if (Model.Networks.Count == 0)
                    {
                        NetworkModel netModel = new NetworkModel();
                        Model.Networks.Add(netModel);
                        // initial layout
                        NetworkViewModel networkVM = new NetworkViewModel(this, netModel);

                        networkViewModels.Add(networkVM);
                    }
                    else
                    {
                        foreach (var net in Model.Networks)
                            networkViewModels.Add(new NetworkViewModel(this, net));
                    }
                }
            }
            else
            {
                // otherwise, only update net layout
                foreach (var networkVM in networkViewModels)
                {
                    networkVM.FullyUpdateLayout();
                }
            }

            // The top-level layout runs only after a rebuild with a model. It starts from the base
            // extents, not from whatever size an earlier layout produced.
            if (Model != null && rebuildNetworks)
            {
                // Top level full Layout
                totalWidth = NetworkVMConsts.NetMarginLeft + NetworkVMConsts.NetWidth + NetworkVMConsts.NetMarginRight;
                totalHeight = NetworkVMConsts.NetMarginTop + NetworkVMConsts.GNDNetY + NetworkVMConsts.NetHeight;

                TopLevelLayout topLevelLayout = new TopLevelLayout(this);
                topLevelLayout.Run();
            }
            // update all status message for networks
            UpdateResultInicatorsStatus();

            // Removing the handler before adding it keeps the subscription to one per instance.
            // This matters because the rebuildNetworks false path reuses instances that were
            // already subscribed.
            foreach (var networkVM in networkViewModels)
            {
                networkVM.PropertyChanged -= NetworkViewModel_PropertyChanged;
                networkVM.PropertyChanged += NetworkViewModel_PropertyChanged;
            }
        }

        private void NetworkViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NetworkViewModel networkVM = sender as NetworkViewModel;
            // ClearResultStatus sets ResultExisted to false on every network in turn. This early
            // return stops each of those changes from recomputing the simulator-level result
            // flags.
            if (!(networkVM is null) && e.PropertyName == nameof(networkVM.ResultExisted) && !networkVM.ResultExisted)
            {
                // No point to update result Indicators status in this case.
                return;
            }
            UpdateResultInicatorsStatus();
        }


        /// <summary>
        /// Computed on every read from MainViewModel.SelectedNode. It yields null when the
        /// selection is not a network, or is a network owned by a different simulator view model.
        /// </summary>
        public NetworkViewModel CurrentNetworkViewModel
        {
            get
            {
                NetworkViewModel networkVM = this.MainViewModel.SelectedNode as NetworkViewModel;
                if (networkVM is null)
                {
                    return null;
                }
                return networkVM.SimulatorViewModel == this ? networkVM : null;
            }
        }

        // Cached value for Name
        private string name;
        /// <summary>
        /// The setter rejects a name that another simulator already uses, compared
        /// case-insensitively: with "Sim A" taken elsewhere, "sim a" is refused and nothing is
        /// raised. The simulator itself is excluded from the check, so re-entering its own name in
        /// a different case is accepted.
        /// </summary>
        public string Name
        {
            get => name;
            set
            {
                // Reject new name if it's an existing name. But name can be edit after being rejected if modify by same text
                if (MainViewModel.Simulators.Any(x => !ReferenceEquals(x, this) &&
                    string.Equals(x.name, value, StringComparison.CurrentCultureIgnoreCase)))
                    return;

                // Only an actual change is copied to the model and marks the configuration stale.
                if (SetProperty(ref name, value))
                {
                    if (Model != null)
                        Model.Name = name;
                    ConfigInStale = true;
                }
            }
        }

        private bool inEditMode;
        public bool InEditMode
        {
            get => inEditMode;
            set => SetProperty(ref inEditMode, value);
        }

        private bool isSelected;
        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }

        /// <summary>
        /// The top-level layout runs before the per-network layouts. The indicators are then
        /// recomputed from the refreshed networks.
        /// </summary>
        public void FullyUpdateElementLayout()
        {
            // Top Level Full layout
            if (Model != null)
            {
                TopLevelLayout topLevelLayout = new TopLevelLayout(this);
                topLevelLayout.Run();
            }
            // Network Full layout
            foreach (var networkVM in Networks)
            {
                networkVM.FullyUpdateLayout();
            }
            UpdateIndicator();
        }

        /// <summary>
        /// Does nothing when no network of this simulator is selected.
        /// </summary>
        public void ClearSelections()
        {
            // Clear current selection
            if (CurrentNetworkViewModel is not null)
                CurrentNetworkViewModel.ClearSelections();
        }

        #region New Network Command

        private ICommand newNetworkCommand;
        public ICommand NewNetworkCommand
        {
            // Built on first access and then reused, so bindings keep getting the same command
            // instance.
            get => newNetworkCommand ??= new PDNA.Common.RelayCommand(CreateNewNetwork, CanCreateNewNetwork);
        }

        private bool CanCreateNewNetwork()
        {
            return Model != null;
        }

        /// <summary>
        /// The new view model is laid out and named, and then SetStateFromModel rebuilds every
        /// network view model from Model.Networks. The selection therefore takes Last() again after
        /// the rebuild: it is the fresh instance wrapping the model that was just appended.
        /// </summary>
        private void CreateNewNetwork()
        {
            NetworkModel networkModel = new NetworkModel();
            Model.Networks.Add(networkModel);
            networkViewModels.Add(new NetworkViewModel(this, networkModel));
            NetworkViewModel networkViewModel = networkViewModels.Last();
            networkViewModel.FullyUpdateLayout();
            UpdateNetworkName(networkViewModel);
            SetStateFromModel();
            MainViewModel.SelectedNode = networkViewModels.Last();
            ConfigInStale = true;
        }

        /// <summary>
        /// Update Network name timing is tricky because it's related to component assignment operations. 
        /// Naming process only be performed as:
        /// 1. Create New Network: warrant not duplicate name
        /// 2. Edit/Extends Net on same Network: name will only be changed if the name is still duplicated. which should be rare as if there is dupl3icated
        /// name every time the Net(s) created/modified on a same network need verified.
        /// 3. Edit/Extends Net on different Network with name modified via drag n drop, name can be changed directly with duplication check.
        /// </summary>
        private void UpdateNetworkName(NetworkViewModel networkVM)
        {
            // Renames only networks whose name starts with "Network" (an ordinal, case-sensitive
            // prefix check). If the network's first power net has a name that no other network
            // uses (ignoring case), that name is taken as is. Otherwise a " (n)" suffix is added.
            // Example: with power net VCC, and other networks already named "vcc" and "VCC (1)",
            // the result is "VCC (2)". With no named power net, the results are "Network (1)",
            // "Network (2)" and so on.
            string basename = "Network";
            if (!networkVM.Name.StartsWith(basename))
                return;

            if (networkVM.Model is not null && networkVM.Model.PowerNets is not null &&
                networkVM.Model.PowerNets.Count() > 0 && !string.IsNullOrWhiteSpace(networkVM.Model.PowerNets.First().Name))
            {
                basename = networkVM.Model.PowerNets.First().Name;
                // Try to use default basename
                if (!Model.Networks.Any(x => !ReferenceEquals(x, networkVM.Model) &&
                    string.Equals(x.Name, basename, StringComparison.CurrentCultureIgnoreCase)))
                {
                    networkVM.Name = basename;
                    return;
                }
            }

            // Fallback to generated name for other name
            int count = 1;
            // The counter starts at 1, so the bare basename is only ever used through the
            // power-net branch above.
            string name = basename + string.Format(" ({0})", count);
            // The network being named is excluded, so its current name does not block its own
            // candidate.
            while (Model.Networks.Any(x => !ReferenceEquals(x, networkVM.Model) &&
                string.Equals(x.Name, name, StringComparison.CurrentCultureIgnoreCase)))
            {
                count++;
                name = basename + string.Format(" ({0})", count);
            }
            networkVM.Name = name;
        }
        #endregion

        #region Add Component Command
        private ICommand addDeviceCommand;
        public ICommand AddDeviceCommand
        {
            get => addDeviceCommand ??= new PDNA.Common.RelayCommand<string>(AddDevice, CanAddDevice);
        }

        /// <summary>
        /// The string argument is passed through unchanged. The selected network alone decides
        /// whether that device can be added.
        /// </summary>
        private bool CanAddDevice(string arg)
        {
            return CurrentNetworkViewModel is not null && CurrentNetworkViewModel.CanAddDevice(arg);
        }

        private void AddDevice(string arg)
        {
            // A full layout runs only when the network reports that a device was actually added.
            if (CurrentNetworkViewModel.AddDevice(arg))
            {
                FullyUpdateElementLayout();
            }
        }
        #endregion

        #region Delete Component Command
        private ICommand deleteSelectedElementCommand;
        public ICommand DeleteSelectedElementCommand
        {
            get => deleteSelectedElementCommand ??= new PDNA.Common.RelayCommand(DeleteSelectedElement, CanDeleteSelectedElement);
        }

        /// <summary>
        /// Requires a selected network of this simulator that has something deletable selected.
        /// </summary>
        private bool CanDeleteSelectedElement()
        {
            return CurrentNetworkViewModel is not null && CurrentNetworkViewModel.CanDeleteSelectedElement();
        }

        private void DeleteSelectedElement()
        {
            // After deletion the whole simulator is re-laid out, top level and every network, and
            // the indicators are recomputed.
            CurrentNetworkViewModel.DeleteSelectedElement();
            FullyUpdateElementLayout();
        }
        #endregion

        #region Goto network by VRM Command
        private ICommand gotoNetworkByVRMCommand;
        public ICommand GotoNetworkByVRMCommand
        {
            get => gotoNetworkByVRMCommand ??= new PDNA.Common.RelayCommand<VRMViewModelBase>(GotoNetworkByVRM, CanGotoNetworkByVRM);
        }

        /// <summary>
        /// If the element is marked IsSource, the regulator's InNetwork is looked up; otherwise its
        /// OutNetwork is. The result is null when no network view model here wraps that model.
        /// </summary>
        private NetworkViewModel GetVRMTargetNetworkVM(VRMViewModelBase vrmViewModel)
        {
            NetworkModel targetNetwork = vrmViewModel.IsSource ? vrmViewModel.VoltageRegulator.InNetwork :
                                                                 vrmViewModel.VoltageRegulator.OutNetwork;
            return Networks.FirstOrDefault(x => x.Model == targetNetwork);
        }

        private bool CanGotoNetworkByVRM(VRMViewModelBase vrmViewModel)
        {
            // The label is cleared first, so a stale "Go to" text does not survive a query that
            // disables the command.
            GotoNetworkByVRMCommandName = null;

            if (vrmViewModel is null ||
                vrmViewModel.VoltageRegulator is null ||
                vrmViewModel.Network is null)
                return false;

            NetworkViewModel targetNetwork = GetVRMTargetNetworkVM(vrmViewModel);

            if (targetNetwork is null || targetNetwork == CurrentNetworkViewModel)
                return false;

            // The command's display text is produced as a side effect of the CanExecute query, for
            // example "Go to VCC" when the target network is named VCC.
            GotoNetworkByVRMCommandName = "Go to " + targetNetwork.Name;

            return true;
        }

        /// <summary>
        /// Relies on CanExecute having found a target network different from the current one. The
        /// earlier selection in the target is cleared, and then the element wrapping the same
        /// regulator model is selected before the view switches to that network.
        /// </summary>
        private void GotoNetworkByVRM(VRMViewModelBase vrmViewModel)
        {
            NetworkViewModel targetNetwork = GetVRMTargetNetworkVM(vrmViewModel);

            targetNetwork.ClearSelections();

            VRMViewModelBase selectedVRMElement = targetNetwork.Elements.FirstOrDefault(x => x is VRMViewModelBase &&
            ((VRMViewModelBase)x).Model == vrmViewModel.Model) as VRMViewModelBase;
            if (!(selectedVRMElement is null))
                selectedVRMElement.Selected = true;

            MainViewModel.SelectedNode = targetNetwork;
        }

        private string gotoNetworkByVRMCommandName;
        public string GotoNetworkByVRMCommandName
        {
            get => gotoNetworkByVRMCommandName;
            set => SetProperty(ref gotoNetworkByVRMCommandName, value);
        }
        #endregion

        #region Add VRM to New Network Command
        private ICommand addVRMToNewNetworkCommand;
        public ICommand AddVRMToNewNetworkCommand
        {
            get => addVRMToNewNetworkCommand ??= new PDNA.Common.RelayCommand<VRMViewModelBase>(AddVRMToNewNetwork, CanAddVRMToNewNetwork);
        }

        /// <summary>
        /// Enabled only when at least one side of the regulator has no network yet.
        /// </summary>
        private bool CanAddVRMToNewNetwork(VRMViewModelBase vrmViewModel)
        {
            if (vrmViewModel is null ||
                vrmViewModel.VoltageRegulator is null ||
                vrmViewModel.Network is null)
                return false;

            if (vrmViewModel.VoltageRegulator.InNetwork is not null &&
                vrmViewModel.VoltageRegulator.OutNetwork is not null)
                return false;

            return true;
        }

        /// <summary>
        /// Whichever sides are missing get the same new network. If both InNetwork and OutNetwork
        /// are null, that one network receives the source-out and source-ref nets and also the
        /// load-in and load-ref nets. Each net is added only when its terminal and net exist.
        /// </summary>
        private void AddVRMToNewNetwork(VRMViewModelBase vrmViewModel)
        {
            NetworkModel networkModel = new NetworkModel();
            Model.Networks.Add(networkModel);
            networkViewModels.Add(new NetworkViewModel(this, networkModel));

            VoltageRegulatorModel voltageRegulator = vrmViewModel.VoltageRegulator;

            // Add outnetwork and power on source side
            if (voltageRegulator.OutNetwork is null)
            {
                voltageRegulator.OutNetwork = networkModel;
                if (voltageRegulator.GetSourceOut() is not null && voltageRegulator.GetSourceOut().Net is not null)
                    networkModel.AddPowerNet(voltageRegulator.GetSourceOut().Net);
                if (voltageRegulator.GetSourceRef() is not null && voltageRegulator.GetSourceRef().Net is not null)
                    networkModel.AddGroundNet(voltageRegulator.GetSourceRef().Net);
            }

            // Add innernetwork and power on load side
            if (voltageRegulator.InNetwork is null)
            {
                voltageRegulator.InNetwork = networkModel;
                if (voltageRegulator.GetLoadIn() is not null && voltageRegulator.GetLoadIn().Net is not null)
                    networkModel.AddPowerNet(voltageRegulator.GetLoadIn().Net);
                if (voltageRegulator.GetLoadRef() is not null && voltageRegulator.GetLoadRef().Net is not null)
                    networkModel.AddGroundNet(voltageRegulator.GetLoadRef().Net);
            }

            // initial layout
            NetworkViewModel networkVM = networkViewModels.Last();
            networkVM.FullyUpdateLayout();
            UpdateNetworkName(networkVM);

            SetStateFromModel();
            MainViewModel.SelectedNode = networkViewModels.Last();
        }
        #endregion

        #region Add VRM to Existing Network Command
        private ICommand addVRMToExistingNetworkCommand;
        public ICommand AddVRMToExistingNetworkCommand
        {
            get => addVRMToExistingNetworkCommand ??= new PDNA.Common.RelayCommand<Tuple<VRMViewModelBase, NetworkViewModel>>(AddVRMToExistingNetwork, CanAddVRMToExistingNetwork);
        }

        /// <summary>
        /// parameterObj is combination of VRMViewModelBase and NetworkViewModel
        /// </summary>
        /// <param name="parameterObj"></param>
        /// <returns></returns>
        private bool CanAddVRMToExistingNetwork(Tuple<VRMViewModelBase, NetworkViewModel> parameterObj)
        {
            // Exactly one side of the regulator must be unconnected, and the target must be a
            // different network from both of its current ones. If neither side is connected, both
            // branches below are skipped and the result is false. Such a regulator can only go
            // through AddVRMToNewNetwork.
            VRMViewModelBase vrmViewModel = parameterObj.Item1;
            NetworkViewModel networkVM = parameterObj.Item2;
            if (networkVM is null || networkVM.Model is null)
                return false;

            if (vrmViewModel is null ||
                vrmViewModel.VoltageRegulator is null)
                return false;

            if (vrmViewModel.VoltageRegulator.InNetwork is not null &&
                vrmViewModel.VoltageRegulator.OutNetwork is not null)
                return false;

            if (vrmViewModel.VoltageRegulator.InNetwork == networkVM.Model ||
                vrmViewModel.VoltageRegulator.OutNetwork == networkVM.Model)
                return false;

            if (vrmViewModel.VoltageRegulator.InNetwork is null && vrmViewModel.VoltageRegulator.OutNetwork is not null)
            {
                // Check connectivity of power net and ground net
                TerminalModel loadIn = vrmViewModel.VoltageRegulator.GetLoadIn();
                TerminalModel loadRef = vrmViewModel.VoltageRegulator.GetLoadRef();
                // When the load side is missing, the target must already hold the load-in net
                // among its power nets and the load-ref net among its ground nets.
                if (networkVM.Model.PowerNets.Contains(loadIn.Net) && networkVM.Model.GroundNets.Contains(loadRef.Net))
                {
                    return true;
                }
            }

            // Source end adding
            if (vrmViewModel.VoltageRegulator.OutNetwork is null && vrmViewModel.VoltageRegulator.InNetwork is not null)
            {
                // Check connectivity of power net and ground net
                TerminalModel sourceOut = vrmViewModel.VoltageRegulator.GetSourceOut();
                TerminalModel sourceRef = vrmViewModel.VoltageRegulator.GetSourceRef();
                // When the source side is missing, the target must likewise hold the source-out
                // net as power and the source-ref net as ground.
                if (networkVM.Model.PowerNets.Contains(sourceOut.Net) && networkVM.Model.GroundNets.Contains(sourceRef.Net))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// parameterObj is combination of VRMViewModelBase and NetworkViewModel
        /// </summary>
        /// <param name="parameterObj"></param>
        /// <returns></returns>
        private void AddVRMToExistingNetwork(Tuple<VRMViewModelBase, NetworkViewModel> parameterObj)
        {
            // InNetwork is filled first. CanExecute has ensured that exactly one side is null.
            VRMViewModelBase vrmViewModel = parameterObj.Item1;
            NetworkViewModel networkVM = parameterObj.Item2;
            if (vrmViewModel.VoltageRegulator.InNetwork is null)
            {
                vrmViewModel.VoltageRegulator.InNetwork = networkVM.Model;
            }
            else if (vrmViewModel.VoltageRegulator.OutNetwork is null)
            {
                vrmViewModel.VoltageRegulator.OutNetwork = networkVM.Model;
            }

            ConfigInStale = true;
            ResultInStale = true;

            // Layouts are combine of Top and Network, both FullAndTopLayouts
            FullyUpdateElementLayout();

        }
        #endregion

        /// <summary>
        /// Obtain all ground net gathered from given networks
        /// </summary>
        /// <param name="networks"></param>
        /// <returns></returns>
        private IEnumerable<NetObject> GetGroundNets(IEnumerable<NetworkModel> networks)
        {
            // Concatenates each network's ground nets in network order. A net shared by several
            // networks appears once per network, and an empty sequence gives an empty list.
            List<NetObject> netList = new List<NetObject>();
            foreach (var net in networks.Select(x => x.GroundNets))
            {
                netList.AddRange(net);
            }
            return netList;
        }

        /// <summary>
        /// Obtain all power net gathered from given networks
        /// </summary>
        /// <param name="networks"></param>
        /// <returns></returns>
        private IEnumerable<NetObject> GetPwrNets(IEnumerable<NetworkModel> networks)
        {
            // Same flattening as GetGroundNets, applied to power nets.
            List<NetObject> netList = new List<NetObject>();
            foreach (var net in networks.Select(x => x.PowerNets))
            {
                netList.AddRange(net);
            }
            return netList;
        }

        /// <summary>
        /// Same flattening, applied to each network's pin models.
        /// </summary>
        private IEnumerable<CompPinModel> GetPinModels(IEnumerable<NetworkModel> networks)
        {
            List<CompPinModel> pinModelList = new List<CompPinModel>();
            foreach (var pinList in networks.Select(x => x.PinModels))
            {
                pinModelList.AddRange(pinList);
            }
            return pinModelList;
        }


        #region Status Indicator Updates
        /// <summary>
        /// Each network first recomputes its own indicators. Each simulator indicator (ground,
        /// power, source, load) is then OK only when every network's matching indicator is OK, and
        /// its message cites the first failing network. Example: with networks A (fine) and B
        /// (ground missing), the ground message becomes "B: " followed by B's own ground message.
        /// </summary>
        private void UpdateIndicator()
        {
            StatusViewModel.Reset();

            // Without a model, only Reset applies, and Message is not cleared.
            if (Model is null)
                return;

            foreach (var networkVM in Networks)
            {
                networkVM.UpdateIndicator();
            }

            var netModel = Model;


            // Indicator roll up from child networks
            if (Networks.Count == 0)
            {
                StatusViewModel.GroundIndicator.ExtraMessage = SimulationConstants.SimulateGroundMissingMessage;
                StatusViewModel.PowerIndicator.ExtraMessage = SimulationConstants.SimulatePowerMissingMessage;
                StatusViewModel.SourceIndicator.ExtraMessage = SimulationConstants.SimulateSourceMissingMessage;
                StatusViewModel.LoadIndicator.ExtraMessage = SimulationConstants.SimulateLoadMissingMessage;
            }
            else
            {
                StatusViewModel.GroundIndicator.IsOK = Networks.All((x) => x.StatusViewModel.GroundIndicator.IsOK);
                if (!StatusViewModel.GroundIndicator.IsOK)
                {
                    var network = Networks.First((x) => !x.StatusViewModel.GroundIndicator.IsOK);
                    StatusViewModel.GroundIndicator.ExtraMessage = $"{network.Name}: {network.StatusViewModel.GroundIndicator.ExtraMessage}";
                }
                else
                {
                    StatusViewModel.GroundIndicator.ExtraMessage = SimulationConstants.GroundReadySimulateMessage;
                }


                StatusViewModel.PowerIndicator.IsOK = Networks.All((x) => x.StatusViewModel.PowerIndicator.IsOK);
                if (!StatusViewModel.PowerIndicator.IsOK)
                {
                    var network = Networks.First((x) => !x.StatusViewModel.PowerIndicator.IsOK);
                    StatusViewModel.PowerIndicator.ExtraMessage = $"{network.Name}: {network.StatusViewModel.PowerIndicator.ExtraMessage}";
                }
                else
                {
                    StatusViewModel.PowerIndicator.ExtraMessage = SimulationConstants.PowerReadySimulateMessage;
                }

                StatusViewModel.SourceIndicator.IsOK = Networks.All((x) => x.StatusViewModel.SourceIndicator.IsOK);
                if (!StatusViewModel.SourceIndicator.IsOK)
                {
                    var network = Networks.First((x) => !x.StatusViewModel.SourceIndicator.IsOK);
                    StatusViewModel.SourceIndicator.ExtraMessage = $"{network.Name}: {network.StatusViewModel.SourceIndicator.ExtraMessage}";
                }
                else
                {
                    StatusViewModel.SourceIndicator.ExtraMessage = SimulationConstants.SourcesReadySimulateMessage;
                }

                StatusViewModel.LoadIndicator.IsOK = Networks.All((x) => x.StatusViewModel.LoadIndicator.IsOK);
                if (!StatusViewModel.LoadIndicator.IsOK)
                {
                    var network = Networks.First((x) => !x.StatusViewModel.LoadIndicator.IsOK);
                    StatusViewModel.LoadIndicator.ExtraMessage = $"{network.Name}: {network.StatusViewModel.LoadIndicator.ExtraMessage}";
                }
                else
                {
                    StatusViewModel.LoadIndicator.ExtraMessage = SimulationConstants.LoadsReadySimulateMessage;
                }
            }
            // Message is cleared after the roll-up whenever a model exists.
            StatusViewModel.Message = "";
        }


        #endregion

        #region Edit Net Command

        private ICommand editNetCommand;
        public ICommand EditNetCommand
        {
            get => editNetCommand ??= new PDNA.Common.RelayCommand<NetViewModel>(EditNet, CanEditNet);
        }

        private bool CanEditNet(NetViewModel netVM)
        {
            // Extend has a further rule (the net must be in Model.Nets). Editing only needs a net
            // that belongs to a network.
            if (netVM is null || netVM.Network is null)
                return false;

            return true;
        }

        private void EditNet(NetViewModel netVM)
        {
            EditOrExtendNet(netVM, false);
            // Editing can change which power net comes first, so the network name is re-derived
            // afterwards. Extending a net does not rename.
            if (netVM.Network.Model is not null)
                UpdateNetworkName(netVM.Network);
        }

        #endregion Edit Net Command

        #region Extend Net Command

        private ICommand extendNetCommand;
        public ICommand ExtendNetCommand
        {
            get => extendNetCommand ??= new PDNA.Common.RelayCommand<NetViewModel>(ExtendNet, CanExtendNet);
        }

        #endregion Extend Net Command


        #region Networks
        public ObservableCollection<NetworkViewModel> Networks => networkViewModels;
        #endregion


        #region PinResults
        public ObservableCollection<PinResultViewModel> PinResultViewModels => pinResultViewModels;
        #endregion

        #region ViaResults
        public ObservableCollection<ViaResultViewModel> ViaResultViewModels => viaResultViewModels;
        #endregion

        public bool IsEnabled
        {
            get => isEnabled;
            set => SetProperty(ref isEnabled, value);
        }

        public bool IsRunning
        {
            get => isRunning;
            set => SetProperty(ref isRunning, value);
        }

        public MainViewModel MainViewModel => mainViewModel;

        // Commands
        // Editing Items
        private bool CanExtendNet(NetViewModel netViewModel)
        {
            // A net can be extended only when its model is one of the simulator's own nets.
            if (netViewModel is null || netViewModel.Network is null)
                return false;


            // a net can be extend only when there is Power/Ground net in the design
            return Model.Nets.Contains(netViewModel.Model);
        }

        /// <summary>
        /// Delegates with extend set to true, so the network's EditOrExtendNet takes the extend
        /// path.
        /// </summary>
        private void ExtendNet(NetViewModel netViewModel)
        {
            EditOrExtendNet(netViewModel, true);
        }

        // performed on network level
        private void EditOrExtendNet(NetViewModel netViewModel, bool extend)
        {
            // Logic had been move to Networm level due to stackup reference is moved to Network level as well
            netViewModel.Network.EditOrExtendNet(netViewModel, extend);
        }



        // Executions
        public void EditBattery(BatteryViewModel viewModel)
        {
            // The battery's network recomputes its voltage source value after the edit, before the
            // element and the indicators refresh.
            viewModel.Network.EditVoltageSourceProperties(viewModel.BatteryModel);
            viewModel.Network.CalculateVoltageSourceValue();
            viewModel.SetStateFromModel();
            UpdateIndicator();
        }

        public void EditCurrentLoad(CurrentLoadViewModel viewModel)
        {
            // Unlike the battery edit, the load editors receive the whole simulator model along
            // with the element's model.
            viewModel.Network.EditCurrentLoadProperties(Model, viewModel.CurrentModel);
            viewModel.SetStateFromModel();
            UpdateIndicator();
        }

        public void EditResistorLoad(ResistorViewModel viewModel)
        {
            viewModel.Network.EditResistorLoadProperties(Model, viewModel.ResistorModel);
            viewModel.SetStateFromModel();
            UpdateIndicator();
        }

        public void EditSeriesElement(SeriesElementViewModel viewModel)
        {
            viewModel.Network.EditSeriesElementProperties(Model, viewModel.SeriesElement);
            viewModel.SetStateFromModel();
            UpdateIndicator();
        }

        public void EditLinearVRM(LinearVRMViewModel viewModel)
        {
            // A regulator appears in two networks, so its edit refreshes both of them through
            // UpdateVoltageSourceValueForTopLayout.
            viewModel.Network.EditLinearVRMModelProperties(viewModel.LinearVRMDataModel);
            //varible value change for voltage source may be happened.
            UpdateVoltageSourceValueForTopLayout(viewModel);
            viewModel.SetStateFromModel();
            UpdateIndicator();
        }

        internal void EditSwitchedModeVRM(SwitchedModeVRMViewModel viewModel)
        {
            // Same sequence as EditLinearVRM for a switched-mode regulator.
            viewModel.Network.EditSwitchedModeVRMProperties(viewModel.SwitchedModeVRM);
            UpdateVoltageSourceValueForTopLayout(viewModel);
            viewModel.SetStateFromModel();
            UpdateIndicator();
        }

        internal void EditSwitchedModeSenseVRM(SwitchedModeSenseVRMViewModel viewModel)
        {
            // Same sequence again for the sense variant of the switched-mode regulator.
            viewModel.Network.EditSwitchedModeSenseVRMProperties(viewModel.SwitchedModeSenseVRM);
            //varible value change for voltage source may be happened.
            UpdateVoltageSourceValueForTopLayout(viewModel);
            viewModel.SetStateFromModel();
            UpdateIndicator();
        }

        /// <summary>
        /// Opens a modal Windows Forms dialog. Only an OK result marks the template as modified and
        /// refreshes the element. The indicators are not recomputed here.
        /// </summary>
        public void EditPassives(PassivesViewModel viewModel)
        {
            if (Model == null)
                return;

            var model = Model;
            var passivesEditor = new PDNAnalyzer.Implementation.Editors.PassivesEditorDialog();
            passivesEditor.Init(viewModel.Model);
            if (passivesEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // This flag is what Reset consults, through SaveModifiedTemplateNotify, before
                // discarding template changes.
                model.TemplateModified = true;
                viewModel.SetStateFromModel();
            }
        }

        /// <summary>
        /// First the regulator's own network recomputes its voltage source. Then the network on the
        /// regulator's other side recomputes too, and that network's element for the same regulator
        /// model re-reads its state, so both copies show the new value.
        /// </summary>
        private void UpdateVoltageSourceValueForTopLayout(VRMViewModelBase vrmViewModel)
        {
            // varible value change for voltage source may be happened.
            vrmViewModel.Network.CalculateVoltageSourceValue();
            var targetNetwork = GetVRMTargetNetworkVM(vrmViewModel);

            if (targetNetwork is not null)
            {
                targetNetwork.CalculateVoltageSourceValue();

                ElementViewModel elementViewModel = targetNetwork.GetElementViewModels().FirstOrDefault(x => x.Model == vrmViewModel.Model);
                if (elementViewModel is not null)
                {
                    elementViewModel.SetStateFromModel();
                }
            }
        }

        #region Run Simulation Command

        /// <summary>
        /// A plain method rather than a command. It needs a model that is not already simulating,
        /// and every rolled-up indicator must report OK.
        /// </summary>
        public bool CanRunSimulation()
        {
            return Model is not null && !Model.IsRunningSimulation && statusViewModel.IsAllOK();
        }

        /// <summary>
        /// Result flags are cleared before the run starts. The handler is removed before it is
        /// added, so repeated runs do not deliver ResultLoaded twice.
        /// </summary>
        public void RunSimulation(int id)
        {
            ClearResultStatus();

            Model.ResultLoaded -= Model_ResultLoaded;
            Model.ResultLoaded += Model_ResultLoaded;
            Model.Run(id);
        }

        /// <summary>
        /// The per-network resets return early in NetworkViewModel_PropertyChanged, so this loop
        /// does not recompute the simulator flags once per network.
        /// </summary>
        private void ClearResultStatus()
        {
            ResultExisted = false;
            foreach (var net in networkViewModels)
                net.ResultExisted = false;
        }

        /// <summary>
        /// Reads Model.SimulateResult directly. PassedCriteria comes out true when there are no
        /// network view models, because All() over an empty collection is true.
        /// </summary>
        private void UpdateResultInicatorsStatus()
        {
            var simResult = Model.SimulateResult;

            // Any state other than Empty counts as having a result, including one
            // marked obsolete.
            ResultExisted = simResult.CurrentDataState != PDNAnalyzer.Data.SimulateResult.DataState.Empty;
            PassedCriteria = networkViewModels.All(x => x.PassedCriteria);
        }


        /// <summary>
        /// Rebuilds the list from scratch, one view model per pin result. A missing model, result
        /// or pin list leaves it empty.
        /// </summary>
        private void UpdatePinResult()
        {
            pinResultViewModels.Clear();
            if (Model != null && Model.SimulateResult != null && Model.SimulateResult.PinsResult != null)
            {
                foreach (var item in Model.SimulateResult.PinsResult)
                {
                    pinResultViewModels.Add(new PinResultViewModel(item));
                }
            }
        }

        /// <summary>
        /// Same rebuild as UpdatePinResult, for via results.
        /// </summary>
        private void UpdateViaResult()
        {
            viaResultViewModels.Clear();
            if (Model != null && Model.SimulateResult != null && Model.SimulateResult.ViasResult != null)
            {
                foreach (var item in Model.SimulateResult.ViasResult)
                {
                    viaResultViewModels.Add(new ViaResultViewModel(item));
                }
            }
        }

        private void Model_ResultLoaded(object sender, EventArgs e)
        {
            // BeginInvoke queues the work without waiting. The observable collections and layouts
            // are then changed only on the captured dispatcher, whichever thread raised
            // ResultLoaded.
            dispather.BeginInvoke(() =>
            {
                foreach (var networkVM in networkViewModels)
                {
                    networkVM.FullyUpdateLayout();
                }
                UpdatePinResult();
                UpdateViaResult();
                UpdateIndicator();
                UpdateResultInicatorsStatus();
                // Cleared last, after the layouts, result lists and indicators reflect the loaded
                // data.
                ResultInStale = false;
            });
        }
        #endregion



        /// <summary>
        /// Only a Cancel answer to the save prompt aborts. Any other answer continues, discarding
        /// template changes and rebuilding every network view model.
        /// </summary>
        private void Reset()
        {
            if (LoadSaveUtils.SaveModifiedTemplateNotify(Model) == System.Windows.Forms.DialogResult.Cancel)
                return;
            // remove all template changes
            Model.Reset();
            // update view model with model
            SetStateFromModel();
        }

        #region Reset Simulation Command
        private ICommand resetSimulationCommand;
        public ICommand ResetSimulationCommand
        {
            get => resetSimulationCommand ??= new PDNA.Common.RelayCommand(ResetSimulation, CanResetSimulation);
        }
        private bool CanResetSimulation()
        {
            return Model != null;
        }

        /// <summary>
        /// The command path to Reset. CanResetSimulation only requires a model.
        /// </summary>
        private void ResetSimulation()
        {
            Reset();
        }
        #endregion

        #region Show Settings Window Command

        private ICommand showSettingsWindowCmd;

        /// <summary>
        /// Command to show the simulation settings window
        /// </summary>
        public ICommand ShowSettingsWindowCmd
        {
            // The lambda re-reads CanShowSettingsWindow on each CanExecute query, so the command
            // follows the model's running state.
            get => showSettingsWindowCmd ??= new PDNA.Common.RelayCommand(ShowSettingsWindow, () => CanShowSettingsWindow);
        }

        public bool CanShowSettingsWindow => (Model != null && !Model.IsRunningSimulation);

        /// <summary>
        /// The settings window is modal. Once it closes, its view model reports how far the changes
        /// invalidate existing results, and that is acted on only when a result exists.
        /// </summary>
        private void ShowSettingsWindow()
        {
            var settingsWindow = new SimulationSettings.SimulationSettingsWindow();
            var viewModel = settingsWindow.DataContext as SimulationSettings.SimulationSettingsWindowViewModel;
            viewModel.Init(settingsWindow, Model);
            settingsWindow.ShowDialog();

            // Check if there are result to obsolete
            if (Model.SimulateResult is not null)
            {
                // The cases escalate: a visual refresh, then re-analysis of existing data, then
                // marking the data obsolete and the results stale. NoObsoleted changes nothing.
                switch (viewModel.TotalObsolescence)
                {
                    case SimulationSettingsBase.ObsolescenceType.NoObsoleted:
                        break;
                    case SimulationSettingsBase.ObsolescenceType.NeedRefreshVisual:
                        Model.RefreshCalculationState();
                        ConfigInStale = true;
                        break;
                    case SimulationSettingsBase.ObsolescenceType.NeedAnalize:
                        // This does nothing while ResultInStale is true, because ReanalyzeResult
                        // checks that flag.
                        ReanalyzeResult();
                        ConfigInStale = true;
                        break;
                    case SimulationSettingsBase.ObsolescenceType.NeedFullyRecalculate:
                        Model.SimulateResult.MarkDataAsObsoleted();
                        ResultInStale = true;
                        ConfigInStale = true;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// This Re-analyze function is used for data analyze reschedule.
        /// Current reason of not generate analysis before this reschedule entry was reasons of performance reason.
        /// </summary>
        public void ReanalyzeResult()
        {
            // Re-analysis needs a result that reports itself ready and results that are not stale.
            // The refresh passes false, so existing network view models and selections survive.
            if (Model is not null && Model.SimulateResult is not null && Model.SimulateResult.ReadyToAnalyze() && !ResultInStale)
            {
                Model.AnalyzeResult();
                Model.RefreshCalculationState();

                SetStateFromModel(false);
            }
        }

        #region Show Simulation folder Command

        private ICommand exploreSimulationFolderCommand;

        /// <summary>
        /// Command to open the simulation working folder in Explorer
        /// </summary>
        public ICommand ExploreSimulationFolderCommand
        {
            get => exploreSimulationFolderCommand ??= new PDNA.Common.RelayCommand(ExploreSimulationFolder, CanExploreSimulationFolder);
        }

        /// <summary>
        /// The directory is wrapped in quotes so paths containing spaces reach Explorer as a single
        /// argument.
        /// </summary>
        private void ExploreSimulationFolder()
        {
            Process.Start("explorer.exe", "\"" + Model.GetWorkingDirectory() + "\"");
        }

        private bool CanExploreSimulationFolder()
        {
            // Any exception while resolving or checking the working directory simply disables the
            // command.
            try
            {
                return Model != null && Directory.Exists(Model.GetWorkingDirectory());
            }
            catch (Exception)
            {
            }
            return false;
        }
        #endregion


        #region Copy Load Command
        private ICommand copyLoadCommand;
        public ICommand CopyLoadCommand
        {
            get => copyLoadCommand ??= new PDNA.Common.RelayCommand<Tuple<ElementViewModel, ComponentObject>>(CopyLoad, CanCopyLoad);
        }

        /// <summary>
        /// Current function is for quick copy of single Load
        /// </summary>
        private bool IsSingleLoad(CompPinModel pinModel)
        {
            // Only current or resistor loads that carry the power/ground pin model qualify. Both
            // terminals and both nets must be set, and both terminals must sit on the same
            // non-null component.
            if (pinModel is PowerGroundCompPinModel)
            {
                if (pinModel is CurrentLoadModel || pinModel is ResisterLoadModel)
                {
                    PowerGroundCompPinModel powerGroundCompPinModel = (PowerGroundCompPinModel)pinModel;
                    return powerGroundCompPinModel.PowerTerminal is not null && powerGroundCompPinModel.GroundTerminal is not null &&
                        powerGroundCompPinModel.PowerNet is not null && powerGroundCompPinModel.GroundNet is not null &&
                             powerGroundCompPinModel.PowerTerminal.Component is not null &&
                             powerGroundCompPinModel.PowerTerminal.Component == powerGroundCompPinModel.GroundTerminal.Component;
                }
            }
            return false;
        }

        private bool CanCopyLoad(Tuple<ElementViewModel, ComponentObject> arg)
        {
            // 1) pinModel only be single load (CurrentLoad, ResisterLoad)
            // 2) pinModel only be sourceSink type of load, not DCDC etc
            // 3) clicked component has same component footprint
            // 4) component is on the same net

            if (arg is null || arg.Item1 is null || arg.Item2 is null)
                return false;

            if (arg.Item1.Network is null || arg.Item1.Network.Model is null)
                return false;

            if (arg.Item1.Model is not null && IsSingleLoad(arg.Item1.Model))
            {
                if (arg.Item2 is not null && !string.IsNullOrEmpty(arg.Item2.FootprintID))
                {
                    var powerGroundCompPinModel = (PowerGroundCompPinModel)arg.Item1.Model;
                    if (powerGroundCompPinModel.PwrComponent.FootprintID == arg.Item2.FootprintID &&
                        arg.Item2.IsConnectedToNet(powerGroundCompPinModel.PowerNet) &&
                        arg.Item2.IsConnectedToNet(powerGroundCompPinModel.GroundNet))
                    {
                        if (arg.Item2 != powerGroundCompPinModel.PwrComponent)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Parameters and voltage criteria are taken from the source load. Each terminal is then
        /// built on the clicked component from the pins whose Net name equals the source net's
        /// name. The new load goes into the same network, and only that network is re-laid out.
        /// </summary>
        private void CopyLoad(Tuple<ElementViewModel, ComponentObject> arg)
        {
            NetworkModel networkModel = arg.Item1.Network.Model;
            if (arg.Item1.Model is CurrentLoadModel)
            {
                var currentLoad = (CurrentLoadModel)arg.Item1.Model;
                var newLoad = new CurrentLoadModel();

                newLoad.LoadCurrentParameter = currentLoad.LoadCurrentParameter;

                newLoad.MaxVoltageCriteria = currentLoad.MaxVoltageCriteria;
                newLoad.MinVoltageCriteria = currentLoad.MinVoltageCriteria;

                newLoad.PowerTerminal = new TerminalModel(currentLoad.PowerNet, arg.Item2, arg.Item2.GetPins().Where(x => x.Net == currentLoad.PowerNet.Name));
                newLoad.GroundTerminal = new TerminalModel(currentLoad.GroundNet, arg.Item2, arg.Item2.GetPins().Where(x => x.Net == currentLoad.GroundNet.Name));

                networkModel.PinModels.Add(newLoad);
                arg.Item1.Network.FullyUpdateLayout();
            }
            else if (arg.Item1.Model is ResisterLoadModel)
            {
                var resisterLoad = (ResisterLoadModel)arg.Item1.Model;
                var newLoad = new ResisterLoadModel();

                newLoad.ResistanceParameter = resisterLoad.ResistanceParameter;

                newLoad.MaxVoltageCriteria = resisterLoad.MaxVoltageCriteria;
                newLoad.MinVoltageCriteria = resisterLoad.MinVoltageCriteria;

                newLoad.PowerTerminal = new TerminalModel(resisterLoad.PowerNet, arg.Item2, arg.Item2.GetPins().Where(x => x.Net == resisterLoad.PowerNet.Name));
                newLoad.GroundTerminal = new TerminalModel(resisterLoad.GroundNet, arg.Item2, arg.Item2.GetPins().Where(x => x.Net == resisterLoad.GroundNet.Name));
                networkModel.PinModels.Add(newLoad);
                arg.Item1.Network.FullyUpdateLayout();
            }
            // Both flags are set after either kind of copy.
            ConfigInStale = true;
            ResultInStale = true;
        }
        #endregion

        #region Revert to Last Simulation Command
        private ICommand revertToLastSimulationCommand;
        public ICommand RevertToLastSimulationCommand
        {
            get => revertToLastSimulationCommand ??= new PDNA.Common.RelayCommand(RevertToLastSimulation, CanRevertToLastSimulation);
        }
        private bool CanRevertToLastSimulation()
        {
            // Needs a backup configuration file on disk and an unsimulated configuration change.
            return Model != null && File.Exists(Model.BackupConfigFileName) && ConfigInStale;
        }

        private void RevertToLastSimulation()
        {
            if (Melnotro.Controls.Wpf.MessageBox.Show("Revert to Last Simulation?", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // The backup replaces Model before SetStateFromModel, because the rebuild reads
                // Model.Networks. The log service is wired to the new instance before any rebuild
                // or result loading.
                SimulatorManager simulator = ((IPDNASerializtionService)new PDNASerializtionService()).LoadSimulatorFromFile(Model.BackupConfigFileName);

                Model = simulator;
                Model.LogService = MainViewModel;

                this.SetStateFromModel();

                // Results are reloaded and analysed only when the solver's result folder can be
                // found.
                if (simulator.FindSolverResultFolderInfo() is not null)
                {
                    simulator.LoadAndAnalyzeResult();
                }

                this.FullyUpdateElementLayout();

                // The reverted state matches the last simulation, so neither flag stays stale.
                ConfigInStale = false;
                ResultInStale = false;

                // Re-initialises the result tab from MainViewModel's current simulator and its
                // selection.
                MainViewModel.ResultTabDataContext.Init(MainViewModel.CurrentSimulator, MainViewModel.CurrentSimulator.Model, MainViewModel.SelectedNode);
            }
        }

        #endregion

        #region Clear Results Command
        private ICommand clearResultCommand;

        public ICommand ClearResultCommand
        {
            get => clearResultCommand ??= new PDNA.Common.RelayCommand(ClearResult, CanClearResult);
        }

        private bool CanClearResult()
        {
            return Model != null && Model.Board != null;
        }

        private void ClearResult()
        {
            // Nothing is removed unless the user confirms.
            if (DXP.Utils.ConfirmNoYesWithCaption("", $"Delete simulation result files for {Name}?"))
            {
                Model.RemoveResults();
                // A relayout without a rebuild keeps the existing network view models. The full
                // element layout and the result tab re-initialisation follow.
                SetStateFromModel(false);
                FullyUpdateElementLayout();
                MainViewModel.ResultTabDataContext.Init(this, Model, MainViewModel.SelectedNode);
            }

        }

        #endregion

        #region ResetCurrentNetwork
        private ICommand resetCurrentNetworkCommand;

        public ICommand ResetCurrentNetworkCommand
        {
            get => resetCurrentNetworkCommand ??= new PDNA.Common.RelayCommand(ResetCurrentNetwork, CanResetCurrentNetwork);
        }

        private bool CanResetCurrentNetwork()
        {
            // Requires a selected network of this simulator that has a model.
            return Model != null && CurrentNetworkViewModel is not null && CurrentNetworkViewModel.Model is not null;
        }

        private void ResetCurrentNetwork()
        {
            // drop voltage source reference to this network
            foreach (var vrm in Model.VoltageRegulators)
            {
                // Regulator links pointing at this network are dropped before its model is reset,
                // so no link keeps referring to the reset network.
                if (vrm.InNetwork == CurrentNetworkViewModel.Model)
                {
                    vrm.InNetwork = null;
                }
                else if (vrm.OutNetwork == CurrentNetworkViewModel.Model)
                {
                    vrm.OutNetwork = null;
                }
            }
            CurrentNetworkViewModel.Model.Reset();
            CurrentNetworkViewModel.FullyUpdateLayout();

            // Only this network's flags are marked stale. The simulator-level flags are left
            // unchanged.
            CurrentNetworkViewModel.ResultInStale = true;
            CurrentNetworkViewModel.ConfigInStale = true;

            UpdateIndicator();
        }
        #endregion
    }
}
