using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;

/// <summary>
/// A net length rule, as lengths or as delays.
/// </summary>
public interface ILengthData : IRuleData
{
    LengthValue Minimum { get; }
    LengthValue Maximum { get; }
    TimePicosecondValue MinimumDelay { get; }
    TimePicosecondValue MaximumDelay { get; }
    bool UseDelayUnits { get; }
}
