/*
 * Describes a shield that also exposes a separate list of pin-wire ids alongside its connected
 * wires.
 */
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessShieldWithConnection : IHarnessShield, IDesignatorOwner, IHarnessVaultItem
{
    IReadOnlyList<Layer2Id> ConnectedPinWiresIds { get; }
}
