/*
 * Rule data holding a single maximum rising overshoot, as a voltage value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SMT;

public interface IOvershootRisingData : IRuleData
{
    ElectricVoltageValue Maximum { get; }
}
