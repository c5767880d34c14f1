/*
 * Adds one setting to the shared rule comparison for layer-pair rules: whether layer pairs are
 * enforced, read as a boolean after the base class has registered its own properties. These rules
 * carry the kind "RuleLayerPair".
 */
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{

    //======================================================================
    /// <summary>
    /// Compares a PcbRuleLayerPairs
    /// </summary>
    internal class PcbRuleLayerPairsComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_LayerPairsRule
    {
        //==================================================================
        public PcbRuleLayerPairsComparer(
            PcbComparer parent,
            IComparisonContext context)
            :
            base(parent, context)
        {
        }

        //==================================================================
        protected override string GetKind(TObj obj)
        {
            return "RuleLayerPair";
        }

        //==================================================================
        public override void RegisterProperties()
        {
            // Runs first so the inherited properties are registered ahead of the flag; without
            // this call only EnforceLayerPairs would be registered here.
            base.RegisterProperties();

            RegisterProperty<bool>(
                "EnforceLayerPairs",
                obj => obj.GetState_EnforceLayerPairs());
        }
    };
}
