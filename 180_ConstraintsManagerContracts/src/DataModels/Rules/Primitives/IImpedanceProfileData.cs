using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Primitives;

/// <summary>
/// An impedance profile of the layer stack: its target impedance and tolerance and the trace it
/// gives per layer.
/// </summary>
public interface IImpedanceProfileData
{
    Guid Id { get; }
    string Name { get; }
    ImpedanceProfileType Type { get; }
    ElectricResistanceValue Impedance { get; }
    RelativeValue Tolerance { get; }
    Guid LayerStackId { get; }
    IReadOnlyList<ITraceImpedanceData> TransmissionLines { get; }
    IDictionary<Guid, IReadOnlyList<ITraceImpedanceData>> TransmissionLinesForStack { get; }
}
