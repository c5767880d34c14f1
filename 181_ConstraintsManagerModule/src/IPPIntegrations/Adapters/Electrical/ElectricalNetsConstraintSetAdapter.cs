/*
 * Wraps a nets constraint set view model as a page entity, turning its topology, impedance,
 * routing-layer, via-count, length, back-drilling and stub-length rules into display strings and
 * flags once, when the adapter is built. Initialize checks each rule type in the map on its own
 * and overwrites only the matching "N/A" defaults. The getters then return these cached values.
 * The length rule keeps both the length and the delay strings, and UseLengthDelayUnits tells the
 * caller which pair applies.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.ViewModels.Electrical.Nets;
using System.Collections.Generic;
using System.Linq;
using ElectricalConstraintsManagerStrings = ConstraintsManager.UI.Properties.Resources;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters.Electrical;

internal class ElectricalNetsConstraintSetAdapter : IElectricalNetsConstraintSetEntity
{
    private readonly ElectricalNetsConstraintSetViewModel constraintSet;
    private readonly bool isValidForCurrentBoard;

    /// <summary>
    /// These flags stay false when their rule is missing.
    /// </summary>
    private bool useTopLayer;
    private bool useBotLayer;
    private bool useLengthDelayUnits;

    private string topology = "N/A";
    private string minImpedance = "N/A";
    private string maxImpedance = "N/A";
    private string minTotalLength = "N/A";
    private string maxTotalLength = "N/A";
    private string minTotalDelay = "N/A";
    private string maxTotalDelay = "N/A";
    private string maxViaCount = "N/A";
    private string maxStubLength = "N/A";
    private string routingLayers = "N/A";
    private string maxViaStubLength = "N/A";
    private string backDrillOverSize = "N/A";
    private string minusTolerance = "N/A";
    private string plusTolerance = "N/A";

    public ElectricalNetsConstraintSetAdapter(ElectricalNetsConstraintSetViewModel constraintSet, bool isValidForCurrentBoard)
    {
        this.constraintSet = constraintSet;
        this.isValidForCurrentBoard = isValidForCurrentBoard;
        Initialize();
    }

    /// <summary>
    /// Null when the view model or its ConstraintSet is null; every check below then fails and all
    /// values keep their defaults.
    /// </summary>
    private IReadOnlyDictionary<RuleType, IRuleData>? RulesByTypeMap => constraintSet?.ConstraintSet?.RulesByTypeMap;

    private void Initialize()
    {
        if (RulesByTypeMap?.ContainsKey(RuleType.RoutingTopology) ?? false)
        {
            // Each cast in this method requires the stored entry to implement the named interface,
            // otherwise it throws.
            var rule = (IRoutingTopologyData)RulesByTypeMap[RuleType.RoutingTopology];

            // The topology enum is turned into text through a lookup table, so the value must be a
            // key in that table.
            topology = EnumToStringDictionaries.RoutingTopologyTypesWithCustom[rule.Topology];
        }
        if (RulesByTypeMap?.ContainsKey(RuleType.PhysicalImpedance) ?? false)
        {
            var rule = (IMaxMinImpedanceData)RulesByTypeMap[RuleType.PhysicalImpedance];

            minImpedance = rule.Minimum.ToInvariantAsIsString();
            maxImpedance = rule.Maximum.ToInvariantAsIsString();
        }
        if (RulesByTypeMap?.ContainsKey(RuleType.RoutingLayers) ?? false)
        {
            var rule = (IRoutingLayersData)RulesByTypeMap[RuleType.RoutingLayers];

            // All returns true for an empty layer list, so a rule with no layers at all also shows
            // the all-layers text.
            if (rule.RoutingLayers.All(item => item.IsEnabled))
                routingLayers = ElectricalConstraintsManagerStrings.ViewModel_Rule_AllLayers;
            else
            {
                // Picks singular or plural wording: for example, 3 of 8 layers enabled gives "3 "
                // followed by the plural string, while exactly 1 enabled uses the singular one.
                var enabledCount = rule.RoutingLayers.Count(item => item.IsEnabled);

                routingLayers = $"{enabledCount} {(enabledCount == 1 ? ElectricalConstraintsManagerStrings.ViewModel_Layer : ElectricalConstraintsManagerStrings.ViewModel_Layers)}";
            }
        }
        if (RulesByTypeMap?.ContainsKey(RuleType.MaximumViaCount) ?? false)
        {
            var rule = (IMaximumViaCountData)RulesByTypeMap[RuleType.MaximumViaCount];

            maxViaCount = rule.ViaCount.ToString();
        }
        if (RulesByTypeMap?.ContainsKey(RuleType.Length) ?? false)
        {
            var rule = (ILengthData)RulesByTypeMap[RuleType.Length];

            // Both the length and the delay limits are stored whatever the unit flag says.
            minTotalLength = rule.Minimum.ToString();
            maxTotalLength = rule.Maximum.ToString();
            minTotalDelay = rule.MinimumDelay.ToString();
            maxTotalDelay = rule.MaximumDelay.ToString();
            useLengthDelayUnits = rule.UseDelayUnits;
        }
        if (RulesByTypeMap?.ContainsKey(RuleType.BackDrilling) ?? false)
        {
            var rule = (IBackDrillingData)RulesByTypeMap[RuleType.BackDrilling];

            // The back-drilling values and the top and bottom layer choices all come from the same
            // rule.
            maxViaStubLength = rule.StubLength.ToString();
            backDrillOverSize = rule.OverSize.ToString();
            minusTolerance = rule.ToleranceMinus.ToString();
            plusTolerance = rule.TolerancePlus.ToString();
            useTopLayer = rule.UseTopLayer;
            useBotLayer = rule.UseBottomLayer;
        }
        if (RulesByTypeMap?.ContainsKey(RuleType.StubLength) ?? false)
        {
            var rule = (IStubLengthData)RulesByTypeMap[RuleType.StubLength];

            maxStubLength = rule.Length.ToString();
        }
    }

    public bool IsValidForCurrentBoard()
    {
        return isValidForCurrentBoard;
    }

    public string GetName()
    {
        return constraintSet.Name;
    }

    public ConstraintSetType GetSetType()
    {
        // Fixed kind that marks this entity as a nets set.
        return ConstraintSetType.Net;
    }

    public string Topology()
    {
        return topology;
    }

    public string MinImpedance()
    {
        return minImpedance;
    }

    public string MaxImpedance()
    {
        return maxImpedance;
    }

    public string MinTotalLength()
    {
        return minTotalLength;
    }

    public string MaxTotalLength()
    {
        return maxTotalLength;
    }

    public string MinTotalDelay()
    {
        return minTotalDelay;
    }

    public string MaxTotalDelay()
    {
        return maxTotalDelay;
    }

    /// <summary>
    /// Also false when no length rule exists.
    /// </summary>
    public bool UseLengthDelayUnits()
    {
        return useLengthDelayUnits;
    }

    public string MaxViaCount()
    {
        return maxViaCount;
    }

    public string MaxStubLength()
    {
        return maxStubLength;
    }

    public string RoutingLayers()
    {
        return routingLayers;
    }

    public string MaxViaStubLength()
    {
        return maxViaStubLength;
    }

    public string BackDrillOverSize()
    {
        return backDrillOverSize;
    }

    public string MinusTolerance()
    {
        return minusTolerance;
    }

    public string PlusTolerance()
    {
        return plusTolerance;
    }

    public bool UseTopLayer()
    {
        return useTopLayer;
    }

    public bool UseBotLayer()
    {
        return useBotLayer;
    }

    public ElectricalNetsConstraintSetViewModel GetSourceObject()
    {
        return constraintSet;
    }
}
