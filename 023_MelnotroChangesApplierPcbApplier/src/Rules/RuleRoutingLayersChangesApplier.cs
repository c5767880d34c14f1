/*
 * Applies the RoutingLayers property of a routing layers rule by parsing the text in the
 * property's metadata. The text is either one global "name=bool" that applies to every signal
 * layer on the rule's board, or a comma list of "layerId=bool" items, each of which sets one
 * layer. SetRuleProperty passes the rule's board and a per-layer setter into
 * SetEnabledLayersValue, which picks the form and calls the setter for each layer.
 */
namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
	using Basic;
	using RT_ClientServerInterface;
	using RT_Comparison.Interfaces;
	using RT_LoggerInterfaces;
	using RT_PCB;
	using System;
	using System.Linq;

	internal class RuleRoutingLayersChangesApplier : BaseRuleChangesApplier
	{
		public RuleRoutingLayersChangesApplier(IClient client, ILogger? logger = null)
			: base(client, logger)
		{
		}

		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "RuleRoutingLayers";
		}

		/// <summary>
		/// Accepts any text with exactly one '=' whose right side parses as a bool. The left side
		/// is not checked, so "All = False" gives enabled false. If the bool fails to parse,
		/// enabled ends up false along with the result.
		/// </summary>
		private bool ParseAllBoolValue(string item, out bool enabled)
		{
			enabled = true;

			var parsed = item?.Split('=').ToArray();
			if (parsed is not { Length: 2 })
			{
				return false;
			}

			if (!bool.TryParse(parsed[1]?.Trim(), out enabled))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Both sides must parse: "3=true" yields layer ID 3, enabled true. On failure the out
		/// layer stays the converted eV6_NoLayer value.
		/// </summary>
		private bool ParseLayerBoolValue(string item, out TV7_Layer layer, out bool enabled)
		{
			layer = TeldeZa.Helpers.EdpHelper.ToV7_Layer(TV6_Layer.eV6_NoLayer);
			enabled = true;

			var parsed = item?.Split('=').ToArray();
			if (parsed is not { Length: 2 })
			{
				return false;
			}

			if (!int.TryParse(parsed[0]?.Trim(), out var layerId))
			{
				return false;
			}

			if (!bool.TryParse(parsed[1]?.Trim(), out enabled))
			{
				return false;
			}

			layer = new TV7_Layer { ID = (uint)layerId };
			return true;
		}

		private bool SetEnabledLayersValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, IPCB_Board board, Action<TV7_Layer, bool> setEnabledLayerCallback)
		{
			// Empty or null metadata is logged through LogWithCallback as an invalid argument and
			// rejected before any layer is touched.
			if (string.IsNullOrEmpty(propValue.GetMetadata()))
			{
				LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
				return false;
			}

			// The global form is tried first, except when the lone item is an "id=bool" layer
			// item, which is handled by the list form below.
			if (!ParseLayerBoolValue(propValue.GetMetadata(), out _, out _) && ParseAllBoolValue(propValue.GetMetadata(), out var all))
			{
				// Every signal layer from the board's iterator gets the same flag, so "all=false"
				// disables routing on each one.
				var iterator = board.SignalLayerIterator();
				while (iterator.Next())
				{
					var layer = iterator.LayerObject();
					setEnabledLayerCallback(layer.V7_LayerID(), all);
				}
				return true;
			}

			// List form: for example, "all=true, 1=false" has two '=' signs and so fails the
			// global form. Here "all=true" fails the int parse and is skipped, and only layer 1 is
			// set to false. Items that fail to parse are skipped, and the method still returns
			// true.
			var items = propValue.GetMetadata().Split(',').Select(s => s.Trim()).ToArray();
			foreach (var item in items)
			{
				if (ParseLayerBoolValue(item, out var layer, out var enabled))
				{
					setEnabledLayerCallback(layer, enabled);
				}
			}

			return true;
		}

		public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
		{
			if (rule is not IPCB_RoutingLayersRule routingRule)
			{
				return false;
			}

			switch (propValue.GetName())
			{
				case "RoutingLayers":
					// The rule's own board is passed so that the global form can enumerate its
					// signal layers.
					if (SetEnabledLayersValue(changes, propValue, routingRule.GetState_Board(),
						(layer, value) => routingRule.SetState_RoutingLayers(layer, value)))
					{
						return true;
					}
					break;
			}

			return false;
		}
	}
}
