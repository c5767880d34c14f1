/*
 * Registers the net topology enum for routing topology rules. It formats the value with its own
 * converter rather than one from the parent comparer.
 */
using System;
using TeldeZa.Contracts;
using TeldeZa.Pcb.Converters;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleRoutingTopologyComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_RoutingTopologyRule
    {
        /// <summary>
        /// The converter is created once per comparer instance as part of field initialization, so
        /// it already exists when RegisterProperties runs.
        /// </summary>
        protected PcbNetTopologyConverter PcbNetTopologyConverter { get; } = new PcbNetTopologyConverter();

        public PcbRuleRoutingTopologyComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleRoutingTopology";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // The metadata keeps the enum's ToString name, alongside the converter's display text.
            this.RegisterProperty<RT_PCB.TNetTopology>("NetTopology",
                obj => obj.GetState_Topology(),
                converter: PcbNetTopologyConverter, getPropertyMetadataFunc: obj => obj.GetState_Topology().ToString());
        }
    }
}
