/*
 * Read-only wirebond rule values, each a LengthValue: bond finger space and margin, wire-to-wire
 * spacing, and a minimum and maximum wire length.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

public interface IWirebondData : IRuleData
{
    LengthValue BondFingerSpace { get; }
    LengthValue BondFingerMargin { get; }
    LengthValue WireToWire { get; }
    LengthValue MinWireLength { get; }
    LengthValue MaxWireLength { get; }
}
