/*
 * Exposes an object's designator text, which may be null.
 */
#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IDesignatorOwner
{
    string? Designator { get; }
}
