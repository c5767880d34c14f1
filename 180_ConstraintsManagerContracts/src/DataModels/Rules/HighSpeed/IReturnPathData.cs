using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;

/// <summary>
/// A return-path rule: the gap to the reference net's copper and the stitching vias' distance.
/// </summary>
public interface IReturnPathData : IRuleData
{
    LengthValue Gap { get; }
    bool ExcludePadOrViasVoids { get; }
    LengthValue MaxStitchViaDistance { get; }
    bool MaxStitchViaDistanceEnabled { get; }
    string ReferenceNetName { get; }
    RT_PCB.TReferenceNetKind ReferenceNetKind { get; }
    IReadOnlyList<IImpedanceProfileData> Impedances { get; }
    IImpedanceProfileData Impedance { get; }
}
