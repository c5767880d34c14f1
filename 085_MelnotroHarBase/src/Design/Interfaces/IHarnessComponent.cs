/*
 * Describes a designated component by its pins, its parameters and its associated parts, each
 * exposed as a read-only list.
 */
using System.Collections.Generic;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessComponent : IDesignatorOwner
{
    IReadOnlyList<IHarnessPin> HarnessPins { get; }

    IReadOnlyList<IHarnessParameter> HarnessParameters { get; }

    IReadOnlyList<IHarnessAssociatedPart> HarnessAssociatedParts { get; }
}
