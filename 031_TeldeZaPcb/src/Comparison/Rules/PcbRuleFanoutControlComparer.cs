/*
 * Compares fanout-control rules on four settings: style, direction, BGA direction and BGA via
 * mode. Each setting gets its own converter, held by this comparer instead of the parent. Each
 * setting also stores its raw value's ToString text as metadata.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleFanoutControlComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_FanoutControlRule
    {
        /// <summary>
        /// Auto-property initializers run before the base constructor, so these converters already
        /// exist if RegisterProperties is reached from there. They are created once per comparer
        /// instance and reused for every registration.
        /// </summary>
        protected Converters.PcbFanoutStyleConverter PcbFanoutStyleConverter { get; } = new Converters.PcbFanoutStyleConverter();
        protected Converters.PcbFanoutDirectionConverter PcbFanoutDirectionConverter { get; } = new Converters.PcbFanoutDirectionConverter();
        protected Converters.PcbBGAFanoutDirectionConverter PcbBGAFanoutDirectionConverter { get; } = new Converters.PcbBGAFanoutDirectionConverter();
        protected Converters.PcbBGAFanoutViaModeConverter PcbBGAFanoutViaModeConverter { get; } = new Converters.PcbBGAFanoutViaModeConverter();

        public PcbRuleFanoutControlComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

        protected override string GetKind(TObj obj) => "RuleFanoutControl";

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // Each setting pairs the converter for its own type with metadata from ToString on the
            // same getter, so the metadata holds the unconverted text.
            RegisterProperty("FanoutStyle", obj => obj.GetState_FanoutStyle(), converter: PcbFanoutStyleConverter,
                getPropertyMetadataFunc: obj => obj.GetState_FanoutStyle().ToString());
            RegisterProperty("FanoutDirection", obj => obj.GetState_FanoutDirection(), converter: PcbFanoutDirectionConverter,
                getPropertyMetadataFunc: obj => obj.GetState_FanoutDirection().ToString());
            RegisterProperty("BGAFanoutDirection", obj => obj.GetState_BGAFanoutDirection(), converter: PcbBGAFanoutDirectionConverter,
                getPropertyMetadataFunc: obj => obj.GetState_BGAFanoutDirection().ToString());
            RegisterProperty("BGAFanoutViaMode", obj => obj.GetState_BGAFanoutViaMode(), converter: PcbBGAFanoutViaModeConverter,
                getPropertyMetadataFunc: obj => obj.GetState_BGAFanoutViaMode().ToString());
        }
    }
}
