/*
 * Reads the scope items of a clearance-matrix constraint into sorted lists and reduces them to
 * SHA-256 strings, so constraints can be compared by scope set through one string. Both collectors
 * walk the same matrix-item enumerator; the rule-scope list also holds an extra "All" entry typed
 * mtNone. Sorting before the text is built keeps each hash independent of enumeration order.
 * IsAllLayers separately classifies gap-by-layer keys.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using TeldeZa.Contracts.Comparison.Rules;
using TeldeZa.Pcb.Helpers;
using RT_PCB;
using PCB;

namespace TeldeZa.Contracts.Helpers
{
    public static class PcbRulesHelper
    {
        /// <summary>
        /// "All" is added before sorting, so it ends up wherever the scope type's ordering puts it,
        /// not necessarily first.
        /// </summary>
        public static List<ClearanceMatrixRuleScope> CollectRuleScopes(IPCB_ClearanceMatrixConstraint rule)
        {
            List<ClearanceMatrixRuleScope> scopes = new()
            {
                new ClearanceMatrixRuleScope { Name = "All", Type = TMatrixItemType.mtNone }
            };
            var iter = rule.GetState_SameClearanceRulesInfrastructure().GetMatrixItemsEnumerator();
            while (iter.Next())
            {
                scopes.Add(new ClearanceMatrixRuleScope { Name = iter.ItemName(), Type = iter.ItemType() });
            }

            scopes.Sort();
            return scopes;
        }

        /// <summary>
        /// Same items as CollectRuleScopes without the "All" entry, so its hash covers one entry
        /// fewer.
        /// </summary>
        public static List<ClearanceMatrixRuleScope> CollectSameNetScopes(IPCB_ClearanceMatrixConstraint clearanceMatrix)
        {
            List<ClearanceMatrixRuleScope> scopes = new List<ClearanceMatrixRuleScope>();
            var iter = clearanceMatrix.GetState_SameClearanceRulesInfrastructure().GetMatrixItemsEnumerator();
            while (iter.Next())
            {
                scopes.Add(new ClearanceMatrixRuleScope { Name = iter.ItemName(), Type = iter.ItemType() });
            }

            scopes.Sort();
            return scopes;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string GetRuleScopesHash(this IPCB_ClearanceMatrixConstraint obj)
        {
            // Scope strings are joined with no separator, so the hash depends on each scope's
            // ToString format.
            StringBuilder sb = new();
            CollectRuleScopes(obj).ForEach(scope => sb.Append(scope.ToString()));
            return GeometryHasher.GetSHA256Hash(sb.ToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string GetSameNetScopesHash(this IPCB_ClearanceMatrixConstraint obj)
        {
            StringBuilder sb = new();
            CollectSameNetScopes(obj).ForEach(scope => sb.Append(scope.ToString()));
            return GeometryHasher.GetSHA256Hash(sb.ToString());
        }

        /// <summary>
        /// True only for a specific-layer key whose layer is a multi-layer; keys of any other layer
        /// type give false.
        /// </summary>
        public static bool IsAllLayers(this TGapByLayerInfoKey layerKey)
        {
            return layerKey.LayerType == TGapByLayerLayerEnum.eSpecificLayer && new V7_Layer(layerKey.Layer).IsMultiLayer();
        }
    }
}
