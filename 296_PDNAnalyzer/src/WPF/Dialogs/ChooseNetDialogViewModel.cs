/*
 * Backs a dialog for picking one net from a list. Each NetObject is wrapped in a
 * NetObjectViewModel, which records whether a DCNetData of the same name exists and, if so, its
 * nominal voltage. The items are shown through the collection's default view. Any property change
 * re-applies a filter built from the flag and value fields, plus a sort by name. The OK command is
 * enabled only while exactly one visible item is selected, and SelectedNet exposes that item's
 * model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.WPF.ViewModel;

namespace PDNAnalyzer.WPF.Dialogs
{
    class ChooseNetDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// Filter switches and values read by PassNetFilter. Each value is consulted only while its
        /// switch is set, except isChoosePower, which acts inside the DC-net check.
        /// </summary>
        bool filterNetByConnections;
        int connectionCountFilter;
        bool filterByNetName;
        string netNameFilter;
        bool filterByIsConnectedToPoly;
        bool filterByDCNets;
        bool isChoosePower;

        public bool FilterNetByConnections
        {
            get => filterNetByConnections;
            set
            {
                SetProperty(ref filterNetByConnections, value);
            }
        }

        public bool FilterByNetName
        {
            get => filterByNetName;
            set
            {
                SetProperty(ref filterByNetName, value);
            }
        }

        public bool FilterByIsConnectedToPoly
        {
            get => filterByIsConnectedToPoly;
            set
            {
                SetProperty(ref filterByIsConnectedToPoly, value);
            }
        }

        public bool FilterByDCNets
        {
            get => filterByDCNets;
            set
            {
                SetProperty(ref filterByDCNets, value);
            }
        }

        public int ConnectionCountFilter
        {
            get => connectionCountFilter;
            set
            {
                SetProperty(ref connectionCountFilter, value);
            }
        }

        public string NetNameFilter
        {
            get => netNameFilter;
            set
            {
                SetProperty(ref netNameFilter, value);
            }
        }

        public bool IsChoosePower
        {
            get => isChoosePower;
            set => SetProperty(ref isChoosePower, value);
        }

        private System.Collections.ObjectModel.ObservableCollection<NetObjectViewModel> netObjectList;

        public System.Collections.ObjectModel.ObservableCollection<NetObjectViewModel> NetList
        {
            get
            {
                return netObjectList;
            }
        }

        /// <summary>
        /// The defaults show only DC nets. The connection threshold of 3 and the empty name text
        /// have no effect until their switches are turned on.
        /// </summary>
        public ChooseNetDialogViewModel()
        {
            filterByDCNets = true;
            filterByIsConnectedToPoly = false;
            filterByNetName = false;
            filterNetByConnections = false;

            connectionCountFilter = 3;
            netNameFilter = "";

            netObjectList = new System.Collections.ObjectModel.ObservableCollection<NetObjectViewModel>();
        }

        /// <summary>
        /// A net counts as a DC net when any entry in dcnets has the same Name, and the first such
        /// entry supplies the voltage. Other nets get a voltage of 0. The matching scans dcnets
        /// once per net.
        /// </summary>
        public ChooseNetDialogViewModel(IEnumerable<NetObject> list, IEnumerable<DCNetData> dcnets, string defaultSelectedNetName = "")
            :this()
        {
            foreach (var netObject in list)
            {
                var netViewModel = new NetObjectViewModel()
                {
                    Model = netObject
                };
                var dcnetdata = dcnets.FirstOrDefault(x => x.Name == netObject.Name);
                netViewModel.IsDCNet = (dcnetdata != null);
                netViewModel.NominalVoltage = dcnetdata != null ? dcnetdata.NominalVoltage : 0;
                // Only an item whose name equals defaultSelectedNetName starts selected, which can
                // make OK available as soon as the dialog opens.
                netViewModel.IsSelected = netViewModel.Name == defaultSelectedNetName;



                netObjectList.Add(netViewModel);
            }

            dcnetDatas = dcnets;
            // Called after the list is filled so the first display is already filtered and sorted.
            UpdateViewFilter();
        }

        /// <summary>
        /// Assigning Filter makes the view re-evaluate every item. The sort descriptions are
        /// cleared first so that repeated calls do not stack duplicate name sorts.
        /// </summary>
        private void UpdateViewFilter()
        {
            var view = CollectionViewSource.GetDefaultView(netObjectList);
            view.Filter = (x) => PassNetFilter((NetObjectViewModel)x);

            view.SortDescriptions.Clear();
            view.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Every property change, including flag and text edits from the view, re-runs the filter;
        /// without this the list would keep showing the previous set of nets.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            UpdateViewFilter();
        }

        /// <summary>
        /// An item must pass every enabled check. Example with FilterByDCNets and IsChoosePower
        /// both set: a DC net at 0 V is rejected and a DC net at 3.3 V passes. With IsChoosePower
        /// cleared, the reverse holds.
        /// </summary>
        private bool PassNetFilter(NetObjectViewModel netdataVM)
        {
            if (this.filterByDCNets)
            {
                //DC Net filter
                if (!netdataVM.IsDCNet)
                {
                    return false;
                }
            }

            // This check only ever reaches DC nets, because non-DC nets already returned false
            // above.
            if (this.FilterByDCNets)
            {
                if (netdataVM.IsDCNet)
                {
                    if (IsChoosePower && netdataVM.NominalVoltage == 0)
                    {
                        return false;
                    }
                    if (!IsChoosePower && netdataVM.NominalVoltage != 0)
                    {
                        return false;
                    }
                }
            }


            if (this.filterByIsConnectedToPoly)
            {
                //Connected To Poly filter
                if (!netdataVM.ConnectToPoly)
                {
                    return false;
                }
            }

            // Drops nets with fewer connections than connectionCountFilter; with the default of 3,
            // a net with 2 connections is hidden.
            if (this.filterNetByConnections)
            {
                //Connection Count filter
                if (netdataVM.Connections < connectionCountFilter)
                {
                    return false;
                }
            }

            // The name match is case-sensitive, and blank or whitespace-only filter text disables
            // it.
            if (this.filterByNetName)
            {
                //Net name filter
                if (!string.IsNullOrWhiteSpace(netNameFilter))
                {
                    if (!netdataVM.Name.Contains(netNameFilter))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        ICommand okCommand;
        public ICommand OKCommand
        {
            get
            {
                if (okCommand == null)
                {
                    okCommand = new RelayCommand(ExecuteOK, CanExecuteOK);
                }
                return okCommand;
            }
        }

        /// <summary>
        /// Enumerates the filtered view, so selected items hidden by the filter are not counted.
        /// Returns null unless exactly one visible item is selected.
        /// </summary>
        public NetObject SelectedNet
        {
            get
            {
                if (CollectionViewSource.GetDefaultView(netObjectList) is ListCollectionView cView)
                {
                    var resultlist = cView.Cast<NetObjectViewModel>().Where(x => x.IsSelected);
                    if (resultlist.Count() == 1)
                    {
                        return resultlist.First().Model;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// OK stays disabled while no visible item, or more than one, is selected.
        /// </summary>
        private bool CanExecuteOK()
        {
            if (SelectedNet != null)
            {
                return true;
            }
            return false;
        }

        private void ExecuteOK()
        {

        }

        private IEnumerable<DCNetData> dcnetDatas;
    }
}
