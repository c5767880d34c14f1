using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// A differential-pairs routing rule: widths and gaps per layer stack and layer, driven by an
/// impedance profile when UseImpedanceProfile is set.
/// </summary>
public class DiffPairsRoutingData : RuleData, IDiffPairsRoutingData
{
    public override RuleType RuleType => RuleType.DiffPairsRouting;

    public List<IImpedanceProfileData> Impedances { get; } = new();
    IReadOnlyList<IImpedanceProfileData> IDiffPairsRoutingData.Impedances => Impedances;
    public List<ILayerStackData> LayerStacks { get; } = new();
    IReadOnlyList<ILayerStackData> IDiffPairsRoutingData.LayerStacks => LayerStacks;
    public Dictionary<ILayerStackData, IReadOnlyDictionary<uint, IDiffPairsRoutingByLayerData>> LayerStackToLayerDataMap { get; } = new();
    IReadOnlyDictionary<ILayerStackData, IReadOnlyDictionary<uint, IDiffPairsRoutingByLayerData>> IDiffPairsRoutingData.LayerStackToLayerDataMap => LayerStackToLayerDataMap;
    public bool UseImpedanceProfile { get; set; }
    public IImpedanceProfileData Impedance { get; set; }
    public ILayerStackData LayerStack { get; set; }
    public LengthValue MaximumUncoupledLength { get; set; }

    /// <summary>
    /// Links the rule to one of its impedance profiles; the profile drives the widths only while
    /// one is linked. False for no profile or one not among the rule's.
    /// </summary>
    public bool UpdateImpedanceProfile(IImpedanceProfileData impedance, bool useImpedanceProfile)
    {
        if (impedance != null && !Impedances.Contains(impedance))
        {
            return false;
        }
        Impedance = impedance;
        UseImpedanceProfile = impedance != null && useImpedanceProfile;
        return impedance != null;
    }
}
