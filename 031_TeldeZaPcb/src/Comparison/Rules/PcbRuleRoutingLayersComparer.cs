/*
 * Compares routing layer rules by turning the rule's per-layer enabled flags into one string. It
 * walks the board's signal layers in iterator order and either collapses a uniform result into a
 * single value or joins every layer as name=flag. The same walk builds both the compared value,
 * which uses layer names, and the metadata, which uses layer IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleRoutingLayersComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_RoutingLayersRule
    {
        public PcbRuleRoutingLayersComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleRoutingLayers";
        }

        /// <summary>
        /// Returns null when the rule has no board or the board yields no signal layers. Otherwise
        /// the string depends on iteration order, so a reordered layer stack changes the result.
        /// Example: layers L1=True and L2=False give "L1=True, L2=False", or by ID "1=True,
        /// 2=False".
        /// </summary>
        private string GetEnabledByLayerAsString(RT_PCB.IPCB_RoutingLayersRule rule, Func<Basic.TV7_Layer, bool> enabledCallback, bool userRepresentation)
        {
            RT_PCB.IPCB_Board board = rule.GetState_Board();
            if (board == null)
                return null;

            List<string> items = new List<string>();
            // The flags are kept apart from the formatted text so the uniformity check below does
            // not have to parse strings.
            List<bool> enabledItems = new List<bool>();
            var iterator = board.SignalLayerIterator();
            while (iterator.Next())
            {
                RT_PCB.IPCB_LayerObject layer = iterator.LayerObject();
                bool enabled = enabledCallback(layer.V7_LayerID());
                enabledItems.Add(enabled);
                if (userRepresentation)
                    items.Add($"{layer.GetState_LayerName()}={enabled}");
                else
                    items.Add($"{layer.V7_LayerID().ID}={enabled}");
            }

            if (items.Count == 0) return null;
            // if all items are enabled or disabled, returns just One value plus a note
            if (enabledItems.All(w => w == enabledItems[0]))
            {
                return userRepresentation ? $"All Signal Layers={enabledItems[0]}" : $"{enabledItems[0].ToString()}";
            }

            // Otherwise return all values
            return string.Join(", ", items);
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // The user form, with layer names, is what gets compared. The ID form is stored as
            // metadata, so renaming a layer alters the compared value but not the metadata.
            this.RegisterProperty<string>("RoutingLayers",
                obj => GetEnabledByLayerAsString(obj, (l) => obj.GetState_RoutingLayers(l), true),
                getPropertyMetadataFunc: obj => GetEnabledByLayerAsString(obj, (l) => obj.GetState_RoutingLayers(l), false));
        }
    }
}
