/*
 * Collects minimum, maximum and preferred widths for each layer from a physical rule set, together
 * with a scope query, and copies them onto a max/min width constraint.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Importers.Allegro.RuleResult;


namespace Melnotro.Importers.Allegro.RulesTranslator.RuleTypes
{

	internal class WidthRule
	{
		private readonly string query;
		private readonly List<WidthRulePerLayer> layerRules = new();

		public WidthRule(string readName, string query, TAllegroPhysicalRuleSet ruleSet, Basic.TV7_Layer[] layers)
		{
			this.query = query;
			Name = readName == null ? "Width" : $"Width for {readName}";
			// Layer i is paired with the rule set's widths at index i, so the layers array must
			// follow the rule set's layer order.
			for (int i = 0; i < layers.Length; i++)
			{
				var layer = layers[i];
				this.layerRules.Add(new WidthRulePerLayer(
					layer,
					ruleSet.GetMinWidth(i),
					ruleSet.GetMaxWidth(i),
					ruleSet.GetPreferredWidth(i)
				));
			}
		}

		public string Name { get; }
		

		public void WriteToRule(RT_PCB.IPCB_MaxMinWidthConstraint rule)
		{
			foreach (var layerRule in layerRules)
			{
				rule.SetState_MinWidth(layerRule.Layer, layerRule.MinWidth);
				rule.SetState_MaxWidth(layerRule.Layer, layerRule.MaxWidth);
				rule.SetState_FavoredWidth(layerRule.Layer, layerRule.PreferredWidth);
			}

			rule.SetState_Scope1Expression(query);
			// The default name "Width" (used when readName is null) is not written, which leaves
			// the constraint's own name in place.
			if (Name != "Width")
				rule.SetState_Name(Name);
		}

		/// <summary>
		/// Equality and hashing use only the per-layer widths in order. Two rules with different
		/// names or queries but the same widths count as equal.
		/// </summary>
		public override bool Equals(object? obj)
		{
			return obj is WidthRule rule &&
				   layerRules.SequenceEqual(rule?.layerRules!);
		}

		public override int GetHashCode()
		{
			var hash = new HashCode();
			foreach (var rule in layerRules) 
				hash.Add(rule);
			return hash.ToHashCode();
		}
	}
}
