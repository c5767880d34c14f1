/*
 * Iterates the primitives held directly in a component container. Items deleted during iteration
 * are removed from that container later by RemoveDeletedItems. Walking is delegated to the
 * container's own iterator, and the iterator has no owner.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Common;


namespace Melnotro.Pcb.DataModel.Iterators;

public sealed class LibraryIterator : AbstractIterator
{
    private Container ComponentContainer;
    private ContainerIterator ContainerIterator;

    /// <summary>
    /// With this constructor both fields stay null, so First and Next return null.
    /// </summary>
    public LibraryIterator() { }

    public LibraryIterator(Container aComponentContainer)
    {
        ComponentContainer = aComponentContainer;
        ContainerIterator = ComponentContainer.CreateIterator();
        // Passes a null owner, because the iterator is tied to the container rather than to an
        // owner primitive.
        AbstractIteratorConstructor(null);
    }

    public override void Dispose()
    {
        ContainerIterator?.Dispose();
        base.Dispose();
    }

    public override Primitive First()
    {
        return ContainerIterator?.First() as Primitive;
    }

    public override Primitive Next()
    {
        return ContainerIterator?.Next() as Primitive;
    }

    protected override void RemoveDeletedItems()
    {
        // Does nothing when there are no deletions or no container; otherwise each item is deleted
        // from the container and the list is cleared so nothing is deleted twice.
        if (!((DeletedItems == null || DeletedItems.Count == 0) || ComponentContainer == null))
        {
            foreach (Primitive deletedItem in DeletedItems)
            {
                ComponentContainer.Delete(deletedItem);
            }

            DeletedItems.Clear();
        }
    }
}
