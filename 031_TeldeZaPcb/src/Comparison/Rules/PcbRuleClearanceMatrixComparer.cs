/*
 * Each rule becomes a flat sequence of items that is matched against the other rule's sequence.
 * GetItems walks the scope-pair cells, then the default same-net cell, then each scope's same-net
 * cell. GetCellItems expands every cell into its all-layers item and its layer entries.
 * CompareItems pairs the two sequences through the item comparer's matching methods and gathers
 * every pair's differences under "Items".
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Comparison.Rules;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Compares clearance matrix rules: the rule's own properties, its scope lists (a hash to
    /// compare, the list itself as metadata for the appliers), and one item per matrix cell and
    /// layer entry, matched by scopes and layer.
    /// </summary>
    internal class PcbRuleClearanceMatrixComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : IPCB_ClearanceMatrixConstraint
    {
        private readonly IObjectComparer itemComparer;

        public PcbRuleClearanceMatrixComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
            // One item comparer serves every comparison this rule comparer makes; CompareItems
            // uses it both to match items and to compare the matched pairs.
            itemComparer = new ClearanceMatrixRuleItemComparer<ClearanceMatrixRuleItem>(parent, context);
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleClearanceMatrix";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty<string>("ClearanceMatrixScopes", obj => obj.GetRuleScopesHash(), null, null,
                obj => JsonConvert.SerializeObject(PcbRulesHelper.CollectRuleScopes(obj)));
            RegisterProperty<string>("ClearanceMatrixSameNetScopes", obj => obj.GetSameNetScopesHash(), null, null,
                obj => JsonConvert.SerializeObject(PcbRulesHelper.CollectSameNetScopes(obj)));
        }

        protected override CollectionPropertyDifference CompareItems(TObj obj1, TObj obj2)
        {
            // The result stays null unless AddCollectionPropertyDifference, which gets it by
            // reference, sets it for some pair.
            CollectionPropertyDifference result = null;
            CollectionMatcher<ClearanceMatrixRuleItem> matcher = new ObjectListsMatcher<ClearanceMatrixRuleItem>(itemComparer.MatchingMethodsProvider);
            foreach (ObjectPair<ClearanceMatrixRuleItem> pair in matcher.Match(GetItems(obj1), GetItems(obj2)))
                AddCollectionPropertyDifference(ref result, itemComparer.Compare(pair.Obj1, pair.Obj2), "Items");
            return result;
        }

        /// <summary>
        /// The cells between two scopes (each pair once), then the same-net cells ("All" is the
        /// default same-net rule); each cell gives its all-layers item and its layer entries.
        /// </summary>
        private IEnumerable<ClearanceMatrixRuleItem> GetItems(TObj rule)
        {
            // A null rule gives an empty sequence rather than throwing.
            if (rule == null)
                yield break;

            List<ClearanceMatrixRuleScope> scopes = PcbRulesHelper.CollectRuleScopes(rule);
            IPCB_ClearanceMatrixInfrastructure matrix = rule.GetState_ClearanceRulesInfrastructure();
            for (int i = 0; i < scopes.Count; ++i)
            {
                // Starting j at i visits each unordered pair of scopes once, a scope with itself
                // included; three scopes give 3 + 2 + 1 = 6 cells.
                for (int j = i; j < scopes.Count; ++j)
                {
                    IPCB_ClearanceConstraint cell = matrix.GetCellRule(scopes[i].Name, scopes[i].Type, scopes[j].Name, scopes[j].Type);
                    foreach (ClearanceMatrixRuleItem item in GetCellItems(cell, scopes[i], scopes[j]))
                        yield return item;
                }
            }

            // The default same-net cell has no scope of its own, so it is keyed by a made-up "All"
            // scope of type mtNone and no second scope.
            ClearanceMatrixRuleScope all = new ClearanceMatrixRuleScope { Name = "All", Type = TMatrixItemType.mtNone };
            foreach (ClearanceMatrixRuleItem item in GetCellItems(rule.GetState_DefaultSameClearanceRule(), all, null))
                yield return item;

            IPCB_ClearanceMatrixInfrastructure sameNetMatrix = rule.GetState_SameClearanceRulesInfrastructure();
            foreach (ClearanceMatrixRuleScope scope in PcbRulesHelper.CollectSameNetScopes(rule))
            {
                // A same-net cell pairs a scope with itself and is read from the same-net matrix,
                // not the scope-pair matrix.
                IPCB_ClearanceConstraint cell = sameNetMatrix.GetCellRule(scope.Name, scope.Type, scope.Name, scope.Type);
                foreach (ClearanceMatrixRuleItem item in GetCellItems(cell, scope, null))
                    yield return item;
            }
        }

        /// <summary>
        /// The cell itself is the all-layers item (the multi-layer key the appliers read so); the
        /// outer, inner and single signal layer entries follow where the cell holds one.
        /// </summary>
        private IEnumerable<ClearanceMatrixRuleItem> GetCellItems(IPCB_ClearanceConstraint cell, ClearanceMatrixRuleScope scope1, ClearanceMatrixRuleScope? scope2)
        {
            // A missing cell adds nothing, not even its all-layers item.
            if (cell == null)
                yield break;

            yield return new ClearanceMatrixRuleItem(cell, scope1, scope2,
                new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.eSpecificLayer, Layer = TV6_Layer.eV6_MultiLayer.ToV7_Layer() });

            // Only gap-by-layer constraints carry per-layer entries; any other cell gives just its
            // all-layers item.
            if (!(cell is IPCB_ClearanceGapByLayerConstraint byLayer))
                yield break;

            List<TGapByLayerInfoKey> keys = new List<TGapByLayerInfoKey>
            {
                new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.eOuterLayers },
                new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.eInnerLayers }
            };
            // The keys are checked in a fixed order: outer layers, inner layers, then each signal
            // layer in the order IterateSignalLayers gives. With four signal layers that makes six
            // keys.
            EdpHelper.IterateSignalLayers(layer => keys.Add(new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.eSpecificLayer, Layer = layer }));

            foreach (TGapByLayerInfoKey key in keys)
            {
                IPCB_ClearanceConstraint layerRule = byLayer.GetState_RuleOnLayer(key);
                // Only keys that hold a rule give an item, so a cell with no layer overrides gives
                // just its all-layers item.
                if (layerRule != null)
                    yield return new ClearanceMatrixRuleItem(layerRule, scope1, scope2, key);
            }
        }
    }
}
