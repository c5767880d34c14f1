/*
 * Describes a pin by its designator, the ids of its connected wires, its parameters, and its
 * cavities, which group associated parts by cavity part type.
 */
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessPin : IDesignatorOwner
{
    IReadOnlyList<Layer2Id> ConnectedWiresIds { get; }
    IReadOnlyDictionary<THarnessCavityPartType, IReadOnlyList<IHarnessAssociatedPart>> HarnessCavities { get; }
    IReadOnlyList<HarnessParameter> Parameters { get; }
}
