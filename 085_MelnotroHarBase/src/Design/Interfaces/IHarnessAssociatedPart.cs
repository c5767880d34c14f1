/*
 * Describes a harness object linked to a part: an optional component, designator text, and whether
 * a part exists.
 */
#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessAssociatedPart : Melnotro.Sch.Interfaces.Core.Harness.IHarnessObject
{
    IHarnessComponent? GetComponent();
    string DesignatorText { get; }
    bool HasPart { get; }
}
