/*
 * Rule data holding a single maximum falling undershoot, as a voltage value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

public interface IUndershootFallingData : IRuleData
{
    ElectricVoltageValue Maximum { get; }
}
