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
}
