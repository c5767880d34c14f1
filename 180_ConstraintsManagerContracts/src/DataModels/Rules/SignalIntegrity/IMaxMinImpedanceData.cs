/*
 * Rule data bounding impedance by a minimum and a maximum, both electric resistance values.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

public interface IMaxMinImpedanceData : IRuleData
{
    ElectricResistanceValue Minimum { get; }
    ElectricResistanceValue Maximum { get; }
}
