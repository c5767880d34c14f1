/*
 * Models an impedance profile. The constructor sets its id, name, type, target impedance and
 * relative tolerance; the layer stack id and the transmission lines are filled in afterwards. All
 * scalar properties stay settable after construction.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Primitives;

/// <summary>
/// An impedance profile of the layer stack: its target impedance and tolerance and the trace it
/// gives per layer.
/// </summary>
public class ImpedanceProfileData : IImpedanceProfileData
{
    public ImpedanceProfileData(Guid id, string name, ImpedanceProfileType type, ElectricResistanceValue impedance, RelativeValue tolerance)
    {
        Id = id;
        Name = name;
        Type = type;
        Impedance = impedance;
        Tolerance = tolerance;
    }

    public Guid Id { get; set; }
    public string Name { get; set; }
    public ImpedanceProfileType Type { get; set; }
    public ElectricResistanceValue Impedance { get; set; }
    public RelativeValue Tolerance { get; set; }
    public Guid LayerStackId { get; set; }
    /// <summary>
    /// The flat list and the per-stack map, keyed by stack Guid, are both made with the object and
    /// never replaced. Nothing here keeps them in step with each other.
    /// </summary>
    public List<ITraceImpedanceData> TransmissionLines { get; } = new();
    IReadOnlyList<ITraceImpedanceData> IImpedanceProfileData.TransmissionLines => TransmissionLines;
    public IDictionary<Guid, IReadOnlyList<ITraceImpedanceData>> TransmissionLinesForStack { get; } = new Dictionary<Guid, IReadOnlyList<ITraceImpedanceData>>();
}
