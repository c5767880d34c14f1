/*
 * Registers the via style limits (minimum, maximum and preferred hole size and via size) plus the
 * via template flag. Each size is compared as a raw integer coordinate and only converted to size
 * text for display and metadata.
 */
using System;
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleRoutingViaStyleComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_RoutingViaStyleRule
    {
        public PcbRuleRoutingViaStyleComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleRoutingViaStyle";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // The registered names say "HoleSize" and "Size", while the getters read hole width
            // and width. Keep each name paired with its own getter, because the names are what
            // differences are reported under.
            this.RegisterProperty<int>("MinHoleSize",
                obj => obj.GetState_MinHoleWidth(),
                converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MinHoleWidth()));

            this.RegisterProperty<int>("MaxHoleSize",
                obj => obj.GetState_MaxHoleWidth(),
                converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MaxHoleWidth()));

            // The getter spelling "Prefered" comes from the rule interface and is left as it is,
            // while the registered name uses "Preferred".
            this.RegisterProperty<int>("PreferredHoleSize",
                obj => obj.GetState_PreferedHoleWidth(),
                converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_PreferedHoleWidth()));

            this.RegisterProperty<int>("MinSize",
                obj => obj.GetState_MinWidth(),
                converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MinWidth()));

            this.RegisterProperty<int>("MaxSize",
                obj => obj.GetState_MaxWidth(),
                converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MaxWidth()));

            this.RegisterProperty<int>("PreferredSize",
                obj => obj.GetState_PreferedWidth(),
                converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_PreferedWidth()));

            // A plain bool with no converter is compared and shown as is.
            this.RegisterProperty<bool>("UseViaTemplates",
                obj => obj.GetState_UseViaTemplates());
        }
    }
}
