/*
 * Base view model for one element of a power network. It turns its CompPinModel and the matching
 * simulation result into display text, pass/fail state and a tooltip. Results are found through
 * Network.SimulatorViewModel, so an element without a network shows no result. It also watches its
 * model for property changes and uses each property's ParameterCategory attribute to mark the
 * network's configuration or results stale. Subclasses supply the value, result and name through
 * virtual hooks, which SetStateFromModel calls in a fixed order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PDNA.Common;
using PDNA.DataModel;
using PDNAnalyzer.WPF.Dialogs;
using PDNAnalyzer.Data;
using PDNAnalyzer.Source_Code.Simulate_Method;
using PDNAnalyzer.Source_Code.Circuit;
using System.Reflection;
using PDNAnalyzer.Common;

namespace PDNAnalyzer.WPF.ViewModel
{
    public abstract class ElementViewModel : ElementViewModelBase<CompPinModel>
    {
        #region Fields
        bool isValid;
        string elementID;
        string elementName;
        string elementValue;
        string elementResult;
        NetViewModel preLinkNet;
        NetViewModel nextLinkNet;
        NetworkViewModel network;
        bool resultExisted = false;
        bool passCriteria = false;
        #endregion

        public ElementViewModel()
        {
            PropertyChanged += ElementViewModel_PropertyChanged;
        }

        private void ElementViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Removing before adding keeps a single subscription on the model even if Model is
            // raised more than once for the same object.
            if(e.PropertyName == "Model")
            {
                Model.PropertyChanged -= Model_PropertyChanged;
                Model.PropertyChanged += Model_PropertyChanged;
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes are ignored until the element has both a model and a network.
            if(Model != null && network != null)
            {                
                // The changed property is looked up by name on the sender's runtime type; only
                // properties that carry ParameterCategoryAttribute affect staleness.
                PropertyInfo propInfo = sender.GetType().GetProperty(e.PropertyName);
                
                ParameterCategoryAttribute attribute = propInfo.GetCustomAttribute<ParameterCategoryAttribute>();

                if (attribute != null)
                {
                    // An input makes both configuration and results stale; a limit leaves
                    // results as they are but flags the simulation limits.
                    if (attribute.ParameterCategory == ParameterCategory.SimulationInput)
                    {
                        network.ConfigInStale = true;
                        network.ResultInStale = true;
                    }
                    else if (attribute.ParameterCategory == ParameterCategory.SimulationLimit)
                    {
                        network.ConfigInStale = true;
                        // Without a simulator view model, only the configuration flag is set.
                        if (network.SimulatorViewModel != null)
                            network.SimulatorViewModel.SimulationLimitChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// This constructor also hooks PropertyChanged, so model changes are tracked for
        /// elements made this way.
        /// </summary>
        public ElementViewModel(NetViewModel preNetVM, NetViewModel nextNetVM) : this()
        {
            PreLinkNet = preNetVM;
            NextLinkNet = nextNetVM;
        }

        #region Properties
        public string ElementID
        {
            get { return elementID; }
            set { SetProperty(ref elementID, value); }
        }

        public string ElementName
        {
            get { return elementName; }
            set { SetProperty(ref elementName, value); }
        }

        public string ElementValue
        {
            get { return elementValue; }
            set { SetProperty(ref elementValue, value); }
        }

        public string ElementResult
        {
            get { return elementResult; }
            set { SetProperty(ref elementResult, value); }
        }

        public NetViewModel PreLinkNet
        {
            get { return preLinkNet; }
            set { SetProperty(ref preLinkNet, value); }
        }

        public NetViewModel NextLinkNet
        {
            get { return nextLinkNet; }
            set { SetProperty(ref nextLinkNet, value); }
        }

        public bool PassedCriteria
        {
            get { return passCriteria; }
            set { SetProperty(ref passCriteria, value); }
        }

        public bool ResultExisted
        {
            get { return resultExisted; }
            set { SetProperty(ref resultExisted, value); }
        }

        public NetworkViewModel Network
        {
            get { return network; }
            set { SetProperty(ref network, value); }
        }

        public bool IsValid
        {
            get { return isValid; }
            set { SetProperty(ref isValid, value); }
        }

        public SimulateResult SimulationResult
        {
            get
            {
                // Any missing link in this chain yields null, which the status and tooltip code
                // treat as having no result.
                if (Network != null && Network.SimulatorViewModel != null && Network.SimulatorViewModel.Model != null)
                    return Network.SimulatorViewModel.Model.SimulateResult;
                return null;
            }
        }

        #endregion Properties.

        /// <summary>
        /// A missing result, network or model clears ResultExisted; a lookup that finds nothing
        /// leaves ResultExisted and PassedCriteria as they were.
        /// </summary>
        void UpdateStatusFromResult()
        {
            if (SimulationResult != null && Network != null && Network.Model != null && Model != null)
            {
                CompPinResult result = SimulationResult.FindCompPinResult(Network.Model, Model);
                if (result != null)
                {
                    ResultExisted = true;
                    PassedCriteria = result.IsPassCritieria();
                    // Subclasses turn the result into ElementResult text after the flags are set.
                    UpdateElementResult(result);
                }
            }
            else
                ResultExisted = false;
        }

        /// <summary>
        /// Empty hook; subclasses override it to fill ElementResult from their own result type.
        /// </summary>
        protected virtual void UpdateElementResult(CompPinResult modelResult)
        {
        }

        /// <summary>
        /// The default null, here and in GetRefTerminal, leaves ElementName untouched.
        /// </summary>
        protected virtual TerminalModel GetPwrTerminal()
        {
            return null;
        }

        protected virtual TerminalModel GetRefTerminal()
        {
            return null;
        }

        private void SetElementNameByTerminal()
        {
            TerminalModel pwrTerminal = GetPwrTerminal();
            TerminalModel refTerminal = GetRefTerminal();

            // A name is set only when both terminals and their components exist; otherwise
            // ElementName keeps its previous value.
            if (pwrTerminal != null && refTerminal != null && pwrTerminal.Component != null && refTerminal.Component != null)
            {
                // One shared component gives one designator, such as U1; two components give both,
                // such as U1,J2.
                if (pwrTerminal.Component == refTerminal.Component)
                    ElementName = refTerminal.Component.Designator;
                else
                {
                    ElementName = string.Format("{0},{1}", pwrTerminal.Component.Designator, refTerminal.Component.Designator);
                }
            }
        }

        public override void SetStateFromModel()
        {
            // The order is validity, then name, then result status, then tooltip; the shown
            // subclasses call this base first and then set ElementValue.
            IsValid = Model.IsValid();
            SetElementNameByTerminal();  

            UpdateStatusFromResult();
            UpdateToolTip();
        }

        /// <summary>
        /// Null by default, in which case the tooltip gets no terminal data.
        /// </summary>
        protected virtual List<TerminalDataItem> GenerateTerminalsData()
        {
            return null;
        }

        protected override void UpdateToolTip()
        {
            ElementTooltipViewModel tooltipVM = new ElementTooltipViewModel();
            // Model properties always fill the tooltip. Result data is added only when a matching
            // result is found, along with a Pass or Fail entry from the same criteria check that
            // sets PassedCriteria.
            tooltipVM.CustomProperties = ObjectPropertiesUtils.GetDisplayableProperties(Model);

            if (SimulationResult != null && Network != null && Network.Model != null && Model != null)
            {
                CompPinResult result = SimulationResult.FindCompPinResult(Network.Model, Model);
                if (result != null)
                {
                    tooltipVM.ResultData = ObjectPropertiesUtils.GetDisplayableProperties(result);
                    tooltipVM.ResultData["Pass/Fail"] = result.IsPassCritieria() ? "Pass" : "Fail";
                }
            }

            tooltipVM.TerminalsData = GenerateTerminalsData();
            // Each update assigns a new tooltip view model rather than changing the old one.
            this.TooltipViewModel = tooltipVM;
        }

    }
}
