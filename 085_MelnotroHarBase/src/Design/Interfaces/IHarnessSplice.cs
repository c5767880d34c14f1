/*
 * Describes a splice by its style, the ids of the wires connected to it, its associated parts and
 * its designator.
 */
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessSplice : IDesignatorOwner
{
    THarnessSpliceStyle Style { get; }

    IReadOnlyList<Layer2Id> ConnectedWiresIds { get; }

    IReadOnlyList<IHarnessAssociatedPart> HarnessAssociatedParts { get; }
}
