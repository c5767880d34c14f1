/*
 * Describes a cable: vault identity and designator, optional comment and description, the ids of
 * its connected wires, and its parameters.
 */
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessCable : IHarnessVaultItem, IDesignatorOwner
{
    string? Comment { get; }
    string? Description { get; }

    IReadOnlyList<Layer2Id> ConnectedWiresIds { get; }

    IReadOnlyList<IHarnessParameter> HarnessParameters { get; }
}
