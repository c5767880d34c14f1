/*
 * Wraps one net for UI binding, holding its name, whether it is a power or ground net, and whether
 * simulation results exist for it and pass the criteria. The owning NetworkViewModel is the only
 * route to the simulator and its results, so a net built without one always reports no result.
 * SetStateFromModel looks up this net's result, sets ResultExisted and PassedCriteria, then
 * rebuilds the tooltip from those two flags. This makes the flags the state both methods share,
 * and they must be set before UpdateToolTip runs.
 */
using PDNAnalyzer.Data;
using PDNAnalyzer.Source_Code;
using PCB;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls;
using PDNA.DataModel;
using PDNA.Common;
using PDNA.DataModel.ResultDataModel;

namespace PDNAnalyzer.WPF.ViewModel
{
    /// <summary>
    /// Definition of the view model of NetObject which is base on ViewModel (see MVVM) provide
    /// convenience for UI binding and notification of changes
    /// </summary>
    public class NetViewModel : ElementViewModelBase<NetObject>
    {
        string name;
        bool isPowerNet;
        bool resultExisted = false;
        bool passCriteria;
        NetworkViewModel network;

        /// <summary>
        /// Name is copied from the model once here; the Name setter later changes only this view
        /// model's field, not the NetObject.
        /// </summary>
        public NetViewModel(NetObject netobj, bool isPower,NetworkViewModel network)
        {
            this.Model = netobj;
            this.Name = netobj.Name;
            this.IsPowerNet = isPower;
            this.network = network;
        }

        /// <summary>
        /// Resolves through the owning network's simulator view model and yields null when either
        /// link is missing, so callers must check for null.
        /// </summary>
        public SimulatorManager Simulator
        {
            get
            {
                if (this.network != null && this.network.SimulatorViewModel != null)
                {
                    return this.network.SimulatorViewModel.Model;
                }
                return null;
            }
        }

        public SimulateResult SimulationResult
        {
            get
            {
                if (Simulator != null)
                {
                    return Simulator.SimulateResult;
                }
                return null;
            }
        }

        /// <summary>
        /// The name of the net. Initial value is from NetObject.Name
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                this.SetProperty(ref name, value, nameof(Name));
            }
        }

        /// <summary>
        /// Is power net or ground net
        /// </summary>
        public bool IsPowerNet
        {
            get { return isPowerNet; }
            set
            {
                this.SetProperty(ref isPowerNet, value, nameof(IsPowerNet));
            }
        }

        public bool PassedCriteria
        {
            get { return passCriteria; }
            set
            {
                this.SetProperty(ref passCriteria, value, nameof(PassedCriteria));
            }
        }
        public bool ResultExisted
        {
            get { return resultExisted; }
            set
            {
                this.SetProperty(ref resultExisted, value, nameof(ResultExisted));
            }
        }

        public NetworkViewModel Network
        {
            get { return network; }
            set
            {
                this.SetProperty(ref network, value, nameof(Network));
            }
        }
        

        /// <summary>
        /// A result only counts as existing when the simulator, its result and its per-net results
        /// are all present and GetNetResult finds this net. When no result is found, PassedCriteria
        /// keeps its earlier value, but UpdateToolTip ignores it because ResultExisted is false.
        /// </summary>
        public override void SetStateFromModel()
        {
            base.SetStateFromModel();

            if (Simulator != null && Simulator.SimulateResult != null && Simulator.SimulateResult.NetsResult != null)
            {
                NetResult netResult = Simulator.SimulateResult.GetNetResult(this.Model);
                ResultExisted = netResult != null;
                if (netResult != null)
                {
                    PassedCriteria = netResult.IsPassCritieria();
                }
            }
            else
            {
                ResultExisted = false;
            }

            this.UpdateToolTip();
        }

        /// <summary>
        /// Builds a tooltip only for a net that has a result and fails it. It adds the worst via
        /// current violation, the worst via current density violation, every non-via violation, and
        /// a summary message.
        /// </summary>
        protected override void UpdateToolTip()
        {
            // Clearing first means a passing net, or one with no result, ends with no tooltip at
            // all.
            this.TooltipViewModel = null;

            NetTooltipViewModel tooltipVM = new NetTooltipViewModel();
            tooltipVM.CustomProperties = null;
            tooltipVM.ResultData = null;

            if (ResultExisted && !PassedCriteria)
            {
                tooltipVM.ResultData = new Dictionary<string, dynamic>();
                NetResult netResult = Simulator.SimulateResult.GetNetResult(this.Model);
                IEnumerable<ViaResult> violationVias = netResult.FailedVias;
                IEnumerable<NonViaViolation> nonViaViolations = netResult.NonViaViolations;
                if (violationVias != null && violationVias.Count() > 0)
                {
                    // Worse current violation item
                    var violationInDescending = from res in violationVias where res.MaxCurrentCriteria != 0 && (res.Current > res.MaxCurrentCriteria) orderby res.Current - res.MaxCurrentCriteria select res;
                    ViaResult ccv = violationInDescending.LastOrDefault();
                    if (ccv != null)
                    {
                        ViaCurrentViolationToolTipItem itemModel = new ViaCurrentViolationToolTipItem();
                        itemModel.Model = new ExcessiveViaCurrentViolation { ViaDetailResult = ccv };
                        itemModel.Simulator = Simulator;
                        tooltipVM.ResultData["Worst Current Violation"] = itemModel;
                    }
                    // Worse current density violation item
                    var currentDensityViolations = from res in violationVias where res.MaxCurrentDensityCriteria != 0 && (res.MaxCurrentDensity > res.MaxCurrentDensityCriteria) orderby res.MaxCurrentDensity - res.MaxCurrentDensityCriteria select res;
                    ViaResult cdv = currentDensityViolations.LastOrDefault();
                    if (cdv != null)
                    {
                        ViaCurrentDensityViolationToolTipItem itemModel = new ViaCurrentDensityViolationToolTipItem();
                        itemModel.Model = new ExcessiveViaCurrentDensityViolation { ViaDetailResult = cdv };
                        itemModel.Simulator = Simulator;
                        tooltipVM.ResultData["Worst Current Density Violation"] = itemModel;
                    }

                    // Counts every failed via, not just the two shown as worst entries.
                    tooltipVM.Message = string.Format("{0} failed vias", violationVias.Count());
                }
                if (nonViaViolations != null && nonViaViolations.Count() > 0)
                {
                    // Appends to the via summary when there is one, giving text such as "3 failed
                    // vias, 2 non-via violations".
                    if (!string.IsNullOrEmpty(tooltipVM.Message))
                    {
                        tooltipVM.Message += string.Format(", {0} non-via violations", nonViaViolations.Count());
                    }
                    else
                    {
                        tooltipVM.Message = string.Format("{0} non-via violations", nonViaViolations.Count());
                    }
                    // The counter starts at 1 and gives each non-via entry its own dictionary key,
                    // so no entry overwrites another.
                    int index = 0;
                    foreach (var nonViaViolation in nonViaViolations)
                    {
                        index++;
                        NonViaViolationToolTipItem vividetailvm = new NonViaViolationToolTipItem();
                        vividetailvm.Model = nonViaViolation;
                        vividetailvm.Simulator = Simulator;
                        tooltipVM.ResultData[string.Format("Non Via Violation {0}", index)] = vividetailvm;
                    }
                }

                // Set TooltipViewModel
                this.TooltipViewModel = tooltipVM;
            }
        }
    }
}
