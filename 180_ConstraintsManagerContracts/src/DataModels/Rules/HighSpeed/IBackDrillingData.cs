/*
 * Read-only back-drilling rule values: stub length, oversize and plus and minus tolerances as
 * lengths, and flags for using the top and bottom layers.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;

/// <summary>
/// A back-drilling rule.
/// </summary>
public interface IBackDrillingData : IRuleData
{
    LengthValue StubLength { get; }
    LengthValue OverSize { get; }
    LengthValue TolerancePlus { get; }
    LengthValue ToleranceMinus { get; }
    bool UseTopLayer { get; }
    bool UseBottomLayer { get; }
}
