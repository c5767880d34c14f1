/*
 * Holds one cell of a clearance matrix rule: the rule object, one or two scopes and a layer key.
 * Handle joins the scopes and the layer key name, so a null Scope2 leaves an empty slot between
 * two hyphens, and Name reuses that text.
 */
using TeldeZa.Contracts.Comparison.Rules;
using TeldeZa.Helpers;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class ClearanceMatrixRuleItem
    {
        public IPCB_ClearanceConstraint Rule { get; set; }
        public ClearanceMatrixRuleScope Scope1 { get; set; }
        public ClearanceMatrixRuleScope? Scope2 { get; set; }
        public TGapByLayerInfoKey LayerKey { get; set; }

        public ClearanceMatrixRuleItem(IPCB_ClearanceConstraint rule, ClearanceMatrixRuleScope scope1, ClearanceMatrixRuleScope? scope2, TGapByLayerInfoKey layerKey)
        {
            Rule = rule;
            Scope1 = scope1;
            Scope2 = scope2;
            LayerKey = layerKey;
        }

        public string Handle
        {
            get
            {
                return $"{Scope1}-{Scope2}-{LayerKey.GetLayerInfoKeyName()}";
            }
        }

        public string Name
        {
            get
            {
                return Handle;
            }
        }
    }
}
