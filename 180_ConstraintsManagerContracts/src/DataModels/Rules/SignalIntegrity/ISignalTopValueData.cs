/*
 * Rule data holding a single minimum signal top value, as a voltage value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

public interface ISignalTopValueData : IRuleData
{
    ElectricVoltageValue Minimum { get; }
}
