/*
 * Rule data giving the voltage of supply nets as a single electric voltage value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;

public interface ISupplyNetsData : IRuleData
{
    ElectricVoltageValue Voltage { get; }
}
