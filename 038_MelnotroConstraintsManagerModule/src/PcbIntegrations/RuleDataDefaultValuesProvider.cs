/*
 * Fills a newly created rule object with starting values chosen by its rule type. SetValues is the
 * single entry point: it dispatches on RuleType to one private filler, which casts the rule to its
 * concrete class and fills it either from the injected data provider (impedance profiles, layer
 * stacks, signal layers, object templates) or with fixed mil values. Several fillers first add a
 * default Room scope through AddDefaultRoomData. The three static arrays limit which object-type
 * pairs the two clearance matrices receive.
 */
using System;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Data.Dimensional;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
  public class RuleDataDefaultValuesProvider : IRuleDataDefaultValuesProvider
  {
    private readonly IDataProvider dataProvider;
    /// <summary>
    /// Object types that get a clearance against the board outline. SetDefaultForBoardClearance
    /// pairs each of these that it finds among the enum values with each entry of
    /// AvailableBoardOutlineClearanceTo.
    /// </summary>
    public static readonly TObjectClearanceId[] AvailableBoardOutlineClearanceFrom = {
      TObjectClearanceId.ObjectClearanceType_Track,
      TObjectClearanceId.ObjectClearanceType_Fill,
      TObjectClearanceId.ObjectClearanceType_Polygon,
      TObjectClearanceId.ObjectClearanceType_PolyRegion,
      TObjectClearanceId.ObjectClearanceType_CoordMark,
      TObjectClearanceId.ObjectClearanceType_Arc,
      TObjectClearanceId.ObjectClearanceType_Component,
      TObjectClearanceId.ObjectClearanceType_Pad,
      TObjectClearanceId.ObjectClearanceType_Via,
      TObjectClearanceId.ObjectClearanceType_Dimension,
      TObjectClearanceId.ObjectClearanceType_Coordinate,
      TObjectClearanceId.ObjectClearanceType_String
    };
    public static readonly TObjectClearanceId[] AvailableBoardOutlineClearanceTo = {
      TObjectClearanceId.ObjectClearanceType_BoardOutline
    };
    /// <summary>
    /// Object types used on both sides of the general clearance matrix, so SetDefaultForClearance
    /// pairs each with each, including itself.
    /// </summary>
    public static readonly TObjectClearanceId[] AvailableClearance = {
      TObjectClearanceId.ObjectClearanceType_Track,
      TObjectClearanceId.ObjectClearanceType_Fill,
      TObjectClearanceId.ObjectClearanceType_Polygon,
      TObjectClearanceId.ObjectClearanceType_PolyRegion,
      TObjectClearanceId.ObjectClearanceType_CoordMark,
      TObjectClearanceId.ObjectClearanceType_Arc,
      TObjectClearanceId.ObjectClearanceType_Component,
      TObjectClearanceId.ObjectClearanceType_Pad,
      TObjectClearanceId.ObjectClearanceType_Via,
      TObjectClearanceId.ObjectClearanceType_Dimension,
      TObjectClearanceId.ObjectClearanceType_Coordinate,
      TObjectClearanceId.ObjectClearanceType_String
    };


    public RuleDataDefaultValuesProvider(IDataProvider dataProvider)
    {
      this.dataProvider = dataProvider;
    }


    /// <summary>
    /// Returns at once, and skips ResetStates, for objects not derived from BaseRuleData.
    /// </summary>
    public void SetValues(IRuleData data)
    {
      if (!(data is BaseRuleData ruleData))
        return;

      switch (ruleData.RuleType)
      {
        case RuleType.Clearance:
          SetDefaultForClearance(ruleData);
          break;

        case RuleType.BoardOutlineClearance:
          SetDefaultForBoardClearance(ruleData);
          break;

        case RuleType.RoutingLayers:
          SetDefaultForRoutingLayers(ruleData);
          break;

        case RuleType.PermittedLayers:
          SetDefaultForPermittedLayers(ruleData);
          break;

        case RuleType.RoutingVias:
          SetDefaultsForRoutingViaStyle(ruleData);
          break;

        case RuleType.Width:
          SetDefaultForWidth(ruleData);
          break;

        case RuleType.Height:
          SetDefaultForHeight(ruleData);
          break;

        case RuleType.ComponentOrientations:
          SetDefaultForComponentRotations(ruleData);
          break;

        case RuleType.DifferentialPairsRouting:
          SetDefaultForDifferentialPairsRouting(ruleData);
          break;
        case RuleType.ReturnPath:
          SetDefaultForReturnPath(ruleData);
          break;
      }

      // Reached for every BaseRuleData, including rule types that matched no case, so the states
      // are reset after any defaults have been written.
      ruleData.ResetStates();
    }

    private void SetDefaultForReturnPath(BaseRuleData ruleData)
    {
      // Each filler's cast assumes that RuleType matches the concrete class; a mismatch throws
      // InvalidCastException.
      var retunPath = (ReturnPathData)ruleData;
      // GetImpedances is called here without a profile type, and the provider's list replaces the
      // existing impedances rather than being merged with them.
      var impedance = dataProvider.GetImpedances().ToList();
      retunPath.Impedances.Clear();
      retunPath.Impedances.AddRange(impedance);
    }

    /// <summary>
    /// Adds the Room scope part only if it is missing, then appends one default room entry taken
    /// from the rule's own GetDefaultScopeData.
    /// </summary>
    private void AddDefaultRoomData(IRuleData data)
    {
      if (!data.ContainsScopePart(ScopeType.Room))
        data.AddScopePart(ScopeType.Room);
      data.ScopeParts[ScopeType.Room].Add(data.GetDefaultScopeData(ScopeType.Room));
    }

    /// <summary>
    /// Component orientation, height and permitted layer rules receive only the default room scope.
    /// </summary>
    private void SetDefaultForComponentRotations(IRuleData ruleData)
    {
      var rotation = (ComponentOrientationsData)ruleData;
      AddDefaultRoomData(rotation);
    }

    private void SetDefaultForHeight(IRuleData ruleData)
    {
      var height = (HeightData)ruleData;
      AddDefaultRoomData(height);
    }

    private void SetDefaultForPermittedLayers(IRuleData ruleData)
    {
      var height = (PermittedLayersData)ruleData;
      AddDefaultRoomData(height);
    }

    private void SetDefaultForDifferentialPairsRouting(IRuleData ruleData)
    {

      var diffPairRouting = (DiffPairsRoutingData)ruleData;
      // For each stack, a fresh map from layer id to per-layer settings is registered before it is
      // filled.
      var layerStackups = dataProvider.GetLayerStakups().ToList();
      // Only differential pair impedance profiles are offered, and the first one, or null when
      // there are none, becomes the selection.
      diffPairRouting.Impedances = dataProvider.GetImpedances(ImpedanceProfileType.DifferentialPair).ToList();
      diffPairRouting.Impedance = diffPairRouting.Impedances.FirstOrDefault();
      // Picks the first entry already in the rule's LayerStacks, or null if that collection is
      // empty. It is not taken from layerStackups.
      diffPairRouting.LayerStack = diffPairRouting.LayerStacks.FirstOrDefault();
      foreach (LayerStackData layerStackup in layerStackups)
      {
        var map = new System.Collections.Generic.Dictionary<uint, DiffPairsRoutingByLayerData>(); ;
        diffPairRouting.LayerStackToLayerDataMap.Add(layerStackup, map);

        // Signal layers are fetched again for each stack and kept only when that stack's
        // AvailableLayers contains the layer id, so each map holds entries for that stack's own
        // signal layers only.
        var signalLayers = dataProvider.GetSignalLayers();
        foreach (LayerData layer in signalLayers)
        {
          if (layerStackup.AvailableLayers.ContainsKey(layer.LayerId))
          {
            // Each layer starts with minimum, preferred and maximum equal: 15 mil for the trace
            // width and 10 mil for the gap.
            var layerData = new DiffPairsRoutingByLayerData(diffPairRouting)
            {
              Order = layer.Order,
              LayerId = layer.LayerId,
              LayerName = layer.LayerName,
              LayerColor = layer.LayerColor,
              LayerType = layer.LayerType,
              LayerStackData = layerStackup,
              MinimumWidth = new LengthValue(15, Units.Mil),
              PreferredWidth = new LengthValue(15, Units.Mil),
              MaximumWidth = new LengthValue(15, Units.Mil),
              MinimumGap = new LengthValue(10, Units.Mil),
              PreferredGap = new LengthValue(10, Units.Mil),
              MaximumGap = new LengthValue(10, Units.Mil)
            };
            map.Add(layer.LayerId, layerData);
          }
        }
      }
    }

    private void SetDefaultForWidth(IRuleData ruleData)
    {
      var width = (WidthData)ruleData;
      // Builds the same per-stack layer maps as the differential pair filler, but with a single
      // width triple per layer.
      var layerStackups = dataProvider.GetLayerStakups().ToList();
      AddDefaultRoomData(width);
      foreach (LayerStackData layerStackup in layerStackups)
      {
        var map = new System.Collections.Generic.Dictionary<uint, WidthByLayerData>();;
        width.LayerStackToLayerDataMap.Add(layerStackup, map);
        var signalLayers = dataProvider.GetSignalLayers();
        foreach (LayerData layer in signalLayers)
        {
          if (layerStackup.AvailableLayers.ContainsKey(layer.LayerId))
          {
            // Minimum, preferred and maximum width all start at 10 mil.
            var layerData = new WidthByLayerData(width)
            {
              Order = layer.Order,
              LayerId = layer.LayerId,
              LayerName = layer.LayerName,
              LayerColor = layer.LayerColor,
              Minimum = new LengthValue(10, Units.Mil),
              Preferred = new LengthValue(10, Units.Mil),
              Maximum = new LengthValue(10, Units.Mil),
              LayerType = layer.LayerType,
              LayerStackData = layerStackup
            };
            map.Add(layer.LayerId, layerData);
          }
        }
      }
      // Only single-ended impedance profiles are offered, and the first one, or null, is
      // preselected.
      width.Impedances = dataProvider.GetImpedances(ImpedanceProfileType.Single).ToList();
      width.Impedance = width.Impedances.FirstOrDefault();
    }

    private void SetDefaultsForRoutingViaStyle(IRuleData ruleData)
    {
      var viastyle = (RoutingViasData)ruleData;
      AddDefaultRoomData(viastyle);
      var templates = dataProvider.GetObjectTemplates();
      // Every template from the provider is added with IsEnabled false. Library records the
      // template's source.
      foreach (ObjectTemplateData objectTemplateData in templates)
      {
        var templateData = new Implementation.Rules.Routing.RoutingViasTemplateData(viastyle)
        {
          TemplateId = objectTemplateData.Id,
          Name = objectTemplateData.Name,
          Description = objectTemplateData.Description,
          IsEnabled = false,
          Library = objectTemplateData.Source
        };
        viastyle.Templates.Add(templateData);
      }
    }

    private void SetDefaultForRoutingLayers(IRuleData ruleData)
    {
      // With no data provider, the rule is left without routing layers.
      if (dataProvider == null)
        return;
      var route = (RoutingLayersData)ruleData;
      var layers = dataProvider.GetSignalLayers();
      foreach (LayerData layer in layers)
      {
        // Creates one entry per signal layer, all disabled, in the order the provider returns
        // them. Identity holds the layer id.
        var layerData = new RoutingByLayerData(route)
        {
          Order = layer.Order,
          Identity = layer.LayerId,
          IsEnabled = false,
          Name = layer.LayerName
        };
        route.RoutingLayers.Add(layerData);
      }
    }

    private void SetDefaultForBoardClearance(IRuleData ruleData)
    {
      var clearanceData = (BoardOutlineClearanceData)ruleData;
      var possibleValues = EnumHelper<TObjectClearanceId>.GetValues(TObjectClearanceId.ObjectClearanceType_Track);
      // The loops run over possibleValues, filtered by the arrays, so keys follow possibleValues'
      // order rather than the arrays' order. Because the To list holds only BoardOutline, each
      // From type that is found yields exactly one key.
      foreach (var clearanceId1 in possibleValues.Where(x => AvailableBoardOutlineClearanceFrom.Contains(x)))
      {
        foreach (var clearanceId2 in possibleValues.Where(x => AvailableBoardOutlineClearanceTo.Contains(x)))
        {
          var key = new ClearanceKey(clearanceId1.ToClearanceType(), clearanceId2.ToClearanceType());
          var value = new ClearanceByTypeData(key, clearanceData)
          {
            Minimum = key.ClearanceType1 == ObjectClearanceType.BoardOutline ? new LengthValue(0, Units.Mil) : new LengthValue(10, Units.Mil)
          };

          clearanceData.ClearanceByObjectTypeMatrix.Add(key, value);
        }
      }
    }

    private void SetDefaultForClearance(IRuleData ruleData)
    {
      var clearanceData = (ClearanceData)ruleData;
      var possibleValues = EnumHelper<TObjectClearanceId>.GetValues(TObjectClearanceId.ObjectClearanceType_Track);
      // Unlike the board outline filler, the general clearance rule also gets a default room
      // scope.
      AddDefaultRoomData(clearanceData);
      // Both loops filter by AvailableClearance, so every ordered pair is built, same-type pairs
      // included. If all 12 types are found, that gives 12 × 12 = 144 keys.
      foreach (var clearanceId1 in possibleValues.Where(x => AvailableClearance.Contains(x)))
      {
        foreach (var clearanceId2 in possibleValues.Where(x => AvailableClearance.Contains(x)))
        {
          var key = new ClearanceKey(clearanceId1.ToClearanceType(), clearanceId2.ToClearanceType());
          var value = new ClearanceByTypeData(key, clearanceData)
          {
            Minimum = key.ClearanceType1 == ObjectClearanceType.BoardArea ? new LengthValue(0, Units.Mil) : new LengthValue(10, Units.Mil)
          };

          clearanceData.ClearanceByObjectTypeMatrix.Add(key, value);
        }
      }
    }
  }
}
