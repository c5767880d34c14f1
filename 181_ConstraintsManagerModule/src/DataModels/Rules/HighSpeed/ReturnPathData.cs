/*
 * Models a return-path rule: a gap, a flag for pad and via voids, and the stitching via distance
 * with its enable flag. It names the reference net by string and by RT_PCB kind.
 */
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.HighSpeed;

/// <summary>
/// A return-path rule: the gap to the reference net's copper and the stitching vias' distance.
/// </summary>
public class ReturnPathData : RuleData, IReturnPathData
{
    public override RuleType RuleType => RuleType.ReturnPath;

    public LengthValue Gap { get; set; }
    public bool ExcludePadOrViasVoids { get; set; }
    public LengthValue MaxStitchViaDistance { get; set; }
    public bool MaxStitchViaDistanceEnabled { get; set; }
    public string ReferenceNetName { get; set; }
    public RT_PCB.TReferenceNetKind ReferenceNetKind { get; set; }
    /// <summary>
    /// The list is created with the object and shared with the read-only view. The single Impedance
    /// is set on its own and is not checked against the list.
    /// </summary>
    public List<IImpedanceProfileData> Impedances { get; } = new();
    IReadOnlyList<IImpedanceProfileData> IReturnPathData.Impedances => Impedances;
    public IImpedanceProfileData Impedance { get; set; }
}
