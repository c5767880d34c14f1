namespace Melnotro.Edp.Search.Common.View.Abstractions;

/// <summary>
/// A node of a tree that knows its parent and its children.
/// </summary>
public interface IParentChildren<T>
{
    IParentChildren<T>? Parent { get; set; }

    IEnumerable<T> Children { get; set; }
}
