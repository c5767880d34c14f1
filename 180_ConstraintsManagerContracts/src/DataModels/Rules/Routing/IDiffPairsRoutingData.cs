using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// A differential-pairs routing rule: widths and gaps per layer stack and layer, driven by an
/// impedance profile when UseImpedanceProfile is set.
/// </summary>
public interface IDiffPairsRoutingData : IRuleData
{
    IReadOnlyList<IImpedanceProfileData> Impedances { get; }
    IReadOnlyList<ILayerStackData> LayerStacks { get; }
    IReadOnlyDictionary<ILayerStackData, IReadOnlyDictionary<uint, IDiffPairsRoutingByLayerData>> LayerStackToLayerDataMap { get; }
    bool UseImpedanceProfile { get; }
    IImpedanceProfileData Impedance { get; }
    ILayerStackData LayerStack { get; }
    LengthValue MaximumUncoupledLength { get; }
}
