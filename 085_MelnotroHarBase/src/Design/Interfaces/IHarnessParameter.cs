/*
 * Describes a name and value pair, either of which may be null, flagged when it holds an image.
 */
#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IHarnessParameter
{
    string? Name { get; }
    string? Value { get; }
    bool IsImageParameter { get; }
}
