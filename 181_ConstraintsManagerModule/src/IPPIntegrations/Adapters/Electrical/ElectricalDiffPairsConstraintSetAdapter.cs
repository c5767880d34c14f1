/*
 * Wraps a differential-pair constraint set view model as a page entity, turning its rules into
 * display strings once, when the adapter is built. The constructor stores the view model and the
 * board-validity flag it is given, then Initialize reads the rule map and overwrites the "N/A"
 * defaults for whichever rules are present. After that the getters only return those cached
 * strings, so later edits to the rules do not show until a new adapter is built.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.ViewModels.Electrical.DiffPair;
using System.Collections.Generic;
using System.Linq;
using ElectricalConstraintsManagerStrings = ConstraintsManager.UI.Properties.Resources;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters.Electrical;

internal class ElectricalDiffPairsConstraintSetAdapter : IElectricalDiffPairsConstraintSetEntity
{
    /// <summary>
    /// Source view model, handed back unchanged by GetSourceObject and used for the name.
    /// </summary>
    private readonly ElectricalDiffPairsConstraintSetViewModel constraintSet;
    private readonly bool isValidForCurrentBoard;

    /// <summary>
    /// Each string stays "N/A" when its rule is not in the map, or when the view model or its
    /// constraint set is null.
    /// </summary>
    private string minImpedance = "N/A";
    private string maxImpedance = "N/A";
    private string minDiffPair = "N/A";
    private string prefDiffPair = "N/A";
    private string maxDiffPair = "N/A";
    private string minDiffPairGap = "N/A";
    private string prefDiffPairGap = "N/A";
    private string maxDiffPairGap = "N/A";
    private string maxUncoupledLength = "N/A";
    private string tolerance = "N/A";

    public ElectricalDiffPairsConstraintSetAdapter(ElectricalDiffPairsConstraintSetViewModel constraintSet, bool isValidForCurrentBoard)
    {
        this.constraintSet = constraintSet;
        this.isValidForCurrentBoard = isValidForCurrentBoard;
        Initialize();
    }

    /// <summary>
    /// Read again on every access; it yields null when the view model or its ConstraintSet is null,
    /// and the "?? false" checks below then treat that as having no rules.
    /// </summary>
    private IReadOnlyDictionary<RuleType, IRuleData>? RulesByTypeMap => constraintSet?.ConstraintSet?.RulesByTypeMap;

    private void Initialize()
    {
        if (RulesByTypeMap?.ContainsKey(RuleType.PhysicalImpedance) ?? false)
        {
            // The entry stored under this key must implement the cast interface, otherwise the
            // cast throws.
            var rule = (IMaxMinImpedanceData)RulesByTypeMap[RuleType.PhysicalImpedance];

            minImpedance = rule.Minimum.ToInvariantAsIsString();
            maxImpedance = rule.Maximum.ToInvariantAsIsString();
        }

        if (RulesByTypeMap?.ContainsKey(RuleType.DiffPairsRouting) ?? false)
        {
            var rule = (IDiffPairsRoutingData)RulesByTypeMap[RuleType.DiffPairsRouting];

            // Flattens every layer entry of every layer stack into one list, so each range below
            // spans all stacks and layers: for example, minimum widths of 4 on one layer and 6 on
            // another give GetRangeValue(4, 6).
            var data = rule.LayerStackToLayerDataMap
                .SelectMany(x => x.Value.Values)
                .ToList();

            minDiffPair = RuleFormatterHelper.GetRangeValue(data.Min(x => x.MinimumWidth), data.Max(x => x.MinimumWidth));
            prefDiffPair = RuleFormatterHelper.GetRangeValue(data.Min(x => x.PreferredWidth), data.Max(x => x.PreferredWidth));
            maxDiffPair = RuleFormatterHelper.GetRangeValue(data.Min(x => x.MaximumWidth), data.Max(x => x.MaximumWidth));

            minDiffPairGap = RuleFormatterHelper.GetRangeValue(data.Min(x => x.MinimumGap), data.Max(x => x.MinimumGap));
            prefDiffPairGap = RuleFormatterHelper.GetRangeValue(data.Min(x => x.PreferredGap), data.Max(x => x.PreferredGap));
            maxDiffPairGap = RuleFormatterHelper.GetRangeValue(data.Min(x => x.MaximumGap), data.Max(x => x.MaximumGap));
            // A single value for the whole rule, not a range across layers.
            maxUncoupledLength = rule.MaximumUncoupledLength.ToString();
        }

        if (RulesByTypeMap?.ContainsKey(RuleType.MatchedLengths) ?? false)
        {
            var rule = (IMatchedLengthsData)RulesByTypeMap[RuleType.MatchedLengths];

            // Shows the delay value when the rule uses delay units and the length tolerance
            // otherwise; only one of the two is kept.
            tolerance = rule.UseDelayUnits ? rule.Delay.ToString() : rule.Tolerance.ToString();
        }
    }

    public bool IsValidForCurrentBoard()
    {
        return isValidForCurrentBoard;
    }

    public string MinImpedance()
    {
        return minImpedance;
    }
         
    public string MaxImpedance()
    {
        return maxImpedance;
    }

    public string MinDiffPair()
    {
        return minDiffPair;
    }

    public string PrefDiffPair()
    {
        return prefDiffPair;
    }

    public string MaxDiffPair()
    {
        return maxDiffPair;
    }

    public string MinDiffPairGap()
    {
        return minDiffPairGap;
    }

    public string PrefDiffPairGap()
    {
        return prefDiffPairGap;
    }

    public string MaxDiffPairGap()
    {
        return maxDiffPairGap;
    }

    public string MaxUncoupledLength()
    {
        return maxUncoupledLength;
    }

    public string Tolerance()
    {
        return tolerance;
    }

    public ElectricalDiffPairsConstraintSetViewModel GetSourceObject()
    {
        return constraintSet;
    }

    public string GetName()
    {
        return constraintSet.Name;
    }

    public ConstraintSetType GetSetType()
    {
        // Fixed kind that marks this entity as a differential-pair set, whatever its rules
        // contain.
        return ConstraintSetType.Diff;
    }
}
