/*
 * Rule data holding a single maximum rising undershoot, as a voltage value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

public interface IUndershootRisingData : IRuleData
{
    ElectricVoltageValue Maximum { get; }
}
