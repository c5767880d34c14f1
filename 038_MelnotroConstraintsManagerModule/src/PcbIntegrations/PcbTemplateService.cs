/*
 * Brings the rules of a constraint set up to date with the current board data from a
 * PcbDataProvider. ActualizeConstraintSetData dispatches each rule by its RuleType to a private
 * sync method for width, differential-pair, routing-layer, via-template and return-path rules, and
 * leaves any other rule untouched. Most sync methods take a snapshot of the entries the rule
 * already holds and walk the provider's current items. They keep matches found by identifier, add
 * entries for new items and finally remove the snapshot entries that nothing matched. Selected
 * impedances are looked up again by Id in a freshly fetched list.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Routing;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    public static class PcbTemplateService
    {
        #region Public methods

        public static void ActualizeConstraintSetData(PcbDataProvider dataProvider, IConstraintSetData constraintSet)
        {
            // Each rule is changed in place, so callers see the synced data through the same
            // constraint set object.
            foreach (var rule in constraintSet.Rules)
            {
                switch (rule.RuleType)
                {
                    case RuleType.Width:
                    {
                        // The RuleType value decides the cast, so a rule whose RuleType does not
                        // match its runtime class fails here with an InvalidCastException.
                        var widthData = (WidthData) rule;
                        ActualizeWidthData(dataProvider, widthData);
                        break;
                    }

                    case RuleType.DiffPairsRouting:
                    {
                        var diffPairRouting = (DiffPairsRoutingData) rule;
                        ActualizeDiffPairsRoutingData(dataProvider, diffPairRouting);
                        break;
                    }

                    case RuleType.RoutingLayers:
                    {
                        var routingLayersData = (RoutingLayersData) rule;
                        ActualizeRoutingLayersData(dataProvider, routingLayersData);
                        break;
                    }

                    case RuleType.RoutingVias:
                    {
                        var viaStyle = (RoutingViasData) rule;
                        ActualizeRoutingViasDataSetData(dataProvider, viaStyle);
                        break;
                    }

                    case RuleType.ReturnPath:
                    {
                        var returnPath = (ReturnPathData) rule;
                        ActualizeReturnPathDataSetData(dataProvider, returnPath);
                        break;
                    }
                }
            }
        }
        #endregion

        #region Private methods

        private static void ActualizeReturnPathDataSetData(PcbDataProvider dataProvider, ReturnPathData returnPath)
        {
            // The current selection is kept before the list is cleared so that it can be matched
            // by Id against the new impedance objects afterwards.
            var storedImpedance = returnPath.Impedance;
            returnPath.Impedances.Clear();
            var impedances = dataProvider.GetImpedances().ToList();
            returnPath.Impedances.AddRange(impedances);

            // The selection becomes the provider's impedance with the same Id, or null when that
            // Id no longer exists or nothing was selected.
            returnPath.Impedance = storedImpedance != null 
                ? impedances.FirstOrDefault(x => x.Id == storedImpedance.Id)
                : null;
        }

        private static void ActualizeRoutingViasDataSetData(PcbDataProvider dataProvider, RoutingViasData viaStyle)
        {
            // The copy works as a to-remove list: each template the provider still reports is
            // taken out of it, so at the end it holds only stale templates.
            var viasTemplates = viaStyle.Templates.ToList();
            foreach (var objectTemplate in dataProvider.GetObjectTemplates(false))
            {
                var template = viasTemplates.FirstOrDefault(x => x.TemplateId == objectTemplate.Id);
                if (template == null)
                {
                    // Templates that the rule does not know yet are added disabled and take their
                    // name, description and library from the provider's template.
                    var newTemplate = new RoutingViasTemplateData(viaStyle)
                                         {
                                             TemplateId = objectTemplate.Id,
                                             Name = objectTemplate.Name,
                                             Description = objectTemplate.Description,
                                             Library = objectTemplate.Source,
                                             IsEnabled = false
                                         };
                    newTemplate.ResetStates();

                    viaStyle.Templates.Add(newTemplate);
                }
                else
                {
                    viasTemplates.Remove(template);
                }
            }

            // Removal is done after the loop, from the snapshot, so the real Templates collection
            // is not changed while it is being searched by FirstOrDefault.
            foreach (var routingViasTemplateData in viasTemplates)
            {
                viaStyle.Templates.Remove(routingViasTemplateData);
            }
        }

        private static void ActualizeRoutingLayersData(PcbDataProvider dataProvider, RoutingLayersData routingLayersData)
        {
            // Uses the same to-remove snapshot pattern as the via templates, with layers matched
            // by comparing Identity with the signal layer's LayerId.
            var routingLayers = routingLayersData.RoutingLayers.ToList();
            foreach (LayerData signalLayer in dataProvider.GetSignalLayers(false))
            {
                var routingLayer = routingLayers.FirstOrDefault(x => x.Identity == signalLayer.LayerId);
                if (routingLayer == null)
                {
                    // Unlike via templates, newly found signal layers are enabled by default.
                    var newRoutingLayer = new RoutingByLayerData(routingLayersData)
                    {
                        Order = signalLayer.Order,
                        Identity = signalLayer.LayerId,
                        Name = signalLayer.LayerName,
                        IsEnabled = true
                    };

                    routingLayersData.RoutingLayers.Add(newRoutingLayer);
                    newRoutingLayer.ResetStates();
                }
                else
                {
                    // An existing routing layer keeps all its settings here, including its Order;
                    // only new layers take Order from the signal layer.
                    routingLayers.Remove(routingLayer);
                }
            }

            foreach (var routingByLayerData in routingLayers)
            {
                routingLayersData.RoutingLayers.Remove(routingByLayerData);
            }
        }

        private static void ActualizeWidthData(PcbDataProvider dataProvider, WidthData widthData)
        {
            // Every stack present before the loop ends up in this list, including stacks that are
            // matched and carried over, so afterwards only the entries keyed by the provider's
            // stackup objects remain.
            var stackToDelete = widthData.LayerStacks.ToList();
            foreach (var stackup in dataProvider.GetLayerStakups(false))
            {
                // Stacks are matched by Id, so the stored stack object and the provider's stackup
                // are different instances that describe the same stackup.
                var stack = widthData.LayerStacks.FirstOrDefault(x => x.Id == stackup.Id);
                if (stack == null)
                {
                    AddNewLayerStackToWidthData(widthData, stackup);
                    continue;
                }

                // The per-layer widths stored under the old stack object are synced and then added
                // again under the provider's stackup object; the old key is removed by the cleanup
                // loop below.
                var layersToWidths = widthData.LayerStackToLayerDataMap[stack];
                ActualizeWidthDataLayers(widthData, layersToWidths, stackup);

                widthData.LayerStackToLayerDataMap.Add(stackup, layersToWidths);
            }

            foreach (var layerStackData in stackToDelete)
            {
                widthData.LayerStackToLayerDataMap.Remove(layerStackData);
            }

            // The impedance list is always replaced. The selection is re-resolved only when the
            // impedance profile is in use, and it becomes null if its Id is gone.
            widthData.Impedances = dataProvider.GetImpedances(ImpedanceProfileType.Width).ToArray();
            if (widthData.UseImpedanceProfile && widthData.Impedance != null)
            {
                widthData.Impedance = widthData.Impedances.FirstOrDefault(x => x.Id == widthData.Impedance.Id);
            }
        }

        /// <summary>
        /// Existing per-layer widths keep their values and only their Order is refreshed; layers
        /// new to the stackup are added with the rule defaults; layers no longer in the stackup are
        /// removed. For example, a map holding layers 2 and 4 synced against a stackup with layers
        /// 1, 2 and 3 keeps 2, adds 1 and 3 and removes 4.
        /// </summary>
        private static void ActualizeWidthDataLayers(WidthData widthData, Dictionary<uint, WidthByLayerData> layersMap, LayerStackData stackup)
        {
            // The copy lets the loop remove matched keys without changing layersMap, and the
            // leftover keys are then deleted from the real map.
            var layersToDelete = layersMap.ToDictionary(x => x.Key, x => x.Value);
            foreach (var layerData in stackup.AvailableLayers.Values)
            {
                if (layersMap.ContainsKey(layerData.LayerId))
                {
                    layersToDelete.Remove(layerData.LayerId);
                    layersMap[layerData.LayerId].Order = layerData.Order;
                }
                else
                {
                    AddNewWidthByLayerData(widthData, layerData, layersMap);
                }
            }

            foreach (var lineToDelete in layersToDelete)
            {
                layersMap.Remove(lineToDelete.Key);
            }
        }

        private static void AddNewLayerStackToWidthData(WidthData widthData, LayerStackData stackup)
        {
            // The map is registered before it is filled, and because it is passed by reference the
            // rule sees the layers added below.
            var layersMap = new Dictionary<uint, WidthByLayerData>();
            widthData.LayerStackToLayerDataMap.Add(stackup, layersMap);
            foreach (var layerData in stackup.AvailableLayers)
            {
                AddNewWidthByLayerData(widthData, layerData.Value, layersMap);
            }
        }

        private static void AddNewWidthByLayerData(WidthData widthData, LayerData layerData, Dictionary<uint, WidthByLayerData> layerToWidthMap)
        {
            // A new layer starts with the rule-wide Minimum, Preferred and Maximum widths, so
            // existing rule settings carry over to layers added later.
            var widthByLayer = new WidthByLayerData(widthData)
                                  {
                                      Order = layerData.Order,
                                      LayerId = layerData.LayerId,
                                      LayerColor = layerData.LayerColor,
                                      LayerName = layerData.LayerName,
                                      Minimum = widthData.Minimum,
                                      Preferred = widthData.Preferred,
                                      Maximum = widthData.Maximum
                                  };

            // Dictionary.Add throws if the layer Id is already a key; both callers only reach this
            // for Ids not yet in the map.
            layerToWidthMap.Add(layerData.LayerId, widthByLayer);
            widthByLayer.ResetStates();
        }

        /// <summary>
        /// Mirrors the width sync for differential pairs. It also resets the active stack and
        /// matches impedances against the differential-pair profile type instead of the width type.
        /// </summary>
        private static void ActualizeDiffPairsRoutingData(PcbDataProvider dataProvider, DiffPairsRoutingData diffPairRouting)
        {
            var stackToDelete = diffPairRouting.LayerStacks.ToList();
            foreach (var stackup in dataProvider.GetLayerStakups(false))
            {
                var stack = diffPairRouting.LayerStacks.FirstOrDefault(x => x.Id == stackup.Id);
                if (stack == null)
                {
                    AddNewLayerStackToDiffPairsRoutingData(diffPairRouting, stackup);
                    continue;
                }

                var layersToRules = diffPairRouting.LayerStackToLayerDataMap[stack];
                ActualizeDiffPairsRoutingDataLayers(diffPairRouting, layersToRules, stackup);

                diffPairRouting.LayerStackToLayerDataMap.Add(stackup, layersToRules);
            }

            foreach (var layerStackData in stackToDelete)
            {
                diffPairRouting.LayerStackToLayerDataMap.Remove(layerStackData);
            }

            // After the sync the active stack is set to the first remaining stack, or null when
            // there is none, even if a different stack was selected before.
            diffPairRouting.LayerStack = diffPairRouting.LayerStacks.FirstOrDefault();

            diffPairRouting.Impedances = dataProvider.GetImpedances(ImpedanceProfileType.DifferentialPair).ToArray();
            if (diffPairRouting.UseImpedanceProfile && diffPairRouting.Impedance != null)
            {
                diffPairRouting.Impedance = diffPairRouting.Impedances.FirstOrDefault(x => x.Id == diffPairRouting.Impedance.Id);
            }
        }

        /// <summary>
        /// Has the same keep, refresh Order, add and remove steps as the width layer sync, applied
        /// to per-layer differential-pair rules.
        /// </summary>
        private static void ActualizeDiffPairsRoutingDataLayers(DiffPairsRoutingData diffPairRouting, Dictionary<uint, DiffPairsRoutingByLayerData> layersMap, LayerStackData stackup)
        {
            var layersToDelete = layersMap.ToDictionary(x => x.Key, x => x.Value);
            foreach (var layerData in stackup.AvailableLayers.Values)
            {
                if (layersMap.ContainsKey(layerData.LayerId))
                {
                    layersToDelete.Remove(layerData.LayerId);
                    layersMap[layerData.LayerId].Order = layerData.Order;
                }
                else
                {
                    AddNewDiffPairsRoutingByLayerData(diffPairRouting, layerData, layersMap);
                }
            }

            foreach (var lineToDelete in layersToDelete)
            {
                layersMap.Remove(lineToDelete.Key);
            }
        }

        private static void AddNewLayerStackToDiffPairsRoutingData(DiffPairsRoutingData diffPairRouting, LayerStackData stackup)
        {
            var layersMap = new Dictionary<uint, DiffPairsRoutingByLayerData>();
            diffPairRouting.LayerStackToLayerDataMap.Add(stackup, layersMap);
            foreach (var layerData in stackup.AvailableLayers)
            {
                AddNewDiffPairsRoutingByLayerData(diffPairRouting, layerData.Value, layersMap);
            }
        }

        private static void AddNewDiffPairsRoutingByLayerData(DiffPairsRoutingData diffPairRouting, LayerData layerData, Dictionary<uint, DiffPairsRoutingByLayerData> layerToDiffPairsRoutingMap)
        {
            // A new layer is seeded with all six of the rule's width and gap defaults (minimum,
            // preferred and maximum of each).
            var diffPairByLayer = new DiffPairsRoutingByLayerData(diffPairRouting)
                                      {
                                          Order = layerData.Order,
                                          LayerId = layerData.LayerId,
                                          LayerColor = layerData.LayerColor,
                                          LayerName = layerData.LayerName,
                                          MinimumWidth = diffPairRouting.MinimumWidth,
                                          PreferredWidth = diffPairRouting.PreferredWidth,
                                          MaximumWidth = diffPairRouting.MaximumWidth,
                                          MinimumGap = diffPairRouting.MinimumGap,
                                          PreferredGap = diffPairRouting.PreferredGap,
                                          MaximumGap = diffPairRouting.MaximumGap
                                      };

            layerToDiffPairsRoutingMap.Add(layerData.LayerId, diffPairByLayer);
            // ResetStates is called after the entry is stored in the map, which is the same order
            // the width and routing-layer paths use.
            diffPairByLayer.ResetStates();
        }

        #endregion
    }
}
