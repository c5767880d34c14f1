/*
 * Rule data holding a single maximum falling overshoot, as a voltage value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

public interface IOvershootFallingData : IRuleData
{
    ElectricVoltageValue Maximum { get; }
}
