/*
 * Describes a twist by its designator, the ids of its connected wires, and its parameters.
 */
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessTwist : IDesignatorOwner
{
    IReadOnlyList<Layer2Id> ConnectedWiresIds { get; }
    IReadOnlyList<IHarnessParameter> HarnessParameters { get; }
}
