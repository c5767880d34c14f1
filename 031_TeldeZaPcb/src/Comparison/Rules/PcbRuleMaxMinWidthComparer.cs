/*
 * Compares max/min width rules. Each rule gets a fixed kind string, and its per-layer widths,
 * impedance settings and connected-copper flag are registered as named properties after the base
 * ones. Width text is built per layer from the rule's own board. The impedance profile id is
 * resolved to a display name through that same board.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Helpers;


namespace TeldeZa.Pcb.Comparison.Rules
{
	internal class PcbRuleMaxMinWidthComparer<TObj> : PcbRuleComparer<TObj> where TObj: RT_PCB.IPCB_MaxMinWidthConstraint
	{
		public PcbRuleMaxMinWidthComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

		protected override string GetKind(TObj obj)
		{
			return "RuleMaxMinWidth";
		}

		/// <summary>
		/// Looks up the rule's impedance profile on its board and returns its display name. Returns
		/// null when the rule has no board or no profile matches the id.
		/// </summary>
		private string? GetImpedanceProfileName(TObj obj)
		{
			RT_PCB.IPCB_Board? board = obj.GetState_Board();
			if (board == null)
				return null;

			return board.GetImpedanceProfileById(obj.GetState_ImpedanceProfileId())?.GetState_DisplayName();
		}

		public override void RegisterProperties()
		{
			base.RegisterProperties();
			// Each width property reads every layer's value through GetWidthByLayerAsString on the
			// rule's board. The two lambdas differ only in the final flag: true for the value
			// getter and false for the last argument.
			RegisterProperty("MinWidth", obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_MinWidth(l), true), null, null, obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_MinWidth(l), false));
			RegisterProperty("MaxWidth", obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_MaxWidth(l), true), null, null, obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_MaxWidth(l), false));
			RegisterProperty("PreferredWidth", obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_FavoredWidth(l), true), null, null, obj => GetWidthByLayerAsString(obj.GetState_Board(), l => obj.GetState_FavoredWidth(l), false));
			RegisterProperty("UseImpedanceProfile", obj => obj.GetState_ImpedanceDriven());
			// When a user-facing form is requested this returns the profile name, otherwise the
			// raw id. The metadata always carries the id, so it stays available even when the name
			// resolves to null.
			RegisterProperty("ImpedanceProfile", (obj, userRepresentation) => userRepresentation ? GetImpedanceProfileName(obj) : obj.GetState_ImpedanceProfileId(), getPropertyMetadataFunc: obj => obj.GetState_ImpedanceProfileId());
			RegisterProperty("MinImpedance", obj => obj.GetState_MinImpedance(), Parent.ImpedanceComparer, Parent.ImpedanceConverter, obj => obj.GetState_MinImpedance().ToStringInvariant());
			RegisterProperty("MaxImpedance", obj => obj.GetState_MaxImpedance(), Parent.ImpedanceComparer, Parent.ImpedanceConverter, obj =>  obj.GetState_MaxImpedance().ToStringInvariant());
			RegisterProperty("PreferredImpedance", obj => obj.GetState_FavoredImpedance(), Parent.ImpedanceComparer, Parent.ImpedanceConverter, obj => obj.GetState_FavoredImpedance().ToStringInvariant());
			RegisterProperty("CheckPhysicallyConnected", obj => obj.GetState_CheckConnectedCopper());
		}
	}


}
