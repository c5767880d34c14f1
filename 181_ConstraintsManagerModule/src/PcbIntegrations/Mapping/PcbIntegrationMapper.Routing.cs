/*
 * Registers, for each routing rule kind, a pair of conversion delegates between the module's rule
 * data objects and PCB rule interfaces: a data-to-PCB delegate that casts the constraint and
 * writes settings into it, and a PCB-to-data delegate that reads them back into the data object.
 * Each pair is keyed by its data type argument. Enum settings are translated value by value in
 * switches. Lengths leave through PcbHelper.ToPcbCoords and return as CoordToMils multiplied by
 * Length.Mil. Layer-dependent rules walk the signal layers and layer stacks that the provider
 * supplies, pairing each with per-layer entries held on the data object.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Interfaces.Extenstions;
using Basic;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Repositories.Violations;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.UI.Properties;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping
{
    internal partial class PcbIntegrationMapper
    {
        #region Methods

        /// <summary>
        /// Every lambda registered here receives the data object, the PCB constraint and a
        /// provider. Each lambda opens with a direct cast to one rule interface, so a constraint of
        /// another kind throws InvalidCastException rather than being skipped. Except for wirebond,
        /// each write lambda sets priority only when the rule also implements IPCB_Rule1 (the
        /// null-conditional makes this a no-op otherwise), while each read lambda calls Priority()
        /// on the rule directly.
        /// </summary>
        private static void CreateRoutingRuleTypeMapping()
        {
            // RoutingTopologyType ==> RoutingTopologyRule
            RegisterDataToPcbMapping<RoutingTopologyData>((data, constraint, provider) =>
            {
                // The direct cast throws InvalidCastException if this delegate is handed a
                // constraint that is not a topology rule.
                var routingTopologyRule = (IPCB_RoutingTopologyRule)constraint;
                // The switch has no default, so a Topology value not listed here leaves the rule's
                // current topology untouched rather than resetting it.
                switch (data.Topology)
                {
                    case RoutingTopologyType.StarPoint:
                        routingTopologyRule.SetState_Topology(TNetTopology.eTopology_StarPoint);
                        break;
                    case RoutingTopologyType.Daisy_Balanced:
                        routingTopologyRule.SetState_Topology(TNetTopology.eTopology_DaisyBalanced);
                        break;
                    case RoutingTopologyType.Daisy_MidDriven:
                        routingTopologyRule.SetState_Topology(TNetTopology.eTopology_DaisyMidDriven);
                        break;
                    case RoutingTopologyType.Shortest:
                        routingTopologyRule.SetState_Topology(TNetTopology.eTopology_Shortest);
                        break;
                    case RoutingTopologyType.Daisy_Simple:
                        routingTopologyRule.SetState_Topology(TNetTopology.eTopology_Daisy);
                        break;
                    case RoutingTopologyType.Custom:
                        routingTopologyRule.SetState_Topology(TNetTopology.eTopology_Custom);
                        break;
                    case RoutingTopologyType.Rats:
                        routingTopologyRule.SetState_Topology(TNetTopology.eTopology_RatsNest);
                        break;
                }

                (routingTopologyRule as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
            RegisterPcbToDataMapping<RoutingTopologyData>((constraint, data, provider) =>
            {
                // The read side mirrors the write switch; the two must stay in step so a value
                // written and read back lands on the same RoutingTopologyType.
                var routingTopologyRule = (IPCB_RoutingTopologyRule)constraint;
                // Priority is read from the rule itself, whereas the write side sets it only
                // through IPCB_Rule1.
                data.Priority = routingTopologyRule.Priority();

                // With no default case, an unlisted PCB topology leaves data.Topology at whatever
                // value the data object already held.
                switch (routingTopologyRule.GetState_Topology())
                {
                    case TNetTopology.eTopology_StarPoint:
                        data.Topology = RoutingTopologyType.StarPoint;
                        break;
                    case TNetTopology.eTopology_DaisyBalanced:
                        data.Topology = RoutingTopologyType.Daisy_Balanced;
                        break;
                    case TNetTopology.eTopology_DaisyMidDriven:
                        data.Topology = RoutingTopologyType.Daisy_MidDriven;
                        break;
                    case TNetTopology.eTopology_Shortest:
                        data.Topology = RoutingTopologyType.Shortest;
                        break;
                    case TNetTopology.eTopology_Daisy:
                        data.Topology = RoutingTopologyType.Daisy_Simple;
                        break;
                    case TNetTopology.eTopology_Custom:
                        data.Topology = RoutingTopologyType.Custom;
                        break;
                    case TNetTopology.eTopology_RatsNest:
                        data.Topology = RoutingTopologyType.Rats;
                        break;
                }
            });

            // RoutingPriorityType ==> RoutingPriorityRule
            RegisterDataToPcbMapping<RoutingPriorityData>((data, constraint, provider) =>
            {
                var routingPriorityRule = (IPCB_RoutingPriorityRule)constraint;
                // The routing priority value passes straight through in both directions with no
                // conversion or range check.
                routingPriorityRule.SetState_RoutingPriority(data.RoutingPriority);

                (routingPriorityRule as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
            RegisterPcbToDataMapping<RoutingPriorityData>((constraint, data, provider) =>
            {
                var routingPriorityRule = (IPCB_RoutingPriorityRule)constraint;
                data.Priority = routingPriorityRule.Priority();
                // Reads the stored routing priority back unchanged, matching the unconverted write
                // above.
                data.RoutingPriority = routingPriorityRule.GetState_RoutingPriority();
            });

            // RoutingLayersType ==> IPCB_RoutingLayersRule
            RegisterDataToPcbMapping<RoutingLayersData>((data, constraint, provider) =>
            {
                // The routing layers rule addresses layers by PCB layer object, so the writer
                // first builds a lookup from the board's own layer stack.
                var routingLayersRule = (IPCB_RoutingLayersRule)constraint;
                // With no board, or a board without a layer stack, the lookup stays empty, no
                // layer is written and only priority is set.
                var board = routingLayersRule.GetState_Board();
                var boardLayerStack = board?.GetState_LayerStack();

                // Keyed by the numeric V7 layer ID so that entries in data.RoutingLayers can be
                // matched through their Identity value.
                var layers = new Dictionary<uint, TV7_Layer>();

                if (board is not null)
                {
                    if (boardLayerStack is not null)
                    {
                        // Walks the whole stack with First/Next over every layer class until Next
                        // returns null.
                        var layer = boardLayerStack.First(TLayerClassID.eLayerClass_All);
                        while (layer is not null)
                        {
                            // Internal planes and layers that IsDielectricForPrintedElectronics
                            // accepts get no entry; the ContainsKey test keeps a repeated ID from
                            // making Add throw.
                            if (layer is not IPCB_InternalPlane
                                && !IsDielectricForPrintedElectronics(layer)
                                && !layers.ContainsKey(layer.V7_LayerID().ID))
                            {
                                // The first layer seen for a given ID is the one kept.
                                layers.Add(layer.V7_LayerID().ID, layer.V7_LayerID());
                            }

                            layer = boardLayerStack.Next(TLayerClassID.eLayerClass_All, layer);
                        }
                    }
                }

                // Entries whose Identity matches no board layer are skipped silently, and board
                // layers absent from data.RoutingLayers keep their current enabled state.
                foreach (var layerData in data.RoutingLayers)
                {
                    if (layers.ContainsKey(layerData.Identity))
                    {
                        // Sets one layer's enabled flag at a time; the rule's other layers are not
                        // changed by this call.
                        routingLayersRule.SetState_RoutingLayers(layers[layerData.Identity], layerData.IsEnabled);
                    }
                }

                (routingLayersRule as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
            // Builds one RoutingByLayerData per signal layer from the provider. The entries are
            // appended and nothing here clears RoutingLayers first.
            RegisterPcbToDataMapping<RoutingLayersData>((constraint, data, dataProvider) =>
            {
                var routingLayersRule = (IPCB_RoutingLayersRule)constraint;
                data.Priority = routingLayersRule.Priority();

                // The layer list comes from the provider, not from the board walk used when
                // writing. A layer's state survives a round trip only if its LayerId equals the V7
                // ID the writer finds on the board.
                foreach (var signalLayer in dataProvider.GetSignalLayers())
                {
                    // The provider's Data object must be a TV7_Layer; any other type makes this
                    // cast throw.
                    var tv7Layer = (TV7_Layer)signalLayer.Data;

                    // Identity holds the provider's LayerId, which is the value the writer looks
                    // up against V7 layer IDs.
                    var layersData = new RoutingByLayerData(data)
                    {
                        Order = signalLayer.Order,
                        Identity = signalLayer.LayerId,
                        IsEnabled = routingLayersRule.GetState_RoutingLayers(tv7Layer),
                        Name = signalLayer.LayerName
                    };

                    // One entry is appended for each provider signal layer, in the provider's
                    // order.
                    data.RoutingLayers.Add(layersData);
                }
            });

            // Fanout.Control ==> IPCB_FanoutControlRule
            RegisterDataToPcbMapping<FanoutControlData>((data, constraint, provider) =>
            {
                // Four independent switches set style, direction, BGA direction and BGA via mode.
                // None has a default, so an unlisted value leaves that one setting on the rule
                // unchanged.
                var fanoutControlRule = (IPCB_FanoutControlRule)constraint;

                switch (data.Style)
                {
                    case FanoutStyle.Auto:
                        fanoutControlRule.SetState_FanoutStyle(TFanoutStyle.eFanoutStyle_Auto);
                        break;
                    case FanoutStyle.UseVia:
                        fanoutControlRule.SetState_FanoutStyle(TFanoutStyle.eFanoutStyle_UseVia);
                        break;
                    case FanoutStyle.Loose:
                        fanoutControlRule.SetState_FanoutStyle(TFanoutStyle.eFanoutStyle_Loose);
                        break;
                    case FanoutStyle.Under:
                        fanoutControlRule.SetState_FanoutStyle(TFanoutStyle.eFanoutStyle_Under);
                        break;
                    case FanoutStyle.Neckdown:
                        fanoutControlRule.SetState_FanoutStyle(TFanoutStyle.eFanoutStyle_Neckdown);
                        break;
                }
                // Direction is set separately from style; a change to one never touches the other.
                switch (data.Direction)
                {
                    case FanoutDirectionStyle.Any:
                        fanoutControlRule.SetState_FanoutDirection(TFanoutDirection.eFanoutDir_Any);
                        break;
                    case FanoutDirectionStyle.InsideIn:
                        fanoutControlRule.SetState_FanoutDirection(TFanoutDirection.eFanoutDir_InsideIn);
                        break;
                    case FanoutDirectionStyle.InsideOut:
                        fanoutControlRule.SetState_FanoutDirection(TFanoutDirection.eFanoutDir_InsideOut);
                        break;
                    case FanoutDirectionStyle.Top:
                        fanoutControlRule.SetState_FanoutDirection(TFanoutDirection.eFanoutDir_Top);
                        break;
                    case FanoutDirectionStyle.OutsideIn:
                        fanoutControlRule.SetState_FanoutDirection(TFanoutDirection.eFanoutDir_OutsideIn);
                        break;
                    case FanoutDirectionStyle.OutsideOut:
                        fanoutControlRule.SetState_FanoutDirection(TFanoutDirection.eFanoutDir_OutsideOut);
                        break;
                }

                // BGA fanout direction has its own enum pair, kept in step with the read switch
                // below.
                switch (data.BgaDirection)
                {
                    case BGAFanoutDirection.MinPins:
                        fanoutControlRule.SetState_BGAFanoutDirection(TBGAFanoutDirection.eBGAFanoutDirection_MinPins);
                        break;
                    case BGAFanoutDirection.Out:
                        fanoutControlRule.SetState_BGAFanoutDirection(TBGAFanoutDirection.eBGAFanoutDirection_Out);
                        break;
                    case BGAFanoutDirection.Quadrant:
                        fanoutControlRule.SetState_BGAFanoutDirection(TBGAFanoutDirection.eBGAFanoutDirection_Quadrant);
                        break;
                    case BGAFanoutDirection.Edge:
                        fanoutControlRule.SetState_BGAFanoutDirection(TBGAFanoutDirection.eBGAFanoutDirection_Edge);
                        break;
                    case BGAFanoutDirection.How:
                        fanoutControlRule.SetState_BGAFanoutDirection(TBGAFanoutDirection.eBGAFanoutDirection_How);
                        break;
                    case BGAFanoutDirection.Fill:
                        fanoutControlRule.SetState_BGAFanoutDirection(TBGAFanoutDirection.eBGAFanoutDirection_Fill);
                        break;
                }
                // Only the two via modes listed here are mapped; any other BgaFanoutViaMode leaves
                // the rule's mode as it was.
                switch (data.BgaFanoutViaMode)
                {
                    case BGAFanoutViaMode.NoVia:
                        fanoutControlRule.SetState_BGAFanoutViaMode(TBGAFanoutViaMode.TBGAFanoutViaMode_NoVia);
                        break;
                    case BGAFanoutViaMode.EscapePair:
                        fanoutControlRule.SetState_BGAFanoutViaMode(TBGAFanoutViaMode.TBGAFanoutViaMode_EscapePair);
                        break;
                }

                (fanoutControlRule as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
            RegisterPcbToDataMapping<FanoutControlData>((constraint, data, provider) =>
            {
                // Reading uses the same four switches in reverse; any PCB value not listed leaves
                // the matching data property unchanged.
                var fanoutControlRule = (IPCB_FanoutControlRule)constraint;
                data.Priority = fanoutControlRule.Priority();

                // Reverse of the style switch above; the pairs must match for the value to survive
                // a round trip.
                switch (fanoutControlRule.GetState_FanoutStyle())
                {
                    case TFanoutStyle.eFanoutStyle_Auto:
                        data.Style = FanoutStyle.Auto;
                        break;
                    case TFanoutStyle.eFanoutStyle_UseVia:
                        data.Style = FanoutStyle.UseVia;
                        break;
                    case TFanoutStyle.eFanoutStyle_Loose:
                        data.Style = FanoutStyle.Loose;
                        break;
                    case TFanoutStyle.eFanoutStyle_Under:
                        data.Style = FanoutStyle.Under;
                        break;
                    case TFanoutStyle.eFanoutStyle_Neckdown:
                        data.Style = FanoutStyle.Neckdown;
                        break;
                }
                switch (fanoutControlRule.GetState_FanoutDirection())
                {
                    case TFanoutDirection.eFanoutDir_Any:
                        data.Direction = FanoutDirectionStyle.Any;
                        break;
                    case TFanoutDirection.eFanoutDir_InsideIn:
                        data.Direction = FanoutDirectionStyle.InsideIn;
                        break;
                    case TFanoutDirection.eFanoutDir_InsideOut:
                        data.Direction = FanoutDirectionStyle.InsideOut;
                        break;
                    case TFanoutDirection.eFanoutDir_Top:
                        data.Direction = FanoutDirectionStyle.Top;
                        break;
                    case TFanoutDirection.eFanoutDir_OutsideIn:
                        data.Direction = FanoutDirectionStyle.OutsideIn;
                        break;
                    case TFanoutDirection.eFanoutDir_OutsideOut:
                        data.Direction = FanoutDirectionStyle.OutsideOut;
                        break;
                }

                // Reverse of the BGA direction switch; the How and Fill cases map one-to-one like
                // the others.
                switch (fanoutControlRule.GetState_BGAFanoutDirection())
                {
                    case TBGAFanoutDirection.eBGAFanoutDirection_MinPins:
                        data.BgaDirection = BGAFanoutDirection.MinPins;
                        break;
                    case TBGAFanoutDirection.eBGAFanoutDirection_Out:
                        data.BgaDirection = BGAFanoutDirection.Out;
                        break;
                    case TBGAFanoutDirection.eBGAFanoutDirection_Quadrant:
                        data.BgaDirection = BGAFanoutDirection.Quadrant;
                        break;
                    case TBGAFanoutDirection.eBGAFanoutDirection_Edge:
                        data.BgaDirection = BGAFanoutDirection.Edge;
                        break;
                    case TBGAFanoutDirection.eBGAFanoutDirection_How:
                        data.BgaDirection = BGAFanoutDirection.How;
                        break;
                    case TBGAFanoutDirection.eBGAFanoutDirection_Fill:
                        data.BgaDirection = BGAFanoutDirection.Fill;
                        break;
                }

                // Only two via modes are recognised on the way back as well.
                switch (fanoutControlRule.GetState_BGAFanoutViaMode())
                {
                    case TBGAFanoutViaMode.TBGAFanoutViaMode_NoVia:
                        data.BgaFanoutViaMode = BGAFanoutViaMode.NoVia;
                        break;
                    case TBGAFanoutViaMode.TBGAFanoutViaMode_EscapePair:
                        data.BgaFanoutViaMode = BGAFanoutViaMode.EscapePair;
                        break;
                }
            });

            //Routing.RoutingCorners ==> RoutingCornerStyleRule
            RegisterDataToPcbMapping<RoutingCornersData>((data, constraint, provider) =>
            {
                // Corner style carries two lengths and a style enum.
                var routingCornersRule = (IPCB_RoutingCornerStyleRule)constraint;

                // The min and max set-back lengths are converted to PCB coordinates. Nothing here
                // checks that min does not exceed max.
                routingCornersRule.SetState_MinSetBack(PcbHelper.ToPcbCoords(data.MinSetBack));
                routingCornersRule.SetState_MaxSetBack(PcbHelper.ToPcbCoords(data.MaxSetBack));
                // Only 45-degree, 90-degree and round corners are mapped. Any other
                // RoutingCornerType leaves the PCB style unchanged.
                switch (data.CornerType)
                {
                    case RoutingCornerType.Any45:
                        routingCornersRule.SetState_Style(TCornerStyle.eCornerStyle_45Degree);
                        break;
                    case RoutingCornerType.Any90:
                        routingCornersRule.SetState_Style(TCornerStyle.eCornerStyle_90Degree);
                        break;
                    case RoutingCornerType.Round:
                        routingCornersRule.SetState_Style(TCornerStyle.eCornerStyle_Round);
                        break;
                }

                (routingCornersRule as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
            RegisterPcbToDataMapping<RoutingCornersData>((constraint, data, provider) =>
            {
                var routingCornersRule = (IPCB_RoutingCornerStyleRule)constraint;
                data.Priority = routingCornersRule.Priority();

                // Coordinates come back as mils and are multiplied by Length.Mil to rebuild a
                // dimensional length; a coordinate that CoordToMils turns into 10 becomes 10 *
                // Length.Mil.
                data.MinSetBack = (PcbHelper.CoordToMils(routingCornersRule.GetState_MinSetBack())) * Length.Mil;
                data.MaxSetBack = (PcbHelper.CoordToMils(routingCornersRule.GetState_MaxSetBack())) * Length.Mil;

                // With no default, an unlisted PCB corner style leaves data.CornerType as it was.
                switch (routingCornersRule.GetState_Style())
                {
                    case TCornerStyle.eCornerStyle_45Degree:
                        data.CornerType = RoutingCornerType.Any45;
                        break;
                    case TCornerStyle.eCornerStyle_90Degree:
                        data.CornerType = RoutingCornerType.Any90;
                        break;
                    case TCornerStyle.eCornerStyle_Round:
                        data.CornerType = RoutingCornerType.Round;
                        break;
                }
            });

            //Routing.Vias ==> RoutingViaStyleRule
            RegisterDataToPcbMapping<RoutingViasData>((data, constraint, provider) =>
            {
                // The via style rule holds three diameters, three hole sizes, a template-mode flag
                // and a list of via templates.
                var routingViasRule = (IPCB_RoutingViaStyleRule)constraint;

                // Each of the six sizes goes through ToPcbCoords independently; min, preferred and
                // max are not checked against each other here.
                routingViasRule.SetState_MinWidth(PcbHelper.ToPcbCoords(data.ViaDiameterMin));
                routingViasRule.SetState_PreferedWidth(PcbHelper.ToPcbCoords(data.ViaDiameterPreferred));
                routingViasRule.SetState_MaxWidth(PcbHelper.ToPcbCoords(data.ViaDiameterMax));
                routingViasRule.SetState_MinHoleWidth(PcbHelper.ToPcbCoords(data.ViaHoleSizeMin));
                routingViasRule.SetState_PreferedHoleWidth(PcbHelper.ToPcbCoords(data.ViaHoleSizePreferred));
                routingViasRule.SetState_MaxHoleWidth(PcbHelper.ToPcbCoords(data.ViaHoleSizeMax));
                // Template mode is switched on only when ViaType is ViaTemplate; any other type
                // turns it off.
                routingViasRule.SetState_UseViaTemplates(data.ViaType == RoutingViaType.ViaTemplate);
                
                // Clearing the rule's templates before adding is what removes templates the data
                // has disabled. Without it, previously added templates would remain on the rule.
                routingViasRule.DeleteAllViaTemplates();
                
                // Only enabled templates are added back. The rule is left with exactly the enabled
                // set, in the order of data.Templates.
                foreach (var viaTemplateData in data.Templates.Where(x => x.IsEnabled))
                {
                    // Each template is registered by its id and name only; its sizes and library
                    // are not written.
                    routingViasRule.AddViaTemplate(viaTemplateData.TemplateId, viaTemplateData.Name);
                }

                (routingViasRule as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
            RegisterPcbToDataMapping<RoutingViasData>((constraint, data, provider) =>
            {
                // Reading fills sizes and mode first, then builds the template list in two passes:
                // provider templates, then templates known only to the rule.
                var routingViasRule = (IPCB_RoutingViaStyleRule)constraint;
                data.Priority = routingViasRule.Priority();

                data.ViaDiameterMin = (PcbHelper.CoordToMils(routingViasRule.GetState_MinWidth())) * Length.Mil;
                data.ViaDiameterPreferred = (PcbHelper.CoordToMils(routingViasRule.GetState_PreferedWidth())) * Length.Mil;
                data.ViaDiameterMax = (PcbHelper.CoordToMils(routingViasRule.GetState_MaxWidth())) * Length.Mil;
                data.ViaHoleSizeMin = (PcbHelper.CoordToMils(routingViasRule.GetState_MinHoleWidth())) * Length.Mil;
                data.ViaHoleSizePreferred = (PcbHelper.CoordToMils(routingViasRule.GetState_PreferedHoleWidth())) * Length.Mil;
                data.ViaHoleSizeMax = (PcbHelper.CoordToMils(routingViasRule.GetState_MaxHoleWidth())) * Length.Mil;
                // A rule with template mode off reads back as RegularVia, the only other value
                // used here.
                data.ViaType = routingViasRule.GetState_UseViaTemplates() ? RoutingViaType.ViaTemplate : RoutingViaType.RegularVia;

                // Every template the provider knows gets an entry, enabled or not, with IsEnabled
                // taken from whether the rule uses its id.
                foreach (var viaTemplate in provider.GetPadViaTemplates())
                {
                    // Sizes and library for these entries come from the provider's template
                    // record, not from the rule.
                    var viaTemplateData = new RoutingViasTemplateData(data)
                    {
                        TemplateId = viaTemplate.Id,
                        Name = viaTemplate.Name,
                        Description = viaTemplate.Description,
                        IsEnabled = routingViasRule.IsViaTemplateUsed(viaTemplate.Id),
                        Library = viaTemplate.Source,
                        HoleSize = viaTemplate.HoleSize,
                        MinDiameter = viaTemplate.MinDiameter,
                        MaxDiameter = viaTemplate.MaxDiameter,
                    };
                    data.Templates.Add(viaTemplateData);
                }

                // Second pass: templates stored on the rule but not offered by the provider. For
                // example, if the provider lists A and B and the rule holds B and C, Templates
                // ends as A, B, C, with C built from the rule's own data.
                var count = routingViasRule.GetViaTemplateCount();
                for (int i = 0; i < count; i++)
                {
                    var template = routingViasRule.GetViaTemplate(i);

                    // Matching is by template id with a linear search per rule template; a
                    // template already listed from the provider is not added again.
                    if (data.Templates.FirstOrDefault(x => x.TemplateId == template.GetState_TemplateID()) is null)
                    {
                        var viaTemplateData = new RoutingViasTemplateData(data)
                        {
                            TemplateId = template.GetState_TemplateID(),
                            Name = template.GetState_TemplateName(),
                            Description = template.GetState_TemplateDescription(),
                            IsEnabled = routingViasRule.IsViaTemplateUsed(template.GetState_TemplateID()),
                            Library = Resources.Data_ViaTemplateLibrary_Unknown,
                        };

                        // Sizes for a rule-only template are derived from a via primitive the
                        // template creates. If it is not an IPCB_Via, HoleSize and the diameters
                        // keep their defaults and Library still reads as unknown.
                        var via = template.CreatePrimitive() as IPCB_Via;
                        if (via is not null)
                        {
                            // The diameter range also depends on the rule's board, which
                            // GetViaTemplateDiameterRange receives together with the via.
                            viaTemplateData.HoleSize = PcbHelper.GetViaTemplateHoleSize(via);
                            (viaTemplateData.MinDiameter, viaTemplateData.MaxDiameter) = PcbHelper.GetViaTemplateDiameterRange(routingViasRule.GetState_Board(), via);
                        }

                        // Rule-only entries are appended after all provider entries.
                        data.Templates.Add(viaTemplateData);
                    }
                }
            });

            //Routing.Width ==> MaxMinWidthConstraint
            RegisterDataToPcbMapping<WidthData>((data, constraint, dataProvider) =>
            {
                var routingRule = (IPCB_MaxMinWidthConstraint)constraint;

                // Widths are written per layer stack and per layer, using the stack's id as a PCB
                // sub-stack string.
                foreach (var layerStackData in dataProvider.GetLayerStakups())
                {
                    // Stacks with no entry in LayerStackToLayerDataMap are skipped and keep their
                    // widths on the rule.
                    if (data.LayerStackToLayerDataMap.TryGetValue(layerStackData, out var widthDataByLayerMap))
                    {
                        // The stack id is converted once per stack and reused for every layer in
                        // it.
                        var layerStackPcbId = PcbHelper.ToPcbString(layerStackData.Id);

                        foreach (var layer in dataProvider.GetSignalLayers())
                        {
                            // The provider's Data object is cast to TV7_Layer, which the rule's
                            // per-layer setters take.
                            var tv7Layer = (TV7_Layer)layer.Data;
                            // A layer is written only if the stack contains it by LayerId and the
                            // width map has an entry under the TV7 layer ID. Missing either, that
                            // layer's widths stay as they were.
                            if (layerStackData.AvailableLayers.ContainsKey(layer.LayerId)
                                && widthDataByLayerMap.TryGetValue(tv7Layer.ID, out var w))
                            {
                                // Minimum, preferred (favoured) and maximum widths are set for the
                                // same layer and sub-stack; no ordering between them is checked
                                // here.
                                routingRule.SetState_MinWidthAtSubStack(tv7Layer, layerStackPcbId,
                                    PcbHelper.ToPcbCoords(w.Minimum));
                                routingRule.SetState_FavoredWidthAtSubStack(tv7Layer, layerStackPcbId,
                                    PcbHelper.ToPcbCoords(w.Preferred));
                                routingRule.SetState_MaxWidthAtSubStack(tv7Layer, layerStackPcbId,
                                    PcbHelper.ToPcbCoords(w.Maximum));
                            }
                        }
                    }
                }

                // The connected-copper flag and the impedance-driven flag are written whatever the
                // per-layer data held.
                routingRule.SetState_CheckConnectedCopper(data.Connected);
                routingRule.SetState_ImpedanceDriven(data.UseImpedanceProfile);
                // A profile id is written only when a profile is chosen and impedance driving is
                // on. Otherwise the rule keeps whatever profile id it already had.
                if (data.Impedance is not null && data.UseImpedanceProfile)
                {
                    routingRule.SetState_ImpedanceProfileId(PcbHelper.ToPcbString(data.Impedance.Id));
                }

                (routingRule as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
            RegisterPcbToDataMapping<WidthData>((constraint, data, dataProvider) =>
            {
                // Reading builds a fresh per-layer map for every stack the provider returns and
                // registers each stack on the data object.
                var routingRule = (IPCB_MaxMinWidthConstraint)constraint;
                data.Priority = routingRule.Priority();
                // ToList takes a snapshot of the provider's stacks before iterating.
                foreach (var layerStack in dataProvider.GetLayerStakups().ToList())
                {
                    var layerStackPcbId = PcbHelper.ToPcbString(layerStack.Id);
                    // Entries here are keyed by the provider's LayerId.
                    var widthByLayerDataByLayer = new Dictionary<uint, IWidthByLayerData>();
                    // The empty map is attached before it is filled, so the data object sees the
                    // entries as they are added.
                    data.LayerStackToLayerDataMap.Add(layerStack, widthByLayerDataByLayer);

                    foreach (var layer in dataProvider.GetSignalLayers())
                    {
                        // Layers that the stack does not contain get no entry for that stack.
                        if (layerStack.AvailableLayers.ContainsKey(layer.LayerId))
                        {
                            var tv7Layer = (TV7_Layer)layer.Data;

                            // An entry is created only when the lookup finds no WidthByLayerData
                            // for this layer id, so a layer id seen twice in one stack reuses its
                            // entry.
                            if (!widthByLayerDataByLayer.TryGetValueOfType(layer.LayerId,
                                    out WidthByLayerData widthByLayerData))
                            {
                                // A new entry records the layer's display attributes and the stack
                                // it belongs to.
                                widthByLayerData = new WidthByLayerData(data)
                                {
                                    Order = layer.Order,
                                    LayerId = layer.LayerId,
                                    LayerName = layer.LayerName,
                                    LayerColor = layer.LayerColor,
                                    LayerType = layer.LayerType,
                                    LayerStackData = layerStack,
                                };
                                // Stored under the provider's LayerId, the same key the lookup
                                // above uses.
                                widthByLayerDataByLayer[layer.LayerId] = widthByLayerData;
                            }

                            // Each width is read at this layer and sub-stack, then turned from
                            // coordinates into mils and a Length.
                            widthByLayerData.Minimum = (PcbHelper.CoordToMils(
                                routingRule.GetState_MinWidthAtSubStack(tv7Layer, layerStackPcbId))) * Length.Mil;
                            widthByLayerData.Preferred = (PcbHelper.CoordToMils(
                                routingRule.GetState_FavoredWidthAtSubStack(tv7Layer, layerStackPcbId))) * Length.Mil;
                            widthByLayerData.Maximum = (PcbHelper.CoordToMils(
                                routingRule.GetState_MaxWidthAtSubStack(tv7Layer, layerStackPcbId))) * Length.Mil;
                        }
                    }

                    // The first stack read becomes the current LayerStack unless one was already
                    // set; later stacks only join LayerStacks.
                    if (data.LayerStack is null)
                    {
                        data.LayerStack = layerStack;
                    }

                    data.LayerStacks.Add(layerStack);
                }
                // The impedance-driven flag is not read on its own; it reaches the data only
                // through UpdateImpedanceProfile below.
                data.Connected = routingRule.GetState_CheckConnectedCopper();
                
                // Only single-ended profiles are offered for width rules.
                data.Impedances.AddRange(dataProvider.GetImpedances(ImpedanceProfileType.SingleEnded));
                var impedanceId = routingRule.GetState_ImpedanceProfileId();
                // The stored id is matched by converting it to a Guid. If the rule has no id, or
                // UpdateImpedanceProfile returns false for the match (which may be null when no
                // profile has that id), the fallback below applies.
                if (string.IsNullOrEmpty(impedanceId) || !data.UpdateImpedanceProfile(data.Impedances.FirstOrDefault(x => x.Id == PcbHelper.ToGuid(impedanceId)), routingRule.GetState_ImpedanceDriven()))
                {
                    // Fallback: the first available profile, which may be null when none exist,
                    // with impedance driving off.
                    data.UpdateImpedanceProfile(data.Impedances.FirstOrDefault(), false);
                }
            });

            //Routing.DiffPairsRouting ==> DifferentialPairsRoutingRule
            RegisterDataToPcbMapping<DiffPairsRoutingData>((data, constraint, dataProvider) =>
            {
                // Differential pair rules carry width and gap triples per layer and sub-stack,
                // plus an uncoupled length and an impedance setting.
                var diffPairsRoutingRule = (IPCB_DifferentialPairsRoutingRule)constraint;
                
                // Stacks form the outer loop and signal layers the inner one. Each layer is
                // checked against its stack's membership and the stack's entry in the data map.
                foreach (var layerStackData in dataProvider.GetLayerStakups())
                {
                    foreach (var layer in dataProvider.GetSignalLayers())
                    {
                        var tv7Layer = (TV7_Layer)layer.Data;

                        // A layer is skipped if the stack does not contain it or the data holds no
                        // map for that stack.
                        if (layerStackData.AvailableLayers.ContainsKey(layer.LayerId)
                            && data.LayerStackToLayerDataMap.TryGetValue(layerStackData, out var widthDataByLayerMap))
                        {
                            // Converted inside the layer loop, so the same stack id is recomputed
                            // for each matching layer.
                            var layerStackPcbId = PcbHelper.ToPcbString(layerStackData.Id);

                            // Per-layer entries are looked up by the TV7 layer ID. Layers without
                            // an entry keep their current widths and gaps on the rule.
                            if (widthDataByLayerMap.TryGetValue(tv7Layer.ID, out var w))
                            {
                                diffPairsRoutingRule.SetState_MinWidthAtSubStack(tv7Layer, layerStackPcbId,
                                    PcbHelper.ToPcbCoords(w.MinimumWidth));
                                diffPairsRoutingRule.SetState_PreferedWidthAtSubStack(tv7Layer, layerStackPcbId,
                                    PcbHelper.ToPcbCoords(w.PreferredWidth));
                                diffPairsRoutingRule.SetState_MaxWidthAtSubStack(tv7Layer, layerStackPcbId,
                                    PcbHelper.ToPcbCoords(w.MaximumWidth));
                                diffPairsRoutingRule.SetState_MinGapAtSubStack(tv7Layer, layerStackPcbId,
                                    PcbHelper.ToPcbCoords(w.MinimumGap));
                                diffPairsRoutingRule.SetState_PreferedGapAtSubStack(tv7Layer, layerStackPcbId,
                                    PcbHelper.ToPcbCoords(w.PreferredGap));
                                diffPairsRoutingRule.SetState_MaxGapAtSubStack(tv7Layer, layerStackPcbId,
                                    PcbHelper.ToPcbCoords(w.MaximumGap));
                            }
                        }
                    }
                }

                (diffPairsRoutingRule as IPCB_Rule1)?.SetState_Priority(data.Priority);
                // The maximum uncoupled length is converted to PCB coordinates like every other
                // length.
                diffPairsRoutingRule.SetState_MaxUncoupledLength(PcbHelper.ToPcbCoords(data.MaximumUncoupledLength));
                // The impedance flag is always written; the profile id follows the same rule as
                // for widths, written only when a profile is set and driving is on.
                diffPairsRoutingRule.SetState_ImpedanceDriven(data.UseImpedanceProfile);
                if (data.Impedance is not null && data.UseImpedanceProfile)
                {
                    diffPairsRoutingRule.SetState_ImpedanceProfileId(PcbHelper.ToPcbString(data.Impedance.Id));
                }
            });
            RegisterPcbToDataMapping<DiffPairsRoutingData>((constraint, data, dataProvider) =>
            {
                // Reading mirrors the width reader, but with six values per layer and differential
                // impedance profiles.
                var diffPairsRoutingRule = (IPCB_DifferentialPairsRoutingRule)constraint;

                data.Priority = diffPairsRoutingRule.Priority();

                // Unlike the width reader, a null stack list is tolerated here: LayerStack becomes
                // null and the loop runs over an empty array.
                var layerStacks = dataProvider.GetLayerStakups();
                // The current stack is always the first one the provider returns, replacing any
                // earlier value.
                data.LayerStack = layerStacks?.FirstOrDefault();
                foreach (var layerStack in layerStacks ?? Array.Empty<ILayerStackData>())
                {
                    var layerStackPcbId = PcbHelper.ToPcbString(layerStack.Id);
                    var widthByLayerDataByLayer = new Dictionary<uint, IDiffPairsRoutingByLayerData>();
                    // Each stack is added to LayerStacks and given its own fresh map before the
                    // layers are read.
                    data.LayerStacks.Add(layerStack);
                    data.LayerStackToLayerDataMap.Add(layerStack, widthByLayerDataByLayer);

                    foreach (var layer in dataProvider.GetSignalLayers())
                    {
                        if (layerStack.AvailableLayers.ContainsKey(layer.LayerId))
                        {
                            var tv7Layer = (TV7_Layer)layer.Data;

                            // The lookup here uses the TV7 layer ID, while a new entry is stored
                            // under the provider's LayerId.
                            if (!widthByLayerDataByLayer.TryGetValueOfType(tv7Layer.ID,
                                    out DiffPairsRoutingByLayerData widthByLayerData))
                            {
                                widthByLayerData = new DiffPairsRoutingByLayerData(data)
                                {
                                    Order = layer.Order,
                                    LayerId = layer.LayerId,
                                    LayerName = layer.LayerName,
                                    LayerColor = layer.LayerColor,
                                    LayerType = layer.LayerType,
                                    LayerStackData = layerStack
                                };
                                widthByLayerDataByLayer[layer.LayerId] = widthByLayerData;
                            }

                            // Widths and gaps are each read at this layer and sub-stack and
                            // converted from coordinates to mils, then to a Length.
                            widthByLayerData.MinimumWidth = (PcbHelper.CoordToMils(
                                diffPairsRoutingRule.GetState_MinWidthAtSubStack(tv7Layer, layerStackPcbId))) * Length.Mil;
                            widthByLayerData.PreferredWidth = (PcbHelper.CoordToMils(
                                diffPairsRoutingRule.GetState_PreferedWidthAtSubStack(tv7Layer, layerStackPcbId))) * Length.Mil;
                            widthByLayerData.MaximumWidth = (PcbHelper.CoordToMils(
                                diffPairsRoutingRule.GetState_MaxWidthAtSubStack(tv7Layer, layerStackPcbId))) * Length.Mil;
                            widthByLayerData.MinimumGap = (PcbHelper.CoordToMils(
                                diffPairsRoutingRule.GetState_MinGapAtSubStack(tv7Layer, layerStackPcbId))) * Length.Mil;
                            widthByLayerData.PreferredGap = (PcbHelper.CoordToMils(
                                diffPairsRoutingRule.GetState_PreferedGapAtSubStack(tv7Layer, layerStackPcbId))) * Length.Mil;
                            widthByLayerData.MaximumGap = (PcbHelper.CoordToMils(
                                diffPairsRoutingRule.GetState_MaxGapAtSubStack(tv7Layer, layerStackPcbId))) * Length.Mil;
                        }
                    }
                }
                
                // Only differential profiles are offered for diff pair rules.
                data.Impedances.AddRange(dataProvider.GetImpedances(ImpedanceProfileType.Differential));
                var impedanceId = diffPairsRoutingRule.GetState_ImpedanceProfileId();
                // Same selection as for widths: the stored id is matched as a Guid. With no id, or
                // a failed update, the first profile is used with driving off.
                if (string.IsNullOrEmpty(impedanceId) || !data.UpdateImpedanceProfile(data.Impedances.FirstOrDefault(x => x.Id == PcbHelper.ToGuid(impedanceId)), diffPairsRoutingRule.GetState_ImpedanceDriven()))
                {
                    data.UpdateImpedanceProfile(data.Impedances.FirstOrDefault(), false);
                }

                // The uncoupled length is read last, after the profile has been chosen.
                data.MaximumUncoupledLength = (PcbHelper.CoordToMils(diffPairsRoutingRule.GetState_MaxUncoupledLength())) * Length.Mil;
            });

            //Routing.Wirebond ==> RoutingWirebondRule
            RegisterDataToPcbMapping<WirebondData>((data, constraint, dataProvider) =>
            {
                // The wirebond mapping writes five lengths and, unlike the other mappings here,
                // sets no priority.
                var wirebondRule = (IPCB_WirebondRule)constraint;
                
                // All five values go through ToPcbCoords; min and max wire length are not checked
                // against each other.
                wirebondRule.SetState_BondFingerSpace(PcbHelper.ToPcbCoords(data.BondFingerSpace));
                wirebondRule.SetState_BondFingerMargin(PcbHelper.ToPcbCoords(data.BondFingerMargin));
                wirebondRule.SetState_WireToWireGap(PcbHelper.ToPcbCoords(data.WireToWire));
                wirebondRule.SetState_MinWireLength(PcbHelper.ToPcbCoords(data.MinWireLength));
                wirebondRule.SetState_MaxWireLength(PcbHelper.ToPcbCoords(data.MaxWireLength));
            });
            RegisterPcbToDataMapping<WirebondData>((constraint, data, dataProvider) =>
            {
                // Reading converts the same five coordinates to mils and then to Length; priority
                // is not read for this rule.
                var wirebondRule = (IPCB_WirebondRule)constraint;

                data.BondFingerSpace = PcbHelper.CoordToMils(wirebondRule.GetState_BondFingerSpace()) * Length.Mil;
                data.BondFingerMargin = PcbHelper.CoordToMils(wirebondRule.GetState_BondFingerMargin()) * Length.Mil;
                data.WireToWire = PcbHelper.CoordToMils(wirebondRule.GetState_WireToWireGap()) * Length.Mil;
                data.MinWireLength = PcbHelper.CoordToMils(wirebondRule.GetState_MinWireLength()) * Length.Mil;
                data.MaxWireLength = PcbHelper.CoordToMils(wirebondRule.GetState_MaxWireLength()) * Length.Mil;
            });

            //Routing.NeckDown ==> RoutingNeckDownRule
            RegisterDataToPcbMapping<RoutingNeckDownData>((data, constraint, dataProvider) =>
            {
                // Neck-down stores one maximum length per signal layer.
                var routingNeckDownRule = (IPCB_RoutingNeckDownRule)constraint;

                // Every signal layer from the provider is written, so data.LayersDataMap is
                // expected to hold an entry for each layer's LayerId.
                foreach (var layer in dataProvider.GetSignalLayers())
                {
                    var tv7Layer = (TV7_Layer)layer.Data;
                    
                    // Indexes the map directly instead of using TryGetValue, so a missing layer is
                    // not skipped.
                    var layerData = data.LayersDataMap[layer.LayerId];
                    // A layer with no length is written as -1 instead of a coordinate; for
                    // example, Length = null sends -1, while a set length goes through
                    // ToPcbCoords. The value is written into the object GetState_MaxLength
                    // returns, keyed by the TV7 layer.
                    routingNeckDownRule.GetState_MaxLength().SetData(tv7Layer, layerData.Length.HasValue ? PcbHelper.ToPcbCoords(layerData.Length.Value) : -1);
                }

                (routingNeckDownRule as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
            RegisterPcbToDataMapping<RoutingNeckDownData>((constraint, data, dataProvider) =>
            {
                // Reading refreshes existing per-layer entries and creates missing ones, so
                // reading again does not duplicate layers.
                var routingNeckDownRule = (IPCB_RoutingNeckDownRule)constraint;

                data.Priority = routingNeckDownRule.Priority();
                // Layers come from the provider; map entries for layers it no longer lists are
                // left in place.
                foreach (var layer in dataProvider.GetSignalLayers())
                {
                    var tv7Layer = (TV7_Layer)layer.Data;

                    if (data.LayersDataMap.TryGetValue(layer.LayerId, out var layerData))
                    {
                        // Existing entries are cast to RoutingNeckDownByLayerData, which throws if
                        // the map holds another implementation.
                        var neckDownData = (RoutingNeckDownByLayerData)layerData;
                        SetNeckDownValue(routingNeckDownRule, tv7Layer, neckDownData);
                    }
                    else
                    {
                        // A missing layer gets a new entry carrying the layer's display
                        // attributes.
                        var neckDownData = new RoutingNeckDownByLayerData(data)
                        {
                            Order = layer.Order,
                            LayerId = layer.LayerId,
                            LayerName = layer.LayerName,
                            LayerColor = layer.LayerColor,
                            LayerType = layer.LayerType
                        };
                        SetNeckDownValue(routingNeckDownRule, tv7Layer, neckDownData);
                        // The new entry is added only after SetNeckDownValue has been given the
                        // rule, layer and entry.
                        data.LayersDataMap.Add(layer.LayerId, neckDownData);
                    }
                }
            });
        }

        #endregion
    }
}
