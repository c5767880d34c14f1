/*
 * Read-only acute-angle rule values: a minimum angle in degrees and a flag limiting the check to
 * tracks.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;

/// <summary>
/// An acute-angle rule.
/// </summary>
public interface IAcuteAngleData : IRuleData
{
    AngleDegreeValue MinimumAngle { get; }
    bool CheckTracksOnly { get; }
}
