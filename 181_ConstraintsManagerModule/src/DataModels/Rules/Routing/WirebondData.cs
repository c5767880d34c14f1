/*
 * Holds a wirebond rule's five lengths for bond fingers and wires, stored exactly as set, with
 * RuleType fixed to Wirebond for every instance.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

public class WirebondData : RuleData, IWirebondData
{
    public override RuleType RuleType => RuleType.Wirebond;

    public LengthValue BondFingerSpace { get; set; }
    public LengthValue BondFingerMargin { get; set; }
    public LengthValue WireToWire { get; set; }
    public LengthValue MinWireLength { get; set; }
    public LengthValue MaxWireLength { get; set; }
}
