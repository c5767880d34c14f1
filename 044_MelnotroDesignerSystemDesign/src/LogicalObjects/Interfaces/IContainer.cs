using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;

/// <summary>
/// A logical object that owns child objects of any kind (LogicalObjectContainer).
/// </summary>
public interface IContainer
{
    void AddItem(BaseLogicalObject item);

    void RemoveItem(BaseLogicalObject item);
}

/// <summary>
/// A logical object that owns child objects of one type (a document's modules, a block's components ...).
/// </summary>
public interface IContainer<TItem>
{
    IEnumerable<TItem> Items { get; }

    void AddItem(TItem item);

    void RemoveItem(TItem item);
}
