/*
 * Reads rule-dependent settings of primitives, such as paste and solder mask expansion, power
 * plane relief, routing widths, topology and tenting. Most getters pass the primitive's
 * implementation straight to the lazily created tools object. The solder mask expansion for a
 * stack object, the from-hole flag and the tenting flags are instead read from the unary solder
 * mask expansion rule found for the object, with a fixed default when no rule applies.
 */
using System;
using Datalib;
using Basic;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Common;

internal static class PrimRuleDependentFields
{
  private static readonly Lazy<DatamodelCompatibility_intf.IPrimRuleDependentFieldsTools> PrimPrimToolsLazy = new(() => EntryPoint.Instance.GetTools().PrimRuleDependentFieldsTools(), true);

  #region C# helper methods (TPrimRuleDependentFields static class)

  /// <summary>
  /// TPrimRuleDependentFields-specific methods.
  /// </summary>
  public static class TPrimRuleDependentFields
  {
    internal static bool GetPasteMaskEnabled(Primitive primitiveWrapper)
    {
      // A null wrapper sends null to the tools, so what a missing primitive yields is up to the
      // tools object.
      return PrimPrimToolsLazy.Value.GetPasteMaskEnabled(primitiveWrapper?.Implementation);
    }

    internal static int GetPasteMaskExpansion(Primitive primitiveWrapper)
    {
      return PrimPrimToolsLazy.Value.GetPasteMaskExpansion(primitiveWrapper?.Implementation);
    }

    internal static int GetPowerPlaneClearance(Primitive primitiveWrapper)
    {
      return PrimPrimToolsLazy.Value.GetPowerPlaneClearance(primitiveWrapper?.Implementation);
    }

    internal static TPlaneConnectStyle GetPowerPlaneConnectStyle(Primitive primitiveWrapper)
    {
      return PrimPrimToolsLazy.Value.GetPowerPlaneConnectStyle(primitiveWrapper?.Implementation);
    }

    internal static int GetPowerPlaneReliefExpansion(Primitive primitiveWrapper)
    {
      return PrimPrimToolsLazy.Value.GetPowerPlaneReliefExpansion(primitiveWrapper?.Implementation);
    }

    internal static int GetReliefAirGap(Primitive primitiveWrapper)
    {
      return PrimPrimToolsLazy.Value.GetReliefAirGap(primitiveWrapper?.Implementation);
    }

    internal static int GetReliefConductorWidth(Primitive primitiveWrapper)
    {
      return PrimPrimToolsLazy.Value.GetReliefConductorWidth(primitiveWrapper?.Implementation);
    }

    internal static int GetReliefEntries(Primitive primitiveWrapper)
    {
      return PrimPrimToolsLazy.Value.GetReliefEntries(primitiveWrapper?.Implementation);
    }

    internal static int GetRoutingMinWidth(Primitive primitiveWrapper)
    {
      return PrimPrimToolsLazy.Value.GetRoutingMinWidth(primitiveWrapper?.Implementation);
    }

    internal static int GetRoutingViaWidth(Primitive primitiveWrapper)
    {
      return PrimPrimToolsLazy.Value.GetRoutingViaWidth(primitiveWrapper?.Implementation);
    }

    internal static int GetSolderMaskExpansion(Primitive primitiveWrapper)
    {
      return PrimPrimToolsLazy.Value.GetSolderMaskExpansion(primitiveWrapper?.Implementation);
    }

    internal static int GetSolderMaskExpansion(StackObject stackObject, TV7_LayerWrapper maskLayer)
    {
      // The default expansion is returned as is for any layer that is not a solder mask layer,
      // without looking up a rule.
      var result = Rule_AbstractConsts.cDefault_SolderMaskExpansion;
      if (!maskLayer.IsSolderMaskLayer())
      {
        return result;
      }
      if (RuleUtils.GetUnaryRuleForPrimitive(stackObject, TRuleKind.eRule_SolderMaskExpansion) is SolderMaskExpansionRule solderMaskExpansionRule)
      {
        // The top partition is used on the top solder layer, and also on the bottom when the rule
        // has no separate expansions; for example, the bottom mask with UseSeparateExpansions
        // false gets the top value, and only with it true does it get the bottom value.
        result = maskLayer.IsTopSolder() || !solderMaskExpansionRule.UseSeparateExpansions ? solderMaskExpansionRule.ExpansionByLayer(stackObject, TLayerPartition.ePartition_TopSolder) : solderMaskExpansionRule.ExpansionByLayer(stackObject, TLayerPartition.ePartition_BottomSolder);
      }
      return result;
    }

    internal static bool GetSolderMaskExpansionFromHole(Primitive primitiveWrapper, bool defaultValue)
    {
      // When no solder mask expansion rule applies, the caller's defaultValue is returned
      // unchanged.
      if (RuleUtils.GetUnaryRuleForPrimitive(primitiveWrapper, TRuleKind.eRule_SolderMaskExpansion) is SolderMaskExpansionRule solderMaskExpansionRule)
      {
        return solderMaskExpansionRule.SolderMaskFromHole;
      }
      return defaultValue;
    }

    internal static TNetTopology GetTopology(Primitive primitiveWrapper)
    {
      return PrimPrimToolsLazy.Value.GetTopology(primitiveWrapper?.Implementation);
    }

    internal static bool GetIsTentingTop(StackObject AStackObject)
    {
      var result = Rule_AbstractConsts.cDefault_IsTentingTop;
      var rule = RuleUtils.GetUnaryRuleForPrimitive(AStackObject, TRuleKind.eRule_SolderMaskExpansion);
      // Without a rule the top tenting default stays; with one, the rule's IsTentingTop replaces
      // it.
      if (rule != null)
      {
        result = ((SolderMaskExpansionRule)rule).IsTentingTop;
      }
      return result;
    }

    internal static bool GetIsTentingBottom(StackObject AStackObject)
    {
      var result = Rule_AbstractConsts.cDefault_IsTentingBottom;
      var rule = RuleUtils.GetUnaryRuleForPrimitive(AStackObject, TRuleKind.eRule_SolderMaskExpansion);
      // Same pattern as the top flag, using the bottom tenting default and the rule's
      // IsTentingBottom.
      if (rule != null)
      {
        result = ((SolderMaskExpansionRule)rule).IsTentingBottom;
      }
      return result;
    }
  }

  #endregion
}
