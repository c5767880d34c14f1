/*
 * Edits width, wirebond and routing neck-down rule values, clones neck-down rules, and maps each
 * rule type to its group. Every setter writes into the concrete rule data, either by casting the
 * interface or by filtering per-layer maps by type, and then calls SetSourceBoard on the owning
 * rule. Width setters reach only the layers of one layer stack, while the neck-down length setter
 * reaches every layer of the rule.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Interfaces.Extenstions;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.Module.Repositories.Parts
{
  public partial class RulesRepository : IRulesRepository
  {
    #region IRulesRepository implementation

    /// <summary>
    /// Sets Minimum on each WidthByLayerData under the given stack, and OfType skips entries of any
    /// other type. If the stack is not a key in the map, no value changes but SetSourceBoard still
    /// runs.
    /// </summary>
    public void WidthOnStackSetMinimum(IWidthData ruleData, ILayerStackData layerStack, LengthValue value)
    {
      // TryGetValue leaves an unknown stack as a quiet no-op instead of throwing
      // KeyNotFoundException.
      if (ruleData.LayerStackToLayerDataMap.TryGetValue(layerStack, out var layersData))
      {
        foreach (WidthByLayerData widthByLayerData in layersData.Values.OfType<WidthByLayerData>())
        {
          widthByLayerData.Minimum = value;
        }

      }

      SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Follows the same pattern as WidthOnStackSetMinimum but writes Preferred, so the other two
    /// bounds on those layers stay unchanged.
    /// </summary>
    public void WidthOnStackSetPreferred(IWidthData ruleData, ILayerStackData layerStack, LengthValue value)
    {
      if (ruleData.LayerStackToLayerDataMap.TryGetValue(layerStack, out var layersData))
      {
        foreach (WidthByLayerData widthByLayerData in layersData.Values.OfType<WidthByLayerData>())
        {
          widthByLayerData.Preferred = value;
        }
      }

      SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Follows the same pattern as WidthOnStackSetMinimum but writes Maximum on the layers of the
    /// given stack only.
    /// </summary>
    public void WidthOnStackSetMaximum(IWidthData ruleData, ILayerStackData layerStack, LengthValue value)
    {
      if (ruleData.LayerStackToLayerDataMap.TryGetValue(layerStack, out var layersData))
      {
        foreach (WidthByLayerData widthByLayerData in layersData.Values.OfType<WidthByLayerData>())
        {
          widthByLayerData.Maximum = value;
        }
      }

      SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Each wirebond setter casts to WirebondData. Any other IWirebondData implementation throws
    /// InvalidCastException before SetSourceBoard is reached, so nothing is changed.
    /// </summary>
    public void WirebondSetBondFingerSpace(IWirebondData ruleData, LengthValue value)
    {
      ((WirebondData)ruleData).BondFingerSpace = value;
      SetSourceBoard(ruleData);
    }

    public void WirebondSetBondFingerMargin(IWirebondData ruleData, LengthValue value)
    {
      ((WirebondData)ruleData).BondFingerMargin = value;
      SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Stores the wire-to-wire value on the concrete rule and then calls SetSourceBoard, like the
    /// other wirebond setters.
    /// </summary>
    public void WirebondSetWireToWire(IWirebondData ruleData, LengthValue value)
    {
      ((WirebondData)ruleData).WireToWire = value;
      SetSourceBoard(ruleData);
    }

    public void WirebondSetMinWireLength(IWirebondData ruleData, LengthValue value)
    {
      ((WirebondData)ruleData).MinWireLength = value;
      SetSourceBoard(ruleData);
    }

    /// <summary>
    /// MinWireLength and MaxWireLength are written by separate calls, so each one replaces only its
    /// own field.
    /// </summary>
    public void WirebondSetMaxWireLength(IWirebondData ruleData, LengthValue value)
    {
      ((WirebondData)ruleData).MaxWireLength = value;
      SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Writes the same Length, which may be null, into every RoutingNeckDownByLayerData of the rule
    /// with no layer-stack filter, then calls SetSourceBoard once for the whole rule.
    /// </summary>
    public void RoutingNeckDownSetLength(IRoutingNeckDownData ruleData, LengthValue? value)
    {
      foreach (RoutingNeckDownByLayerData routingNeckDownByLayer in ruleData.LayersDataMap.Values.OfType<RoutingNeckDownByLayerData>())
      {
        routingNeckDownByLayer.Length = value;
      }

      SetSourceBoard(ruleData);
    }

    /// <summary>
    /// Writes Length on one layer entry only. SetSourceBoard is then called on the entry's owning
    /// Rule and not on the entry itself.
    /// </summary>
    public void SetRoutingNeckDownByLayerMinimum(IRoutingNeckDownByLayerData routingNeckDownByLayer, LengthValue? value)
    {
      ((RoutingNeckDownByLayerData)routingNeckDownByLayer).Length = value;
      SetSourceBoard(routingNeckDownByLayer.Rule);
    }

    #endregion

    /// <summary>
    /// Builds a copy through CreateRule, so the clone gets its own fresh layer map, then copies
    /// Comment, each layer's Length and SrcBoardName from the source. Only the layers that
    /// CreateRule already placed in the new map receive values.
    /// </summary>
    private IRuleData CloneRoutingNeckDown(IRuleData ruleData)
    {
      var sourceData = (RoutingNeckDownData)ruleData;
      // The cast assumes that CreateRule(RuleType.RoutingNeckDown) returns a RoutingNeckDownData;
      // any other result would throw here.
      var clonedData = (RoutingNeckDownData)CreateRule(RuleType.RoutingNeckDown);

      clonedData.Comment = ruleData.Comment;

      foreach (var layerData in sourceData.LayersDataMap)
      {
        // A source layer key that is missing from the clone's map, or whose value is not a
        // RoutingNeckDownByLayerData, is skipped, and that layer keeps whatever Length CreateRule
        // gave it.
        if (!clonedData.LayersDataMap.TryGetValueOfType(layerData.Key, out RoutingNeckDownByLayerData clonedLayerData))
          continue;

        clonedLayerData.Length = layerData.Value.Length;
      }

      clonedData.SrcBoardName = ruleData.SrcBoardName;

      return clonedData;
    }

    /// <summary>
    /// Fixed lookup from rule type to the group it is listed under, holding 67 entries. A duplicate
    /// key in this initializer would throw when the type initializes, so each type can appear only
    /// once. The 72 is only an initial capacity. A rule type not listed here has no entry.
    /// </summary>
    private static readonly Dictionary<RuleType, RuleGroup> RuleTypeToRuleGroupMap =
      new Dictionary<RuleType, RuleGroup>(72)
      {
        { RuleType.AssemblyTestPoint, RuleGroup.Testpoint },
        { RuleType.AssemblyTestPointUsage, RuleGroup.Testpoint },
        { RuleType.FabricationTestpoint, RuleGroup.Testpoint },
        { RuleType.FabricationTestPointUsage, RuleGroup.Testpoint },

        { RuleType.SMDNeckDown, RuleGroup.Smt },
        { RuleType.SMDEntry, RuleGroup.Smt },
        { RuleType.SMDToCorner, RuleGroup.Smt },
        { RuleType.SMDToPlane, RuleGroup.Smt },

        { RuleType.FlightTimeFalling, RuleGroup.Signal },
        { RuleType.FlightTimeRising, RuleGroup.Signal },
        { RuleType.MaxMinImpedance, RuleGroup.Signal },
        { RuleType.OvershootFalling, RuleGroup.Signal },
        { RuleType.OvershootRising, RuleGroup.Signal },
        { RuleType.SignalBaseValue, RuleGroup.Signal },
        { RuleType.SignalStimulus, RuleGroup.Signal },
        { RuleType.SignalTopValue, RuleGroup.Signal },
        { RuleType.SlopeFalling, RuleGroup.Signal },
        { RuleType.SlopeRising, RuleGroup.Signal },
        { RuleType.SupplyNets, RuleGroup.Signal },
        { RuleType.UndershootFalling, RuleGroup.Signal },
        { RuleType.UndershootRising, RuleGroup.Signal },

        { RuleType.PlaneClearance, RuleGroup.Plane },
        { RuleType.PolygonConnectStyle, RuleGroup.Plane },
        { RuleType.PlaneConnect, RuleGroup.Plane },

        { RuleType.ComponentClearance, RuleGroup.Placement },
        { RuleType.ComponentOrientations, RuleGroup.Placement },
        { RuleType.Height, RuleGroup.Placement },
        { RuleType.NetsToIgnore, RuleGroup.Placement },
        { RuleType.PermittedLayers, RuleGroup.Placement },
        { RuleType.RoomDefinition, RuleGroup.Placement },

        { RuleType.MaxViaStubLength, RuleGroup.HighSpeed },
        { RuleType.Length, RuleGroup.HighSpeed },
        { RuleType.MatchedLengths, RuleGroup.HighSpeed },
        { RuleType.MaximumViaCount, RuleGroup.HighSpeed },
        { RuleType.ParallelSegment, RuleGroup.HighSpeed },
        { RuleType.ReturnPath, RuleGroup.HighSpeed },
        { RuleType.StubLength, RuleGroup.HighSpeed },
        { RuleType.ViasUnderSMD, RuleGroup.HighSpeed },

        { RuleType.SolderMaskExpansion, RuleGroup.Mask },
        { RuleType.PasteMaskExpansion, RuleGroup.Mask },

        { RuleType.AcuteAngle, RuleGroup.Manufacturing },
        { RuleType.MinimumAnnularRing, RuleGroup.Manufacturing },
        { RuleType.BoardOutlineClearance, RuleGroup.Manufacturing },
        { RuleType.HoleSize, RuleGroup.Manufacturing },
        { RuleType.HoleToHoleClearance, RuleGroup.Manufacturing },
        { RuleType.LayerPairs, RuleGroup.Manufacturing },
        { RuleType.MinimumSolderMaskSliver, RuleGroup.Manufacturing },
        { RuleType.NetAntennae, RuleGroup.Manufacturing },
        { RuleType.SilkToSilkClearance, RuleGroup.Manufacturing },
        { RuleType.SilkToSolderMaskClearance, RuleGroup.Manufacturing },

        { RuleType.Clearance, RuleGroup.Electrical },
        { RuleType.Creepage, RuleGroup.Electrical },
        { RuleType.ShortCircuit, RuleGroup.Electrical },
        { RuleType.UnConnectedPin, RuleGroup.Electrical },
        { RuleType.ModifiedPolygon, RuleGroup.Electrical },
        { RuleType.UnRoutedNet, RuleGroup.Electrical },
        { RuleType.UnpouredPolygon, RuleGroup.Electrical },

        { RuleType.Wirebond, RuleGroup.Routing },
        { RuleType.FanoutControl, RuleGroup.Routing },
        { RuleType.RoutingCorners, RuleGroup.Routing },
        { RuleType.RoutingPriority, RuleGroup.Routing },
        { RuleType.RoutingLayers, RuleGroup.Routing },
        { RuleType.RoutingTopology, RuleGroup.Routing },
        { RuleType.RoutingVias, RuleGroup.Routing },
        { RuleType.Width, RuleGroup.Routing },
        { RuleType.RoutingNeckDown, RuleGroup.Routing },
        { RuleType.DiffPairsRouting, RuleGroup.Routing },
      };
  }
}
