using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;

namespace ConstraintsManager.Contracts.DataModels.Constraints;

/// <summary>
/// The matched-lengths rule of a pin-pair scope and the pair's signal length.
/// </summary>
public interface IElectricalPinPairsConstraintData : IConstraintData
{
    IMatchedLengthsData RuleData { get; }
    LengthValue SignalLength { get; }
}
