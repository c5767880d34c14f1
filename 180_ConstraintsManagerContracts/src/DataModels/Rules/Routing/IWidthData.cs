/*
 * Exposes width rule data: candidate impedance profiles and layer stacks, a map from each layer
 * stack to width data keyed by an unsigned layer key, and the chosen profile and stack.
 */
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

public interface IWidthData : IRuleData
{
    IReadOnlyList<Primitives.IImpedanceProfileData> Impedances { get; }
    IReadOnlyList<Primitives.ILayerStackData> LayerStacks { get; }
    IReadOnlyDictionary<Primitives.ILayerStackData, IReadOnlyDictionary<uint, IWidthByLayerData>> LayerStackToLayerDataMap { get; }
    bool Connected { get; }
    bool UseImpedanceProfile { get; }
    Primitives.IImpedanceProfileData Impedance { get; }
    Primitives.ILayerStackData LayerStack { get; }
}
