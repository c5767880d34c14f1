/*
 * Compares permitted-layer rules by reducing the permitted layer set to two flags, one for the top
 * layer and one for the bottom layer.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using System;

namespace TeldeZa.Pcb.Comparison.Rules
{
	internal class PcbRulePermitedLayersComparer<TObj> : PcbRuleComparer<TObj> where TObj : RT_PCB.IPCB_PermittedLayersRule
	{
		public PcbRulePermitedLayersComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

		protected override string GetKind(TObj obj)
		{
			return "RulePermittedLayers";
		}

		public override void RegisterProperties()
		{
			base.RegisterProperties();
			// Tests the collection's values, not its keys, for each layer constant. Any other
			// layer in the set does not affect these two properties.
			RegisterProperty("TopLayerPermitted", obj => obj.GetState_PermittedLayers().ContainsValue(RT_PCB.TV6_Layer.eV6_TopLayer));
			RegisterProperty("BottomLayerPermitted", obj => obj.GetState_PermittedLayers().ContainsValue(RT_PCB.TV6_Layer.eV6_BottomLayer));
		}
	}


}
