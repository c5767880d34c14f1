namespace Melnotro.WhereUsed.Interfaces;

/// <summary>
/// A component that uses the item, with its lifecycle state's name and colour.
/// </summary>
public interface IWhereUsedComponentData : IWhereUsedData
{
    string? LifeCycleStateHrid { get; }

    uint LifeCycleStateColor { get; }
}
