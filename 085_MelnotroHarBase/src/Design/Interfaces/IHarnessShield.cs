/*
 * Describes a shield as a designated vault item with an optional comment, the ids of its connected
 * wires, and its parameters.
 */
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessShield : IDesignatorOwner, IHarnessVaultItem
{
    string? Comment { get; }
    IReadOnlyList<Layer2Id> ConnectedWiresIds { get; }
    IReadOnlyList<IHarnessParameter> HarnessParameters { get; }
}
