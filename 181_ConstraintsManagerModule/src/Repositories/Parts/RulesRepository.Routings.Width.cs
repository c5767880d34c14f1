/*
 * Copies width rules and edits their trace widths at one of three scopes: every layer of every
 * stack, a single per-layer entry, or an impedance profile that pins each matching layer to one
 * width. Per-layer entries live in LayerStackToLayerDataMap, keyed first by layer stack and then
 * by a uint layer id. Every setter ends by passing the rule to SetSourceBoard, except the
 * impedance-profile method when it receives null.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Interfaces.Extenstions;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.Module.Repositories.Parts
{
    public partial class RulesRepository
    {
        /// <summary>
        /// The clone keeps the source's Connected flag, impedance profile and layer stack. It then
        /// copies minimum, preferred and maximum only for stack and layer pairs already present in
        /// its own map. Pairs missing there are skipped.
        /// </summary>
        private IRuleData CloneWidthRule(IRuleData ruleData)
        {
            WidthData rule = (WidthData)ruleData;
            WidthData clone = (WidthData)CreateRule(RuleType.Width);
            clone.Comment = ruleData.Comment;
            clone.Connected = rule.Connected;
            clone.UpdateImpedanceProfile(rule.Impedance, rule.UseImpedanceProfile);
            clone.LayerStack = rule.LayerStack;
            foreach (var layerStackSet in rule.LayerStackToLayerDataMap)
            {
                if (clone.LayerStackToLayerDataMap.TryGetValueOfType<ILayerStackData, IReadOnlyDictionary<uint, IWidthByLayerData>, Dictionary<uint, IWidthByLayerData>>(layerStackSet.Key, out var layerId2Width))
                {
                    foreach (var item in layerStackSet.Value)
                    {
                        WidthByLayerData cloneWidth;
                        if (layerId2Width.TryGetValueOfType<uint, IWidthByLayerData, WidthByLayerData>(item.Key, out cloneWidth))
                        {
                            cloneWidth.Minimum = item.Value.Minimum;
                            cloneWidth.Preferred = item.Value.Preferred;
                            cloneWidth.Maximum = item.Value.Maximum;
                        }
                    }
                }
            }
            clone.SrcBoardName = ruleData.SrcBoardName;
            return clone;
        }

        /// <summary>
        /// Writes one minimum to every per-layer entry on every stack, replacing any per-layer
        /// values. An empty map changes nothing, but SetSourceBoard still runs. Each entry must be
        /// a WidthByLayerData, or the cast throws InvalidCastException.
        /// </summary>
        public void WidthSetMinimum(IWidthData ruleData, LengthValue value)
        {
            foreach (var layer in ruleData.LayerStackToLayerDataMap.Values.SelectMany(map =>map.Values)) 
            {
                ((WidthByLayerData)layer).Minimum = value;
            }
            SetSourceBoard(ruleData);
        }

        public void WidthSetPreferred(IWidthData ruleData, LengthValue value)
        {
            foreach (var layer in ruleData.LayerStackToLayerDataMap.Values.SelectMany(map => map.Values))
            {
                ((WidthByLayerData)layer).Preferred = value;
            }
            SetSourceBoard(ruleData);
        }

        public void WidthSetConnected(IWidthData ruleData, bool value)
        {
            ((WidthData)ruleData).Connected = value;
            SetSourceBoard(ruleData);
        }

        public void WidthSetMaximum(IWidthData ruleData, LengthValue value)
        {
            foreach (var layer in ruleData.LayerStackToLayerDataMap.Values.SelectMany(map => map.Values))
            {
                ((WidthByLayerData)layer).Maximum = value;
            }
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// Follows the same pattern as DiffPairsSetImpedanceProfile but covers width only. Each
        /// layer with an enabled, valid segment gets TraceWidth as its minimum, preferred and
        /// maximum. For example, a 0.127 mm segment turns 0.1, 0.15 and 0.2 into 0.127 for all
        /// three.
        /// </summary>
        public void WidthSetImpedanceProfile(IWidthData ruleData, IImpedanceProfileData profileData)
        {
            WidthData rule = (WidthData)ruleData;
            // A null profile goes to UpdateImpedanceProfile with a false flag. The method then
            // returns before any layer changes or SetSourceBoard runs.
            rule.UpdateImpedanceProfile(profileData, profileData != null);
            if (profileData is null)
                return;

            foreach (var stackToLayerData in rule.LayerStackToLayerDataMap)
            {
                if (profileData.TransmissionLinesForStack.ContainsKey(stackToLayerData.Key.Id))
                {
                    // Duplicate LayerId values in one stack's segment list would make ToDictionary
                    // throw ArgumentException.
                    var layerToImpedanceSegment = profileData.TransmissionLinesForStack[stackToLayerData.Key.Id].ToDictionary(x => x.LayerId);
                    foreach (var layerData in stackToLayerData.Value)
                    {
                        if (layerToImpedanceSegment.TryGetValue(layerData.Key, out var segment) && segment.IsEnabled && segment.IsValid)
                        {
                            var width = (WidthByLayerData)layerData.Value;
                            width.Preferred = segment.TraceWidth;
                            width.Minimum = segment.TraceWidth;
                            width.Maximum = segment.TraceWidth;
                        }
                    }
                }
            }

            SetSourceBoard(ruleData);
        }

        public void WidthSetLayerStack(IWidthData ruleData, ILayerStackData layerStack)
        {
            ((WidthData)ruleData).LayerStack = layerStack;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// Each of the three per-layer setters changes one entry and reports the change through the
        /// entry's owning Rule. A value set for all layers by WidthSetMinimum and its siblings is
        /// overwritten here for this one layer only.
        /// </summary>
        public void SetWidthByLayerMinimum(IWidthByLayerData widthByLayerData, LengthValue value)
        {
            ((WidthByLayerData)widthByLayerData).Minimum = value;
            SetSourceBoard(widthByLayerData.Rule);
        }

        public void SetWidthByLayerPreferred(IWidthByLayerData widthByLayerData, LengthValue value)
        {
            ((WidthByLayerData)widthByLayerData).Preferred = value;
            SetSourceBoard(widthByLayerData.Rule);
        }

        public void SetWidthByLayerMaximum(IWidthByLayerData widthByLayerData, LengthValue value)
        {
            ((WidthByLayerData)widthByLayerData).Maximum = value;
            SetSourceBoard(widthByLayerData.Rule);
        }
    }
}
