using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing
{
    /// <summary>
    /// The routing topology rule: the topology kind (its caption is the rule's description) and,
    /// for a custom topology, the topology data of the scope it is shown for (Setup).
    /// </summary>
    public sealed class RoutingTopologyViewModel : BaseRuleViewModel<IRoutingTopologyData>
    {
        private RoutingTopologyCustomData customData;

        public RoutingTopologyViewModel(IRoutingTopologyData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        public IScopeData Scope { get; private set; }

        public RoutingTopologyType Topology
        {
            get => RuleData.Topology;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.RoutingTopologySetTopology(data, val), Resources.UndoCmdDesc_Routing_RoutingTopology);
        }

        public string Description =>
            EnumToStringDictionaries.RoutingTopologyTypesWithCustom.TryGetValue(Topology, out var caption) ? caption : Topology.ToString();

        /// <summary>
        /// The custom topology shown: the rule's own, or one set by UpdateFromTopologyData.
        /// </summary>
        public RoutingTopologyCustomData CustomData => customData ?? RuleData.TopologyData;

        /// <summary>
        /// The scope and document the rule is shown for.
        /// </summary>
        public void Setup(IScopeData scope, IConstraintDocument document, IViewModelBaseServices services)
        {
            Scope = scope;
        }

        /// <summary>
        /// Shows the custom topology of another rule data (a constraint set's) in place of the rule's own.
        /// </summary>
        public void UpdateFromTopologyData(RoutingTopologyCustomData topologyData)
        {
            customData = topologyData;
            UpdateView();
        }

        /// <summary>
        /// Writes the custom topology shown into the rule's data.
        /// </summary>
        public void UpdateTopologyData()
        {
            if (customData != null && !ReferenceEquals(customData, RuleData.TopologyData))
            {
                RuleData.TopologyData.CopyFrom(customData);
            }
        }

        /// <summary>
        /// The pin pairs of the custom topology are taken again from the rule's data.
        /// </summary>
        public void RegeneratePinPairs()
        {
            customData = null;
            UpdateView();
        }

        public override void UpdateView()
        {
            OnPropertyChanged(nameof(Topology));
            OnPropertyChanged(nameof(Description));
            OnPropertyChanged(nameof(CustomData));
            base.UpdateView();
        }
    }
}
