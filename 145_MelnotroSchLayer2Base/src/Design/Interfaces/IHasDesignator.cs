/*
 * Contract for objects that expose a read-only designator string.
 */
namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

public interface IHasDesignator
{
    string Designator { get; }
}
