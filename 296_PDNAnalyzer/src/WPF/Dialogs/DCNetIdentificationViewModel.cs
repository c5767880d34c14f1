/*
 * Drives a dialog where DC nets are sorted into identified, rejected and candidate nets.
 * DCNetDataViewModel wraps one DCNetData, derives flags from its name and may parse a voltage from
 * it; its edits reach the model only through UpdateToModel. DCNetIdentificationViewModel must get
 * SetStateFromModel before use, then filters its potential list by name text and name-based
 * heuristics. Its commands flag selected visible nets and move them in or out of the identified
 * list. UpdateDataModel writes the result back, and HighlightNet and ClearHighlightNet act on the
 * current board.
 */
using PCB;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using PDNA.Common;
using PDNA.Services;
using System.Text.RegularExpressions;


namespace PDNAnalyzer.WPF.Dialogs
{
    /// <summary>
    /// Name and Connections read through to the model. Voltage, identified and rejected state are
    /// working copies.
    /// </summary>
    class DCNetDataViewModel : ViewModel.ViewModelBase<DCNetData>
    {

        public string Name
        {
            get
            {
                return Model.Name;
            }
        }

        public int Connections
        {
            get
            {
                return Model.Connections;
            }
        }

        double nominalVoltage;
        public double NominalVoltage
        {
            get => nominalVoltage;
            set
            {
                SetProperty(ref nominalVoltage, value);
            }
        }

        bool isSelected;
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                SetProperty(ref isSelected, value);
            }
        }

        bool isRejected;
        /// <summary>
        /// Name-derived flags are computed once in the constructor and never recomputed.
        /// </summary>
        bool containsCommonVoltageBusName;
        bool matchVoltageValueForm;
        bool isIdentified;

        public bool HasCommonVoltageBusName
        {
            get
            {
                return containsCommonVoltageBusName;
            }
        }

        public bool MatchVoltageValueForm
        {
            get
            {
                return matchVoltageValueForm;
            }
        }

        public bool NetNameStartWithSign { get; set; }

        /// <summary>
        /// Matched with case-sensitive Contains, so a name such as 'P_VCC_1' counts but 'vcc' does
        /// not.
        /// </summary>
        static readonly string[] BusNames = new[] { "VCC", "VDD", "VSS", "VEE", "GND", "GROUND", "POWER", "PWR" };
        static readonly string voltageParamId = "28379228-D94F-4F3B-8038-3FE85C36E292";
        

        public bool IsRejected
        {
            get => isRejected;
            set => SetProperty(ref isRejected, value);
        }

        public bool IsIdentified
        {
            get => isIdentified;
            set => SetProperty(ref isIdentified, value);
        }

        /// <summary>
        /// Voltage parsing from the name runs only for nets not yet identified. When it succeeds,
        /// it replaces the voltage copied from the model. Identified nets keep the model value and
        /// report MatchVoltageValueForm as false.
        /// </summary>
        public DCNetDataViewModel(DCNetData netData)
        {
            Model = netData;
            IsIdentified = Model.IsIdentified;
            IsRejected = Model.IsRejected;
            NominalVoltage = netData.NominalVoltage;
            IsSelected = false;

            containsCommonVoltageBusName = BusNames.Any(x => netData.Name.Contains(x));
            if (!IsIdentified)
            {
                CheckIfMatchVolatageValueForm();

            }
            NetNameStartWithSign = netData.Name.StartsWith("+") || netData.Name.StartsWith("-");
        }

        /// <summary>
        /// IsSelected is view-only and is not written back.
        /// </summary>
        public void UpdateToModel()
        {
            Model.IsIdentified = this.IsIdentified;
            Model.IsRejected = this.IsRejected;
            Model.NominalVoltage = this.NominalVoltage;
        }

        /// <summary>
        /// Tries the parameter converter on the whole name first. If that fails, a regex extracts a
        /// number, which is then parsed with double.TryParse under the current culture.
        /// NominalVoltage and matchVoltageValueForm change only on success, so a name without a
        /// usable number leaves both untouched.
        /// </summary>
        void CheckIfMatchVolatageValueForm()
        {
            var testStr = this.Name;
            double nominalVoltage = 0.0;
            if (EDP.Utils.CreateEDMS_ParameterValueConvertorFactory().TryParseDisplayValue(testStr, voltageParamId, ref nominalVoltage))
            {
                this.NominalVoltage = nominalVoltage;
                matchVoltageValueForm = true;
                return;
            }

            // The regex groups are: 1, an optional sign or whitespace; 2, the digits with an
            // optional fraction; 3, the integer part with its dot; 4, an optional V; 5, digits
            // after the V. A match containing V is preferred; otherwise the first match with a
            // non-empty group 1 is used.
            var matches = Regex.Matches(testStr, @"([\+\-\s])?((\d*\.)?\d+)([Vv])?(\d*)", RegexOptions.IgnoreCase).Cast<Match>();
            var vMatch = matches.FirstOrDefault(x => x.Value.Contains("V") || x.Value.Contains("v"));
            if (vMatch == null)
            {
                vMatch = matches.FirstOrDefault(x => x.Groups.Count == 6 && !string.IsNullOrEmpty(x.Groups[1].Value));
            }
            if (vMatch != null && vMatch.Groups.Count == 6)
            {
                var sign = vMatch.Groups[1].Value;
                var mmvv = vMatch.Groups[2].Value;
                var bb = vMatch.Groups[3].Value;
                var anneal = vMatch.Groups[4].Value;
                var kk = vMatch.Groups[5].Value;

                // Example 'P3V3': the match is '3V3', with group 2 '3', group 4 'V' and group 5
                // '3'. The text becomes '3', the culture's currency decimal separator, and '3',
                // which parses to 3.3 where that separator is '.'.
                if (anneal.Count() == 1)
                {
                    if (!string.Equals(anneal, "V", StringComparison.InvariantCultureIgnoreCase))
                    {

                        return;
                    }
                    testStr = sign + mmvv;
                    if (!string.IsNullOrEmpty(kk))
                    {
                        testStr = sign + mmvv + System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator + kk;
                    }

                }
                else
                {
                    // Without a V, e.g. '+5', the sign and number are kept, giving '+5' and a
                    // voltage of 5.
                    testStr = sign + mmvv;
                }
            }




            // If no match was chosen, the whole name is parsed. So '12' still yields 12, while
            // 'GND' leaves the voltage unchanged.
            if (double.TryParse(testStr, out nominalVoltage))
            {
                this.NominalVoltage = nominalVoltage;
                matchVoltageValueForm = true;
            }
        }

        

    }

    /// <summary>
    /// Holds every DC net once as a DCNetDataViewModel in potentialNets. Identified nets also
    /// appear, as the same instances, in identifiedNets. Both default views sort by name; only the
    /// potential view is filtered.
    /// </summary>
    class DCNetIdentificationViewModel : ViewModel.ViewModelBase<DCNetManager>
    {
        bool filterNetByConnections;
        bool filterByNetBusName;
        bool filtereByNetValueName;
        bool filterByNetNameWithSign;
        /// <summary>
        /// When set, the potential list skips the heuristics and the hiding of rejected nets. The
        /// name text filter and the exclusion of identified nets still apply.
        /// </summary>
        bool enableAllNetsForFiltering;
        bool hideRejectedNets;
        bool isHideRejectedNetsEnabled;


        string netNameFilter;

        public bool FilterNetByConnections
        {
            get => filterNetByConnections;
            set
            {
                SetProperty(ref filterNetByConnections, value);
            }
        }

        public bool FilterByNetBusName
        {
            get => filterByNetBusName;
            set
            {
                SetProperty(ref filterByNetBusName, value);
            }
        }

        public bool FilterByNetValueName
        {
            get => filtereByNetValueName;
            set
            {
                SetProperty(ref filtereByNetValueName, value);
            }
        }

        public bool FilterByNetNameWithSign
        {
            get => filterByNetNameWithSign;
            set
            {
                SetProperty(ref filterByNetNameWithSign, value);
            }
        }



        public bool HideRejectedNets
        {
            get => hideRejectedNets;
            set
            {
                SetProperty(ref hideRejectedNets, value);
            }
        }

        public bool IsHideRejectedNetsEnabled
        {
            get => isHideRejectedNetsEnabled;
            set
            {
                SetProperty(ref isHideRejectedNetsEnabled, value);
            }
        }

        ObservableCollection<DCNetDataViewModel> potentialNets;
        public ObservableCollection<DCNetDataViewModel> PotentialNets
        {
            get
            {
                return potentialNets;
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

        public bool EnableAllNetsForFiltering
        {
            get => enableAllNetsForFiltering;
            set
            {
                SetProperty(ref enableAllNetsForFiltering, value);
                // Hiding rejected nets only takes effect while the heuristics are active, so the
                // option is disabled whenever all nets are shown.
                IsHideRejectedNetsEnabled = !enableAllNetsForFiltering;
            }
        }

        ObservableCollection<DCNetDataViewModel> identifiedNets;
        public ObservableCollection<DCNetDataViewModel> IdentifiedNets
        {
            get
            {
                return identifiedNets;
            }
        }

        /// <summary>
        /// Turns on all four heuristics and hides rejected nets. PropertyChanged is not subscribed
        /// yet, so these assignments apply no filter; that happens in SetStateFromModel.
        /// </summary>
        public DCNetIdentificationViewModel()
        {
            potentialNets = new ObservableCollection<DCNetDataViewModel>();
            identifiedNets = new ObservableCollection<DCNetDataViewModel>();
            // The name sort is set once on each default view; the filter is attached later.
            SetNetsListViewOrderedByName(potentialNets);
            SetNetsListViewOrderedByName(identifiedNets);

            FilterByNetBusName = true;
            FilterByNetValueName = true;
            FilterNetByConnections = true;
            FilterByNetNameWithSign = true;

            EnableAllNetsForFiltering = false;
            HideRejectedNets = true;
        }

        void SetNetsListViewOrderedByName(ObservableCollection<DCNetDataViewModel> nets)
        {
            CollectionViewSource.GetDefaultView(nets).SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Builds the wrappers and copies already-identified ones into identifiedNets, then applies
        /// the filter. It subscribes to its own PropertyChanged only after that, so later changes
        /// to any filter property re-filter the list.
        /// </summary>
        public void SetStateFromModel(DCNetManager dcnetManager)
        {
            this.Model = dcnetManager;

            var names = dcnetManager.TotalNets.OrderBy(x => x.Name);

            foreach (var dcnetData in dcnetManager.TotalNets)
            {
                DCNetDataViewModel vm = new DCNetDataViewModel(dcnetData);
                potentialNets.Add(vm);
            }

            foreach (var vm in potentialNets)
            {
                if (vm.IsIdentified)
                {
                    identifiedNets.Add(vm);
                }
            }

            FilterPotentialNetList();


            PropertyChanged += DCNetIdentificationViewModel_PropertyChanged;
        }

        /// <summary>
        /// Writes every wrapper's voltage, identified and rejected state back to its DCNetData.
        /// Identified nets are included because they are also in potentialNets.
        /// </summary>
        public void UpdateDataModel()
        {
            foreach (var vm in potentialNets)
            {
                vm.UpdateToModel();
            }
        }

        private void DCNetIdentificationViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            FilterPotentialNetList();
        }

        bool GetVoltageValue()
        {

            return true;
        }

        /// <summary>
        /// The order matters: name text (case-insensitive), then exclusion of identified nets, then
        /// the EnableAllNetsForFiltering short-circuit, then the heuristics, then hiding of
        /// rejected nets.
        /// </summary>
        bool PassPoticialListFilter(DCNetDataViewModel netdataVM)
        {
            if (!string.IsNullOrWhiteSpace(NetNameFilter))
            {
                if (!netdataVM.Name.ToLower().Contains(NetNameFilter.ToLower()))
                {
                    return false;
                }
            }

            // Identified nets stay in potentialNets and are hidden here by name, so removing them
            // from identifiedNets brings them back without re-adding them.
            if (IdentifiedNets.Any(x => x.Name == netdataVM.Name))
            {
                return false;
            }


            if (EnableAllNetsForFiltering)
            {
                return true;
            }

            // The enabled heuristics are OR-ed: a net passes if any enabled one matches, and if
            // none is enabled this step lets everything through. Example: 'VCC_IO' with 2
            // connections fails the connection test, which needs at least 4, but passes on bus
            // name.
            if (FilterNetByConnections || FilterByNetBusName || FilterByNetValueName || FilterByNetNameWithSign)
            {
                var matchesConnections = FilterNetByConnections && netdataVM.Connections >= 4;
                var matchesBusName = FilterByNetBusName && netdataVM.HasCommonVoltageBusName;
                var matchesValueName = FilterByNetValueName && netdataVM.MatchVoltageValueForm;
                var matchesNameWithSign = FilterByNetNameWithSign && netdataVM.NetNameStartWithSign;

                if (!(matchesConnections || matchesBusName || matchesValueName || matchesNameWithSign))
                {
                    return false;
                }

            }

            if (HideRejectedNets)
            {
                if (netdataVM.IsRejected)
                {
                    return false;
                }
            }



            return true;
        }

        /// <summary>
        /// Assigning Filter makes the view re-evaluate all items. Commands that change an item's
        /// IsRejected or IsIdentified call this explicitly, because those changes raise
        /// PropertyChanged on the item, not on this view model.
        /// </summary>
        void FilterPotentialNetList()
        {
            CollectionViewSource.GetDefaultView(PotentialNets).Filter = (x) => PassPoticialListFilter((DCNetDataViewModel)x);
        }

        /// <summary>
        /// True when at least one net passes the current filter.
        /// </summary>
        public bool HasPotentialNet()
        {
            return !CollectionViewSource.GetDefaultView(PotentialNets).IsEmpty;
        }

        #region OK Cancel Commands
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
        bool CanExecuteOK()
        {
            return true;
        }

        void ExecuteOK()
        {

        }
        #endregion

        /// <summary>
        /// Returns only selected nets that currently pass the filter, so a selection hidden by
        /// filtering is never rejected or identified.
        /// </summary>
        IEnumerable<DCNetDataViewModel> GetSelectedPotentialNets()
        {
            return potentialNets.Where(x => x.IsSelected && PassPoticialListFilter(x));
        }

        ICommand rejectSelectedCommand;
        public ICommand RejectSelectedCommand
        {
            get
            {
                if (rejectSelectedCommand == null)
                {
                    rejectSelectedCommand = new RelayCommand(RejectSelected, CanRejectSelected);
                }
                return rejectSelectedCommand;
            }
        }

        bool CanRejectSelected()
        {
            return GetSelectedPotentialNets().Count() > 0;

        }

        /// <summary>
        /// Rejected nets disappear from the potential view only while HideRejectedNets is set and
        /// EnableAllNetsForFiltering is not.
        /// </summary>
        void RejectSelected()
        {
            foreach (var vm in GetSelectedPotentialNets())
            {
                vm.IsRejected = true;
            }
            FilterPotentialNetList();
        }

        ICommand identifySelectedCommand;
        public ICommand IdentifySelectedCommand
        {
            get
            {
                if (identifySelectedCommand == null)
                {
                    identifySelectedCommand = new RelayCommand(IdentifySelected, CanIdentifySelected);
                }
                return identifySelectedCommand;
            }
        }

        bool CanIdentifySelected()
        {
            return GetSelectedPotentialNets().Count() > 0;
        }

        /// <summary>
        /// Each added net is then hidden from the potential view by the name check in the filter.
        /// It keeps IsSelected, so it shows as selected in the identified list.
        /// </summary>
        void IdentifySelected()
        {
            foreach (var vm in GetSelectedPotentialNets())
            {
                vm.IsIdentified = true;

                identifiedNets.Add(vm);
            }
            FilterPotentialNetList();
        }

        ICommand removeSelectedCommand;
        public ICommand RemoveSelectedCommand
        {
            get
            {
                if (removeSelectedCommand == null)
                {
                    removeSelectedCommand = new RelayCommand(RemoveSelected, CanRemoveSelected);
                }
                return removeSelectedCommand;
            }
        }

        bool CanRemoveSelected()
        {
            return GetSelectedIdentifiedNets().Count() > 0;
        }

        /// <summary>
        /// The selection is copied with ToList, because removing from identifiedNets while
        /// enumerating the lazy query over it would throw. Clearing IsRejected as well means the
        /// returned net is not hidden as rejected.
        /// </summary>
        void RemoveSelected()
        {
            foreach (var vm in GetSelectedIdentifiedNets().ToList())
            {
                vm.IsIdentified = false;
                vm.IsRejected = false;

                identifiedNets.Remove(vm);
            }
            FilterPotentialNetList();
        }

        IEnumerable<DCNetDataViewModel> GetSelectedIdentifiedNets()
        {
            return identifiedNets.Where(x => x.IsSelected);
        }

        ICommand selectAllPotentialNetsCommand;
        public ICommand SelectAllPotentialNetsCommand
        {
            get
            {
                if (selectAllPotentialNetsCommand == null)
                {
                    selectAllPotentialNetsCommand = new RelayCommand<bool>(SelectAllPotential, CanSelectAllPotential);
                }
                return selectAllPotentialNetsCommand;
            }
        }



        /// <summary>
        /// Counts only items visible through the filter, which are the same items
        /// SelectAllPotential changes.
        /// </summary>
        bool CanSelectAllPotential(bool arg)
        {
            return ((ListCollectionView)CollectionViewSource.GetDefaultView(PotentialNets)).Count > 0;
        }

        /// <summary>
        /// Sets IsSelected to arg on the visible potential nets only; hidden ones keep their state.
        /// </summary>
        void SelectAllPotential(bool arg)
        {
            foreach (var vm in (ListCollectionView)CollectionViewSource.GetDefaultView(PotentialNets))
            {
                ((DCNetDataViewModel)vm).IsSelected = arg;
            }
        }

        ICommand selectIdentifiedNetsCommand;
        public ICommand SelectIdentifiedNetsCommand
        {
            get
            {
                if (selectIdentifiedNetsCommand == null)
                {
                    selectIdentifiedNetsCommand = new RelayCommand<bool>(SelectIdentifiedNets, CanIdentifiedNets);
                }
                return selectIdentifiedNetsCommand;
            }
        }

        bool CanIdentifiedNets(bool arg)
        {
            return identifiedNets.Count > 0;
        }

        /// <summary>
        /// Applies to every identified net, since that list is not filtered.
        /// </summary>
        void SelectIdentifiedNets(bool arg)
        {
            foreach (var vm in identifiedNets)
            {
                vm.IsSelected = arg;
            }
        }

        /// <summary>
        /// Looks up the board net whose name exactly equals the wrapper's name. Returns true only
        /// when a current board and that net exist and the highlight was requested; the dialog uses
        /// this result to decide whether to clear later.
        /// </summary>
        public bool HighlightNet(DCNetDataViewModel selectedNet)
        {
            var board = PCB.IPCB_ServerInterfaceHelper.GetCurrentPCBBoard(PCB.GlobalVars.PCBServer);
            if (board != null)
            {
                var netobj = ADHelper.GetBoardNetList(board).FirstOrDefault(x => x.GetState_Name() == selectedNet.Name);
                if (netobj != null)
                {
                    PDNAServiceProvider.ADService.HighlightPrimitive(netobj);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing when no board is current. Otherwise it passes a newly created highlight
        /// method set to the board's highlight-list setter.
        /// </summary>
        public void ClearHighlightNet()
        {
            var board = PCB.IPCB_ServerInterfaceHelper.GetCurrentPCBBoard(PCB.GlobalVars.PCBServer);
            if (board != null)
            {
                EDP.THighlightMethodSet method = new EDP.THighlightMethodSet();
                PCB.IPCB_BoardHelper.SetState_Navigate_HighlightObjectList(board, method, true);
            }
        }


    }
}
