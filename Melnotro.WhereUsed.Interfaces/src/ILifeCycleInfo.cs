namespace Melnotro.WhereUsed.Interfaces;

/// <summary>
/// A lifecycle state as the where-used view shows it: its name and colour.
/// </summary>
public interface ILifeCycleInfo
{
    string Hrid { get; }

    uint Color { get; }
}
