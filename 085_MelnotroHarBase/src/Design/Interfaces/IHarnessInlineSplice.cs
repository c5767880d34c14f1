/*
 * Describes a splice placed inline, exposing the id of its connected inline wire.
 */
using Melnotro.Sch.Layer2Base.Design;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessInlineSplice : IHarnessSplice, IDesignatorOwner
{
    Layer2Id ConnectedInlineWireId { get; }
}
