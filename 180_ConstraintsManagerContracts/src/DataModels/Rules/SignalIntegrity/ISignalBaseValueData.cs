/*
 * Rule data holding a single maximum signal base value, as a voltage value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

public interface ISignalBaseValueData : IRuleData
{
    ElectricVoltageValue Maximum { get; }
}
