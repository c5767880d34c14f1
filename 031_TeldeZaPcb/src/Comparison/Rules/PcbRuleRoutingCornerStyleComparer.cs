/*
 * Registers the routing corner style properties: the style enum plus the minimum and maximum
 * setback, on top of the base rule properties.
 */
using System;
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleRoutingCornerStyleComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_RoutingCornerStyleRule
    {
        public PcbRuleRoutingCornerStyleComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleRoutingCornerStyle";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // The enum value is compared directly; the parent's converter formats it for display,
            // and its ToString name is kept as metadata.
            this.RegisterProperty<RT_PCB.TCornerStyle>("RoutingCornerStyle",
                obj => obj.GetState_Style(),
                converter: Parent.CornerStyleConverter, getPropertyMetadataFunc: obj => obj.GetState_Style().ToString());

            // Setbacks are compared as raw integer coordinates, so even a one-unit change counts
            // as a difference. SizeConverter and DiffHelper turn the coordinate into readable size
            // text only for display and metadata.
            this.RegisterProperty<int>("MinSetBack",
                obj => obj.GetState_MinSetBack(),
                converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MinSetBack()));

            this.RegisterProperty<int>("MaxSetBack",
                obj => obj.GetState_MaxSetBack(),
                converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MaxSetBack()));
        }
    }
}
