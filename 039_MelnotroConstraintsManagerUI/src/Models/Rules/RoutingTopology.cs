/*
 * Defines a routing rule for net scopes that exposes one routing topology setting, read and
 * written across the selected rule data through base-class helpers. Initialize registers layer and
 * topology comparisons for compatibility checks, and the constructor registers a display value
 * that is built lazily. When data or the current rule changes, property-change notifications are
 * raised and the cached display value is dropped. It is then rebuilt from the current topology and
 * from whether the selected items disagree. Topology labels are cached once in a static dictionary
 * that all instances share.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("RoutingTopology", "Routing Topology", RuleClassType.Routing, new[] { ScopeGroupType.Net })]
    public class RoutingTopology : BaseRule<RoutingTopologyData>
    {
        // Static, so it is filled on the first read of AvailableTopologys by any instance and
        // reused afterwards.
        private static Dictionary<RoutingTopologyType, string> availableTopologys;
        private DisplayValue topologyDisplayValue;

        protected override void Initialize()
        {
            RegisterCompatibleProperty("Layers", "Layers",
                x => GetDataValue<string>(x, d => FormatScopesData(d, ScopeType.Layer)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Layer), true);

            RegisterCompatibleProperty("Topology", TopologyTitle,
                x => GetDataValue<string>(x, d => AvailableTopologys[d.Topology]),
                (d, d1) => CompareValues(d, d1, (data1, data2) => data1.Topology == data2.Topology), false);
        }

        public RoutingTopology()
        {
            SupportedScopeGroups.Add(ScopeGroupType.Net);

            RegisterDisplayProperty("TopologyDisplayValue", () => TopologyDisplayValue); 
        }

        public override bool AllowEmpty => false;

        [OverviewProperty("Topology", 0)]
        [ExportProperty("Topology", "Topology", null, 0, true)]
        public RoutingTopologyType? Topology
        {
            get => GetPropertyValue(data => data.Topology);
            set => SetPropertyValues(data => data.Topology, GetValueFromNullable(value));
        }

        public bool IsTopologyChanged
        {
            get
            {
                var values = GetPropertyValues(data => data.IsTopologyChanged);
                // A null result counts as unchanged, and one changed item is enough; IsChanged
                // relies on this.
                return values != null && values.Any(x => x);
            }
        }

        public Dictionary<RoutingTopologyType, string> AvailableTopologys
        {
            get
            {
                // Built only once; Dictionary.Add throws if GetValues yields the same enum value
                // twice.
                if (availableTopologys == null)
                {
                    availableTopologys = new Dictionary<RoutingTopologyType, string>();

                    foreach (var topology in EnumHelper<RoutingTopologyType>.GetValues())
                    {
                        var key = EnumHelper<RoutingTopologyType>.GetDisplayValue(topology);
                        availableTopologys.Add(topology, key);
                    }
                }

                return availableTopologys;
            }
        }

        // Topologies are compared as ints, so this is true when the selected data hold different
        // topologies.
        public bool IsTopologyRange => !AllEnumHaveSameValues(GetPropertyValues(data => data.Topology)?.Select(x => (int)x)?.ToArray());

        public string TopologyTitle => "Topology";

        public DisplayValue TopologyDisplayValue
        {
            get
            {
                // Created on first read and kept until ResetTopologyDisplayValue clears it, so it
                // reflects Topology and IsTopologyRange as they were at that read.
                return topologyDisplayValue ?? (topologyDisplayValue = new DisplayValue(this, Topology, IsTopologyRange, nameof(TopologyDisplayValue)));
            }
        }

        protected void ResetTopologyDisplayValue()
        {
            // Clearing the field before the notification means a listener that re-reads
            // TopologyDisplayValue gets a freshly built object.
            topologyDisplayValue = null;
            OnPropertyChanged(nameof(TopologyDisplayValue));
            OnDisplayValueReset();
        }       

        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            // CurrentDataTopology reads the same field as Topology, so both are notified.
            OnPropertyChanged(nameof(Topology));
            ResetTopologyDisplayValue();
            OnPropertyChanged(nameof(CurrentDataTopology));
        }

        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();
            try
            {
                ResetTopologyDisplayValue();
            }
            finally
            {
                // The finally ensures the batch is closed even if the reset throws.
                EndDisplayValueBatchReset();
            }
        }

        public override bool IsChanged => IsTopologyChanged;

        protected override void OnCurrentRuleChanged()
        {
            // With no scope-part collection the collection notification is skipped, but the
            // property notification is still raised.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        public RoutingTopologyType CurrentDataTopology
        {
            // Unlike Topology, this is non-nullable and writes through SetPropertyValue rather
            // than SetPropertyValues.
            get => GetPropertyValue(data => data.Topology);
            set
            {
                SetPropertyValue(data => data.Topology, value);
                // Dropping the cache makes the next read reflect the value just set.
                ResetTopologyDisplayValue();
            }
        }

        public override string Name => "RoutingTopology";

        public override string Title => "Routing Topology";

        public override RuleClassType RuleClassType => RuleClassType.Routing;
    }
}
