/*
 * Copies routing constraint data between the module's data objects and the PCB rule interfaces by
 * registering, for each routing data type, one delegate that writes data into a PCB rule and one
 * that reads a PCB rule back into data. Each delegate casts the incoming constraint to the
 * interface for its rule kind, so a delegate must only be invoked with a matching rule. Enums are
 * translated case by case, lengths go out through ToPCBCoords and come back as CoordToMils times
 * Length.Mil, and layer, stackup, template and impedance lists come from the data provider. For
 * widths and differential pairs the read delegate builds a map keyed by layer stack and then layer
 * id, and the write delegate indexes that same map, so writing expects a map shaped the way
 * reading builds it.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Abstractions.Primitives;
using Melnotro.ConstraintsManager.Implementation;
using Melnotro.ConstraintsManager.Implementation.Primitives;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Validation;
using Basic;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.Rules.ProjectData;
using Melnotro.ConstraintsManager.Implementation.Validation.ProjectData;
using Melnotro.Data.Dimensional;
using Melnotro.ConstraintsManager.Implementation.Rules.Routing;
using Melnotro.ConstraintsManager.Implementation.Abstractions.PcbAccess;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Mapping;

public partial class PcbIntegrationMapper {
    /// <summary>
    /// Registers every routing mapping pair below; being static, it relies on the Register helpers
    /// storing the delegates somewhere shared so later conversions can look them up by data type.
    /// </summary>
    private static void CreateRoutingRuleTypeMapping() {
        // Writes the topology enum into the rule; the switch has no default, so a Topology value
        // not listed here leaves the rule's current topology unchanged rather than resetting it.
        RegisterDataToPcbMapping<RoutingTopologyData>((data, constraint, provider) =>
            {
                // A direct cast, so a constraint that is not an IPCB_RoutingTopologyRule raises
                // InvalidCastException instead of being skipped.
                var ruleSpecific = (IPCB_RoutingTopologyRule)constraint;
                switch (data.Topology) {
                    case RoutingTopologyType.HDaisy:
                        ruleSpecific.SetState_Topology(TNetTopology.eTopology_HDaisy);
                        break;
                    case RoutingTopologyType.VDaisy:
                        ruleSpecific.SetState_Topology(TNetTopology.eTopology_VDaisy);
                        break;
                    case RoutingTopologyType.Shortest:
                        ruleSpecific.SetState_Topology(TNetTopology.eTopology_Shortest);
                        break;
                    case RoutingTopologyType.Steiner:
                        ruleSpecific.SetState_Topology(TNetTopology.eTopology_Steiner);
                        break;
                    case RoutingTopologyType.StarBurst:
                        ruleSpecific.SetState_Topology(TNetTopology.eTopology_StarBurst);
                        break;
                    case RoutingTopologyType.TeeType1:
                        ruleSpecific.SetState_Topology(TNetTopology.eTopology_TJunctionType1);
                        break;
                    case RoutingTopologyType.TeeType2:
                        ruleSpecific.SetState_Topology(TNetTopology.eTopology_TJunctionType2);
                        break;
                }
            });

        // Reads priority and topology back; eTopology_Unknown and any value not listed fall
        // through without assigning, so data.Topology keeps whatever value it held before the
        // call.
        RegisterPcbToDataMapping<RoutingTopologyData>((constraint, data, provider) =>
            {
                var ruleSpecific = (IPCB_RoutingTopologyRule)constraint;

                // Priority is cast straight to uint with no range check; the same cast appears in
                // every read delegate in this method.
                data.InternalPriority = (uint)ruleSpecific.Priority();
                switch (ruleSpecific.GetState_Topology())
                {
                    // Listed explicitly only to make the no-op visible: an unknown PCB topology
                    // has no counterpart here and is not mapped to any data value.
                    case TNetTopology.eTopology_Unknown:
                        break;
                    case TNetTopology.eTopology_Shortest:
                        data.Topology = RoutingTopologyType.Shortest;
                        break;
                    case TNetTopology.eTopology_HDaisy:
                        data.Topology = RoutingTopologyType.HDaisy;
                        break;
                    case TNetTopology.eTopology_VDaisy:
                        data.Topology = RoutingTopologyType.VDaisy;
                        break;
                    case TNetTopology.eTopology_StarBurst:
                        data.Topology = RoutingTopologyType.StarBurst;
                        break;
                    case TNetTopology.eTopology_TJunctionType1:
                        data.Topology = RoutingTopologyType.TeeType1;
                        break;
                    case TNetTopology.eTopology_TJunctionType2:
                        data.Topology = RoutingTopologyType.TeeType2;
                        break;
                    case TNetTopology.eTopology_Steiner:
                        data.Topology = RoutingTopologyType.Steiner;
                        break;
                }
            });

        // Priority is passed through unchanged, with no clamping or validation on either side of
        // the mapping.
        RegisterDataToPcbMapping<RoutingPriorityData>((data, constraint, provider) =>
            {
                var ruleSpecific = (IPCB_RoutingPriorityRule)constraint;
                ruleSpecific.SetState_RoutingPriority(data.Priority);
            });

        RegisterPcbToDataMapping<RoutingPriorityData>((constraint, data, provider) =>
            {
                var ruleSpecific = (IPCB_RoutingPriorityRule)constraint;
                data.InternalPriority = (uint)ruleSpecific.Priority();
                data.Priority = ruleSpecific.GetState_RoutingPriority();
            });

        // Builds a table from layer ID to TV7_Layer by walking the board's layer stack, then sets
        // each data routing layer's enabled flag on the matching PCB layer.
        RegisterDataToPcbMapping<RoutingLayersData>((data, constraint, provider) =>
            {
                var ruleSpecific = (IPCB_RoutingLayersRule)constraint;
                // The board and its layer stack may be null; in that case the table stays empty
                // and the loop at the end finds no layer to look up.
                var board = ruleSpecific.GetState_Board();
                var layerStack = board?.GetState_LayerStack();
                var layerIdToLayerTable = new Dictionary<uint, TV7_Layer>();
                
                if (board != null && layerStack != null)
                {
                    // Walks the stack with First/Next over all layer classes until Next returns
                    // null, which is the only exit from the loop.
                    var layerObj = layerStack.First(TLayerClassID.eLayerClass_All);
                    while (layerObj != null)
                    {
                        // os split is not to be considered for routing and there for not to be included in mapping
                        if (!(layerObj is IPCB_InternalPlane) && !IsDielectricForPrintedElectronics(layerObj) && !layerIdToLayerTable.ContainsKey(layerObj.V7_LayerID().ID))
                        {
                            // The ContainsKey check keeps Add from throwing on a repeated ID, so
                            // when two stack entries share an ID the first one encountered is the
                            // one kept.
                            layerIdToLayerTable.Add(layerObj.V7_LayerID().ID, layerObj.V7_LayerID());
                        }
                        layerObj = layerStack.Next(TLayerClassID.eLayerClass_All, layerObj);
                    }
                }

                // Each RoutingLayers entry's Identity must be a key of the table; an unknown
                // Identity, or any entry when the table is empty, makes the indexer throw
                // KeyNotFoundException.
                foreach (var signalLayer in data.RoutingLayers)
                {
                    ruleSpecific.SetState_RoutingLayers(layerIdToLayerTable[signalLayer.Identity], signalLayer.IsEnabled);
                }
            });

        // Produces one RoutingByLayerData per signal layer reported by the provider, appending to
        // RoutingLayers without clearing it first.
        RegisterPcbToDataMapping<RoutingLayersData>((constraint, data, dataProvider) =>
        {
            var ruleSpecific = (IPCB_RoutingLayersRule)constraint;
            data.InternalPriority = (uint)ruleSpecific.Priority();

            // The layer list comes from the data provider, not from the rule's own board, so the
            // read and write directions obtain their layers from different sources.
            var signalLayers = dataProvider.GetSignalLayers();
            
            foreach (var signalLayer in signalLayers)
            {
                var layer = new RoutingByLayerData(data);
                layer.Order = signalLayer.Order;
                layer.Identity = signalLayer.LayerId;
                // The provider's Data object must be a TV7_Layer or the cast throws; the rule is
                // asked per layer whether routing is allowed on it.
                layer.IsEnabled = ruleSpecific.GetState_RoutingLayers((TV7_Layer)signalLayer.Data);
                layer.Name = signalLayer.LayerName;

                data.RoutingLayers.Add(layer);
            }
        });
        // FanoutControlData
        RegisterDataToPcbMapping<FanoutControlData>((data, constraint, provider) =>
            {
                // Four independent switches set style, direction, BGA direction and BGA via mode;
                // any enum value not listed leaves that one rule property unchanged while the
                // others are still written.
                var ruleSpecific = (IPCB_FanoutControlRule)constraint;
                switch (data.Style)
                {
                    case FanoutStyle.FanoutUnknown:
                        ruleSpecific.SetState_FanoutStyle(TFanoutStyle.eUnknownStyle);
                        break;
                    case FanoutStyle.FanoutAuto:
                        ruleSpecific.SetState_FanoutStyle(TFanoutStyle.eAutoFanout);
                        break;
                    case FanoutStyle.FanoutInvertedVia:
                        ruleSpecific.SetState_FanoutStyle(TFanoutStyle.eInvertedVia);
                        break;
                    case FanoutStyle.FanoutInvertedNoVia:
                        ruleSpecific.SetState_FanoutStyle(TFanoutStyle.eInvertedNoVia);
                        break;
                    case FanoutStyle.FanoutNone:
                        ruleSpecific.SetState_FanoutStyle(TFanoutStyle.eNoFanout);
                        break;
                }

                // Direction values map one to one; FanoutDirectionUnknown and FanoutDirectionNone
                // become distinct PCB values and are not merged.
                switch (data.Direction)
                {
                    case FanoutDirectionStyle.FanoutDirectionUnknown:
                        ruleSpecific.SetState_FanoutDirection(TFanoutDirection.eDirection_Unknown);
                        break;
                    case FanoutDirectionStyle.FanoutDirectionNone:
                        ruleSpecific.SetState_FanoutDirection(TFanoutDirection.eDirection_None);
                        break;
                    case FanoutDirectionStyle.FanoutDirectionInbound:
                        ruleSpecific.SetState_FanoutDirection(TFanoutDirection.eFanoutDirection_InBound);
                        break;
                    case FanoutDirectionStyle.FanoutDirectionApexToBase:
                        ruleSpecific.SetState_FanoutDirection(TFanoutDirection.eFanoutDirection_ApexToBase);
                        break;
                    case FanoutDirectionStyle.FanoutDirectionBaseToApex:
                        ruleSpecific.SetState_FanoutDirection(TFanoutDirection.eFanoutDirection_BaseToApex);
                        break;
                    case FanoutDirectionStyle.FanoutDirectionComponentSide:
                        ruleSpecific.SetState_FanoutDirection(TFanoutDirection.eFanoutDirection_ComponentSide);
                        break;
                }
                switch (data.BgaDirection)
                {
                    case BGAFanoutDirection.FanoutBgaDirectionUnknown:
                        ruleSpecific.SetState_BGAFanoutDirection(TBGAFanoutDirection.eBGADirection_Unknown);
                        break;
                    case BGAFanoutDirection.FanoutBgaDirectionHorizontal:
                        ruleSpecific.SetState_BGAFanoutDirection(TBGAFanoutDirection.eBGADirection_Horizontal);
                        break;
                    case BGAFanoutDirection.FanoutBgaDirectionVertical:
                        ruleSpecific.SetState_BGAFanoutDirection(TBGAFanoutDirection.eBGADirection_Vertical);
                        break;
                    case BGAFanoutDirection.FanoutBgaDirectionClockWise:
                        ruleSpecific.SetState_BGAFanoutDirection(TBGAFanoutDirection.eBGADirection_ClockWise);
                        break;
                    case BGAFanoutDirection.FanoutBgaDirectionCounterClockWise:
                        ruleSpecific.SetState_BGAFanoutDirection(TBGAFanoutDirection.eBGADirection_CounterClockWise);
                        break;
                    case BGAFanoutDirection.FanoutBgaDirectionWindmill:
                        ruleSpecific.SetState_BGAFanoutDirection(TBGAFanoutDirection.eBGADirection_Windmill);
                        break;
                }
                // Only two via modes exist; the data value named ParallelToEscapeRouteUnknown is
                // written as the plain parallel-to-escape-route PCB mode.
                switch (data.BgaFanoutViaMode)
                {
                    case BGAFanoutViaMode.FanoutBgaViaModeParallelToEscapeRouteUnknown:
                        ruleSpecific.SetState_BGAFanoutViaMode(TBGAFanoutViaMode.eBGAViaMode_ParallelToEscapeRoute);
                        break;
                    case BGAFanoutViaMode.FanoutBgaViaModeUnderTheBallPad:
                        ruleSpecific.SetState_BGAFanoutViaMode(TBGAFanoutViaMode.eBGAViaMode_UnderTheBallPad);
                        break;
                }
            });
        // Mirrors the fanout write delegate field by field; each switch assigns only on a
        // recognised PCB value, so an unrecognised one keeps the data field's previous value.
        RegisterPcbToDataMapping<FanoutControlData>((constraint, data, provider) =>
            {
                var ruleSpecific = (IPCB_FanoutControlRule)constraint;
                data.InternalPriority = (uint)ruleSpecific.Priority();
                switch (ruleSpecific.GetState_FanoutStyle())
                {
                    case TFanoutStyle.eUnknownStyle:
                        data.Style = FanoutStyle.FanoutUnknown;
                        break;
                    case TFanoutStyle.eAutoFanout:
                        data.Style = FanoutStyle.FanoutAuto;
                        break;
                    case TFanoutStyle.eInvertedVia:
                        data.Style = FanoutStyle.FanoutInvertedVia;
                        break;
                    case TFanoutStyle.eInvertedNoVia:
                        data.Style = FanoutStyle.FanoutInvertedNoVia;
                        break;
                    case TFanoutStyle.eNoFanout:
                        data.Style = FanoutStyle.FanoutNone;
                        break;
                }

                switch (ruleSpecific.GetState_FanoutDirection())
                {
                    case TFanoutDirection.eDirection_Unknown:
                        data.Direction = FanoutDirectionStyle.FanoutDirectionUnknown;
                        break;
                    case TFanoutDirection.eFanoutDirection_ComponentSide:
                        data.Direction = FanoutDirectionStyle.FanoutDirectionComponentSide;
                        break;
                    case TFanoutDirection.eFanoutDirection_ApexToBase:
                        data.Direction = FanoutDirectionStyle.FanoutDirectionApexToBase;
                        break;
                    case TFanoutDirection.eFanoutDirection_BaseToApex:
                        data.Direction = FanoutDirectionStyle.FanoutDirectionBaseToApex;
                        break;
                    case TFanoutDirection.eFanoutDirection_InBound:
                        data.Direction = FanoutDirectionStyle.FanoutDirectionInbound;
                        break;
                    case TFanoutDirection.eDirection_None:
                        data.Direction = FanoutDirectionStyle.FanoutDirectionNone;
                        break;
                }

                switch (ruleSpecific.GetState_BGAFanoutDirection())
                {
                    case TBGAFanoutDirection.eBGADirection_Unknown:
                        data.BgaDirection = BGAFanoutDirection.FanoutBgaDirectionUnknown;
                        break;
                    case TBGAFanoutDirection.eBGADirection_Horizontal:
                        data.BgaDirection = BGAFanoutDirection.FanoutBgaDirectionHorizontal;
                        break;
                    case TBGAFanoutDirection.eBGADirection_Vertical:
                        data.BgaDirection = BGAFanoutDirection.FanoutBgaDirectionVertical;
                        break;
                    case TBGAFanoutDirection.eBGADirection_ClockWise:
                        data.BgaDirection = BGAFanoutDirection.FanoutBgaDirectionClockWise;
                        break;
                    case TBGAFanoutDirection.eBGADirection_CounterClockWise:
                        data.BgaDirection = BGAFanoutDirection.FanoutBgaDirectionCounterClockWise;
                        break;
                    case TBGAFanoutDirection.eBGADirection_Windmill:
                        data.BgaDirection = BGAFanoutDirection.FanoutBgaDirectionWindmill;
                        break;
                }

                // The parallel-to-escape-route PCB mode reads back as the
                // ParallelToEscapeRouteUnknown data value, so a write followed by a read returns
                // the same data value.
                switch (ruleSpecific.GetState_BGAFanoutViaMode())
                {
                    case TBGAFanoutViaMode.eBGAViaMode_ParallelToEscapeRoute:
                        data.BgaFanoutViaMode = BGAFanoutViaMode.FanoutBgaViaModeParallelToEscapeRouteUnknown;
                        break;
                    case TBGAFanoutViaMode.eBGAViaMode_UnderTheBallPad:
                        data.BgaFanoutViaMode = BGAFanoutViaMode.FanoutBgaViaModeUnderTheBallPad;
                        break;
                }
            });

        // Writes both setback limits as PCB coordinates before the corner style; the order between
        // the setters and the style switch carries no dependency here.
        RegisterDataToPcbMapping<RoutingCornersData>((data, constraint, provider) =>
            {
                var ruleSpecific = (IPCB_RoutingCornerStyleRule) constraint;
                ruleSpecific.SetState_MinSetBack(data.MinSetBack.ToPCBCoords());
                ruleSpecific.SetState_MaxSetBack(data.MaxSetBack.ToPCBCoords());

                // Only three corner types are handled; any other RoutingCornerType value leaves
                // the rule's style unchanged.
                switch (data.CornerType)
                {
                    case RoutingCornerType.Round:
                        ruleSpecific.SetState_Style(TCornerStyle.eRoundedCorner);
                        break;
                    case RoutingCornerType.Chamfered45:
                        ruleSpecific.SetState_Style(TCornerStyle.eChamfered45Corner);
                        break;
                    case RoutingCornerType.Arc:
                        ruleSpecific.SetState_Style(TCornerStyle.eArc90Corner);
                        break;
                }
            });

        // Setbacks come back via CoordToMils and multiplication by Length.Mil, so a coordinate
        // worth 10 mils becomes 10 * Length.Mil as a Length value.
        RegisterPcbToDataMapping<RoutingCornersData>((constraint, data, provider) =>
            {
                var ruleSpecific = (IPCB_RoutingCornerStyleRule) constraint;
                data.InternalPriority = (uint)ruleSpecific.Priority();
                data.MinSetBack = CoordToMils(ruleSpecific.GetState_MinSetBack()) * Length.Mil;
                data.MaxSetBack = CoordToMils(ruleSpecific.GetState_MaxSetBack()) * Length.Mil;
                switch (ruleSpecific.GetState_Style())
                {
                    case TCornerStyle.eChamfered45Corner:
                        data.CornerType = RoutingCornerType.Chamfered45;
                        break;
                    case TCornerStyle.eRoundedCorner:
                        data.CornerType = RoutingCornerType.Round;
                        break;
                    case TCornerStyle.eArc90Corner:
                        data.CornerType = RoutingCornerType.Arc;
                        break;
                }
            });
        
        // Writes the six via diameter and hole sizes, the template flag, and then replaces the
        // rule's template list with the enabled data templates.
        RegisterDataToPcbMapping<RoutingViasData>((data, constraint, provider) =>
            {
                var ruleSpecific = (IPCB_RoutingViaStyleRule) constraint;
                ruleSpecific.SetState_MinWidth(data.ViaDiameterMin.ToPCBCoords());
                ruleSpecific.SetState_PreferedWidth(data.ViaDiameterPreferred.ToPCBCoords());
                ruleSpecific.SetState_MaxWidth(data.ViaDiameterMax.ToPCBCoords());
                ruleSpecific.SetState_MinHoleWidth(data.ViaHoleSizeMin.ToPCBCoords());
                ruleSpecific.SetState_PreferedHoleWidth(data.ViaHoleSizePreferred.ToPCBCoords());
                ruleSpecific.SetState_MaxHoleWidth(data.ViaHoleSizeMax.ToPCBCoords());

                // Only RoutingViaType.Template turns template mode on; Shape or any other value
                // writes false.
                ruleSpecific.SetState_UseViaTemplates(data.ViaType == RoutingViaType.Template);
                
                // Clearing first makes the rule's list equal to exactly the enabled set; without
                // it, templates disabled in the data would stay on the rule and re-added ones
                // could appear twice.
                ruleSpecific.DeleteAllViaTemplates();

                // Disabled templates are simply not added, so they survive only in the data object
                // and are not stored on the rule.
                foreach(var template in data.Templates.Where(x => x.IsEnabled))
                {
                    ruleSpecific.AddViaTemplate(template.TemplateId, template.Name);
                }
            });
        
        // Reads sizes and mode, then builds the template list as the union of the provider's
        // templates and any templates stored on the rule that the provider does not know.
        RegisterPcbToDataMapping<RoutingViasData>((constraint, data, dataProvider) =>
            {
                var ruleSpecific = (IPCB_RoutingViaStyleRule) constraint;
                data.InternalPriority = (uint)ruleSpecific.Priority();

                data.ViaDiameterMin = CoordToMils(ruleSpecific.GetState_MinWidth()) * Length.Mil;
                data.ViaDiameterPreferred = CoordToMils(ruleSpecific.GetState_PreferedWidth()) * Length.Mil;
                data.ViaDiameterMax = CoordToMils(ruleSpecific.GetState_MaxWidth()) * Length.Mil;
                data.ViaHoleSizeMin = CoordToMils(ruleSpecific.GetState_MinHoleWidth()) * Length.Mil;
                data.ViaHoleSizePreferred = CoordToMils(ruleSpecific.GetState_PreferedHoleWidth()) * Length.Mil;
                data.ViaHoleSizeMax = CoordToMils(ruleSpecific.GetState_MaxHoleWidth()) * Length.Mil;
                // The boolean flag maps back to two types only: true gives Template, false gives
                // Shape.
                data.ViaType = ruleSpecific.GetState_UseViaTemplates() ? RoutingViaType.Template : RoutingViaType.Shape;

                // Every provider template is listed, enabled or not, and IsViaTemplateUsed decides
                // the checkbox, so the write delegate can later filter by IsEnabled.
                var objectTemplates = dataProvider.GetObjectTemplates();
                foreach (var template in objectTemplates)
                {
                    var item = new RoutingViasTemplateData(data);
                    item.TemplateId = template.Id;
                    item.Name = template.Name;
                    item.Description = template.Description;
                    item.IsEnabled = ruleSpecific.IsViaTemplateUsed(item.TemplateId);
                    item.Library = template.Source;

                    data.Templates.Add(item);
                }

                // Second pass over templates stored on the rule by index, from 0 to count minus
                // one.
                var viaTemplateCount = ruleSpecific.GetViaTemplateCount();

                for (int i = 0; i < viaTemplateCount; i++)
                {
                    var template = ruleSpecific.GetViaTemplate(i);

                    // A linear search over the list built so far; a rule template is added only if
                    // no entry with the same TemplateId exists yet, so provider entries take
                    // precedence and are not duplicated.
                    if (data.Templates.FirstOrDefault(x => x.TemplateId == template.GetState_TemplateID()) is null)
                    {
                        var item = new RoutingViasTemplateData(data);
                        item.TemplateId = template.GetState_TemplateID();
                        item.Name = template.GetState_TemplateName();
                        item.Description = template.GetState_TemplateDescription();
                        item.IsEnabled = ruleSpecific.IsViaTemplateUsed(item.TemplateId);
                        // These templates have no provider entry to supply a source, so the fixed
                        // "<Unknown>" string marks their library.
                        item.Library = "<Unknown>";

                        data.Templates.Add(item);
                    }
                }
            });

        // For each stackup and each signal layer available in it, writes minimum, favoured and
        // maximum width at that substack, then writes the connected-copper and impedance settings.
        RegisterDataToPcbMapping<WidthData>((data, constraint, dataProvider) =>
        {
            var constraintSpecific = (IPCB_MaxMinWidthConstraint)constraint;
            foreach (var layerStack in dataProvider.GetLayerStakups())
            {
                foreach (var layer in dataProvider.GetSignalLayers())
                {
                    var layerV7 = (TV7_Layer)layer.Data;
                    // Availability is checked by layer.LayerId while the width map is read by
                    // layerV7.ID; the read delegate keys its table by layer.LayerId, so the lookup
                    // below works when the two IDs agree.
                    if (layerStack.AvailableLayers.ContainsKey(layer.LayerId)){
                        var subStackId = layerStack.Id.ToPCBString();
                        // Both indexers throw KeyNotFoundException if the map lacks this stackup
                        // or this layer, so LayerStackToLayerDataMap must already hold an entry
                        // for every available layer of every stackup.
                        var width = data.LayerStackToLayerDataMap[layerStack][layerV7.ID];
                        constraintSpecific.SetState_MinWidthAtSubStack(layerV7, subStackId, width.Minimum.ToPCBCoords());
                        constraintSpecific.SetState_FavoredWidthAtSubStack(layerV7, subStackId, width.Preferred.ToPCBCoords());
                        constraintSpecific.SetState_MaxWidthAtSubStack(layerV7, subStackId, width.Maximum.ToPCBCoords());
                    }
                }
            }

            constraintSpecific.SetState_CheckConnectedCopper(data.Connected);
            constraintSpecific.SetState_ImpedanceDriven(data.UseImpedanceProfile);
            
            // The profile ID is written only when a profile is chosen and impedance-driven mode is
            // on; otherwise the rule keeps whatever ID it already stored.
            if (data.Impedance is not null && data.UseImpedanceProfile)
            {
                // The ID is stored as a string via ToPCBString and parsed back with ToGuid in the
                // read delegate, so those two must round-trip for the same profile to be found
                // again.
                constraintSpecific.SetState_ImpedanceProfileId(data.Impedance.Id.ToPCBString());
            }
        });
        
        // Builds one inner table per stackup, from layer ID to WidthByLayerData, filled with the
        // rule's widths at that substack, then reads connected copper and selects an impedance
        // profile.
        RegisterPcbToDataMapping<WidthData>((constraint, data, dataProvider) =>
        {
            var constraintSpecific = (IPCB_MaxMinWidthConstraint)constraint;
            data.InternalPriority = (uint)constraintSpecific.Priority();
            // ToList materialises the stackups once, while GetSignalLayers is called again for
            // every stackup.
            var layerStakups = dataProvider.GetLayerStakups().ToList();
            foreach (var layerStack in layerStakups)
            {
                var subStackId = layerStack.Id.ToPCBString();
                var layerStackToLayerTable = new Dictionary<uint, WidthByLayerData>();
                // Dictionary.Add throws ArgumentException if the stackup is already a key, so the
                // data object's map must not already contain these stackups when this runs.
                data.LayerStackToLayerDataMap.Add(layerStack, layerStackToLayerTable);
                foreach (var layer in dataProvider.GetSignalLayers())
                {
                    if (layerStack.AvailableLayers.ContainsKey(layer.LayerId))
                    {
                        var layerV7 = (TV7_Layer)layer.Data;
                        // The inner table is new for each stackup, so this branch runs only when
                        // the provider reports the same LayerId twice; then only the three widths
                        // are refreshed and the first entry's name, order and colour remain.
                        if(layerStackToLayerTable.ContainsKey(layer.LayerId)){
                            // group subStackData by Layer
                            layerStackToLayerTable[layer.LayerId].Minimum = CoordToMils(constraintSpecific.GetState_MinWidthAtSubStack(layerV7, subStackId))*Length.Mil;
                            layerStackToLayerTable[layer.LayerId].Preferred = CoordToMils(constraintSpecific.GetState_FavoredWidthAtSubStack(layerV7, subStackId))*Length.Mil;
                            layerStackToLayerTable[layer.LayerId].Maximum = CoordToMils(constraintSpecific.GetState_MaxWidthAtSubStack(layerV7, subStackId))*Length.Mil;
                        }
                        else
                        {
                            // The layer name comes from the rule's board, and the null-conditional
                            // yields a null name when the rule has no board; the differential pair
                            // mapping takes the provider's name instead.
                            var newItem = new WidthByLayerData(data)
                            {
                                Order = layer.Order,
                                LayerId = layer.LayerId,
                                LayerName = constraintSpecific.GetState_Board()?.LayerName(layerV7),
                                LayerColor = layer.LayerColor,
                                Minimum = CoordToMils(constraintSpecific.GetState_MinWidthAtSubStack(layerV7, subStackId))*Length.Mil,
                                Preferred = CoordToMils(constraintSpecific.GetState_FavoredWidthAtSubStack(layerV7, subStackId))*Length.Mil,
                                Maximum = CoordToMils(constraintSpecific.GetState_MaxWidthAtSubStack(layerV7, subStackId))*Length.Mil,
                                LayerType = layer.LayerType,
                                LayerStackData = layerStack
                            };
                            layerStackToLayerTable.Add(layer.LayerId, newItem);
                        }
                    }
                }
            }

            // Connected copper is read after all layer tables are built; nothing in the loop
            // depends on it.
            data.Connected = constraintSpecific.GetState_CheckConnectedCopper();

            data.Impedances = dataProvider.GetImpedances(ImpedanceProfileType.SingleEnded).ToList(); // added here as if we have no profile, we have no choice
            
            // Selects the profile in three ways: a parsed ID that matches gives that profile, a
            // parsed ID with no match gives null, and a failed parse or a non-driven rule gives
            // the first profile, or null when the list is empty.
            data.UseImpedanceProfile = constraintSpecific.GetState_ImpedanceDriven();
            // The ID is checked for null before parsing, so a driven rule with no stored ID takes
            // the else branch and gets the first profile.
            if (data.UseImpedanceProfile && constraintSpecific.GetState_ImpedanceProfileId() is not null )
            {
                try
                {
                    var impedanceId = constraintSpecific.GetState_ImpedanceProfileId().ToGuid();

                    data.Impedance = data.Impedances.FirstOrDefault(x => x.Id == impedanceId);
                }
                catch (Exception ex)
                {
                    // Any exception from reading or parsing the ID is swallowed and the first
                    // single-ended profile is used, for example when the stored string is not a
                    // valid GUID.
                    data.Impedance = data.Impedances.FirstOrDefault();
                }
            }
            else
            {
                // Also reached when impedance-driven mode is off, so Impedance is still filled in
                // for display even though the write delegate will not store its ID.
                data.Impedance = data.Impedances.FirstOrDefault();
            }
        });

        // Same per-stackup, per-layer pattern as the width write, with three widths and three gaps
        // per layer, followed by the uncoupled length and the impedance settings.
        RegisterDataToPcbMapping<DiffPairsRoutingData>((data, constraint, dataProvider) =>
        {
            var ruleSpecific = (IPCB_DifferentialPairsRoutingRule)constraint;
            
            foreach (var layerStack in dataProvider.GetLayerStakups())
            {
                foreach (var layer in dataProvider.GetSignalLayers())
                {
                    var layerV7 = (TV7_Layer)layer.Data;
                    if (layerStack.AvailableLayers.ContainsKey(layer.LayerId))
                    {
                        var subStackId = layerStack.Id.ToPCBString();
                        // The same precondition as the width mapping: every available layer of
                        // every stackup needs an entry, or the indexer throws
                        // KeyNotFoundException.
                        var width = data.LayerStackToLayerDataMap[layerStack][layerV7.ID];
                        ruleSpecific.SetState_MinWidthAtSubStack(layerV7, subStackId, width.MinimumWidth.ToPCBCoords());
                        ruleSpecific.SetState_PreferedWidthAtSubStack(layerV7, subStackId, width.PreferredWidth.ToPCBCoords());
                        ruleSpecific.SetState_MaxWidthAtSubStack(layerV7, subStackId, width.MaximumWidth.ToPCBCoords());
                        ruleSpecific.SetState_MinGapAtSubStack(layerV7, subStackId, width.MinimumGap.ToPCBCoords());
                        ruleSpecific.SetState_PreferedGapAtSubStack(layerV7, subStackId, width.PreferredGap.ToPCBCoords());
                        ruleSpecific.SetState_MaxGapAtSubStack(layerV7, subStackId, width.MaximumGap.ToPCBCoords());
                    }
                }
            }
            
            ruleSpecific.SetState_MaxUncoupledLength(data.MaximumUncoupledLength.ToPCBCoords());
            ruleSpecific.SetState_ImpedanceDriven(data.UseImpedanceProfile);

            // The profile ID is written only when a profile exists and impedance mode is on;
            // otherwise the rule's previous ID is left in place.
            if (data.Impedance is not null && data.UseImpedanceProfile)
            {
                ruleSpecific.SetState_ImpedanceProfileId(data.Impedance.Id.ToPCBString());
            }
        });
        
        
        // Reads per-layer width and gap tables for every stackup, records the first stackup as the
        // current one, then selects a differential impedance profile and reads the maximum
        // uncoupled length.
        RegisterPcbToDataMapping<DiffPairsRoutingData>((constraint, data, dataProvider) =>
        {
            var ruleSpecific = (IPCB_DifferentialPairsRoutingRule)constraint;
            data.InternalPriority = (uint)ruleSpecific.Priority();
            var layerStakups = dataProvider.GetLayerStakups().ToList();
            // ToList never returns null, so the null-conditional has no effect; an empty stackup
            // list leaves LayerStack null.
            data.LayerStack = layerStakups?.FirstOrDefault();
            foreach (var layerStack in layerStakups)
            {
                var subStackId = layerStack.Id.ToPCBString();
                var layerStackToLayerTable = new Dictionary<uint, DiffPairsRoutingByLayerData>();
                // As in the width mapping, Add throws if the stackup is already in the map, so the
                // map has to start without these stackups.
                data.LayerStackToLayerDataMap.Add(layerStack, layerStackToLayerTable);
                foreach (var layer in dataProvider.GetSignalLayers())
                {
                    if (layerStack.AvailableLayers.ContainsKey(layer.LayerId))
                    {
                        var layerV7 = (TV7_Layer)layer.Data;
                        if (layerStackToLayerTable.ContainsKey(layerV7.ID))
                        {
                            // group subStackData by Layer
                            layerStackToLayerTable[layerV7.ID].MinimumWidth = CoordToMils(ruleSpecific.GetState_MinWidthAtSubStack(layerV7, subStackId)) * Length.Mil;
                            layerStackToLayerTable[layerV7.ID].PreferredWidth = CoordToMils(ruleSpecific.GetState_PreferedWidthAtSubStack(layerV7, subStackId)) * Length.Mil;
                            layerStackToLayerTable[layerV7.ID].MaximumWidth = CoordToMils(ruleSpecific.GetState_MaxWidthAtSubStack(layerV7, subStackId)) * Length.Mil;
                            layerStackToLayerTable[layerV7.ID].MinimumGap = CoordToMils(ruleSpecific.GetState_MinGapAtSubStack(layerV7, subStackId)) * Length.Mil;
                            layerStackToLayerTable[layerV7.ID].PreferredGap = CoordToMils(ruleSpecific.GetState_PreferedGapAtSubStack(layerV7, subStackId)) * Length.Mil;
                            layerStackToLayerTable[layerV7.ID].MaximumGap = CoordToMils(ruleSpecific.GetState_MaxGapAtSubStack(layerV7, subStackId)) * Length.Mil;
                        }
                        else
                        {
                            // Unlike the width read, the name comes from the provider's layer, so
                            // no board lookup is needed here.
                            var newItem = new DiffPairsRoutingByLayerData(data)
                            {
                                Order = layer.Order,
                                LayerId = layer.LayerId,
                                LayerName = layer.LayerName,
                                LayerColor = layer.LayerColor,
                                LayerType = layer.LayerType,
                                LayerStackData = layerStack,
                                MinimumWidth = CoordToMils(ruleSpecific.GetState_MinWidthAtSubStack(layerV7, subStackId)) * Length.Mil,
                                PreferredWidth = CoordToMils(ruleSpecific.GetState_PreferedWidthAtSubStack(layerV7, subStackId)) * Length.Mil,
                                MaximumWidth = CoordToMils(ruleSpecific.GetState_MaxWidthAtSubStack(layerV7, subStackId)) * Length.Mil,
                                MinimumGap = CoordToMils(ruleSpecific.GetState_MinGapAtSubStack(layerV7, subStackId)) * Length.Mil,
                                PreferredGap = CoordToMils(ruleSpecific.GetState_PreferedGapAtSubStack(layerV7, subStackId)) * Length.Mil,
                                MaximumGap = CoordToMils(ruleSpecific.GetState_MaxGapAtSubStack(layerV7, subStackId)) * Length.Mil,
                            };
                            layerStackToLayerTable.Add(layer.LayerId, newItem);
                        }
                    }
                }
            }
            
            // Only differential profiles are offered here, whereas the width mapping uses
            // single-ended ones.
            data.Impedances = dataProvider.GetImpedances(ImpedanceProfileType.Differential).ToList(); // added here as if we have no profile, we have no choice
            data.UseImpedanceProfile = ruleSpecific.GetState_ImpedanceDriven();
            
            // Unlike the width read there is no null check on the stored ID, so whatever ToGuid
            // does with a missing ID, any exception it raises lands in the catch and selects the
            // first profile.
            if (data.UseImpedanceProfile)
            {
                try
                {
                    var impedanceId = ruleSpecific.GetState_ImpedanceProfileId().ToGuid();
                    // A well-formed ID that matches no differential profile leaves Impedance null
                    // rather than falling back to the first profile.
                    data.Impedance = data.Impedances.FirstOrDefault(x => x.Id == impedanceId);
                }
                catch (Exception ex)
                {
                    data.Impedance = data.Impedances.FirstOrDefault();
                }
            }
            else
            {
                data.Impedance = data.Impedances.FirstOrDefault();
            }

            // Read last, after profile selection; it is converted with CoordToMils and Length.Mil
            // like every other length in these delegates.
            data.MaximumUncoupledLength = CoordToMils(ruleSpecific.GetState_MaxUncoupledLength()) * Length.Mil;
        });
    }
}   
