/*
 * Designator owner that builds harness components from component data and an optional designator.
 */
using Melnotro.Sch.Interfaces.Objects.Harness;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessAssociatedPartsOwner : IDesignatorOwner
{
    IHarnessComponent CreateComponent(ISchDataHarnessComponent dataComponent, string? designator);
}
