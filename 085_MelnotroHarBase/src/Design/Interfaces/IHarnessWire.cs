/*
 * Describes a wire with vault identity, designator, name, comment, description, a colour held in
 * an unsigned integer and parameters, plus the ids of the objects at its two ends and of the
 * shields, twists, cables and inline splices connected to it.
 */
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessWire : IHarnessVaultItem, IDesignatorOwner
{
    string? Name { get; }
    string? Comment { get; }
    string? Description { get; }
    uint Color { get; }

    IReadOnlyList<IHarnessParameter> HarnessParameters { get; }

    /// <summary>
    /// Each of the two end junctions reports a single connected object id.
    /// </summary>
    Layer2Id EndJunction1ConnectedObjectId { get; }
    Layer2Id EndJunction2ConnectedObjectId { get; }

    IReadOnlyList<Layer2Id> ConnectedShieldsIds { get; }
    IReadOnlyList<Layer2Id> ConnectedTwistsIds { get; }
    IReadOnlyList<Layer2Id> ConnectedCablesIds { get; }
    IReadOnlyList<Layer2Id> ConnectedInlineSplicesIds { get; }
}
