/*
 * Models a net length rule. Length limits and picosecond delay limits are stored side by side
 * whatever UseDelayUnits holds, and nothing here derives one pair from the other.
 */
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.HighSpeed;

/// <summary>
/// A net length rule, as lengths or as delays.
/// </summary>
public class LengthData : RuleData, ILengthData
{
    public override RuleType RuleType => RuleType.Length;

    public LengthValue Minimum { get; set; }
    public LengthValue Maximum { get; set; }
    public TimePicosecondValue MinimumDelay { get; set; }
    public TimePicosecondValue MaximumDelay { get; set; }
    public bool UseDelayUnits { get; set; }
}
