/*
 * Applies edits to differential-pair routing rules and their per-layer entries, then passes the
 * affected rule to SetSourceBoard. An edit can change one per-layer entry or every entry on one
 * layer stack. An impedance profile can also fix width and gap on each layer that has an enabled,
 * valid segment. Most methods cast their interface arguments to the module's concrete
 * DiffPairsRoutingData or DiffPairsRoutingByLayerData types. The per-layer setters reach the
 * owning rule through the entry's Rule property.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using System.Linq;

namespace ConstraintsManager.Module.Repositories.Parts
{
    public partial class RulesRepository
    {
        /// <summary>
        /// Records the profile on the rule, then pins each matching layer so that its minimum,
        /// preferred and maximum width all equal TraceWidth, and its three gaps all equal TraceGap.
        /// </summary>
        public void DiffPairsSetImpedanceProfile(IDiffPairsRoutingData ruleData, IImpedanceProfileData impedance)
        {
            var rule = (DiffPairsRoutingData)ruleData;
            // The flag is true only when a profile is given, so a null profile reaches
            // UpdateImpedanceProfile together with a false flag.
            rule.UpdateImpedanceProfile(impedance, impedance != null);

            // With no profile there is nothing to copy, so every layer keeps its values and
            // SetSourceBoard is not called on this path.
            if (impedance is null)
                return;

            foreach (var stackToLayerData in rule.LayerStackToLayerDataMap)
            {
                // The profile keys transmission lines by stack Id, while the rule keys them by the
                // stack object, so the match goes through Key.Id. Stacks with no lines in the
                // profile are left as they were.
                if (impedance.TransmissionLinesForStack.ContainsKey(stackToLayerData.Key.Id))
                {
                    // Indexing by LayerId gives each rule layer a single lookup. Duplicate LayerId
                    // values in one stack's list would make ToDictionary throw ArgumentException.
                    var layerToImpedanceSegment = impedance.TransmissionLinesForStack[stackToLayerData.Key.Id].ToDictionary(x => x.LayerId);
                    foreach (var layerData in stackToLayerData.Value)
                    {
                        // Example: stack 7 has segments for layers 1 and 2, and layer 2's segment
                        // is disabled, while the rule holds layers 1, 2 and 3. Only layer 1 is
                        // overwritten. Layer 2 fails IsEnabled and layer 3 has no segment, so both
                        // keep their limits.
                        if (layerToImpedanceSegment.TryGetValue(layerData.Key, out var segment) && segment.IsEnabled && segment.IsValid)
                        {                            
                            var diffPairsByLayerData = (DiffPairsRoutingByLayerData)layerData.Value;
                            // Setting all three bounds to one value, such as 0.1 mm, narrows the
                            // range to that single value. The gap lines do the same with TraceGap.
                            diffPairsByLayerData.PreferredWidth = segment.TraceWidth;
                            diffPairsByLayerData.MinimumWidth = segment.TraceWidth;
                            diffPairsByLayerData.MaximumWidth = segment.TraceWidth;
                            diffPairsByLayerData.PreferredGap = segment.TraceGap;
                            diffPairsByLayerData.MinimumGap = segment.TraceGap;
                            diffPairsByLayerData.MaximumGap = segment.TraceGap;
                        }
                    }
                }
            }

            SetSourceBoard(ruleData);
        }

        public void DiffPairsSetLayerStack(IDiffPairsRoutingData ruleData, ILayerStackData layerStack)
        {
            ((DiffPairsRoutingData)ruleData).LayerStack = layerStack;
            SetSourceBoard(ruleData);
        }

        /// <summary>
        /// Each of the six per-layer setters changes one bound on a single entry. It then passes
        /// the entry's owning Rule, not the entry, to SetSourceBoard. Values are stored as given,
        /// and nothing here compares minimum, preferred and maximum.
        /// </summary>
        public void SetDiffPairByLayerMinimumWidth(IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value)
        {
            ((DiffPairsRoutingByLayerData)diffPairsByLayer).MinimumWidth = value;
            SetSourceBoard(diffPairsByLayer.Rule);
        }

        public void SetDiffPairByLayerPreferredWidth(IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value)
        {
            ((DiffPairsRoutingByLayerData)diffPairsByLayer).PreferredWidth = value;
            SetSourceBoard(diffPairsByLayer.Rule);
        }

        public void SetDiffPairByLayerMaximumWidth(IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value)
        {
            ((DiffPairsRoutingByLayerData)diffPairsByLayer).MaximumWidth = value;
            SetSourceBoard(diffPairsByLayer.Rule);
        }

        public void SetDiffPairByLayerMinimumGap(IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value)
        {
            ((DiffPairsRoutingByLayerData)diffPairsByLayer).MinimumGap = value;
            SetSourceBoard(diffPairsByLayer.Rule);
        }

        public void SetDiffPairByLayerPreferredGap(IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value)
        {
            ((DiffPairsRoutingByLayerData)diffPairsByLayer).PreferredGap = value;
            SetSourceBoard(diffPairsByLayer.Rule);
        }

        public void SetDiffPairByLayerMaximumGap(IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value)
        {
            ((DiffPairsRoutingByLayerData)diffPairsByLayer).MaximumGap = value;
            SetSourceBoard(diffPairsByLayer.Rule);
        }

        /// <summary>
        /// The six stack-wide setters share one pattern. When the stack is a key of the rule's map,
        /// every entry on it gets the same value, and OfType skips entries of other types instead
        /// of failing a cast. An unknown stack changes nothing, but SetSourceBoard still runs.
        /// </summary>
        public void DiffPairsOnStackSetMinimumWidth(IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value)
        {
            if (ruleData.LayerStackToLayerDataMap.ContainsKey(layerStack))
            {
                foreach (var layer in ruleData.LayerStackToLayerDataMap[layerStack].Values.OfType<DiffPairsRoutingByLayerData>())
                {
                    layer.MinimumWidth = value;
                }
            }
            SetSourceBoard(ruleData);
        }

        public void DiffPairsOnStackSetPreferredWidth(IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value)
        {
            if (ruleData.LayerStackToLayerDataMap.ContainsKey(layerStack))
            {
                foreach (var layer in ruleData.LayerStackToLayerDataMap[layerStack].Values.OfType<DiffPairsRoutingByLayerData>())
                {
                    layer.PreferredWidth = value;
                }
            }
            SetSourceBoard(ruleData);
        }

        public void DiffPairsOnStackSetMaximumWidth(IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value)
        {
            if (ruleData.LayerStackToLayerDataMap.ContainsKey(layerStack))
            {
                foreach (var layer in ruleData.LayerStackToLayerDataMap[layerStack].Values.OfType<DiffPairsRoutingByLayerData>())
                {
                    layer.MaximumWidth = value;
                }
            }
            SetSourceBoard(ruleData);
        }

        public void DiffPairsOnStackSetMinimumGap(IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value)
        {
            if (ruleData.LayerStackToLayerDataMap.ContainsKey(layerStack))
            {
                foreach (var layer in ruleData.LayerStackToLayerDataMap[layerStack].Values.OfType<DiffPairsRoutingByLayerData>())
                {
                    layer.MinimumGap = value;
                }
            }
            SetSourceBoard(ruleData);
        }

        public void DiffPairsOnStackSetPreferredGap(IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value)
        {
            if (ruleData.LayerStackToLayerDataMap.ContainsKey(layerStack))
            {
                foreach (var layer in ruleData.LayerStackToLayerDataMap[layerStack].Values.OfType<DiffPairsRoutingByLayerData>())
                {
                    layer.PreferredGap = value;
                }
            }
            SetSourceBoard(ruleData);
        }

        public void DiffPairsOnStackSetSetMaximumGap(IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value)
        {
            if (ruleData.LayerStackToLayerDataMap.ContainsKey(layerStack))
            {
                foreach (var layer in ruleData.LayerStackToLayerDataMap[layerStack].Values.OfType<DiffPairsRoutingByLayerData>())
                {
                    layer.MaximumGap = value;
                }
            }
            SetSourceBoard(ruleData);
        }
    }
}
