/*
 * Wraps each net-group layer rule in a ConstraintNetGroupLayerRuleAdapter, copying its layer type,
 * layer id, target scope and attributes and attaching the shared owner document adapter, editor
 * and change callback. The result keeps the input order and is empty when there are no rules.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors
{
    public static class ConstraintNetGroupLayerRulesAdaptersCollector
    {
        public static List<ConstraintNetGroupLayerRuleAdapter> Collect(IEnumerable<IConstraintNetGroupLayerRule> rules, DocumentFlattenedAdapter ownerDocumentAdapter,
            IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange)
        {
            var layerRuleAdapters = new List<ConstraintNetGroupLayerRuleAdapter>();
            foreach (var rule in rules)
            {
                var layerRuleAdapter = new ConstraintNetGroupLayerRuleAdapter(
                    rule.LayerType, rule.LayerId, rule.ToScope, rule.Attributes, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange);
                layerRuleAdapters.Add(layerRuleAdapter);
            }
            return layerRuleAdapters;
        }
    }
}
