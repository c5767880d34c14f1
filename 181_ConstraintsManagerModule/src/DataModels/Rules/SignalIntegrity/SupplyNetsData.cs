/*
 * Rule data for the SupplyNets rule type, holding one value named Voltage rather than a minimum or
 * maximum bound.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class SupplyNetsData : RuleData, ISupplyNetsData
{
    public override RuleType RuleType => RuleType.SupplyNets;

    public ElectricVoltageValue Voltage { get; set; }
}
